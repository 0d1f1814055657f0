// The host's part: the scene that a Unity scene file would hold, built in code. It makes the
// objects, their components and inspector references, the row templates (inactive, as prefabs),
// the children the scripts find by name or index, and blank placeholder sprites and clips.
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the components Build creates, so the driver can reach them without searching the
/// hierarchy; every field is set only in Build.
/// </summary>
public class Scene
{
    public MainGame mainGame;
    public ParameMane parameMane;
    public MainParameMana mainParaMana;
    public MyMana myMana;
    public WindowUIMana windowUIMana;
    public MainTuchCheck mainTuchCheck;
    public AudioMana audioMana;
    public BottomMainListWindowMana bottomMainListWindowMana;
    public ListSoldierContentMane soldierList;
    public ListHeroContentMane heroList;
    public SoldierDetailWindow soldierDetailWindow;
    public OverloadWindowMana overloadWindowMana;
    public GameEndKakuninWindow gameEndKakuninWindow;
    public SelectOneWindow_HousyuKakutokuWindow selectOneWindow;
    public GoldItemGetWindow goldItemGetWindow;

    /// <summary>
    /// A new install: the saves are empty, the scene is loaded, Awake/OnEnable/Start have run.
    /// </summary>
    public static Scene Build()
    {
        // The engine state, saved prefs and static data instances are cleared, so nothing from an
        // earlier build carries over.
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
        DataVIro7.inst = null;
        DataVIro81.inst = null;
        DataVIroIranai.Inst = null;
        var s = new Scene();
        var root = new GameObject("Scene");
        // The root stays inactive while it is built. As in Unity, Awake and OnEnable then wait
        // until every reference below is set, and they run when the root is activated at the end.
        root.SetActive(false);
        Transform r = root.transform;

        GameObject main = Obj("Main", r);
        MainGame mg = s.mainGame = main.AddComponent<MainGame>();
        mg.parameMane = s.parameMane = main.AddComponent<ParameMane>();
        s.mainParaMana = main.AddComponent<MainParameMana>();
        mg.myMana = s.myMana = main.AddComponent<MyMana>();
        mg.windowUIMana = s.windowUIMana = main.AddComponent<WindowUIMana>();
        mg.heroGraMane = main.AddComponent<HeroGraMane>();
        mg.enemyFloorMana = main.AddComponent<EnemyFloorMana>();
        s.mainTuchCheck = main.AddComponent<MainTuchCheck>();
        var kakera = main.AddComponent<KakeraParameMane>();
        var gra = main.AddComponent<SkillTounokakeraGraMan>();
        // One sprite per item up to DataVIro81.ITEM_MAX, and 13 skill sprites named skill0 to
        // skill12.
        gra.item = Sprites("item", DataVIro81.ITEM_MAX);
        gra.skill = Sprites("skill", 13);
        s.audioMana = main.AddComponent<AudioMana>();
        // The sound-effect source sits on the same object as the manager.
        s.audioMana.seSource = main.AddComponent<AudioSource>();
        s.audioMana.okClip = new AudioClip { name = "ok" };
        s.audioMana.buyClip = new AudioClip { name = "buy" };
        var escape = main.AddComponent<AndroidEscapeFunc>();
        var mainGameUI = main.AddComponent<MainGameUI>();
        s.parameMane.mainParaMana = s.mainParaMana;
        s.parameMane.kakeraParaMana = kakera;
        s.mainParaMana.mainC = mg;
        s.myMana.parameMane = s.parameMane;
        s.windowUIMana.mainParaMana = s.mainParaMana;
        // The idle-coin window stays active from the start, while the option window just below is
        // closed.
        s.windowUIMana.houtiCoinWindow = Obj("HoutiCoinWindow", r);
        s.windowUIMana.zitouHuinOptionWindow = Obj("ZitouHuinOptionWindow", r);
        s.windowUIMana.zitouHuinOptionWindow.SetActive(false);
        // Index 0 holds the level-1 box object and index 1 the level-2 one.
        s.windowUIMana.goldTakarabako = new[] { Obj("GoldTakarabakoLV1", r), Obj("GoldTakarabakoLV2", r) };

        // The bottom list window with the roster and the hero list.
        GameObject bot = mainGameUI.botMainListWindow = Obj("BotMainListWindow", r);
        var bmw = s.bottomMainListWindowMana = bot.AddComponent<BottomMainListWindowMana>();
        bmw.canvas = bot.AddComponent<Canvas>();

        var sl = s.soldierList = Obj("SoldierList", bot.transform).AddComponent<ListSoldierContentMane>();
        s.myMana.listSoldierContentMane = sl;
        sl.parameMane = s.parameMane;
        sl.mainParaMana = s.mainParaMana;
        sl.heroGraMane = mg.heroGraMane;
        sl.bottomMainListWindowMana = bmw;
        sl.mainC = mg;
        // The roster's only row template goes under Viewport, and the scroll controller gets it as
        // contentP.
        sl.uiScrollC = Scroll(sl, SoldierRow(sl, Obj("Viewport", sl.transform).transform));

        var hl = s.heroList = Obj("HeroList", bot.transform).AddComponent<ListHeroContentMane>();
        hl.parameMane = s.parameMane;
        hl.mainParaMana = s.mainParaMana;
        hl.skillTounokakeraGraMane = gra;
        hl.bottomMainListWindowMana = bmw;
        hl.mainC = mg;
        // The list's head: its child 0/0/5 is the level title.
        Transform head = Obj("HeroHead", Obj("Head", hl.transform).transform).transform;
        // The head's children are found by index, so TitleLV must stay sixth.
        foreach (string n in new[] { "TitleName", "TitleHP", "TitleATK", "TitleSPEED", "TitleCost", "TitleLV" })
        {
            Add<TextMeshProUGUI>(n, head);
        }
        hl.uiScrollC = Scroll(hl, HeroRow(hl, Obj("Viewport", hl.transform).transform));

        // The windows over the main screen, closed at the start.
        GameObject over = Obj("OverloadWindowRoot", r);
        // The detail window gets this canvas below.
        var overCanvas = over.AddComponent<Canvas>();
        s.overloadWindowMana = over.AddComponent<OverloadWindowMana>();
        var pop = s.overloadWindowMana.commonPopWindow = Window<CommonPopWindow>("CommonPopWindow", over.transform);
        pop.windowRTF = (RectTransform)pop.transform;
        pop.button1 = Btn<Button>("button1", pop.transform);
        pop.button2 = Btn<Button>("button2", pop.transform);
        // The assignment inside the expression stores -120 in button1X and uses it as the x
        // position, so the stored value and the position stay equal; button2 does the same with
        // 120.
        pop.button1.transform.localPosition = new Vector3(pop.button1X = -120f, -100f, 0f);
        pop.button2.transform.localPosition = new Vector3(pop.button2X = 120f, -100f, 0f);
        pop.button1Text = Add<TextMeshProUGUI>("Text", pop.button1.transform);
        pop.button2Text = Add<TextMeshProUGUI>("Text", pop.button2.transform);
        // Listeners are wired in code here, where a scene file would hold them from the inspector.
        pop.button1.onClick.AddListener(pop.BUTTON_button1);
        pop.button2.onClick.AddListener(pop.BUTTON_button2);
        // Fill runs after the explicit fields are set, so only fields still null get placeholders.
        Fill(pop);

        var sdw = s.soldierDetailWindow = Window<SoldierDetailWindow>("SoldierDetailWindow", over.transform);
        sl.soldierDetailWindow = sdw;
        sdw.overloadWindowRootCanvas = overCanvas;
        sdw.soldierSkillMana = sdw.gameObject.AddComponent<SoldierSkillMana>();
        // The skill slot is an InfoItem child; Program.Detail counts the active ones.
        sdw.soldierSkillButtonP = Add<InfoItem>("SkillSlot", sdw.transform);
        Fill(sdw.soldierSkillButtonP);
        Fill(sdw);

        var end = s.gameEndKakuninWindow = Window<GameEndKakuninWindow>("GameEndKakuninWindow", over.transform);
        // The back-key handler and the quit window get references to each other.
        end._AndroidEscapeFunc = escape;
        escape.gameEndKakuninWindow = end;
        Fill(end);

        var sel = s.selectOneWindow = Window<SelectOneWindow_HousyuKakutokuWindow>("SelectOneWindow", over.transform);
        s.windowUIMana.selectOneWindow_HousyuKakutokuWindow = sel;
        sel.windowRTF = (RectTransform)sel.transform;
        // Three label texts, which Program prints in this order.
        sel.textLabelList = new[] { Add<Text>("Label0", sel.transform), Add<Text>("Label1", sel.transform), Add<Text>("Label2", sel.transform) };
        Fill(sel);
        // Fill created this object active, so it is closed here to start hidden.
        sel.timeRankingResWindowObj.SetActive(false);

        var gold = s.goldItemGetWindow = Window<GoldItemGetWindow>("GoldItemGetWindow", over.transform);
        gold.kakeraParaMana = kakera;
        gold.windowUIMana = s.windowUIMana;
        gold.skillTounokakeraGraMane = gra;
        Fill(gold);

        root.SetActive(true);
        // A zero-length frame after activation, so Start runs before Build returns.
        EngineHost.Frame(0f);
        return s;
    }

