/*
 * Captures the finished screen into a texture and hands it, together with a message that includes
 * Database.characterLv, to UM_ShareUtility. Each public button handler starts one coroutine. Both
 * coroutines share the same capture steps and differ only in the share call and its text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Share : MonoBehaviour
{
    //twitter投稿
    public void TwitterButtonPush()
    {
        StartCoroutine(PostTwitterScreenshot());
    }

    //line投稿
    public void LineButtonPush()
    {
        StartCoroutine(PostScreenshot());
    }

    //twitterにキャプチャを含めて投稿してくれるメソッド
    IEnumerator PostTwitterScreenshot()
    {
        //スクリーン描画終了まで待機
        yield return new WaitForEndOfFrame();
        //キャプチャサイズをスクリーンサイズに合わせる
        int width = Screen.width;
        int height = Screen.height;
        //テクスチャを作りスクリーンイメージとして貼り付け
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // ReadPixels has to come after the end-of-frame wait above, or it could copy a half-drawn
        // frame. It copies the whole screen rectangle into the texture, starting at its origin.
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        // Apply uploads the copied pixels to the texture, so they are in place before it is handed
        // on.
        tex.Apply();

        // The unlocked-character count is read from Database.characterLv at the moment of posting.
        UM_ShareUtility.TwitterShare("キャラクターを" + Database.characterLv + "体開放したよ！ #東方影魔界 \n[iPhone] https://app.example/ios \n[Android] https://app.example/android", tex );
        Destroy(tex);
    }

    //キャプチャを含めて投稿してくれるメソッド
    IEnumerator PostScreenshot()
    {
        //スクリーン描画終了まで待機
        yield return new WaitForEndOfFrame();
        //キャプチャサイズをスクリーンサイズに合わせる
        int width = Screen.width;
        int height = Screen.height;
        //テクスチャを作りスクリーンイメージとして貼り付け
        Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
        // The capture is the same as in the Twitter path; only the share call below differs.
        tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        tex.Apply();

        UM_ShareUtility.ShareMedia("東方影魔界ってアプリを遊んでるよ！", "キャラクターを" + Database.characterLv + "体開放したよ！ \n[iPhone] https://app.example/ios \n[Android] https://app.example/android", tex);
        //                            タイトル                                          テキスト                                            画像
        Destroy(tex);
    }
}
