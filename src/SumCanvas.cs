/*
 * Shows Database.cardSum and Database.gemSum in two UI texts. It fills both at Start, then on each
 * frame rewrites a text only when its value differs from the last one stored.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Numerics;

public class SumCanvas : MonoBehaviour {

    public Text cardSumText;
    public Text gemText;//ジェム

    /// <summary>
    /// Both start at 0, so a nonzero total is redrawn on the first Update, while a zero total
    /// relies on what Start wrote.
    /// </summary>
    BigInteger oldCardSum = 0;
    int oldGemSum = 0;

    void Start(){
        cardSumText.text = "×" + CookieClliker.toJPUnit(Database.cardSum);
        gemText.text = "×" + CookieClliker.toJPUnit(Database.gemSum);
    }

    void Update () {
        if(oldCardSum != Database.cardSum)
        {
            cardSumText.text = "×" + CookieClliker.toJPUnit(Database.cardSum);
            oldCardSum = Database.cardSum;
        }
         if (oldGemSum != Database.gemSum)
        {
            gemText.text = "×" + Database.gemSum;
            oldGemSum = Database.gemSum;
        }
	}
}
