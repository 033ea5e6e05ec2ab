using UnityEngine;

/// <summary>
/// Plays the sound effects on its AudioSource.
/// </summary>
public class Se : MonoBehaviour
{
    public static Se Instance;
    public AudioClip buttonClick;
    public AudioClip syoutotu;
    AudioSource audioSource;

    void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    //ボタンを押した時の音
    public void ButtonClick()
    {
        audioSource.PlayOneShot(buttonClick);
    }

    //衝突した時の音
    public void Syoutotu()
    {
        audioSource.PlayOneShot(syoutotu);
    }
}
