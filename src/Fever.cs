using UnityEngine;

/// <summary>
/// Fever time, in which damage doubles. Its own logic is not in this code.
/// </summary>
public class Fever : MonoBehaviour
{
    public static bool feverFlg = false;
}
