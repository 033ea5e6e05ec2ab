using UnityEngine;

/// <summary>
/// The shadow enemy. Its own logic is not in this code; the scripts read whether it is dead.
/// </summary>
public class Enemy : MonoBehaviour
{
    public static bool enemyDeadFlg = false;
}
