/*
 * Slides a shared canvas up or down with an arrow button. Clicks toggle it while the enemy is
 * alive, and Update forces it open once Enemy.enemyDeadFlg is set. The static openFlg records
 * which way the next move goes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class Yajirusi : MonoBehaviour
{
	public Transform canvasTransform;
	public static bool openFlg = true;
	bool moveFlg;


	void Start ()
	{
		// openFlg is static and outlives scene loads, so it is reset here to begin each scene in
		// the same state.
		openFlg = true;
	}

	void Update ()
	{
		// エネミーが死んだら開く
		if (Enemy.enemyDeadFlg && openFlg) {
			canvasTransform.DOMoveY (-4, 1)
				.SetRelative ()
				.SetEase (Ease.InOutBack);
			openFlg = false;
		}
	}

	public void YajirusiClick ()
	{
		// moveFlg blocks further clicks during the one-second tween, so moves cannot stack.
		if (Enemy.enemyDeadFlg == false && moveFlg == false) {
			moveFlg = true;
			StartCoroutine (MoveCanvas ());
		}
	}

	IEnumerator MoveCanvas ()
	{
		if (openFlg) {
			// 開く
			canvasTransform.DOMoveY (-2.8f, 1)
				.SetRelative ()
				.SetEase (Ease.InOutBack);
		} else {
			// 閉じる
			canvasTransform.DOMoveY (2.8f, 1)
				.SetRelative ()
				.SetEase (Ease.InOutBack);
		}

		yield return new WaitForSeconds (1);

		RectTransform rect = this.GetComponent<RectTransform> ();
		rect.Rotate (new Vector3 (0, 0, 180));
		openFlg = !openFlg;
		moveFlg = false;
	}
}
