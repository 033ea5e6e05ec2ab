/*
 * Spends collected cards to raise a level. The cost is a BigInteger kept as a string under the
 * "zouenCard" key, defaulting to 1000000. Each purchase saves the new level and the next cost.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;

public class Zouen : MonoBehaviour
{
	
	public Text lvText;
	public Text needCardText;
	BigInteger needCard;

	void Start ()
	{
		needCard = BigInteger.Parse (PlayerPrefs.GetString ("zouenCard", "1000000"));
		needCardText.text = "× " + CookieClliker.toJPUnit (needCard);
		lvText.text = "現在のレベル：" + Database.zouenLv;
	}

	public void ButtonPush ()
	{
		if (Database.cardSum >= needCard) {
			Database.cardSum -= needCard;
			Se.Instance.ButtonClick ();
			Database.zouenLv++;
			lvText.text = "現在のレベル：" + Database.zouenLv;
			PlayerPrefs.SetInt ("zouenLv", Database.zouenLv);
			// The next cost comes from CookieClliker.ZouenKeikentiryouUp and is saved at once, so
			// a restart keeps it.
			needCard = CookieClliker.ZouenKeikentiryouUp (needCard);
			PlayerPrefs.SetString ("zouenCard", needCard.ToString ());
			needCardText.text = "× " + CookieClliker.toJPUnit (needCard);
		} else {
			print ("足りないよ！");
		}
	}
}
