// The game's start. It does the engine's part: it builds each scene when the game loads it, with
// the objects that scene holds and their fields set as the scene's inspector would (art and sound
// are blank placeholders), and turns typed commands into taps, presses and answers.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: tap | wait SECONDS | press Class.Method | click NAME | yes | no | show";

    /// <summary>
    /// Scenes must be registered before Launch, because Launch loads "reset" at once through
    /// Engine.Builders, and a name with no builder loads an empty scene. The loop ends when input
    /// ends and ReadLine gives null.
    /// </summary>
    public static void Main()
    {
        Scenes.Register();
        Engine.Launch("reset");
        Console.WriteLine(Usage);
        string line;
        while ((line = Console.ReadLine()) != null) Run(line);
    }

    /// <summary>
    /// Carries out one typed command; all but wait and show then run one frame.
    /// </summary>
    public static void Run(string line)
    {
        // Split(' ', 2) keeps everything after the first space as one argument, so "press
        // Se.ButtonClick" gives "press" and "Se.ButtonClick". An empty line gives one empty word,
        // which falls to default and prints the usage.
        string[] words = line.Trim().Split(' ', 2);
        string argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "tap":
                Engine.Tap();
                break;
            // A number that does not parse falls to default. This case returns without the closing
            // frame because Engine.Wait runs its own: "wait 0.5" runs Ceiling(0.5 / 0.01 - 1e-6) =
            // 50 frames, and zero or a negative value runs none.
            case "wait" when float.TryParse(argument, out float seconds):
                Engine.Wait(seconds);
                return;
            // Only the first two dot-separated parts are used. The class is matched by its short
            // type name among scripts on active objects, and the first match wins when several
            // objects hold that class.
            case "press" when argument.Contains('.'):
                string[] names = argument.Split('.');
                MonoBehaviour script = Engine.Active.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().Name == names[0]);
                // GetMethod with Type.EmptyTypes finds only a public method taking no arguments,
                // so a method with parameters is reported as missing.
                MethodInfo method = script?.GetType().GetMethod(names[1], Type.EmptyTypes);
                // This is null both when no script matched, because script?. gives null, and when
                // the class lacks the method. One message covers both, and no frame runs.
                if (method == null)
                {
                    Console.WriteLine("no " + argument + " in this scene");
                    return;
                }
                // An exception thrown by the method comes out wrapped in
                // TargetInvocationException. Nothing here or in Main catches it, so it ends the
                // program.
                method.Invoke(script, null);
                break;
            // The name must match an active object exactly, or the command falls to default. Every
            // pointer-down handler on that object gets its own empty event.
            case "click" when GameObject.Find(argument) != null:
                foreach (IPointerDownHandler handler in GameObject.Find(argument).GetComponents<IPointerDownHandler>()) handler.OnPointerDown(new PointerEventData());
                break;
            case "yes":
            case "no":
                // The frame below still runs after an answer, so whatever the callback set in
                // motion moves on by one frame.
                if (!DialogManager.Instance.Select(words[0] == "yes")) Console.WriteLine("no dialog is open");
                break;
            // Prints each Text on active objects with its object's name. It returns before Frame,
            // so looking does not advance game time.
            case "show":
                Console.WriteLine("scene: " + Engine.SceneName);
                foreach (Text text in Engine.Active.SelectMany(o => o.GetComponents<Text>())) Console.WriteLine(text.name + ": " + text.text);
                return;
            default:
                Console.WriteLine(Usage);
                return;
        }
        // A tap queued above is taken by this frame, which is when Input.GetMouseButtonDown sees
        // it.
        Engine.Frame();
    }
}

