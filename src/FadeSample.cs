/*
 * Button hook that has FadeManager.Instance load "Scene1", passing 2.0 as the second argument.
 */
using UnityEngine;

public class FadeSample : MonoBehaviour
{
    public void FadeScene()
    {
        FadeManager.Instance.LoadLevel("Scene1", 2.0f);
    }
}
