/*
 * Follows the game from its first launch: the one-time replay of the power level into damage, the
 * tutorial with its tap count and skip dialog, a summoned character's flight, the fade helpers,
 * and the values a relaunch reads back. Play.Launch restarts over the same save file, so later
 * launches see what earlier ones stored.
 */
using System.Numerics;
using UnityEngine;
using Xunit;

public class OpeningTests
{
    [Fact]
    public void FirstLaunchReplaysThePowerLevelIntoDamageOnce()
    {
        Play.NewGame();
        Database.powerLv = 2;
        Engine.Frame();
        // The first launch works power level 2 into the damage once, giving 21, and saves
        // powerResetFlg.
        Assert.Equal(21, Database.playerDamage);
        Assert.Equal("21", PlayerPrefs.GetString("damage", ""));
        Assert.Equal(1, PlayerPrefs.GetInt("powerResetFlg", 0));
        Engine.Frame();
        Assert.Equal("tutorial", Engine.SceneName);

        Play.Launch();
        Database.powerLv = 5;
        Engine.Wait(0.04f);
        // The saved flag stops a second replay, so level 5 leaves the damage at 21.
        Assert.Equal(21, Database.playerDamage);
        Assert.Equal("tutorial", Engine.SceneName);
    }

    [Fact]
    public void TutorialTakes23TapsThenMainFadesInAndLaterLaunchesSkipIt()
    {
        Play.NewGame();
        for (int i = 0; i < 22; i++) Play.Run("wait 5", "tap");
        // 22 taps are one short of the 23 the tutorial needs.
        Assert.Equal(0, PlayerPrefs.GetInt("tutorialFlg", 0));
        // Two scripted hits, then a card from each summoned character that has landed.
        Assert.True(Database.cardSum > 2);
        Play.Run("wait 5", "tap");
        Assert.Equal(1, PlayerPrefs.GetInt("tutorialFlg", 0));
        // Main loads between 2.9 and 3.1 seconds after the last tap.
        Play.Run("wait 2.9");
        Assert.Equal("tutorial", Engine.SceneName);
        Play.Run("wait 0.2");
        Assert.Equal("main", Engine.SceneName);

        Play.Launch();
        Engine.Wait(0.1f);
        Assert.Equal("main", Engine.SceneName);
    }

    [Fact]
    public void SkipAsksAndGoesToMainOnlyOnYes()
    {
        Play.NewGame();
        // Answering no leaves the tutorial running, with no flag saved.
        Play.Run("wait 1", "press Tutorial.SkipButtonPush", "no", "wait 1");
        Assert.Equal("tutorial", Engine.SceneName);
        Assert.Equal(0, PlayerPrefs.GetInt("tutorialFlg", 0));
        string output = Play.Run("press Tutorial.SkipButtonPush", "yes", "wait 0.1");
        Assert.Contains("チュートリアルをスキップしますか？ [yes: OK / no: NO]", output);
        Assert.Equal("main", Engine.SceneName);
        Assert.Equal(1, PlayerPrefs.GetInt("tutorialFlg", 0));
    }

    [Fact]
    public void SummonedReimuJumpsInAndGivesOneCard()
    {
        Play.NewGame();
        Engine.Wait(0.1f);
        GameObject reimu = Object.Instantiate(GameObject.Find("Tutorial").GetComponent<Tutorial>().reimuPrefab);
        Engine.Wait(2.5f);
        Assert.Equal(0, Database.cardSum);
        Engine.Frame();
        // The card comes on the frame after 2.5 seconds, with the character at x = -5.
        Assert.Equal(1, Database.cardSum);
        Assert.Equal(-5, reimu.transform.position.x);
        Engine.Wait(1);
        Assert.Equal(9.5f, reimu.transform.position.x);
        // It ends at x = 9.5, turned -1800 degrees (five full turns), and gives no second card.
        Assert.Equal(-1800, reimu.transform.eulerAngles.z);
        Assert.Equal(1, Database.cardSum);
    }

    [Fact]
    public void FadeSampleLoadsScene1AfterTheFadeAndDestroyRemovesItself()
    {
        Play.ToMain();
        new GameObject("remover").AddComponent<Destroy>();
        new GameObject("fader").AddComponent<FadeSample>().FadeScene();
        Engine.Frame();
        // Destroy removes its own object within one frame.
        Assert.Null(GameObject.Find("remover"));
        Engine.Wait(1.9f);
        Assert.Equal("main", Engine.SceneName);
        Engine.Wait(0.2f);
        Assert.Equal("Scene1", Engine.SceneName);
    }

    [Fact]
    public void SavedLevelsCostsAndDamageComeBackAtTheNextLaunch()
    {
        Play.ToMain();
        Database.cardSum = 2000000;
        Play.Run("press CharacterUp.ButtonPush", "press Zouen.ButtonPush");
        // The 2000000 cards pay 40 for the unlock and 1000000 for zouen; the damage and divisor
        // below are saved for the relaunch.
        Database.powerLv = 7;
        CookieClliker.PlayerDamageCalculation();
        CookieClliker.tekiHp(BigInteger.Parse("1234567890"));

        Play.Launch();
        Engine.Wait(0.1f);
        Assert.Equal(2, Database.characterLv);
        Assert.Equal(2, Database.zouenLv);
        Assert.Equal(15 + 8, Database.playerDamage);
        Assert.Equal(100, Database.tekiHpKetaNum);
        Assert.Equal("× 210", Play.Text("needCardText"));
        Assert.Equal("× 1兆", Play.Text("zouenNeedCardText"));
    }
}
