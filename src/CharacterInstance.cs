/*
 * Spawns a burst of player objects at the right edge after a character level-up. Update polls the
 * static startFlg that CharacterUp sets, starts one spawn coroutine and clears the flag. While the
 * coroutine runs, CharacterUp.kaihouFlg stays true, so level-up presses are refused.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class CharacterInstance : MonoBehaviour  //キャラクターのインスタンス  
{
    public GameObject playerObject;
    public static bool startFlg = false;
    void Update()
    {
        if(startFlg)
        {
            StartCoroutine(CharacterLvUpInstance());
            startFlg = false;
        }
    }
    public IEnumerator CharacterLvUpInstance()
    {
        CharacterUp.kaihouFlg = true;
        // Database.keiryoFlg 0 gives 30 spawns, 1 gives 3, and any other value gives 1. At 0.05 s
        // apart, 30 spawns take about 1.5 s.
        int loopNum = 0;
        //カードに対するレベルアップ率を変える
        if(Database.keiryoFlg == 0)
        {
            loopNum = 30;
        }else if(Database.keiryoFlg == 1)
        {
            loopNum = 3;
        }else
        {
            loopNum = 1;
        }
        for(int i =0 ; i<loopNum;i++)
        {
            // Stops early once the enemy is dead, and kaihouFlg is still cleared after the loop.
            if(Enemy.enemyDeadFlg) break;
            GameObject player = Instantiate(playerObject);
            //矢印からキャラクターは生成するか＆レベル上げに影響もある
            if(Yajirusi.openFlg)
            {
                // With Yajirusi.openFlg the height range starts at 0.7 instead of -0.5.
                player.transform.position = new Vector3(10,Random.Range(0.7f,3.5f),10);
            }else
            {
                player.transform.position = new Vector3(10,Random.Range(-0.5f,3.5f),10);
            }
            yield return  new WaitForSeconds(0.05f); //0.05秒間待つ
        }
        CharacterUp.kaihouFlg = false;
    }
}
