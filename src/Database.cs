using System.Linq;
using System.Numerics;
using UnityEngine;

/// <summary>
/// The game's state, in static fields shared by every scene and script. What the scripts save
/// comes back when the first scene wakes; every other value starts at 0.
/// </summary>
public class Database : MonoBehaviour
{
    public static BigInteger cardSum, playerDamage, tekiHpKetaNum;
    public static int gemSum, characterLv, zouenLv, engunLv, powerLv, keiryoFlg, keiryoInt, keiryoIntMax, tyoKeiryoIntMax;
    public static int enemyFlg, tekiMaxHp, tekiRestHp, tekiToubatuSum, characterBanSum, playTimeSum, tapSum;

    //キャラクターと敵の名前
    public static string[] characterNames = Enumerable.Range(1, 115).Select(i => "キャラクター" + i).ToArray();
    public static string[] enemyNames = Enumerable.Range(1, 60).Select(i => "エネミー" + i).ToArray();

    //万単位の単位（CookieClliker.toJPUnitの正規表現と同じ順）
    public static string kName = "万億兆京垓杼穰溝澗正載極恒阿那不無abcdefghijklmnopqrstuvwxyzABCDEFGHIJKLMNOPQRSTUVWXYZ安以宇衣於加幾久計己左之寸世曽太知川天止奈仁奴祢乃波比不部保末美武女毛也由与良利留礼呂和為恵遠无阿伊宇江於加幾久介己散之須世曽多千川天止奈二奴禰乃八比不部保万三牟女毛也由与良利流礼呂和井慧乎";

    void Awake()
    {
        // Index 0 is the first character, free from the start, so the level starts at 1.
        characterLv = PlayerPrefs.GetInt("characterUpLv", 1);
        zouenLv = PlayerPrefs.GetInt("zouenLv", 1);
        // 15 is Reset's base damage.
        playerDamage = BigInteger.Parse(PlayerPrefs.GetString("damage", "15"));
        tekiHpKetaNum = BigInteger.Parse(PlayerPrefs.GetString("tekiHpKeta", "1"));
        // The light modes summon one for each 10 or 30 tries.
        keiryoIntMax = 10;
        tyoKeiryoIntMax = 30;
        cardSum = 0;
        gemSum = engunLv = powerLv = keiryoFlg = keiryoInt = 0;
        enemyFlg = tekiMaxHp = tekiRestHp = tekiToubatuSum = characterBanSum = playTimeSum = tapSum = 0;
    }
}
