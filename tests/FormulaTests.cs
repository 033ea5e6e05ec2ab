/*
 * Pins the static formulas of CookieClliker: upgrade costs, enemy HP scaled to eight digits with a
 * saved divisor, damage added per power level, per-character damage with its cap and fever
 * doubling, and text in four-digit groups. Tests that touch saved values start from Play.NewGame.
 */
using System.Numerics;
using UnityEngine;
using Xunit;

public class FormulaTests
{
    [Fact]
    public void CostFormulas()
    {
        Assert.Equal(80, CookieClliker.PowerUpKeikentiryouUp(70));
        Assert.Equal(6, CookieClliker.PowerUpKeikentiryouUp(6));
        Assert.Equal(90, CookieClliker.CharacterUpKeikentiryouUp(10));
        Assert.Equal(30000, CookieClliker.EngunKeikentiryouUp(3));
        Assert.Equal(2000000, CookieClliker.ZouenKeikentiryouUp(2));
    }

    [Fact]
    public void EnemyHpKeepsEightDigitsAndSavesTheDivisor()
    {
        Play.NewGame();
        // 1234567890 / 100 = 12345678 with the 90 dropped, and the divisor is saved as text.
        Assert.Equal(12345678, CookieClliker.tekiHp(BigInteger.Parse("1234567890")));
        Assert.Equal("100", PlayerPrefs.GetString("tekiHpKeta", ""));
        // Eight digits pass unchanged, and the saved divisor stays as it was.
        Assert.Equal(12345678, CookieClliker.tekiHp(12345678));
        Assert.Equal("100", PlayerPrefs.GetString("tekiHpKeta", ""));
    }

    [Theory]
    [InlineData(1000, 180000000)]
    [InlineData(1500, 16000000)]
    [InlineData(300, 1000000)]
    [InlineData(800, 2000000)]
    [InlineData(200, 200000)]
    [InlineData(20, 32)]
    [InlineData(7, 9)]
    public void PowerLevelsAddDamageByTheFirstStepTheyMatch(int powerLv, long added)
    {
        Play.NewGame();
        // Seeded so the check below shows that the stored amount is replaced, not added to.
        PlayerPrefs.SetString("oldPower", "2");
        Database.powerLv = powerLv;
        CookieClliker.PlayerDamageCalculation();
        Assert.Equal(added.ToString(), PlayerPrefs.GetString("oldPower", ""));
        Assert.Equal(15 + added, Database.playerDamage);
        Assert.Equal((15 + added).ToString(), PlayerPrefs.GetString("damage", ""));
    }

    [Fact]
    public void DamagePerCharacterIsScaledFlooredCappedAndDoubledInFever()
    {
        Play.NewGame();
        Database.playerDamage = 100;
        Assert.Equal(100, CookieClliker.PlayerDamage(2));
        Assert.Equal(200, CookieClliker.PlayerDamage(3));
        Database.tekiHpKetaNum = 1000;
        // 100 / 1000 would fall below one, yet 1 is returned.
        Assert.Equal(1, CookieClliker.PlayerDamage(0));
        Database.tekiHpKetaNum = 10;
        Assert.Equal(10, CookieClliker.PlayerDamage(0));
        Database.playerDamage = BigInteger.Pow(10, 12);
        // 10^12 over the divisor 10 runs far past the cap, so 100000000 comes back, and fever
        // doubles that capped value.
        Assert.Equal(100000000, CookieClliker.PlayerDamage(0));
        Fever.feverFlg = true;
        Assert.Equal(200000000, CookieClliker.PlayerDamage(0));
        Fever.feverFlg = false;
    }

    [Fact]
    public void JapaneseUnits()
    {
        Assert.Equal("1億2345万6789", CookieClliker.toJPUnit(123456789));
        // At 16 digits the lowest group, 3456, is not shown.
        Assert.Equal("1234兆5678億9012万", CookieClliker.toJPUnit(BigInteger.Parse("1234567890123456")));
        Assert.Equal("1億1", CookieClliker.toJPUnit(100000001));
        Assert.Equal("1万", CookieClliker.toJPUnit(10000));
        Assert.Equal("12", CookieClliker.toJPUnit(12));
    }
}
