/*
 * Opens the detail view for the enemy whose index is this object's name. It does so only if that
 * index is at most Database.enemyFlg, and passes the index through Common.enemyDetailFlg.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class Zukan : MonoBehaviour, IPointerDownHandler
{
	public GameObject EnemyDetailCanvas;

	public void OnPointerDown (PointerEventData eventData)
	{
		int enemyIndex = int.Parse (this.gameObject.name);

		if(enemyIndex <= Database.enemyFlg)
		{
			Common.enemyDetailFlg = enemyIndex;
			GameObject instantObj = Instantiate (EnemyDetailCanvas);
			// The canvas reference is handed over before the canvas is hidden, since
			// GameObject.Find does not return inactive objects.
			instantObj.GetComponent<ZukanDetail> ().zukanCanvas = GameObject.Find ("ZukanCanvas");

			GameObject.Find ("ZukanCanvas").SetActive (false);				
		}
	}
}