    // What a player does.

    /// <summary>The row slot that shows the content, or -1.</summary>
    public static int Slot(ExtendsListContentMane list, int contentID)
    {
        // Searches the slot-to-content array. For example, [5, 3, 4] and content 3 give slot 1;
        // content that no slot shows gives -1.
        return System.Array.IndexOf(list.uiScrollC.getContentListID(), contentID);
    }

    /// <summary>A tap on a button with a pointer script: down, up, click.</summary>
    public static void Tap(ButtonScriptUpDownClick b)
    {
        // Same order as a real tap: down, up, then click.
        b.OnPointerDown();
        b.OnPointerUp();
        b.OnPointerClick();
    }

    public static void Tap(Button b)
    {
        // A tap on a button that is not interactable or is hidden in the hierarchy does nothing.
        if (b.interactable && b.gameObject.activeInHierarchy)
        {
            b.onClick.Invoke();
        }
    }

    public static void Frames(float seconds)
    {
        // Each tenth of a second becomes one 0.1 s frame: 1.8 gives 18 frames and 0.5 gives 5.
        // Anything under 0.05 rounds to 0 and runs no frame.
        for (int i = (int)System.Math.Round(seconds * 10); i > 0; i--)
        {
            EngineHost.Frame(0.1f);
        }
    }

