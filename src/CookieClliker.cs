/*
 * Static helpers for game numbers held as BigInteger: scaling experience values, shrinking enemy
 * HP to at most eight digits, growing and storing the player's attack power, deriving a per-hit
 * damage int, and formatting big numbers with a unit marker every four digits.
 * PlayerDamageCalculation keeps its running step in PlayerPrefs under "oldPower" and its total in
 * Database.playerDamage, so each call builds on the last. tekiHp stores its divisor under
 * "tekiHpKeta", and PlayerDamage divides by Database.tekiHpKetaNum, the same factor Data
 * multiplies HP values by for display.
 */
using CodeStage.AntiCheat.Storage;
using System;
using System.Numerics;
using System.Text.RegularExpressions;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Mad2D;


public class CookieClliker : MonoBehaviour
{
    /// <summary>
    /// パワーアップマシーン基礎経験値
    /// </summary>
    /// <param name="bifact"></param>
    /// <returns></returns>
    public static BigInteger PowerUpKeikentiryouUp(BigInteger bifact)
    {
        // Integer division, so the gain is one seventh rounded down: 70 gives 80, while anything
        // below 7 comes back unchanged.
        BigInteger bngenzon = bifact / 7;
        bifact += bngenzon;
        return bifact;
    }

    /// <summary>
    /// キャラクターアップマシーン基礎経験値
    /// </summary>
    /// <returns></returns>
    public static BigInteger CharacterUpKeikentiryouUp(BigInteger bifact)
    {
        BigInteger bifact2 = bifact * 2;
        BigInteger bifact3 = bifact + bifact2;
        // Adds up to four times the input plus 50, e.g. 10 gives 90.
        return bifact + bifact3 + 50;
    }

    /// <summary>
    /// 永遠の炎基礎経験値
    /// </summary>
    /// <returns></returns>
    public static BigInteger EngunKeikentiryouUp(BigInteger bifact)
    {
        return bifact * 10000;
    }

    /// <summary>
    /// 螺煉狐基礎経験値
    /// </summary>
    /// <returns></returns>
    public static BigInteger ZouenKeikentiryouUp(BigInteger bifact)
    {
        return bifact * 1000000;
    }

    /// <summary>
    /// 敵のHPを8桁以内に収めて返す
    /// </summary>
    public static int tekiHp(BigInteger maxValue)
    {
        // The digit count comes from the decimal string, so a minus sign would be counted as a
        // digit.
        string maxValString = maxValue.ToString(); // 文字列に変換
        int num = maxValString.Length; // 桁数を習得
        BigInteger ketaNum = 1;               // 桁数を習得するための乗数
        int tekiMaxHp = 0;
        int roopNum = 0;
        if (num > 8)
        { // 9桁以上だったとき
            // Example: 1234567890 has 10 digits, so two rounds give a divisor of 100 and the
            // result is 12345678.
            roopNum = num - 8;
            for (int i = 0; i < roopNum; i++)
            { 
                ketaNum = ketaNum * 10; // 0を増やす
            }
            // Only written on the nine-digit path; for shorter values the previously stored
            // divisor stays in place.
            PlayerPrefs.SetString("tekiHpKeta", ketaNum.ToString());
            tekiMaxHp = int.Parse((maxValue / ketaNum).ToString());
        }
        else
        {
            tekiMaxHp = int.Parse(maxValue.ToString());
        }
        return tekiMaxHp;
    }

    /// <summary>
    /// プレイヤーの攻撃力を計算して保存する
    /// </summary>
    public static void PlayerDamageCalculation()
    {
        int powerLv = Database.powerLv;
        BigInteger addDamage = 0;
        BigInteger oldPower = BigInteger.Parse(PlayerPrefs.GetString("oldPower", "1"));
        // Order matters: multiples of 1000 are also multiples of 500 and 100, so the larger
        // multipliers must be tested first. Level 0 also lands here.
        if (powerLv % 1000 == 0)
        { // パワーのレベル1000ごとに9000万倍（1000の倍数でカウント）
            addDamage = oldPower * 90000000;
        }
        else if (powerLv % 500 == 0)
        { // パワーのレベル500ごとに800万倍（500の倍数）
            addDamage = oldPower * 8000000;
        }
        else if ((powerLv + 200) % 500 == 0)
        { // パワーのレベル300、800、1300、1800...のとき
            // Level 300 gives factor 1 and 800 gives 2, so with oldPower 5 at level 800 the step
            // is 5 × 500000 × 2 = 5,000,000.
            addDamage = oldPower * 500000 * ((powerLv + 200) / 500);
        }
        else if (powerLv % 100 == 0)
        { // パワーのレベル100ごとに10万倍
            addDamage = oldPower * 100000;
        }
        else if (powerLv % 10 == 0)
        { // パワーのレベルが10の倍数の時、さらに10増やす
            addDamage = oldPower + powerLv + 10;
        }
        else
        { // それ以外
            addDamage = oldPower + powerLv;
        }
        // The step is saved as the next call's oldPower, so a multiplier level raises every later
        // step, not just this one.
        PlayerPrefs.SetString("oldPower", addDamage.ToString()); //今のパワー量をストレージに保存
        Database.playerDamage += addDamage; //プレイヤーの攻撃力に追加
        PlayerPrefs.SetString("damage", Database.playerDamage.ToString()); // プレイヤーの攻撃力をストレージに保存
        print("oldPower =" + addDamage);
        print("攻撃力：" + Database.playerDamage);
    }