/// <summary>
/// What each scene holds, wired as its inspector would.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The keys are the names passed to SceneManager.LoadScene. A name missing here still loads,
    /// but as an empty scene.
    /// </summary>
    public static void Register()
    {
        Engine.Builders["reset"] = BuildReset;
        Engine.Builders["tutorial"] = BuildTutorial;
        Engine.Builders["main"] = BuildMain;
    }

    /// <summary>
    /// Makes one object holding a new T and hangs it under parent. With no parent it stays at the
    /// root, which is where Load looks for objects to wake. When T is a Transform type,
    /// AddComponent swaps out the object's own Transform, as Make&lt;RectTransform&gt; relies on.
    /// </summary>
    static T Make<T>(string name, GameObject parent = null) where T : Component, new()
    {
        T component = new GameObject(name).AddComponent<T>();
        component.transform.SetParent(parent?.transform, false);
        return component;
    }

    /// <summary>
    /// Removes the object and its children from the scene, then returns it so it can be stored in a
    /// field in one expression. Only Instantiate brings copies of it back.
    /// </summary>
    static GameObject Prefab(GameObject prefab)
    {
        Engine.Prefab(prefab);
        return prefab;
    }

    /// <summary>
    /// A named empty asset, so an AudioSource that plays it prints a readable name.
    /// </summary>
    static T Blank<T>(string name) where T : UnityEngine.Object, new()
    {
        return new T { name = name };
    }

    /// <summary>
    /// Blanks("enemy", 3) gives three sprites named enemy0, enemy1 and enemy2.
    /// </summary>
    static Sprite[] Blanks(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => Blank<Sprite>(name + i)).ToArray();
    }

    static void BuildReset()
    {
        Make<Database>("Database");
        Make<Reset>("Reset");
        Make<Review>("Review");
    }

    /// <summary>
    /// Tutorial and main each call this, so every load makes a new Se, whose Awake replaces
    /// Se.Instance.
    /// </summary>
    static void BuildSe()
    {
        Se se = Make<Se>("Se");
        se.gameObject.AddComponent<AudioSource>();
        se.buttonClick = Blank<AudioClip>("buttonClick");
        se.syoutotu = Blank<AudioClip>("syoutotu");
    }

    static void BuildTutorial()
    {
        Tutorial tutorial = Make<Tutorial>("Tutorial");
        tutorial.reimu = new GameObject("reimu");
        tutorial.marisa = new GameObject("marisa");
        tutorial.chiruno = new GameObject("chiruno");
        tutorial.enemy = new GameObject("enemy");
        tutorial.fukidasi = new GameObject("fukidasi");
        tutorial.fukidasiText = Make<Text>("fukidasiText", tutorial.fukidasi);
        tutorial.reimuPrefab = Prefab(Make<TutorialReimu>("TutorialReimu").gameObject);
        GameObject canvas = new GameObject("CanvasObjects");
        Make<SpriteRenderer>("カード個数", canvas);
        Make<Image>("パワーアップ", canvas);
        Make<Image>("キャラ開放", canvas);
        Make<Image>("オプション", canvas);
        TutorialBGM bgm = Make<TutorialBGM>("TutorialBGM");
        // The AudioSource's own clip is the track TutorialBGM's Awake starts; secondBgm is the one
        // BgmChange switches to.
        bgm.gameObject.AddComponent<AudioSource>().clip = Blank<AudioClip>("tutorialBgm");
        bgm.secondBgm = Blank<AudioClip>("incidentBgm");
        BuildSe();
    }

    static void BuildMain()
    {
        // Se is built first because Load wakes new root objects in the order they were made, so
        // Se.Instance is set before the others of this scene wake.
        BuildSe();
        SumCanvas sum = Make<SumCanvas>("SumCanvas");
        sum.cardSumText = Make<Text>("cardSumText", sum.gameObject);
        sum.gemText = Make<Text>("gemText", sum.gameObject);

        // One Player prefab is shared by CharacterUp, CharacterInstance and TapEngun; every
        // Instantiate makes a separate copy.
        GameObject player = Prefab(Make<SpriteRenderer>("Player").gameObject);
        CharacterUp characterUp = Make<CharacterUp>("CharacterUp");
        characterUp.lvText = Make<Text>("lvText", characterUp.gameObject);
        characterUp.needCardText = Make<Text>("needCardText", characterUp.gameObject);
        characterUp.nextCharacterText = Make<Text>("nextCharacterText", characterUp.gameObject);
        characterUp.nextCharacterSpriteRenderer = Make<SpriteRenderer>("nextCharacter", characterUp.gameObject);
        // 115 sprites, one per entry of Database.characterNames, just as the 60 enemy sprites
        // match enemyNames.
        characterUp.characterSprites = Blanks("character", 115);
        characterUp.playerObject = player;
        Make<CharacterInstance>("CharacterInstance").playerObject = player;

        Zouen zouen = Make<Zouen>("Zouen");
        zouen.lvText = Make<Text>("zouenLvText", zouen.gameObject);
        zouen.needCardText = Make<Text>("zouenNeedCardText", zouen.gameObject);
        Make<TapEngun>("TapEngun").playerObject = player;

        var arrow = new GameObject("Yajirusi");
        // The RectTransform replaces the plain Transform that the object was made with.
        arrow.AddComponent<RectTransform>();
        arrow.AddComponent<Yajirusi>().canvasTransform = new GameObject("Panel").transform;

        Data data = Make<Data>("Data");
        data.maxHpText = Make<Text>("maxHpText", data.gameObject);
        data.restHpText = Make<Text>("restHpText", data.gameObject);
        data.ToubatuNumText = Make<Text>("ToubatuNumText", data.gameObject);
        data.CharacterBanSumText = Make<Text>("CharacterBanSumText", data.gameObject);
        data.PlaySumText = Make<Text>("PlaySumText", data.gameObject);
        data.TapSumText = Make<Text>("TapSumText", data.gameObject);

        BuildZukan();
        Make<Ranking>("Ranking");
        Make<Share>("Share");
        Make<AdfurikunUtility>("AdfurikunUtility");
    }

    static void BuildZukan()
    {
        ZukanDetail detail = Make<ZukanDetail>("EnemyDetailCanvas");
        detail.enemys = Blanks("enemy", 60);
        detail.rect = Make<RectTransform>("Rect", detail.gameObject);
        // EnemyImage sits at Rect/Frame/EnemyImage, so FindChild("Frame/EnemyImage") on Rect
        // reaches it.
        Make<Image>("EnemyImage", Make<Transform>("Frame", detail.rect.gameObject).gameObject);
        detail.enemyName = Make<Text>("enemyName", detail.gameObject);
        detail.enemyMaxHp = Make<Text>("enemyMaxHp", detail.gameObject);
        // Prefab takes the whole tree out of the scene, including the texts and the image.
        Prefab(detail.gameObject);

        RectTransform cell = Make<RectTransform>("Cell");
        // A cell copy's Zukan keeps pointing at the detail prefab itself, because Instantiate
        // remaps only the fields that point inside the object being copied.
        cell.gameObject.AddComponent<Zukan>().EnemyDetailCanvas = detail.gameObject;
        Make<Image>("EnemyImage", cell.gameObject);
        Prefab(cell.gameObject);

        ScrollController scroll = Make<ScrollController>("ZukanCanvas");
        // The field is private, so it is set through reflection. If the field is renamed, GetField
        // returns null and SetValue throws a NullReferenceException.
        typeof(ScrollController).GetField("prefab", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(scroll, cell);
        // These are 60 sprites separate from detail.enemys, with the same names.
        scroll.Enemys = Blanks("enemy", 60);
    }
}