    public static void BackKey()
    {
        // The key press is followed by a frame so that the scripts' Update can read it.
        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Frame(0.1f);
    }

    static UIScrollController Scroll(ExtendsListContentMane list, UIScrollContent row)
    {
        // The controller goes on the list's own object.
        var sc = list.gameObject.AddComponent<UIScrollController>();
        sc.listContentMane = list;
        sc.contentP = row;
        return sc;
    }

    static UIScrollContent Row(string name, Transform parent)
    {
        var row = Add<UIScrollContent>(name, parent);
        // The template starts inactive, as a prefab would. Its buttonScript1 is the press-and-hold
        // script that Program drives with down and up.
        row.gameObject.SetActive(false);
        row.buttonScript1 = row.gameObject.AddComponent<ButtonScriptUpDownExit>();
        return row;
    }

    static UIScrollContent SoldierRow(ListSoldierContentMane list, Transform parent)
    {
        UIScrollContent row = Row("SoldierRow", parent);
        var c = row.soldierListContent = row.gameObject.AddComponent<SoldierListContent>();
        c.listSoldierContentMane = list;
        // The overload with the out parameter puts the Button and its pointer script on one
        // object.
        c.buttonCLVUP = Btn<Button>("buttonLVUP", row.transform, out c.buttonLVUP);
        c.buttonCLVUP10 = Btn<Button>("buttonLVUP10", row.transform, out c.buttonLVUP10);
        c.buttonCLVUP100 = Btn<Button>("buttonLVUP100", row.transform, out c.buttonLVUP100);
        c.buttonLVUPRTF = (RectTransform)c.buttonLVUP.transform;
        c.textLVUP10 = Add<TextMeshProUGUI>("Text", c.buttonLVUP10.transform);
        c.textLVUP100 = Add<TextMeshProUGUI>("Text", c.buttonLVUP100.transform);
        c.SLCOnOff = Add<SoldierListContent_OnOff>("OnOff", row.transform);
        c.SLCOnOff.onObj = Obj("On", c.SLCOnOff.transform);
        c.SLCOnOff.offObj = Obj("Off", c.SLCOnOff.transform);
        // The on/off button sits under the switch, so hiding the switch also hides the button, and
        // Tap then skips it.
        c.buttonCOnOff = Btn<Button>("buttonOnOff", c.SLCOnOff.transform, out c.buttonOnOff);
        c.nameBackButton = Btn<ButtonW>("nameBackButton", row.transform);
        // Tapping the name opens the detail window through BUTTON_Detail.
        c.nameBackButton.onClick.AddListener(c.BUTTON_Detail);
        Fill(c);
        return row;
    }

