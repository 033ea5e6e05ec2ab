/*
 * Plays a one-time entrance. The object starts at x 10 with a random height and hops to (-5, 0) in
 * twelve jumps over 2.5 seconds. It then flies along a relative curve while spinning, and adds one
 * to Database.cardSum.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class TutorialReimu : MonoBehaviour
{


	IEnumerator Start ()
	{
		transform.position = new Vector3 (10, Random.Range (-0.5f, 3.1f), 10);

		transform.DOJump (new Vector3 (-5, 0), 0.5f, 12, 2.5f)
			.SetEase (Ease.Linear);

		// The wait equals the jump length, so the path begins from the landing point.
		yield return new WaitForSeconds (2.5f);
			
		transform.DOPath (new Vector3[]{ new Vector3 (7.25f, Random.Range (3.8f, 4.3f)), 
										  new Vector3 (14.5f, Random.Range (3.6f, 4.2f))}, 1, PathType.CatmullRom, PathMode.Full3D, 10)
			.SetRelative ()
			.SetEase (Ease.Linear);
			
		transform.DORotate (new Vector3 (0, 0, -1800), 1)
			.SetRelative ()
			.SetEase (Ease.Linear);

		Se.Instance.Syoutotu ();
		Database.cardSum++;
	}
	

	void Update ()
	{
	
	}
}
