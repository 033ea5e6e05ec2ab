/*
 * Statistics panel: on enable it fills six labels from Database values, caches four of them, and
 * starts a coroutine that rewrites the play-time label once a second. Update compares the cached
 * values with Database each frame and rewrites a label only when its value has changed. HP values
 * are multiplied by Database.tekiHpKetaNum and formatted with CookieClliker.toJPUnit.
 */
using CodeStage.AntiCheat.Storage;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Mad2D;


public class Data : MonoBehaviour
{
    #region Inspector
    public Text maxHpText;
    public Text restHpText;
    public Text ToubatuNumText;
    public Text CharacterBanSumText;
    public Text PlaySumText;
    public Text TapSumText;
    #endregion

    #region 
    /// <summary>
    /// Last values written to the labels; Update uses them to skip rewriting unchanged text.
    /// </summary>
    System.Numerics.BigInteger restHpOld;
    int toubatuOld;
    int characterBanOld;
    int tapSumOld;
    #endregion

    void OnEnable()
    {
        // テキストに値を反映
        maxHpText.text = "敵の最大HP：" + CookieClliker.toJPUnit(Database.tekiMaxHp * Database.tekiHpKetaNum);
        restHpText.text = "敵の残りHP：" + CookieClliker.toJPUnit(Database.tekiRestHp * Database.tekiHpKetaNum);
        ToubatuNumText.text = "敵の討伐数：" + Database.tekiToubatuSum + "体";
        CharacterBanSumText.text = "散っていった仲間の数：" + Database.characterBanSum;
        // Play time is seconds split into hours, minutes and seconds: with integer division 3725
        // gives 1, 2 and 5.
        PlaySumText.text = "総プレイ時間：" + string.Format("{0:0}時間 {1:0}分 {2:0}秒", Database.playTimeSum / 60 / 60, Database.playTimeSum / 60 % 60, Database.playTimeSum % 60);
        TapSumText.text = "総タップ数　：" + Database.tapSum + "回";



        // 値の記録
        restHpOld = Database.tekiRestHp;
        toubatuOld = Database.tekiToubatuSum;
        characterBanOld = Database.characterBanSum;
        tapSumOld = Database.tapSum;

        

        // Started again on each enable; the loop never ends on its own.
        StartCoroutine(PlayTimeSum());
    }

    // Update is called once per frame
    void Update()
    {
        // 値が変化したら追加
        if (restHpOld != Database.tekiRestHp)
        {
            // The max-HP label is set only in OnEnable, so a changed maximum shows only after the
            // panel is enabled again.
            restHpText.text = "敵の残りHP：" + CookieClliker.toJPUnit(Database.tekiRestHp * Database.tekiHpKetaNum);
            restHpOld = Database.tekiRestHp;
        }
        if (toubatuOld != Database.tekiToubatuSum)
        {
            ToubatuNumText.text = "敵の討伐数：" + Database.tekiToubatuSum + "体";
            toubatuOld = Database.tekiToubatuSum;
        }
        if (characterBanOld != Database.characterBanSum)
        {
            CharacterBanSumText.text = "散っていった仲間の数：" + Database.characterBanSum;
            characterBanOld = Database.characterBanSum;
        }
        if (tapSumOld != Database.tapSum)
        {
            TapSumText.text = "総タップ数　：" + Database.tapSum + "回";
            tapSumOld = Database.tapSum;
        }
        
    }

    /// <summary>
    /// Kept apart from Update because play time has no cached value to compare; it is simply
    /// rewritten every second.
    /// </summary>
    IEnumerator PlayTimeSum()
    {
        while (true)
        {
            PlaySumText.text = "総プレイ時間：" + string.Format("{0:0}時間 {1:0}分 {2:0}秒", Database.playTimeSum / 60 / 60, Database.playTimeSum / 60 % 60, Database.playTimeSum % 60);
            yield return new WaitForSeconds(1f);
        }
    }
}
