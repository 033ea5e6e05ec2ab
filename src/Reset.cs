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
            // Replays every power level from 1 to Database.powerLv, each step building on the
            // previous value, for example level 1 gives 2 and level 2 gives 4, so damage is 15 + 2
            // + 4 = 21 at level 2.
            for(int i = 1; i <= Database.powerLv; i++) {
                int index = i;
                BigInteger value = 0;
                BigInteger oldValue = BigInteger.Parse(PlayerPrefs.GetString("oldPower", "1"));
                if(index % 1000 == 0) {
                    value = oldValue * 90000000;
                }else if(index % 500 == 0) {
                    value = oldValue * 8000000;
                }else if((index + 200) % 500 == 0) {
                    value = oldValue * 500000 * ((index+200) / 500 * 2);
                }else if(index % 100 == 0) {
                    value = oldValue * 100000;
                }else if(index % 10 == 0) {
                    value = oldValue + index + 10;
                }else {
                    value = oldValue + index;
                }
                PlayerPrefs.SetString("oldPower", value.ToString());
                newDamage += value;
            }

            Database.playerDamage = newDamage;
            print("damage =" + newDamage);
            PlayerPrefs.SetString("damage", Database.playerDamage.ToString());
            // Both branches go on to the tutorial scene.
            Application.LoadLevel("tutorial");
        } else {
            Application.LoadLevel("tutorial");
        }
	}
}
