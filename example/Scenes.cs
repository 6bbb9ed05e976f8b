// The host's part of the engine: it builds, in code, the objects of each scene and prefab that the
// scripts look up or wire, sets their serialized fields and wires their buttons, as loading a scene
// would. Positions are the scripts' own layout; nothing is drawn.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using ProgressBar;

public static class Scenes
{
    /// <summary>
    /// `SetParent` with false keeps the given position as local, so a world position is the sum of
    /// its ancestors' positions. Anything under LevelPanel, at x 1200, starts off-screen for
    /// `Host`.
    /// </summary>
    static GameObject Node(GameObject parent, string name, float x, float y)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform, false);
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static Text Label(GameObject parent, string name, float x, float y, string text)
    {
        Text t = Node(parent, name, x, y).AddComponent<Text>();
        t.text = text;
        return t;
    }

    static Image Picture(GameObject parent, string name, float x, float y)
    {
        return Node(parent, name, x, y).AddComponent<Image>();
    }

    /// <summary>
    /// The Image and Button share one object, and the label sits in a child named "Text", which is
    /// what `Host.Describe` reads. The click calls `method` on `target` by name.
    /// </summary>
    static Button Btn(GameObject parent, string name, float x, float y, string text, Component target, string method)
    {
        Button b = Picture(parent, name, x, y).gameObject.AddComponent<Button>();
        Label(b.gameObject, "Text", 0, 0, text);
        b.onClick.AddPersistentListener(target, method);
        return b;
    }

    /// <summary>Sets a serialized field, private ones too, the way loading a scene does.</summary>
    public static void Set(object target, string field, object value)
    {
        // If no such field is found on the object's own type or among public inherited ones,
        // `GetField` gives null and this throws. A private field declared in a base class is not
        // found.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    /// <summary>
    /// Every scene's root, carrying a `ScreenExpand`.
    /// </summary>
    static GameObject Canvas()
    {
        GameObject canvas = Node(null, "Canvas", 0, 0);
        canvas.AddComponent<ScreenExpand>();
        return canvas;
    }

    /// <summary>
    /// Alpha 0 keeps the label out of `show` until its `UIFade` raises it.
    /// </summary>
    static void Faded(Text t)
    {
        t.gameObject.AddComponent<UIFade>();
        t.color = new Color(1, 1, 1, 0);
    }

    /// <summary>
    /// Each prefab is a root holding a child "box" with the script, an Image, a Button wired to
    /// `handleClick` and an empty "Text" label. They are registered under the "prefabs/" names that
    /// the scripts load.
    /// </summary>
    public static void BuildPrefabs()
    {
        GameObject myBox = Node(null, "MyBox", 0, 0);
        Box box = Node(myBox, "box", 0, 0).AddComponent<Box>();
        Node(myBox, "Star", 0, 0).AddComponent<ParticleSystem>();
        Resources.AddPrefab("prefabs/MyBox", Tile(myBox, box, "handleClick"));
        GameObject boxOpt = Node(null, "BoxOpt", 0, 0);
        BoxOpt opt = Node(boxOpt, "box", 0, 0).AddComponent<BoxOpt>();
        opt.gameObject.AddComponent<UIFade>();
        Resources.AddPrefab("prefabs/BoxOpt", Tile(boxOpt, opt, "handleClick"));
        GameObject boxAnswer = Node(null, "BoxAnswer", 0, 0);
        BoxAnswer answer = Node(boxAnswer, "box", 0, 0).AddComponent<BoxAnswer>();
        Resources.AddPrefab("prefabs/BoxAnswer", Tile(boxAnswer, answer, "handleClick"));
    }

    /// <summary>
    /// Returns the root rather than the script's object, so the whole tree is registered as the
    /// prefab.
    /// </summary>
    static GameObject Tile(GameObject root, Component script, string method)
    {
        GameObject go = script.gameObject;
        go.AddComponent<Image>();
        go.AddComponent<Button>().onClick.AddPersistentListener(script, method);
        Label(go, "Text", 0, 0, string.Empty);
        return root;
    }

    /// <summary>
    /// Called by the engine with the scene name; a name not matched here builds an empty scene.
    /// </summary>
    public static void Build(string name)
    {
        if (name == "selectLevel") SelectLevel();
        else if (name == "loading") Node(null, "Loading", 0, 0).AddComponent<Loading>();
        else if (name == "xxl") Xxl();
        else if (name == "jl") Jl();
        else if (name == "gs") Gs();
        else if (name == "finishDlg") Finish();
    }

    /// <summary>
    /// Book buttons stand in a column, and the level panel starts off-screen with an inactive
    /// `SelectItem` template as the `PageItem`'s prefab. The two language buttons sit side by side
    /// at the bottom.
    /// </summary>
    static void SelectLevel()
    {
        GameObject canvas = Canvas();
        GameObject bookPanel = Node(canvas, "BookPanel", 0, 0);
        BookPage page = bookPanel.AddComponent<BookPage>();
        string[] books = { "找成语", "成语接龙", "成语故事", "选关" };
        // For example, i = 2 gives "book3" at y 300 - 400 = -100, calling `onBookClick3`.
        for (int i = 0; i < 4; i++)
            Btn(bookPanel, "book" + (i + 1), 0, 300 - i * 200, books[i], page, "onBookClick" + (i + 1));
        Faded(Label(bookPanel, "tipText", 0, 0, "请先完成前面的关卡"));
        GameObject levelPanel = Node(canvas, "LevelPanel", 1200, 0);
        LevelPage levels = levelPanel.AddComponent<LevelPage>();
        GameObject items = Node(levelPanel, "Items", 0, 0);
        PageItem pageItem = items.AddComponent<PageItem>();
        GameObject template = Node(items, "SelectItem", 0, 0);
        SelectItem item = template.AddComponent<SelectItem>();
        template.AddComponent<Image>();
        template.AddComponent<Button>().onClick.AddPersistentListener(item, "onClick");
        item.txt = Label(template, "Text", 0, 0, string.Empty);
        item.bookPage = bookPanel;
        item.levelPage = levelPanel;
        // Inactive, so the template itself is never listed and only its copies can appear.
        template.SetActive(false);
        pageItem.prefabItem = item;
        levels.pageItem = pageItem;
        page.bookPage = bookPanel;
        page.levelPage = levelPanel;
        string[] languages = { "Chinese (Simplified)", "Chinese (Traditional)" };
        for (int i = 0; i < 2; i++)
        {
            SetLanguage set = Node(canvas, "Language" + i, 0, 0).AddComponent<SetLanguage>();
            set._Language = languages[i];
            Btn(canvas, "LanguageBtn" + i, -200 + i * 400, -600, i == 0 ? "简体" : "繁體", set, "ApplyLanguage");
        }
    }

    /// <summary>
    /// Builds the layout shared by the three game scenes. The script sits on the tagged "Image"
    /// node, and the tip button calls `tipMethod`, which differs per scene. The coin-shortage panel
    /// at y -2000 and the faded cost label stay out of `show` until moved or faded in.
    /// </summary>
    static GameObject Game<T>(string tag, string tipMethod, out T script) where T : MonoBehaviour, new()
    {
        GameObject canvas = Canvas();
        GameObject image = Node(canvas, "Image", 0, 0);
        image.tag = tag;
        script = image.AddComponent<T>();
        Label(canvas, "starTxt", 280, 600, "0");
        Picture(canvas, "tip_bg", 0, -2000);
        Label(canvas.transform.Find("tip_bg").gameObject, "Text", 0, 0, "金币不足");
        Faded(Label(image, "costTxt", 0, 0, "-1"));
        Btn(image, "TipBtn", -240, -560, "提示", script, tipMethod);
        Btn(image, "MarketBtn", 80, -560, "商店", script, "OnMarketClick");
        Btn(image, "ReturnBtn", 240, -560, "返回", script, "OnReturnClick");
        return image;
    }

    static void Xxl()
    {
        GameCtrl script;
        GameObject image = Game("Untagged", "OnTipClick", out script);
        script.m_image = Node(image, "Panel", 0, 0);
        Label(image, "useageTxt", 0, 454, "点选四个字，组成成语");
        Label(image, "Title", 0, 520, "找成语");
        // The meaning label at x -1000 holds its own "Title" child at world (-1000, 514), so both
        // start hidden.
        Label(Label(image, "Mean", -1000, 454, string.Empty).gameObject, "Title", 0, 60, string.Empty);
        Btn(image, "RenewBtn", -80, -560, "重来", script, "OnRenewClick");
        GameObject canvas = image.transform.parent.gameObject;
        Picture(canvas, "star", -1000, 0);
        Picture(canvas, "focus", 0, 2000);
    }

    static void Jl()
    {
        GameCtrlJL script;
        GameObject image = Game("jl", "showTipExplain", out script);
        script.m_image = image;
        GameObject panel = Node(image, "Panel", 0, -400);
        for (int i = 1; i <= 3; i++)
            Label(panel, "cyTxt" + i, -1000, 0, string.Empty);
        // The fill starts at x -2000, off-screen.
        Image fill = Picture(image, "ProgressBarLianJi", -2000, 598);
        ProgressBarBehaviour bar = fill.gameObject.AddComponent<ProgressBarBehaviour>();
        // Both fields are private, so they are set by reflection. The bar idles until `m_myEnable`
        // is turned on, and when it reaches 100 it calls `disableLianJi`.
        Set(bar, "m_Fill", fill);
        ProgressBar.Utils.OnCompleteEvent done = new ProgressBar.Utils.OnCompleteEvent();
        done.AddPersistentListener(script, "disableLianJi");
        Set(bar, "OnCompleteMethods", done);
        Label(image, "TipTxt", 220, 2000, string.Empty);
        Picture(image, "star", 0, 2000);
        Btn(image, "AnswerBtn", -80, -560, "答案", script, "OnTipClick");
        // At world y -640 this sits exactly on the visible edge, and `Visible`'s inclusive check
        // still lists it.
        Btn(image, "RenewBtn", 0, -640, "重来", script, "OnRenewClick");
        Label(image, "meanTxt", 0, 481, string.Empty);
        Label(image, "Title", 0, 540, "成语接龙");
        Picture(image, "xc", -1000, 0);
    }

    static void Gs()
    {
        GameCtrlGS script;
        GameObject image = Game("gs", "OnTipClick", out script);
        GameObject panel = Node(image, "Panel", 0, 350);
        Node(panel, "bar", 280, 0).AddComponent<Scrollbar>();
        script.m_gsTxtObj = Label(panel, "Text", 0, 0, string.Empty).gameObject;
        script.m_optPanel = Node(image, "OptPanel", 0, -200);
        Picture(image, "star", 0, 2000);
    }

    static void Finish()
    {
        GameObject canvas = Canvas();
        // The dialog script sits on the canvas itself, and its Next button calls `OnNext` there.
        FinishDlg dlg = canvas.AddComponent<FinishDlg>();
        GameObject image = Node(canvas, "Image", 0, 0);
        GameObject panel = Node(image, "Panel", 0, 0);
        GameObject scroll = Node(panel, "ScrollPanel", 0, 0);
        Node(scroll, "bar", 280, 0).AddComponent<Scrollbar>();
        Label(scroll, "Text", 0, 0, string.Empty);
        Label(Picture(panel, "finishImage", 0, 0).gameObject, "Text", 0, 0, "★ ★ ★");
        Btn(image, "Next", 0, -560, "下一关", dlg, "OnNext");
    }
}
