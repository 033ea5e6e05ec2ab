using System.Numerics;
using UnityEngine;
/// <summary>
/// Static fields, so every scene and script shares one value.
/// </summary>
public class Common : MonoBehaviour
{
    //インタースティシャル広告
    //０：何もしない 1:再生準備中 2:再生中 3:無効 4.定期的に表示する
    public static int interStitialFlg = 0;

    //敵の詳細表示用フラグ(名前特攻の敵を表示するときにも使う)
    public static int enemyDetailFlg;
}
