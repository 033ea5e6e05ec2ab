/*
 * Runs the character level-up panel, which spends Database.cardSum to raise Database.characterLv.
 * The next character's name and sprite, the card cost and the level are shown. The cost is a
 * BigInteger saved as a string under "characterUpCard", defaulting to 40, and the level is saved
 * under "characterUpLv". A successful press reports to rankings, grows the cost through
 * CookieClliker.CharacterUpKeikentiryouUp and sets CharacterInstance.startFlg to start the spawn
 * animation. Presses are refused while that animation holds kaihouFlg. Past level 114 the labels
 * are blanked.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;
public class CharacterUp : MonoBehaviour
{
    public Text lvText,needCardText,nextCharacterText;
    public SpriteRenderer nextCharacterSpriteRenderer;
    public Sprite[] characterSprites;
    public static bool kaihouFlg = false;
    public GameObject playerObject;
    /// <summary>
    /// Cost of the next level-up; set to zero once every character is open.
    /// </summary>
    BigInteger needCard;
    void Start()
    {
        // The static flag outlives scenes, so it is reset here to keep a leftover true value from
        // locking the button.
        kaihouFlg = false;
        // The level indexes characterNames and characterSprites, so levels 0 through 114 show that
        // entry as the next character.
        if(Database.characterLv<=114)
        {
            nextCharacterText.text =  "Next:" + Database.characterNames[Database.characterLv];
            nextCharacterSpriteRenderer.sprite = characterSprites[Database.characterLv];
            needCard = BigInteger.Parse(PlayerPrefs.GetString("characterUpCard","40"));
            needCardText.text =  "× " + CookieClliker.toJPUnit(needCard);
            lvText.text = "現在のレベル："+Database.characterLv;
        }else //最後まで開放された
        {
            nextCharacterText.text = string.Empty;
            nextCharacterSpriteRenderer.sprite = null;
            needCard = 0;
            needCardText.text = string.Empty;
            lvText.text = string.Empty;
        }
    }
    public void ButtonPush() //キャラクターレベルアップボタンを押した時
    {
        //もう最新のキャラクターを開放したとき
        //通常かレベルアップ時
        //アニメーション中のとき
        if(Database.cardSum >= needCard && !kaihouFlg && Database.characterLv<=114)
        {
            // RankingPush runs before the increment, so it sees the old level. A press at level 10
            // reports 10 and pushes the level-10 achievement, then the level becomes 11.
            Database.cardSum -= needCard;
            RankingPush(); //キャラクターをランキングに提出する
            Se.Instance.ButtonClick();
            //キャラクター再開放レベルアップ
            Database.characterLv++;
            lvText.text = "現在のレベル："+Database.characterLv;
            // Saved at once so a restart resumes at the new level.
            PlayerPrefs.SetInt("characterUpLv",Database.characterLv);
            //最新のキャラクターを開放していないとき
            if(Database.characterLv<=114)
            {
                nextCharacterText.text =  "Next:" + Database.characterNames[Database.characterLv];
                nextCharacterSpriteRenderer.sprite = characterSprites[Database.characterLv];
                // The new cost is derived from the previous cost and stored as a decimal string,
                // since BigInteger can exceed int range.
                needCard = CookieClliker.CharacterUpKeikentiryouUp(needCard);
                PlayerPrefs.SetString("characterUpCard",needCard.ToString());
                needCardText.text =  "× " +CookieClliker.toJPUnit(needCard);
                // CharacterInstance picks this up on its next Update.
                CharacterInstance.startFlg = true;
            }else //最新のキャラクターを開放したとき
            {
                nextCharacterText.text = string.Empty;
                nextCharacterSpriteRenderer.sprite = null;
                needCardText.text = string.Empty;
                lvText.text = string.Empty;
            }
        }else
        {
            // Reached when cards are short, the spawn animation is running, or the level is above
            // 114.
            print("足りないよ！");
        }
    }
    private void RankingPush()
    {
        Ranking.CharacterOpenRankingUpdate(Database.characterLv); //開放したキャラクター数

        //キャラクター開放レベルが特定のレベルに達した時
        switch(Database.characterLv)
        {
            // Only these milestone levels push an achievement id, and any other level pushes none.
            case 10:
                Ranking.AchievementsPush("koumakyou");  //紅魔郷
                break;
            case 21:
                Ranking.AchievementsPush("yoyomu");  //妖々夢
                break;
            case 30:
                Ranking.AchievementsPush("eiyashou");  //永夜抄
                break;
            case 36:
                Ranking.AchievementsPush("kaeiduka");  //花映塚
                break;
            case 47:
                Ranking.AchievementsPush("fujinroku");  //風神録
                break;
            case 56:
                Ranking.AchievementsPush("tireiden");  //地霊殿
                break;
            case 63:
                Ranking.AchievementsPush("seirensen");  //星蓮船
                break;
            case 70:
                Ranking.AchievementsPush("shinreibyou");  //神霊廟
                break;
            case 88:
                Ranking.AchievementsPush("kaikidan");
                break;
            case 95:
                Ranking.AchievementsPush("gensoukyou");  //幻想郷
                break;
            case 102:
                Ranking.AchievementsPush("yumejikuu");  //夢時空
                break;
            case 105:
                Ranking.AchievementsPush("fumaroku");
                break;
            case 114:
                Ranking.AchievementsPush("all_character_open");
                break;
        }
    }
}
