/*
 * Checks the outside services as the game prints them: leaderboard and achievement views with
 * interstitial ads, score submission, sharing with a screen capture, and the review prompt. Ads
 * counts the printed interstitial markers so each step's ads can be compared.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class ServiceTests
{
    static int Ads(string output)
    {
        return Regex.Matches(output, @"\[ad\] interstitial").Count;
    }

    [Fact]
    public void BoardsAndAchievementsShowWithAnAdAfterEverySecondView()
    {
        Play.ToMain();
        Database.cardSum = 100;
        // The unlock gives the board a level to show.
        Play.Run("press CharacterUp.ButtonPush", "wait 2");
        string[] views = Enumerable.Range(0, 4).Select(i => Play.Run(i % 2 == 0 ? "press Ranking.RanckingButtonPush" : "press Ranking.AchievementButtonPush", "wait 0.6")).ToArray();
        Assert.Contains("CharacterOpenLeaderboard: 1", views[0]);
        Assert.Contains("[achievements]", views[1]);
        // The count of views is shared by every launch of this process, so the first view may be either.
        int[] ads = views.Select(Ads).ToArray();
        Assert.Equal(new[] { ads[0], 1 - ads[0], ads[0], 1 - ads[0] }, ads);
        // An extra view when the first showed no ad puts the next view on an ad turn.
        if (ads[0] == 0) Play.Run("press Ranking.RanckingButtonPush", "wait 0.6");
        Assert.Equal(0, Ads(Play.Run("press Ranking.RanckingButtonPush", "wait 0.4")));
        // The ad comes between 0.4 and 0.6 seconds after the view.
        Assert.Equal(1, Ads(Play.Run("wait 0.2")));

        Object.Destroy(GameObject.Find("AdfurikunUtility"));
        // With the AdfurikunUtility object gone, no ad shows.
        Assert.Equal(0, Ads(Play.Run("press Ranking.RanckingButtonPush", "wait 0.6", "press Ranking.RanckingButtonPush", "wait 0.6")));
    }

    [Fact]
    public void ScoresAreSubmittedOnlyWhenConnected()
    {
        Play.NewGame();
        Ranking.EnemyKillRankingUpdate(5);
        Play.Run("wait 0.1", "press Tutorial.SkipButtonPush", "yes", "wait 0.1");
        // The score of 5 set during the tutorial is not submitted, but the one set in main is.
        Assert.DoesNotContain("EnemyKillLeaderboard", Play.Run("press Ranking.RanckingButtonPush"));
        Ranking.EnemyKillRankingUpdate(7);
        Assert.Contains("EnemyKillLeaderboard: 7", Play.Run("press Ranking.RanckingButtonPush"));
    }

    [Fact]
    public void SharesPostTheLevelWithAScreenCapture()
    {
        Play.ToMain();
        string twitter = Play.Run("press Share.TwitterButtonPush");
        Assert.Contains("[share: Twitter] キャラクターを1体開放したよ！", twitter);
        // Both posts carry the count of opened characters, 1 on a new game, and a 1080x1920
        // capture.
        Assert.Contains("[image 1080x1920]", twitter);
        string line = Play.Run("press Share.LineButtonPush");
        Assert.Contains("アプリを遊んでるよ！ / キャラクターを1体開放したよ！", line);
        Assert.Contains("[image 1080x1920]", line);
    }

    [Fact]
    public void TheThirdLaunchAsksForAReviewOnce()
    {
        Play.NewGame();
        Play.Run("wait 0.1");
        Play.Launch();
        Assert.DoesNotContain("[dialog]", Play.Run("wait 0.1"));
        Play.Launch();
        // The second launch does not ask, but the third does.
        Assert.Contains("レビューをする / no: 今はしない", Play.Run("wait 0.1"));
        string output = Play.Run("yes");
        // Yes gives 10 gems and opens the store page, and the fourth launch does not ask again.
        Assert.Equal(10, Database.gemSum);
        Assert.Contains("[browser] https://play.google.com/store/apps/details", output);
        Play.Launch();
        Assert.DoesNotContain("[dialog]", Play.Run("wait 0.1"));

        Play.NewGame();
        Play.Run("wait 0.1");
        Play.Launch();
        Play.Run("wait 0.1");
        Play.Launch();
        Play.Run("wait 0.1", "no");
        // From a fresh save, no gives no gems.
        Assert.Equal(0, Database.gemSum);
    }
}
