/*
 * Fills the enemy detail panel from Common.enemyDetailFlg with a sprite, a name and a computed max
 * HP. On the next left click it reactivates the stored catalogue canvas and destroys itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZukanDetail : MonoBehaviour
{
	public Sprite[] enemys;
	public RectTransform rect;
	public Text enemyName;
	public Text enemyMaxHp;
	public GameObject zukanCanvas;

	void Start ()
	{
		
		Image frameImage = rect.FindChild ("Frame/EnemyImage").GetComponent<Image> ();
		frameImage.sprite = enemys [Common.enemyDetailFlg];

		// 敵の名前表示
		enemyName.text = Database.enemyNames [Common.enemyDetailFlg] + "の影";

		// 敵の最大HP表示
		System.Numerics.BigInteger maxhp = 200000;
		// Max HP starts at 200000 and is multiplied once for each lower index: by 5 for indices
		// 0–9, rising to 25 from index 50 on. For example, index 2 gives 200000 × 5 × 5 =
		// 5,000,000.
		for (int i = 0; i < Common.enemyDetailFlg; i++) {
			if (i >= 50) {
				maxhp = maxhp * 25;
			} else if (i >= 40) {
				maxhp = maxhp * 15;
			} else if (i >= 30) {
				maxhp = maxhp * 8;
			} else if (i >= 20) {
				maxhp = maxhp * 7;
			} else if (i >= 10) {
				maxhp = maxhp * 6;
			} else {
				maxhp = maxhp * 5;
			}
		}

		enemyMaxHp.text = "最大HP\n" + CookieClliker.toJPUnit (maxhp);
	}


	void Update ()
	{
		if (Input.GetMouseButtonDown (0)) {
			zukanCanvas.SetActive (true);
			Destroy (this.gameObject);
		}
	}
}
