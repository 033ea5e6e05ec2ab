/*
 * Spawns playerObject from taps and from timed automatic loops, and stops spawning while
 * Enemy.enemyDeadFlg is set. Each tap adds to Database.tapSum and starts TapInstance, which makes
 * Database.zouenLv spawn attempts 0.05 s apart. Start launches engunLv × zouenLv AutoEngun loops,
 * and Update adds zouenLv more whenever engunLv changes. Every attempt follows the same rule: with
 * keiryoFlg 1 or 2 it raises the shared Database.keiryoInt and spawns only when that reaches
 * keiryoIntMax or tyoKeiryoIntMax, then resets it to 0; any other flag spawns at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TapEngun : MonoBehaviour
{

    public GameObject playerObject;

    int engunLvOld;

    IEnumerator Start()
    {
        // With multi-touch off, several fingers at once don't each register as a separate tap.
        Input.multiTouchEnabled = false;

        engunLvOld = Database.engunLv;
        for (int i = 0; i < Database.engunLv * Database.zouenLv; i++)
        {
            // Yielding before each start spreads the loops one frame apart. For example, engunLv 2
            // and zouenLv 3 start six loops over six frames.
            yield return null;
            StartCoroutine(AutoEngun());
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && !Enemy.enemyDeadFlg)
        {
            Database.tapSum++;
            StartCoroutine(TapInstance());
        }
        // Each change adds zouenLv loops, however large the step, so going from 1 to 3 adds
        // zouenLv loops, not twice that.
        if (engunLvOld != Database.engunLv)
        {
            for (int a = 0; a < Database.zouenLv; a++)
            {
                StartCoroutine(AutoEngun());
            }
            engunLvOld = Database.engunLv;
        }
    }

    IEnumerator TapInstance()
    {
        for (int i = 0; i < Database.zouenLv; i++)
        {
            if (!Enemy.enemyDeadFlg)
            {
                if (Database.keiryoFlg == 1)
                {
                    Database.keiryoInt++;
                    // keiryoInt is shared by taps and auto loops. With keiryoIntMax 3, every third
                    // attempt from either source spawns.
                    if (Database.keiryoInt >= Database.keiryoIntMax)
                    {
                        Database.keiryoInt = 0;
                        Instantiate(playerObject);
                    }
                }
                else if (Database.keiryoFlg == 2)
                {
                    Database.keiryoInt++;
                    if (Database.keiryoInt >= Database.tyoKeiryoIntMax)
                    {
                        Database.keiryoInt = 0;
                        Instantiate(playerObject);
                    }
                }
                else
                {
                    Instantiate(playerObject);
                }
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    IEnumerator AutoEngun()
    {
        // The loop ends for good once the flag is seen set. New loops come only from Start or from
        // an engunLv change.
        while (!Enemy.enemyDeadFlg)
        {
            yield return new WaitForSeconds(Random.Range(1.5f, 3f));
            if (!Enemy.enemyDeadFlg)
            {
                if (Database.keiryoFlg == 1)
                {
                    Database.keiryoInt++;
                    if (Database.keiryoInt >= Database.keiryoIntMax)
                    {
                        Database.keiryoInt = 0;
                        Instantiate(playerObject);
                    }
                }
                else if (Database.keiryoFlg == 2)
                {
                    Database.keiryoInt++;
                    if (Database.keiryoInt >= Database.tyoKeiryoIntMax)
                    {
                        Database.keiryoInt = 0;
                        Instantiate(playerObject);
                    }
                }
                else
                {
                    Instantiate(playerObject);
                }
            }
        }

    }
}
