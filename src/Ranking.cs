/*
 * Connects the UI buttons and static score hooks to a game-service manager singleton. On Awake it
 * asks the manager to connect and subscribes to its connect and disconnect events, and OnDestroy
 * removes those subscriptions. The button handlers open the leaderboard or achievement UI only
 * while connected. Both handlers add to one static counter, so every second opening across both
 * buttons starts an interstitial ad half a second later. The static methods submit scores to fixed
 * leaderboard IDs when connected, and forward achievement unlocks.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Ranking : MonoBehaviour {
	/// <summary>
	/// Static, so all instances share one count and both buttons add to it: the first push makes 1
	/// (no ad), the second makes 2 (ad).
	/// </summary>
	private static int showFlg = 0;
	void Awake () {
        SA_Singleton<UM_GameServiceManager>.instance.Connect();
        UM_GameServiceManager.OnPlayerConnected +=OnPlayerConnected;
        UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;

        // Runs the connected handler directly when the manager already reports a connection at
        // this point.
        if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
            OnPlayerConnected();
        }
    }

    void OnDestroy () {
        UM_GameServiceManager.OnPlayerConnected -= OnPlayerConnected;
        UM_GameServiceManager.OnPlayerDisconnected -= OnPlayerDisconnected;
    }

    private void OnPlayerConnected() {

    }

    private void OnPlayerDisconnected() {

    }

    public void RanckingButtonPush() {
        if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
            SA_Singleton<UM_GameServiceManager>.instance.ShowLeaderBoardsUI();
            showFlg++;
            if(showFlg % 2 == 0) {
                StartCoroutine(AdInter());
            }
        }
    }

    /// <summary>
    /// Waits 0.5 seconds after the service UI is requested, then finds the ad object by name; if
    /// the object or its component is missing, nothing is shown.
    /// </summary>
    IEnumerator AdInter() {
        yield return new WaitForSeconds(0.5f);
        GameObject adfuriObject = GameObject.Find("AdfurikunUtility");
        if(adfuriObject != null) {
            AdfurikunUtility au = adfuriObject.GetComponent<AdfurikunUtility>();
            if(au != null) {
                au.showIntersAd(this.gameObject, 0);
            }
        }
    }

    public void AchievementButtonPush() {
        if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
            SA_Singleton<UM_GameServiceManager>.instance.ShowAchievementsUI();
            showFlg++;
            if(showFlg % 2 == 0) {
                StartCoroutine(AdInter());
            }
        }
    }

    public static void EnemyKillRankingUpdate(int score) {
        //ランキング
        if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
            string leaderBoardId = "EnemyKillLeaderboard";
            SA_Singleton<UM_GameServiceManager>.Instance.SubmitScore(leaderBoardId, score);
        }
    }

    public static void CharacterOpenRankingUpdate(int score) {
        //ランキング
        if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED) {
            string leaderBoardId = "CharacterOpenLeaderboard";
            SA_Singleton<UM_GameServiceManager>.Instance.SubmitScore(leaderBoardId, score);
        }
    }


    /// <summary>
    /// Unlike the score methods, this makes no connection check before calling the manager.
    /// </summary>
    public static void AchievementsPush(string achievementId) {
        SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement(achievementId);
    }
}
