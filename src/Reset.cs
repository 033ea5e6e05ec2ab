/*
 * On the first launch only, marked by a PlayerPrefs flag, it rebuilds player damage from
 * Database.powerLv by replaying each level's power increment, saves it, then loads the tutorial
 * scene; later launches just load the tutorial.
 */
using UnityEngine;
using System.Numerics;

public class Reset : MonoBehaviour
{
	void Start ()
	{
        //開始時にPowerをリセットさせる
        if(PlayerPrefs.GetInt("powerResetFlg", 0) == 0) {
            PlayerPrefs.SetInt("powerResetFlg", 1);
            PlayerPrefs.SetString("oldPower", "1");
            BigInteger newDamage = 15;
            // Each level's increment comes from the previous one, kept as a string under
            // "oldPower", and the total starts at 15: levels 1 to 3 give 2, 4 and 7, so damage is
            // 28.
            for(int i = 1; i <= Database.powerLv; i++) {
                BigInteger value = 0;
                BigInteger oldValue = BigInteger.Parse(PlayerPrefs.GetString("oldPower", "1"));
                // Multiples of 1000 are also multiples of 500 and 100, so the largest multiplier
                // is tested first; level 300 hits the third branch, giving old × 500000 × 2.
                if(i % 1000 == 0) {
                    value = oldValue * 90000000;
                }else if(i % 500 == 0) {
                    value = oldValue * 8000000;
                }else if((i + 200) % 500 == 0) {
                    value = oldValue * 500000 * ((i+200) / 500 * 2);
                }else if(i % 100 == 0) {
                    value = oldValue * 100000;
                }else if(i % 10 == 0) {
                    value = oldValue + i + 10;
                }else {
                    value = oldValue + i;
                }
                PlayerPrefs.SetString("oldPower", value.ToString());
                newDamage += value;
            }

            Database.playerDamage = newDamage;
            print("damage =" + newDamage);
            PlayerPrefs.SetString("damage", Database.playerDamage.ToString());
            Application.LoadLevel("tutorial");
        } else {
            Application.LoadLevel("tutorial");
        }
	}
}