    static UIScrollContent HeroRow(ListHeroContentMane list, Transform parent)
    {
        UIScrollContent row = Row("HeroRow", parent);
        var c = row.heroListContent = row.gameObject.AddComponent<HeroListContent>();
        c.buttonCLVUP = Btn<Button>("buttonLVUP", row.transform, out c.buttonLVUP);
        c.buttonCLVUP10 = Btn<Button>("buttonLVUP10", row.transform, out c.buttonLVUP10);
        c.buttonCLVUP100 = Btn<Button>("buttonLVUP100", row.transform, out c.buttonLVUP100);
        c.buttonLVUPRTF = (RectTransform)c.buttonLVUP.transform;
        c.textLVUP10 = Add<TextMeshProUGUI>("Text", c.buttonLVUP10.transform);
        c.textLVUP100 = Add<TextMeshProUGUI>("Text", c.buttonLVUP100.transform);
        c.option = Obj("option", row.transform);
        // The child is named Hani because Program finds it by that name.
        Btn<Button>("Hani", c.option.transform).onClick.AddListener(list.onZitouHuinOption);
        Add<Image>("Image", c.option.transform);
        Fill(c);
        return row;
    }

    static GameObject Obj(string name, Transform parent)
    {
        var go = new GameObject(name);
        // The parent is set through transform.parent, so the new object joins the hierarchy under
        // the given parent.
        go.transform.parent = parent;
        return go;
    }

    static T Add<T>(string name, Transform parent) where T : Component
    {
        return Obj(name, parent).AddComponent<T>();
    }

    static T Window<T>(string name, Transform parent) where T : Component
    {
        var w = Add<T>(name, parent);
        // Every window starts closed.
        w.gameObject.SetActive(false);
        return w;
    }

    static T Btn<T>(string name, Transform parent) where T : Button
    {
        var b = Add<T>(name, parent);
        // Each button gets an Image on its own object as its target graphic.
        b.targetGraphic = b.gameObject.AddComponent<Image>();
        return b;
    }

    /// <summary>A button with its pointer script on the same object.</summary>
    static ButtonScriptUpDownClick Btn<T>(string name, Transform parent, out Button button) where T : Button
    {
        button = Btn<T>(name, parent);
        return button.gameObject.AddComponent<ButtonScriptUpDownClick>();
    }

    static Sprite[] Sprites(string name, int n)
    {
        var a = new Sprite[n];
        for (int i = 0; i < n; i++)
        {
            // Names run from name0 up to name(n-1).
            a[i] = new Sprite { name = name + i };
        }
        return a;
    }

    /// <summary>
    /// Every inspector field still empty that is a text, an image, an object or a sprite gets a
    /// child (or a blank sprite) named after the field.
    /// </summary>
    static void Fill(Component c)
    {
        // Only public instance fields declared on the component's own type are filled; inherited
        // fields are left alone. A field that already holds a value is skipped, so explicit
        // references survive. A field of a Graphic type gets a child of exactly that type, a
        // GameObject field gets an empty child, and a Sprite field gets a blank sprite. Fields of
        // any other type are not touched.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            if (f.GetValue(c) != null)
            {
                continue;
            }
            if (typeof(Graphic).IsAssignableFrom(f.FieldType))
            {
                f.SetValue(c, Obj(f.Name, c.transform).AddComponent(f.FieldType));
            }
            else if (f.FieldType == typeof(GameObject))
            {
                f.SetValue(c, Obj(f.Name, c.transform));
            }
            else if (f.FieldType == typeof(Sprite))
            {
                f.SetValue(c, new Sprite { name = f.Name });
            }
        }
    }
}
