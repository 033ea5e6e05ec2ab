using UnityEngine;

/// <summary>
/// Plays the tutorial's music on its AudioSource: its clip first, then the second track.
/// </summary>
public class TutorialBGM : MonoBehaviour
{
    public static TutorialBGM Instance;
    public AudioClip secondBgm;
    AudioSource audioSource;

    void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
        audioSource.Play();
    }

    //異変が起きた時の曲に切り替える
    public void BgmChange()
    {
        audioSource.clip = secondBgm;
        audioSource.Play();
    }
}
