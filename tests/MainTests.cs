/*
 * Drives the main scene through Play commands and checks what the player sees and what is saved:
 * the card and gem counters, the paid character unlock with its burst of summons, the zouen
 * upgrade, summons from taps and timed loops, the sliding panel and the stats texts. Summons are
 * counted as active Player(Clone) objects. Setting Enemy.enemyDeadFlg stops taps, bursts and loops
 * alike.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainTests
{
    [Fact]
    public void CountersFollowCardsAndGems()
    {
        Play.ToMain();
        Assert.Equal("×0", Play.Text("cardSumText"));
        Database.cardSum = 123456;
        Database.gemSum = 3;
        Engine.Frame();
        // Counters show × and the four-digit-group format, refreshed on the next frame.
        Assert.Equal("×12万3456", Play.Text("cardSumText"));
        Assert.Equal("×3", Play.Text("gemText"));
    }

    [Fact]
    public void UnlockPaysSavesShowsTheNextCharacterAndBursts()
    {
        Play.ToMain();
        Database.cardSum = 100;
        Play.Run("press CharacterUp.ButtonPush");
        // The unlock at level 1 costs 40 cards, and the next cost, 210, is shown and saved as
        // text.
        Assert.Equal(60, Database.cardSum);
        Assert.Equal(2, PlayerPrefs.GetInt("characterUpLv", 0));
        Assert.Equal("現在のレベル：2", Play.Text("lvText"));
        Assert.Equal("Next:" + Database.characterNames[2], Play.Text("nextCharacterText"));
        Assert.Equal("character2", GameObject.Find("nextCharacter").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("× 210", Play.Text("needCardText"));
        Assert.Equal("210", PlayerPrefs.GetString("characterUpCard", ""));
        // Presses are refused while the burst runs.
        Assert.Contains("足りないよ！", Play.Run("press CharacterUp.ButtonPush"));
        Assert.Equal(60, Database.cardSum);
        Engine.Wait(1.6f);
        // In the light mode a new game starts in, a burst summons 30 characters within 1.6
        // seconds.
        Assert.Equal(30, Play.Count("Player(Clone)"));
    }

    [Fact]
    public void UnlockIsRefusedShortOfCardsAndPastTheLastCharacter()
    {
        Play.ToMain();
        Database.cardSum = 39;
        Assert.Contains("足りないよ！", Play.Run("press CharacterUp.ButtonPush"));
        Assert.Equal(1, Database.characterLv);
        Assert.Equal(39, Database.cardSum);

        // Setting the level straight to 114 makes the next press open the last character, 115.
        Database.characterLv = 114;
        Database.cardSum = 1000;
        string output = Play.Run("press CharacterUp.ButtonPush");
        Assert.Contains("achievement unlocked: all_character_open", output);
        Assert.Equal(115, Database.characterLv);
        Assert.Equal("", Play.Text("lvText"));
        Assert.Equal("", Play.Text("nextCharacterText"));
        // Past the last character the texts are blanked and no burst starts, and 1000 − 960 shows
        // that 40 was paid.
        Assert.Equal(0, Play.Count("Player(Clone)"));
        Assert.Contains("足りないよ！", Play.Run("press CharacterUp.ButtonPush"));
        Assert.Equal(960, Database.cardSum);
    }

    [Fact]
    public void UnlockAtAListedLevelSubmitsTheLevelAndUnlocksItsAchievement()
    {
        Play.ToMain();
        Database.characterLv = 10;
        Database.cardSum = 1000;
        Assert.Contains("achievement unlocked: koumakyou", Play.Run("press CharacterUp.ButtonPush"));
        // The board gets the level held before the press, 10, not the new one.
        Assert.Contains("CharacterOpenLeaderboard: 10", Play.Run("press Ranking.RanckingButtonPush"));
        // After the burst has ended, the next press brings no achievement.
        Assert.DoesNotContain("achievement", Play.Run("wait 2", "press CharacterUp.ButtonPush"));
    }

    [Theory]
    [InlineData(1, 3)]
    [InlineData(2, 1)]
    public void BurstSizeFollowsTheLightModes(int keiryoFlg, int summons)
    {
        Play.ToMain();
        Database.keiryoFlg = keiryoFlg;
        // Setting startFlg starts a burst without paying; mode 1 summons 3 and mode 2 summons 1,
        // against 30 otherwise.
        CharacterInstance.startFlg = true;
        Engine.Wait(2);
        Assert.Equal(summons, Play.Count("Player(Clone)"));
    }

    [Fact]
    public void EnemyDeathCutsTheBurstShortAndFreesTheButton()
    {
        Play.ToMain();
        CharacterInstance.startFlg = true;
        Engine.Wait(0.5f);
        Enemy.enemyDeadFlg = true;
        Engine.Wait(0.1f);
        int summoned = Play.Count("Player(Clone)");
        // A death 0.5 seconds in stops the burst partway, so the count lies between the bounds and
        // stays there.
        Assert.InRange(summoned, 2, 15);
        Engine.Wait(1);
        Assert.Equal(summoned, Play.Count("Player(Clone)"));
        Assert.False(CharacterUp.kaihouFlg);
    }

    [Fact]
    public void ZouenPaysRaisesAndSavesOrRefuses()
    {
        Play.ToMain();
        Database.cardSum = 999999;
        Assert.Contains("足りないよ！", Play.Run("press Zouen.ButtonPush"));
        Database.cardSum = 1000000;
        Play.Run("press Zouen.ButtonPush");
        // Exactly 1000000 is enough and leaves 0, and the next cost, 10^12, is saved as text and
        // shown as 1兆.
        Assert.Equal(0, Database.cardSum);
        Assert.Equal(2, PlayerPrefs.GetInt("zouenLv", 0));
        Assert.Equal("1000000000000", PlayerPrefs.GetString("zouenCard", ""));
        Assert.Equal("現在のレベル：2", Play.Text("zouenLvText"));
        Assert.Equal("× 1兆", Play.Text("zouenNeedCardText"));
    }

    [Fact]
    public void TapsSummonZouenLvCharactersWhileTheEnemyLives()
    {
        Play.ToMain();
        Database.zouenLv = 3;
        Play.Run("tap");
        Assert.Equal(1, Database.tapSum);
        Assert.Equal(1, Play.Count("Player(Clone)"));
        Engine.Wait(0.1f);
        // The first of the zouenLv summons comes at the tap, and the rest within 0.1 seconds.
        Assert.Equal(3, Play.Count("Player(Clone)"));

        Enemy.enemyDeadFlg = true;
        Play.Run("tap", "wait 1");
        // Once the enemy is dead, a tap is not counted and summons nothing.
        Assert.Equal(1, Database.tapSum);
        Assert.Equal(3, Play.Count("Player(Clone)"));
    }

    [Fact]
    public void LightModesSummonOnceForEachTenOrThirtyTries()
    {
        Play.ToMain();
        Database.keiryoFlg = 1;
        for (int i = 0; i < 19; i++) Play.Run("tap");
        // Mode 1 summons on the tenth try, so 19 taps give one.
        Assert.Equal(1, Play.Count("Player(Clone)"));
        Database.keiryoFlg = 2;
        Database.keiryoInt = 0;
        for (int i = 0; i < 30; i++) Play.Run("tap");
        // Mode 2, with its counter reset, summons once in 30 taps.
        Assert.Equal(2, Play.Count("Player(Clone)"));
    }

    [Fact]
    public void AutoLoopsSummonEveryOneAndAHalfToThreeSeconds()
    {
        Play.ToMain();
        Database.zouenLv = 2;
        Database.engunLv = 1;
        Engine.Wait(1.4f);
        // No loop summons in the first 1.4 seconds.
        Assert.Equal(0, Play.Count("Player(Clone)"));
        Engine.Wait(1.7f);
        int summoned = Play.Count("Player(Clone)");
        Assert.InRange(summoned, 2, 4);
        Enemy.enemyDeadFlg = true;
        Engine.Wait(6);
        Assert.Equal(summoned, Play.Count("Player(Clone)"));
    }

    [Fact]
    public void ArrowSlidesThePanelDownAndBackAndTheEnemyDeathSlidesItOnce()
    {
        Play.ToMain();
        Transform panel = GameObject.Find("Panel").transform;
        Transform arrow = GameObject.Find("Yajirusi").transform;
        Play.Run("press Yajirusi.YajirusiClick", "press Yajirusi.YajirusiClick", "wait 1");
        // Two presses before any wait leave the panel down at -2.8, with the arrow at 180.
        Assert.Equal(-2.8f, panel.position.y, 3);
        Assert.Equal(180, arrow.eulerAngles.z);
        Play.Run("press Yajirusi.YajirusiClick", "wait 1");
        Assert.Equal(0, panel.position.y, 3);
        Assert.Equal(360, arrow.eulerAngles.z);

        Enemy.enemyDeadFlg = true;
        Play.Run("press Yajirusi.YajirusiClick", "wait 2");
        // After the death, a press moves the panel to -4 and leaves the arrow unturned.
        Assert.Equal(-4, panel.position.y, 3);
        Assert.Equal(360, arrow.eulerAngles.z);
    }

    [Fact]
    public void StatsShowTheirValuesAsFormattedAndFollowChanges()
    {
        Play.ToMain();
        Database.playTimeSum = 3725;
        Database.tapSum = 12;
        Database.tekiRestHp = 123;
        Database.tekiHpKetaNum = 10000;
        Engine.Wait(1);
        Assert.Equal("総プレイ時間：1時間 2分 5秒", Play.Text("PlaySumText"));
        Assert.Equal("総タップ数　：12回", Play.Text("TapSumText"));
        // 3725 s is 1 h 2 min 5 s, and the rest HP of 123 times the divisor 10000 is 1230000,
        // shown as 123万.
        Assert.Equal("敵の残りHP：123万", Play.Text("restHpText"));
    }
}
