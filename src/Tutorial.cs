/*
 * Plays a scripted intro scene. Start is one long coroutine that moves the characters and the
 * enemy with DOTween, types lines into the speech bubble, and pauses at checkpoints for a tap. The
 * coroutine and Update share touchFlg and touchInt: the coroutine sets touchFlg, Update turns the
 * next tap into touchInt++ and clears the flag, and each WaitUntil expects the next count, from 1
 * to 23. Awake goes straight to the main scene when the PlayerPrefs key tutorialFlg is nonzero,
 * and both the last checkpoint and the skip dialog set it to 1.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Tutorial : MonoBehaviour
{
    //各キャラクタを格納
    public GameObject reimu;
    public GameObject marisa;
    public GameObject chiruno;

    //敵オブジェクト
    public GameObject enemy;

    //吹き出しオブジェクト
    public GameObject fukidasi;

    //吹き出し上テキスト
    public Text fukidasiText;

    //霊夢プレハブ
    public GameObject reimuPrefab;

    //状態格納変数
    private bool touchFlg = false;
    /// <summary>
    /// This is set once, at the tap-to-summon step, and never cleared here. From then on, every tap
    /// also spawns reimuPrefab.
    /// </summary>
    private bool instantiateFlg = false;
    /// <summary>
    /// Counts accepted taps. Each WaitUntil checks for an exact value, so the checkpoints must be
    /// passed in order, one tap each.
    /// </summary>
    private int touchInt = 0;

    //コモン
    private static System.Action<bool> adu;

    void Awake()
    {
        //スキップ、または全て終了済みならメイン画面へ
        if (PlayerPrefs.GetInt("tutorialFlg",0) != 0)
        {
            // The default of 0 means a first run plays the tutorial.
            SceneManager.LoadScene("main");
        }
    }

    IEnumerator Start()
    {
        //霊夢登場
        reimu.transform.DOJump(new Vector3(2, 0), 0.5f, 12, 2.5f).SetEase(Ease.Linear);
        //魔理沙登場
        marisa.transform.DOJump(new Vector3(3, 0), 0.5f, 12, 2.5f).SetEase(Ease.Linear);

        //2.5秒待機する
        yield return new WaitForSeconds(2.5f);
        //霊夢をプレイヤーの方に向かせる
        reimu.transform.DORotate(new Vector3(0, 180, 0), 1f);

        //吹き出しを霊夢の上へ移動
        fukidasi.transform.position = reimuFukidasiPosition;

        //霊夢のセリフ
        fukidasiText.DOText("今日も暇ね…", 16f).SetSpeedBased();

        //一秒待機する
        yield return new WaitForSeconds(1f);


        //画面タッチを待機する
        touchFlg = true;
        // Taps count only while touchFlg is set, so a tap during the wait above is dropped and
        // can't skip a line that is still typing.
        yield return new WaitUntil(() => touchInt == 1);

        //吹き出しを魔理沙の上へ移動
        fukidasi.transform.position = marisaFukidasiPosition;

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        // DOText types onward from the text already in the field, which is why the field is
        // cleared first. With SetSpeedBased, 16 is a rate rather than a duration, so a
        // 16-character line takes about one second.
        fukidasiText.DOText("ここんところすっかり\n平和だな", 16f).SetSpeedBased();

        //1.5秒待機する
        yield return new WaitForSeconds(1.5f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 2);

        //霊夢のセリフに戻す
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("なにか異変起きねえかな…", 16f).SetSpeedBased();
        //1.5秒待機する
        yield return new WaitForSeconds(1.5f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 3);
        // The music changes at the third tap, as the enemy scene begins.
        TutorialBGM.Instance.BgmChange();

        //吹き出しをチルノの上へ移動
        fukidasi.transform.position = chirunoFukidasiPosition;

        //チルノ叫び
        fukidasiText.text = "ギャーーーーーーーーーーーーーーーーーーーー";

        //悲鳴に合わせてチルノが空中移動
        fukidasi.transform.DOJump(new Vector3(0, 2), 0.5f, 12, 2f).SetEase(Ease.Linear);
        // DOJump takes an end point, a hop height of 0.5, 12 hops and 2 s. The bubble makes the
        // same jump to a point 2 units higher, so it stays over chiruno.
        chiruno.transform.DOJump(new Vector3(0, 0), 0.5f, 12, 2f).SetEase(Ease.Linear);

        //敵をプレイヤーの近くまで移動させる
        enemy.transform.DOMoveX(-6, 2f);

        //霊夢をプレイヤーの方に向かせる
        reimu.transform.DORotate(new Vector3(0, 0, 0), 1f);

        // This waits for the 2-second jumps and the enemy move to finish before taps count again.
        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 4);

        //吹き出しを霊夢の上へ移動
        fukidasi.transform.position = reimuFukidasiPosition;

        //霊夢のセリフ
        fukidasiText.text = string.Empty;
        // No wait comes before this checkpoint, so a tap can move on while the short line is still
        // typing.
        fukidasiText.DOText("なっ", 16f).SetSpeedBased();

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 5);

        //吹き出しを魔理沙の上へ移動
        fukidasi.transform.position = marisaFukidasiPosition;

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("何事だ！？", 16f).SetSpeedBased();

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 6);

        //チルノをプレイヤー側に振り向かせる
        chiruno.transform.DORotate(new Vector3(0, 180, 0), 2f);

        //吹き出しをチルノの上へ移動
        fukidasi.transform.position = chirunoFukidasiPosition;

        //チルノのセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("なんかあたいの影から" +
                            "\n魔物が現れたのよーーー", 16f).SetSpeedBased();

        yield return new WaitForSeconds(1.5f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 7);

        //チルノを背中向けさせる
        chiruno.transform.DORotate(new Vector3(0, 0, 0), 2f);

        //吹き出しを霊夢の上へ移動
        fukidasi.transform.position = reimuFukidasiPosition;

        //霊夢のセリフ
        fukidasiText.text = string.Empty;
        // At rate 8 this longer line types at half the usual speed, so the wait below is 3 s.
        fukidasiText.DOText("影から魔物が現れた・・・・・・・？？？", 8f).SetSpeedBased();

        yield return new WaitForSeconds(3f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 8);

        //霊夢のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("新しい異変ね！" +
                            "\n私が颯爽と解決するわ！", 16f).SetSpeedBased();

        yield return new WaitForSeconds(1.5f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 9);

        //吹き出しを魔理沙の上へ移動
        fukidasi.transform.position = marisaFukidasiPosition;

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("・・・なんでそんなに" +
                            "\nやる気なんだ", 16f).SetSpeedBased();

        yield return new WaitForSeconds(1.5f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 10);

        //チルノを向き直す
        chiruno.transform.DORotate(new Vector3(0, 180, 0), 2f);

        //吹き出しを霊夢の上へ移動
        fukidasi.transform.position = reimuFukidasiPosition;

        //霊夢のセリフ
        fukidasiText.text = "行くわよ！";

        //霊夢が敵に向かって突っ込んで行く
        fukidasi.transform.DOJump(new Vector3(-4, 2), 0.5f, 12, 2f).SetEase(Ease.Linear);
        // The bubble and reimu travel the same 2-second jump to x −4, with the bubble 2 units
        // higher.
        reimu.transform.DOJump(new Vector3(-4, 0), 0.5f, 12, 2f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(2f);

        Se.Instance.Syoutotu();
        // The scripted hit adds one card. Another is added after the clone scene, so the tutorial
        // raises cardSum by two.
        Database.cardSum++;

        //吹き出しのタグを敵に移動させて移動させる
        fukidasiText.text = "負けたーーー";
        // SetRelative makes the path points offsets from the current position. The bubble ends 17
        // right and 3.2 up, while reimu ends 17 right and 1.2 up, keeping the bubble 2 units above
        // her.
        fukidasi.transform.DOPath(new Vector3[] { new Vector3(9, 3.5f), new Vector3(17, 3.2f) }, 2f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear).SetRelative();

        //霊夢の方は上で動かす
        reimu.transform.DOPath(new Vector3[] { new Vector3(9, 1.5f), new Vector3(17, 1.2f) }, 2f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear).SetRelative();
        // A relative −1800° over 2 s spins her five full turns while she flies off.
        reimu.transform.DORotate(new Vector3(0, 0, -1800), 2f).SetEase(Ease.Linear).SetRelative();

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 11);

        //チルノを正面に向き直す
        chiruno.transform.DORotate(new Vector3(0, 180, 0), 2f);

        //吹き出しを魔理沙の上へ移動
        fukidasi.transform.position = marisaFukidasiPosition;

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("・・・・・・・・・・", 16f).SetSpeedBased();

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 12);

        //霊夢が元いたところに戻ってくる
        reimu.transform.DOJump(new Vector3(2, 0), 0.5f, 12, 2.5f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(2.5f);

        //吹き出しを霊夢の上へ移動
        fukidasi.transform.position = reimuFukidasiPosition;

        //霊夢のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("油断したわ・・・" +
                            "\nでも次は負けない！", 16f).SetSpeedBased();

        yield return new WaitForSeconds(1.5f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 13);

        //チルノを正面にプレイヤーの方に向かせる
        chiruno.transform.DORotate(new Vector3(0, 180, 0), 2f);

        //吹き出しを魔理沙の上へ移動
        fukidasi.transform.position = marisaFukidasiPosition;

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("・・・・・・・・・・", 16f).SetSpeedBased();

        //霊夢を複数生成
        StartCoroutine(reimuInstantiate());

        //霊夢を負けたので戻ってくる
        reimu.transform.DOJump(new Vector3(-5, 2), 0.5f, 12, 2f).SetEase(Ease.Linear);

        yield return new WaitForSeconds(2f);

        //多倒したのでそっちに向かうので左へ
        reimu.transform.DOPath(new Vector3[] { new Vector3(7.25f, 1.5f), new Vector3(14.5f, 1.2f) }, 2f, PathType.CatmullRom, PathMode.Full3D).SetEase(Ease.Linear).SetRelative();

        //霊夢の方は上で動かす
        reimu.transform.DORotate(new Vector3(0, 0, -1800), 2f).SetEase(Ease.Linear).SetRelative();
        Database.cardSum ++;

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 14);

        //チルノを後ろに逃がしておく
        chiruno.transform.DOJump(new Vector3(10, 0), 0.5f, 12, 5f).SetEase(Ease.Linear);

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("霊夢が分身してる・・・" +
                      "\nそれだけ本気ってことか・・・", 16f).SetSpeedBased();

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 15);

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("でもこのままだと倒せ" +
                      "\nそうにないな・・・" +
                      "\n他の奴らも呼ぶか", 16f).SetSpeedBased();

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 16);

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("今から操作説明をする" +
                      "\nからよく聞けよな", 16f).SetSpeedBased();

        // This looks up the object named CanvasObjects and raises it by 2.5 units from wherever it
        // is.
        GameObject.Find("CanvasObjects").transform.DOMoveY(2.5f, 1f).SetRelative().SetEase(Ease.InOutBack);

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 17);

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("画面をどこでもタップ" +
                            "\nするとキャラクターが" +
                            "\n現れるんだ", 16f).SetSpeedBased();

        // From here on, each tap both advances the dialogue and spawns a reimuPrefab, since Update
        // checks the two flags separately.
        instantiateFlg = true;

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 18);

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("キャラクターが攻撃するとお札が溜まるんだぜ", 16f).SetSpeedBased();

        // The color goes to red over 2 s and, because the Yoyo loop runs twice, back over another
        // 2 s. That makes one 4-second flash.
        GameObject.Find("カード個数").GetComponent<SpriteRenderer>().DOColor(Color.red, 2).SetLoops(2, LoopType.Yoyo);

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 19);

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("このお札を使って、\n攻撃力をあげたり", 16f).SetSpeedBased();

        // This is the same flash as above, but on a UI Image rather than a SpriteRenderer.
        GameObject.Find("パワーアップ").GetComponent<Image>().DOColor(Color.red,2).SetLoops(2,LoopType.Yoyo);

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 20);

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("他のキャラクターを呼び出したりするんだぜ", 16f).SetSpeedBased();

        GameObject.Find("キャラ開放").GetComponent<Image>().DOColor(Color.red, 2).SetLoops(2, LoopType.Yoyo);

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 21);

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("後は実際にやってみてな\n分からない事があったらヘルプを見てくれ", 16f).SetSpeedBased();

        GameObject.Find("オプション").GetComponent<Image>().DOColor(Color.red, 2).SetLoops(2, LoopType.Yoyo);

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 22);

        //魔理沙のセリフ
        fukidasiText.text = string.Empty;
        fukidasiText.DOText("それじゃ、異変を解決" +
                            "\nするために頑張るぜー", 16f).SetSpeedBased();

        // Vector3.zero with SetRelative means hopping in place: 12 hops over 15 s.
        marisa.transform.DOJump(Vector3.zero, 0.5f, 12, 15).SetEase(Ease.Linear).SetRelative();

        yield return new WaitForSeconds(2f);

        //画面タッチ待機
        touchFlg = true;
        yield return new WaitUntil(() => touchInt == 23);

        // The flag is saved before the fade, so Awake will skip the tutorial on the next launch.
        PlayerPrefs.SetInt("tutorialFlg",1);

        // The finished tutorial leaves through FadeManager, while the skip button loads the scene
        // directly.
        FadeManager.Instance.LoadLevel("main", 3f);
    }

    void Update()
    {
        //タッチ状態でタッチした回数によって進む
        if (Input.GetMouseButtonDown(0) && touchFlg)
        {
            touchInt++;
            // Clearing the flag here means one tap counts per checkpoint until the coroutine sets
            // it again.
            touchFlg = false;
        }
        // This check is separate from the one above, so a tap at a checkpoint after step 17 also
        // spawns.
        if (Input.GetMouseButtonDown(0) && instantiateFlg)
        {
            Instantiate(reimuPrefab);
        }
    }

    /// <summary>
    /// Spawns one reimuPrefab at once, then another after a random 0.5 to 1 s, without end.
    /// </summary>
    IEnumerator reimuInstantiate()
    {
        while (true)
        {
            Instantiate(reimuPrefab);
            yield return new WaitForSeconds(Random.Range(0.5f,1f));
        }
    }

    private Vector2 reimuFukidasiPosition
    {
        // The position is read at call time, so the bubble follows wherever earlier tweens left
        // reimu, 2 units above her. Being a Vector2, it puts the bubble at z 0 when assigned.
        get { return new Vector2(reimu.transform.position.x, reimu.transform.position.y + 2); }
    }

    private Vector2 marisaFukidasiPosition
    {
        get { return new Vector2(marisa.transform.position.x, marisa.transform.position.y + 2); }
    }

    private Vector2 chirunoFukidasiPosition
    {
        get { return new Vector2(chiruno.transform.position.x, chiruno.transform.position.y + 2); }
    }

    public void SkipButtonPush()
    {
        DialogManager.Instance.SetLabel("OK", "NO", "close");
        // Only a true result saves tutorialFlg and loads main at once; false leaves the tutorial
        // running where it was.
        DialogManager.Instance.ShowSelectDialog("チュートリアルをスキップしますか？", (bool result) =>
        {
            if (result)
            {
                PlayerPrefs.SetInt("tutorialFlg", 1);
                SceneManager.LoadScene("main");
            }
        });
    }
}