    /// <summary>
    /// プレイヤーの攻撃力を計算して返す
    /// </summary>
    /// <param name="characterId"></param>
    /// <returns></returns>
    public static int PlayerDamage(int characterId)
    {
        // キャラクターの攻撃力を計算
        BigInteger playerDamage = Database.playerDamage * (characterId / 3 + 1);
        // The multiplier above uses integer division: ids 0–2 give ×1, ids 3–5 give ×2. Dividing
        // by Database.tekiHpKetaNum can round a small value down to 0, hence the floor of 1 below.
        playerDamage /= Database.tekiHpKetaNum;
        if (playerDamage == 0)
        { // 0になってしまったとき
            playerDamage = 1;
        }
        // The cap keeps int.Parse in range; even with fever doubling, the most returned is
        // 200,000,000, below int.MaxValue.
        if (playerDamage > 100000000)
        { // 制限をかける1億
            playerDamage = 100000000;
        }

        // feverタイムなら攻撃力2倍
        if (Fever.feverFlg)
        {
            playerDamage = playerDamage * 2;
            return int.Parse(playerDamage.ToString());
        }
        else
        {
            return int.Parse(playerDamage.ToString());
        }
    }

    /// <summary>
    /// 万単位に区切る
    /// </summary>
    public static string toJPUnit(BigInteger num)
    {
        string str = num.ToString();
        string str2 = string.Empty;

        int cnt = 0;
        int loop = 0;

        // Walks the digits from right to left and inserts Database.kName[loop] before every fourth
        // digit counted from the right, never at the front: 123456789 becomes 1, kName[1], 2345,
        // kName[0], 6789.
        for (Int32 i = str.Length - 1; i >= 0; i--)
        {
            str2 = str[i] + str2;

            cnt++;
            if ((cnt % 4) == 0 && i != 0)
            {
                str2 = Database.kName[loop++] + str2;
            }
        }

        // Matches, from the start, three runs of characters outside the class, each ended by one
        // class character; on a match everything after the third such character is dropped, so
        // only the top three groups remain.
        string pattern = @"^([^万億兆京垓杼穰溝澗正載極恒阿那不無abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ安以宇衣於加幾久計己左之寸世曽太知川天止奈仁奴祢乃波比不部保末美武女毛也由与良利留礼呂和為恵遠无阿伊宇江於加幾久介己散之須世曽多千川天止奈二奴禰乃八比不部保万三牟女毛也由与良利流礼呂和井慧乎]+[万億兆京垓杼穰溝澗正載極恒阿那不無abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ安以宇衣於加幾久計己左之寸世曽太知川天止奈仁奴祢乃波比不部保末美武女毛也由与良利留礼呂和為恵遠无阿伊宇江於加幾久介己散之須世曽多千川天止奈二奴禰乃八比不部保万三牟女毛也由与良利流礼呂和井慧乎]){3}";
        Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

        Match m = regex.Match(str2);
        if (m.Value != string.Empty)
        {
            str2 = m.Value;
        }

        // Strips the leading zeros of a group, e.g. 0056 becomes 56.
        pattern = "0(?=[1-9]\\d\\d)|00(?=[1-9]\\d)|000(?=[1-9])";
        str2 = Regex.Replace(str2, pattern, string.Empty);
        // Then removes all-zero groups, together with a following class character when there is
        // one.
        pattern = "0000[万億兆京垓杼穰溝澗正載極恒阿那不無abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ安以宇衣於加幾久計己左之寸世曽太知川天止奈仁奴祢乃波比不部保末美武女毛也由与良利留礼呂和為恵遠无阿伊宇江於加幾久介己散之須世曽多千川天止奈二奴禰乃八比不部保万三牟女毛也由与良利流礼呂和井慧乎]|0000";
        str2 = Regex.Replace(str2, pattern, string.Empty);

        return str2;
    }
}
