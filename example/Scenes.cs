/*
 * Registers five scene builders with Engine and builds each scene's objects by name, wiring their
 * inspector fields by reflection. A scene's index is its place in Register, so HomeScene is 0, the
 * scene GameHost.Start loads. Engine.LoadScene runs a builder while waking is held off, so every
 * field that Set writes is in place before any Awake runs. Objects handed to Engine.Prefab leave
 * the scene and are found later by name through Resources.Load.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part of the scenes: each scene that the scripts load holds only the objects, names
/// and inspector fields that the scripts look up. Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Reordering these calls changes every scene's index, which Application.LoadLevel(int) and
    /// loadedLevel go by. Loading by name takes the first scene with that name.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("HomeScene", Home);
        // The builder is empty, so the Settings scene has no objects and the screen shows only its
        // name.
        Engine.AddScene("Settings", () => { });
        Engine.AddScene("LevelPackScene", Packs);
        Engine.AddScene("LevelScene", Levels);
        Engine.AddScene("GameScene", Game);
    }

    static void Home()
    {
        GameObject canvas = Obj("Canvas", null);
        GameHome home = Obj("Home", canvas, typeof(GameHome)).GetComponent<GameHome>();
        Obj("TotalHintRemain", canvas, typeof(Text));
        CanvasGroup warning = Obj("NoConnection", canvas, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        // The panel starts transparent and is printed as "alpha 0".
        warning.alpha = 0;
        GameObject panel = Obj("HintsPanel", canvas, typeof(StoreScript));
        CanvasGroup like = Obj("LikeReward", panel, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        CanvasGroup share = Obj("ShareReward", panel, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        CanvasGroup rate = Obj("RateReward", panel, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
        // While inactive, the panel and its reward groups are skipped when the screen is shown.
        // Its StoreScript gets no Awake until SetActive(true) wakes it.
        panel.SetActive(false);
        Sprite sprite = new Sprite { name = "blank" };
        Set(home, "googleAnalytics", Analytics(), "hintsPanel", panel, "FBShareCanvas", like, "TwitterShareCanvas", share,
            "RateUsCanvas", rate, "Spr", sprite, "panel", warning, "ads_prefab", Engine.Prefab(new GameObject("Ad")),
            "texture", new Texture2D(8, 8));
        // GameHome and StoreScript hold the same three groups and sprite, so a change made through
        // one is seen by the other.
        Set(panel.GetComponent<StoreScript>(), "FBShareCanvas", like, "TwitterShareCanvas", share, "RateUsCanvas", rate, "Spr", sprite);
    }

    /// <summary>
    /// Per pack, four images with the lock overlay (Fad) last and three texts; the root's own image
    /// comes first.
    /// </summary>
    static void Packs()
    {
        GameObject root = Obj("Packs", null, typeof(Image), typeof(LevelPackSelectScript));
        // Components are found with the object's own first, then its children in order. Moving an
        // Obj call here therefore shifts which image or text each index means.
        for (int pack = 1; pack <= 23; pack++)
        {
            GameObject button = Obj("Pack" + pack, root, typeof(Image));
            Obj("Icon", button, typeof(Image));
            Obj("Title", button, typeof(Text));
            Obj("Size", button, typeof(Text));
            Obj("Points", button, typeof(Text));
            Obj("Frame", button, typeof(Image));
            Obj("Fad", button, typeof(Image));
        }
        Set(root.GetComponent<LevelPackSelectScript>(), "googleAnalytics", Analytics());
    }

    static void Levels()
    {
        Text title = Obj("PackTitle", Obj("Header", null), typeof(Text)).GetComponent<Text>();
        // This button becomes the sublevelPrefab below. It leaves the scene before waking and
        // shows up only through its clones.
        GameObject level = Obj("LevelButton", null, typeof(Button), typeof(LevelInGridProperties));
        Obj("Logo", level, typeof(Image));
        Obj("Title", level, typeof(Text));
        Obj("Fad", level, typeof(Image));
        // Sprite i-1 is named for pack i, for packs 1 to 23.
        Sprite[] pictures = Enumerable.Range(1, 23).Select(i => new Sprite { name = "pack" + i }).ToArray();
        Set(Obj("Levels", null, typeof(LvPackGridArrangement)).GetComponent<LvPackGridArrangement>(), "LvPackTitle", title,
            "LevelSprite", pictures, "LevelTitles", new Text[0], "sublevelPrefab", Engine.Prefab(level), "FaddingIMG", new Image[0]);
    }

    static void Game()
    {
        // StringComparison here is the game's component in the global namespace. It takes
        // precedence over System.StringComparison from the using directive.
        GameObject canvas = Obj("Canvas", null, typeof(GameCanvas), typeof(StringComparison));
        GameObject header = Obj("Header", canvas, typeof(Animator), typeof(CanvasGroup));
        Text levelTitle = Obj("LevelTitle", header, typeof(Text)).GetComponent<Text>();
        Text hints = Obj("HintsLeft", header, typeof(Text)).GetComponent<Text>();
        Text word = Obj("Word", canvas, typeof(Text)).GetComponent<Text>();
        Obj("Vertical", canvas, typeof(VerticalLayoutGroup), typeof(GameVerticalArragnge));
        GameObject footer = Obj("Footer", canvas, typeof(FooterAnsGrid));
        GameObject buttons = Obj("Buttons", canvas, typeof(Animator));
        GameObject hintPanel = Obj("HintPanel", canvas);
        Set(canvas.GetComponent<GameCanvas>(), "LevelPackName", levelTitle, "ReadLeter", word, "TopHeader", header);
        Set(canvas.GetComponent<StringComparison>(), "googleAnalytics", Analytics(), "HintRemainText", hints,
            "SwapeSound", new[] { Clip("swipe") }, "WinSound", new[] { Clip("win") }, "WordOkSound", Clip("right word"),
            "WrongSound", Clip("wrong word"), "AnsGridParrent", footer, "HeaderPanel", header, "ButtonsGropPanel", buttons,
            "HintPanel", hintPanel);

        Engine.Prefab(Obj("HorizentleIngame", null, typeof(HorizontalLayoutGroup), typeof(GameHorizentleGridArrange)));
        // Each letter is read from its child's Text: ButtonClick appends it to the word, and
        // GameHost.Swipe finds buttons by it. A child named "Text" is printed without its name.
        GameObject letter = Obj("ButtonInGame", null, typeof(Image), typeof(ButtonClick));
        Obj("Text", letter, typeof(Text));
        Engine.Prefab(letter);
        GameObject answer = Obj("Answer", null, typeof(Image));
        Obj("Text", answer, typeof(Text));
        Engine.Prefab(answer);
    }

    /// <summary>
    /// Components are added in the order given. With no parent the object stays a scene root,
    /// because a new GameObject joins the roots and SetParent moves it out.
    /// </summary>
    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        foreach (Type type in components) go.AddComponent(type);
        return go;
    }

    /// <summary>
    /// Each call makes a separate GoogleAnalytics root, so Home, Packs and Game each get their own.
    /// </summary>
    static GoogleAnalyticsV3 Analytics()
    {
        return Obj("GoogleAnalytics", null, typeof(GoogleAnalyticsV3)).GetComponent<GoogleAnalyticsV3>();
    }

    static AudioClip Clip(string name) { return new AudioClip { name = name }; }

    /// <summary>Sets inspector fields, private ones included, as the engine's scene files do.</summary>
    static void Set(object target, params object[] namesAndValues)
    {
        // Arguments go in name, value pairs. A name with no matching field, including a private
        // field declared on a base class, makes GetField return null, so SetValue throws.
        for (int i = 0; i < namesAndValues.Length; i += 2)
        {
            target.GetType().GetField((string)namesAndValues[i], System.Reflection.BindingFlags.Instance
                | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic).SetValue(target, namesAndValues[i + 1]);
        }
    }
}
