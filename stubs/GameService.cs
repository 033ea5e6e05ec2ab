// Stand-in for the game-service and share plug-in (SA_Singleton, UM_GameServiceManager,
// UM_ConnectionState, UM_ShareUtility). No sign-in service is here: Connect connects a local
// player at once. The service keeps each leaderboard's best score and the unlocked achievements,
// and its two screens print them; a share prints what would be posted.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
    static T _instance;

    public static T instance
    {
        get
        {
            if (_instance == null) _instance = Engine.Persistent<T>();
            return _instance;
        }
    }

    public static T Instance { get { return instance; } }
}

public enum UM_ConnectionState
{
    UNDEFINED,
    CONNECTING,
    CONNECTED,
    DISCONNECTED
}

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager>
{
    public static event Action OnPlayerConnected = delegate { };
    public static event Action OnPlayerDisconnected = delegate { };

    readonly SortedDictionary<string, long> bestScores = new SortedDictionary<string, long>();
    readonly List<string> achievements = new List<string>();

    public UM_ConnectionState ConnectionSate { get; private set; } = UM_ConnectionState.DISCONNECTED;

    /// <summary>
    /// In this stub Connect succeeds at once and raises OnPlayerConnected before it returns, with
    /// no sign-in. A real game service connects later, through the platform's own sign-in.
    /// </summary>
    public void Connect()
    {
        if (ConnectionSate == UM_ConnectionState.CONNECTED) return;
        ConnectionSate = UM_ConnectionState.CONNECTED;
        print("[game service] local player connected");
        OnPlayerConnected();
    }

    public void SubmitScore(string leaderBoardId, long score)
    {
        // Scores are kept only in memory and only the best per board stays; nothing is sent to a
        // server in this stub.
        bestScores.TryGetValue(leaderBoardId, out long best);
        bestScores[leaderBoardId] = Math.Max(best, score);
    }

    public void UnlockAchievement(string achievementId)
    {
        if (achievements.Contains(achievementId)) return;
        achievements.Add(achievementId);
        print("[game service] achievement unlocked: " + achievementId);
    }

    public void ShowLeaderBoardsUI()
    {
        print("[leaderboards]" + (bestScores.Count == 0 ? " no scores yet" : ""));
        foreach (KeyValuePair<string, long> board in bestScores) print("  " + board.Key + ": " + board.Value);
    }

    public void ShowAchievementsUI()
    {
        print("[achievements]" + (achievements.Count == 0 ? " none unlocked yet" : ""));
        achievements.ForEach(achievement => print("  " + achievement));
    }
}

public static class UM_ShareUtility
{
    public static void TwitterShare(string status, Texture2D texture)
    {
        Console.WriteLine("[share: Twitter] " + status + Image(texture));
    }

    public static void ShareMedia(string caption, string message, Texture2D texture)
    {
        Console.WriteLine("[share] " + caption + " / " + message + Image(texture));
    }

    static string Image(Texture2D texture)
    {
        return texture.captured ? " [image " + texture.width + "x" + texture.height + "]" : " [no image]";
    }
}
