/*
 * Keeps one persistent instance and counts starts in the "reviewFlg" preference; on the third
 * start it shows a review dialog, and after that the counter no longer changes.
 */
using UnityEngine;

public class Review : MonoBehaviour
{
    public static Review Instance;

    void Start () {
        if( null == Instance ){
            Instance = this;

            int reviewFlg = PlayerPrefs.GetInt("reviewFlg", 0);
            // The value is saved as 3 before the dialog opens, so declining does not bring the
            // dialog back.
            if(reviewFlg == 2) { 
                reviewFlg++;
                PlayerPrefs.SetInt("reviewFlg", reviewFlg);
                //レビューのダイアログを表示させる
                string UrlString = string.Empty;
                string textstr = "東方影魔界にレビューをして頂けたら\nダイヤを10個プレゼント！";
                UrlString = "https://play.google.com/store/apps/details?id=com.example.eimakai";
                DialogManager.Instance.SetLabel("レビューをする", "今はしない", "Close");
                // Only a true result from the dialog adds 10 gems and opens the store page.
                DialogManager.Instance.ShowSelectDialog(textstr, delegate (bool result) {
                    if(result == true) {
                        //選択肢１
                        Database.gemSum += 10;
                        Application.OpenURL(UrlString);
                    }
                });
            } else if(reviewFlg < 2) {
                reviewFlg++;
                PlayerPrefs.SetInt("reviewFlg", reviewFlg);
            }

        } else{
            Destroy( gameObject );
        }
		DontDestroyOnLoad( gameObject );
    }
}
