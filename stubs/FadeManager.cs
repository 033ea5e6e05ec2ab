// Stand-in for the fade helper: FadeManager fades the screen out, loads the scene and fades it in,
// each fade taking the interval in game time. There is no screen here, so it prints the fades.
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeManager : MonoBehaviour
{
    static FadeManager instance;

    public static FadeManager Instance
    {
        get
        {
            if (instance == null) instance = Engine.Persistent<FadeManager>();
            return instance;
        }
    }

    public void LoadLevel(string scene, float interval)
    {
        StartCoroutine(TransScene(scene, interval));
    }

    IEnumerator TransScene(string scene, float interval)
    {
        print("[fade] out, " + interval + " s");
        yield return new WaitForSeconds(interval);
        SceneManager.LoadScene(scene);
        print("[fade] in, " + interval + " s");
        yield return new WaitForSeconds(interval);
        print("[fade] done");
    }
}
