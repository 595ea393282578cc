/*
 * Builds the game's scene in code, as the Unity scene would hold it: the real components wired to
 * each other, with blank placeholders for the art. Level prefabs stay outside the scene until
 * choiceMenu instantiates them. A level's own layout, where its plot needs more than blank
 * placeholders, comes from a method LevelN in another part of this class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scene
{
    /// <summary>
    /// Sets the number of levels. Each per-level array below holds exactly this many entries,
    /// indexed by level number minus one. It also bounds the level buttons, the plot types
    /// PlotItems reads, the tip sprites and the prefabs in menu.levelList.
    /// </summary>
    public const int levelCount = 20;
    /// <summary>
    /// Sets the number of achievements. It goes to init.aNum, and also sets how many achievement
    /// sprites and hidden example placeholders Build makes.
    /// </summary>
    public const int achievementCount = 39;
    /// <summary>
    /// Gives the rooms per level. Level(n) makes room1 up to roomN under the scroll content and
    /// makes the content 640 wide per room. For example, level 6 has 3 rooms, so its content is
    /// 1920 wide, and Level6 can place broHead with Prop in room 3.
    /// </summary>
    public static readonly int[] levelRooms = { 1, 1, 2, 2, 2, 3, 2, 2, 2, 2, 1, 2, 2, 2, 2, 2, 2, 2, 2, 2 };
    /// <summary>
    /// Holds one entry per level, in level order. Build hands it unchanged to choiceMenu as
    /// timeList.
    /// </summary>
    public static readonly int[] levelTimes = { 60, 60, 60, 60, 90, 60, 90, 90, 90, 90, 60, 90, 90, 90, 90, 90, 90, 60, 90, 120 };
    /// <summary>Hint steps per level, as tipsControl.levelAddTips counts them; level 1 has one it does not track.</summary>
    public static readonly int[] levelSteps = { 1, 3, 5, 5, 7, 4, 9, 7, 9, 11, 3, 6, 6, 4, 6, 5, 6, 4, 8, 13 };
    /// <summary>
    /// Holds the clip names. Build turns each name into a one-sample clip of that name and
    /// registers them together as the audio bundle.
    /// </summary>
    public static readonly string[] sounds =
    {
        "0AnNiuUi", "0BuHaoChi", "0ChengGong", "0FanShu", "0HaoChi", "0KanShuTanQi", "0RengDongxi2", "0ShiBai1", "0ShiQuWuPin", "0小黑叹气",
        "DuZiE", "L2QieCai", "L3,5ZhuFan", "L3,8,10ShengQi", "L4,8ZhaZhiJi", "L6,8,10,DDShiBai", "L7,ChuiFeng", "bgm1", "乌鸦啊", "倒地或被砸",
        "关开窗", "周星驰笑声", "哥斯拉", "喝倒彩", "喝水", "姐姐哎呀", "姐姐疑惑", "小孩哭", "小红叹气", "小红好吃", "小黑叹气", "小黑好吃",
        "弟弟僵尸开始行走", "弟弟受伤", "拔剑挥舞", "新闻联播短", "施法", "油炸", "照相拍照", "煮饭+5", "猴子叫声", "红子疑惑", "蝉鸣",
        "螺旋丸", "被石头砸", "集市人声", "黑子疑惑", "鼓掌欢呼",
    };
    /// <summary>
    /// Holds the item prefab names. Build merges them with PlotItems and removes duplicates, so a
    /// name listed here and also used as a plot field name yields one prefab.
    /// </summary>
    public static readonly string[] items =
    {
        "itemApple", "itemBallRice", "itemBallRiceMustard", "itemBasinEmpty", "itemBeer", "itemBook1", "itemBowl", "itemBowlEggNoWater",
        "itemBowlEggWater", "itemBowlRice", "itemBowlRiceCook", "itemBranch", "itemBroom", "itemCamera", "itemCaterpillar",
        "itemCaterpillarFire", "itemCicada", "itemCoin", "itemCola", "itemColaEmpty", "itemColaGas", "itemCorn", "itemCupEmpty",
        "itemCupTea", "itemCupWater", "itemCylinderRice", "itemDough", "itemDoughPole", "itemEgg", "itemExcalibur", "itemFish",
        "itemFishCook", "itemFragrans", "itemFragransCake", "itemFriedCicada", "itemFritters", "itemHoney", "itemIceCola",
        "itemIcecream", "itemIcicle", "itemIroncan", "itemIroncanIce", "itemJade", "itemKey", "itemKnife", "itemLighter",
        "itemLollipop", "itemMelonSeeds", "itemMilk", "itemMume", "itemMushroom", "itemMushroomFire", "itemPictureSis", "itemPine",
        "itemPlug", "itemPopcorn", "itemPot", "itemPotWater", "itemRod", "itemSakura", "itemSakuraCake", "itemSis", "itemStonepot",
        "itemStonepotSoup", "itemSuit", "itemSunnyDoll1", "itemSweetPotato", "itemSweetPotatoBaked", "itemSwitch", "itemTea",
        "itemTeaFresh", "itemTomato", "itemTomatoSliced", "itemTriangleRice", "itemWatermelons", "itemWrench", "itemWalnut", "itemWalnutSeed",
    };

    /// <summary>
    /// Makes a scene object. Every object made here carries an Image, which Placeholder later
    /// reuses for Image-typed fields. A null parent leaves the object at the root, as
    /// ItemPrefab-style assets and WithChildren(…, null, …) rely on.
    /// </summary>
    public static GameObject Make(string name, Transform parent, bool active = true)
    {
        GameObject go = new GameObject(name);
        // Passing false keeps the new object's local position, scale and rotation as they are, not
        // its world ones. Pages and Level therefore set localPosition afterwards from a zero
        // start.
        if (parent != null) go.transform.SetParent(parent, false);
        go.AddComponent<Image>();
        // Only this object's own flag is cleared, after its Image is added. Children made under it
        // later stay active themselves and show once it is activated, as Level5's dish "Fish"
        // children do.
        if (!active) go.SetActive(false);
        return go;
    }

    public static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    /// <summary>
    /// Makes a button whose click calls the given action directly. SettingButton in Build instead
    /// passes the pressed object to setting.Click.
    /// </summary>
    static GameObject Button(string name, Transform parent, UnityAction onClick)
    {
        GameObject go = Make(name, parent);
        go.AddComponent<Button>().onClick.AddListener(onClick);
        return go;
    }

    /// <summary>
    /// Makes the children active and in argument order, so GetChild(i) is the i-th name. The
    /// switches rely on this: child 0 is "on" and child 1 is "off".
    /// </summary>
    static GameObject WithChildren(string name, Transform parent, params string[] children)
    {
        GameObject go = Make(name, parent);
        foreach (string child in children) Make(child, go.transform);
        return go;
    }

    /// <summary>Pages 640 apart, each with a dot under "numMount", the first dot lit; returns the dots' mount.</summary>
    static Transform Pages(GameObject layer, string name, int count, List<Transform> pages)
    {
        // Makes the dots' mount first, so the pages and dots land beside it under the layer.
        Transform dots = Make("numMount", layer.transform).transform;
        for (int page = 0; page < count; page++)
        {
            Transform pageObject = Make(name + (page + 1), layer.transform).transform;
            // Places page k at x = (k-1) × 640. With count 2, page1 sits at 0 and page2 at 640.
            // Each page is appended to the caller's list in order.
            pageObject.localPosition = new Vector3(page * 640, 0, 0);
            pages.Add(pageObject);
            // Hides one child of each dot. The first dot hides child 1 (dotOff) and so shows
            // dotOn; every later dot hides child 0 (dotOn) and shows dotOff.
            WithChildren("dot" + (page + 1), dots, "dotOn", "dotOff").transform.GetChild(page == 0 ? 1 : 0).gameObject.SetActive(false);
        }
        return dots;
    }

    /// <summary>
    /// Gives every unset object, component and sprite field a blank placeholder, as an artist's
    /// scene would: a child named after the field, with an Image and three inactive children.
    /// </summary>
    public static void Fill(Component c, Transform under = null)
    {
        // Reads only the public instance fields declared on the component's own type. Inherited
        // fields are left alone.
        foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            // Skips any field already holding a live Unity object; a destroyed one counts as
            // unset. This lets Fill run after Hidden, a level layout or explicit wiring, and fill
            // only what those left empty. A second call adds nothing.
            if (f.GetValue(c) is UnityEngine.Object set && set) continue;
            Type t = f.FieldType;
            // Gives a Sprite field a sprite named after the field. Strings, numbers and lists are
            // not touched.
            if (t == typeof(Sprite)) f.SetValue(c, Sprite.Create(f.Name));
            else if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t)) Placeholder(c, f, under ?? c.transform, true);
        }
    }

    /// <summary>
    /// Makes a placeholder named after the field, with three inactive children field0 to field2. A
    /// GameObject field gets the object itself. A component field first takes a component of that
    /// type already on the object, such as Make's Image or the Transform, and only otherwise adds
    /// one.
    /// </summary>
    static void Placeholder(Component c, FieldInfo f, Transform under, bool active)
    {
        GameObject go = Make(f.Name, under, active);
        for (int i = 0; i < 3; i++) Make(f.Name + i, go.transform, false);
        f.SetValue(c, f.FieldType == typeof(GameObject) ? go : (object)(go.GetComponent(f.FieldType) ?? go.AddComponent(f.FieldType)));
    }

    /// <summary>Placeholders, as Fill makes them, for the fields of a plot whose objects start hidden.</summary>
    static void Hidden(Component c, params string[] fields)
    {
        // Calls Placeholder directly, so it overwrites any value. Level methods call it before
        // Fill, and Fill then skips these now-set fields. GetField finds public fields only.
        foreach (string field in fields) Placeholder(c, c.GetType().GetField(field), c.transform, false);
    }

    /// <summary>A new scene object in a room of the level that holds the plot.</summary>
    static GameObject Prop(Transform plot, string name, int room = 1, bool active = true) =>
        Make(name, plot.parent.Find("Scroll View/Content/room" + room), active);

    /// <summary>Puts a script on a level's scene object, with the Button it listens to and the level's plot where it has a plot field.</summary>
    static T Script<T>(GameObject on) where T : Component
    {
        // Adds a Button only if none is there. Several scripts on one object therefore share one
        // Button, as Level7's yard does with three complexTriggers.
        if (on.GetComponent<Button>() == null) on.AddComponent<Button>();
        T script = on.AddComponent<T>();
        Transform level = on.transform;
        while (level.parent != null) level = level.parent;
        // Walks up to the topmost ancestor, the level prefab, and finds its "plot" child. Level
        // makes plot before it calls the layout method, so this child exists. Types without a
        // public field named plot are skipped through the null check.
        typeof(T).GetField("plot")?.SetValue(script, level.Find("plot").gameObject);
        return script;
    }

    /// <summary>Makes a scene object give an item when tapped.</summary>
    static uiLimitItem Giver(GameObject on, string item)
    {
        // Returns the script so callers can set more on it, as Level5 and Level9 set justHide.
        uiLimitItem giver = Script<uiLimitItem>(on);
        giver.itemName = item;
        return giver;
    }

    /// <summary>Makes a scene object take the needed item when it is dropped on it, and show showSn if given.</summary>
    static hsTrigger Shows(GameObject on, string needItem, GameObject showSn = null)
    {
        // Leaves showSn null when no object is given.
        hsTrigger trigger = Script<hsTrigger>(on);
        trigger.needItem = needItem;
        trigger.showSn = showSn;
        return trigger;
    }

    /// <summary>Makes a scene object run a plot method, with or without who, when the needed item is dropped on it.</summary>
    static complexTrigger Use(GameObject on, string needItem, string aniName, string who = "")
    {
        // Sets who to an empty string unless a caller passes one. Level8's juicer passes
        // "itemBasinEmpty".
        complexTrigger trigger = Script<complexTrigger>(on);
        trigger.needItem = needItem;
        trigger.aniName = aniName;
        trigger.who = who;
        return trigger;
    }

    /// <summary>Makes a scene object run a plot method when tapped, as the prefab's complexUiItem does: the object is the method's button.</summary>
    static complexUiItem Click(GameObject on, string aniName)
    {
        // Adds no plot field of its own. Script fills it from the level's plot if complexUiItem
        // declares one.
        complexUiItem item = Script<complexUiItem>(on);
        item.aniName = aniName;
        return item;
    }

    /// <summary>
    /// Lays a cover over scene objects, as the prefab's image over them: while the cover shows, the
    /// host refuses a tap or drag on them and all below them.
    /// </summary>
    static void Covers(GameObject cover, params GameObject[] over) => (cover.GetComponent<Cover>() ?? Add<Cover>(cover)).over.AddRange(over);

    /// <summary>Plot methods that only the plot's own code calls, or that do nothing: the layout gives them no button.</summary>
    static void NoButton(params string[] methods) => unbuttoned.UnionWith(methods);

    /// <summary>
    /// Shared across all levels. Level clears it before each layout method and adds every trigger's
    /// and click's aniName afterwards. NoButton therefore only counts while the level calling it is
    /// being built.
    /// </summary>
    static readonly HashSet<string> unbuttoned = new HashSet<string>();

    /// <summary>Makes a scene object take the level's dishes, each with the score the plot's endAni reads.</summary>
    static endTrigger Serving(GameObject on, params (string item, int score)[] dishes)
    {
        // Keeps strList and intList in step, so index i of both describes one dish. For example,
        // Level6 stores popcorn, corn and iced can against 3, 1 and 0.
        endTrigger trigger = Script<endTrigger>(on);
        foreach ((string item, int score) in dishes)
        {
            trigger.strList.Add(item);
            trigger.intList.Add(score);
        }
        return trigger;
    }

    /// <summary>An object and all below it.</summary>
    public static IEnumerable<Transform> Tree(Transform t) => new[] { t }.Concat(t.Cast<Transform>().SelectMany(Tree));

    static GameObject ItemPrefab(string name)
    {
        // Makes the prefab an asset outside the scene. Each item carries an Image, a drag and a
        // BoxCollider2D, the same trio Level6 gives its flying corns.
        GameObject go = Host.MakeAsset(new GameObject(name));
        go.AddComponent<Image>();
        go.AddComponent<drag>();
        go.AddComponent<BoxCollider2D>();
        return go;
    }

    /// <summary>The names of the items the plots give from their item fields.</summary>
    static IEnumerable<string> PlotItems() =>
        Enumerable.Range(1, levelCount).SelectMany(n => Type.GetType("plot" + n + ", Game").GetFields())
            .Where(f => f.FieldType == typeof(string) && f.Name != "seasonNow").Select(f => f.Name);

    /// <summary>Builds and wires the whole scene, for Host.Load to wake.</summary>
    public static void Build()
    {
        // Registers the bundles before any scene object is made, so the scripts woken by Host.Load
        // can already load from them.
        Host.RegisterBundle(Application.dataPath + "!assets/audio.assetbundle",
            sounds.Select(s => (UnityEngine.Object)AudioClip.Create(s, 1, 1, 44100, false)).ToArray());
        // PlotItems adds the names of the plots' string fields. Level later sets every empty
        // string field to its own name, so such a value names a registered prefab.
        Host.RegisterBundle(Application.dataPath + "!assets/item.assetbundle",
            items.Concat(PlotItems()).Distinct().Select(s => (UnityEngine.Object)ItemPrefab(s)).ToArray());
        // Makes one sprite per hint step, named "level-step". Level 2, with 3 steps, gives "2-1",
        // "2-2" and "2-3". Both halves of levelSteps sum to 61, so 122 sprites are made in all.
        Host.RegisterBundle(Application.dataPath + "!assets/tip.assetbundle",
            Enumerable.Range(0, levelCount).SelectMany(l => Enumerable.Range(1, levelSteps[l]).Select(s => (UnityEngine.Object)Sprite.Create((l + 1) + "-" + s))).ToArray());

        GameObject camera = new GameObject("Main Camera");
        Add<Camera>(camera);
        Add<ScreenFiter>(camera);
        GameObject canvas = new GameObject("Canvas");
        Add<CanvasScaler>(canvas);
        Add<UIFiter>(canvas);
        Transform root = canvas.transform;

        GameObject sound = new GameObject("soundManager");
        // Adds five AudioSources to the object before soundManager, so they are already there when
        // that script is added.
        for (int i = 0; i < 5; i++) Add<AudioSource>(sound);
        Add<soundManager>(sound);

        // Layers, made first so that the scripts can be wired to them.
        GameObject logoLayer = Make("logo", root);
        // The title, choice, game, UI, setting and achievement layers start inactive. The logo,
        // tips, suspend, language and test layers start active. overLayer lives inside uiLayer, so
        // it shows only while uiLayer does.
        GameObject titleLayer = Make("titleLayer", root, false);
        GameObject choiceLayer = Make("gameChoiceLayer", root, false);
        GameObject gameLayer = Make("gameLayer", root, false);
        GameObject uiLayer = Make("uiLayer", root, false);
        GameObject overLayer = Make("overLayer", uiLayer.transform, false);
        GameObject uiHeaderBg = Make("uiHeaderBg", uiLayer.transform);
        GameObject itemLayer = Make("itemLayer", uiLayer.transform);
        GameObject pageLayer = Make("pageLayer", uiLayer.transform);
        GameObject tipsLayer = Make("tipsLayer", root);
        GameObject settingLayer = Make("settingLayer", root, false);
        GameObject achievementLayer = Make("achievementLayer", root, false);
        GameObject suspendObject = Make("suspend", root);
        GameObject languageLayer = Make("languageLayer", root);
        GameObject testLayer = Make("testLayer", root);

        // init, with the voice and shake switches of the settings and of the title.
        GameObject initObject = new GameObject("init");
        Transform voiceSwitch = WithChildren("voiceSwitch", settingLayer.transform, "on", "off").transform;
        Transform shakeSwitch = WithChildren("shakeSwitch", settingLayer.transform, "on", "off").transform;
        Transform voiceSwitch2 = WithChildren("voiceSwitch2", titleLayer.transform, "on", "off").transform;
        Transform shakeSwitch2 = WithChildren("shakeSwitch2", titleLayer.transform, "on", "off").transform;
        // init gets only the two voice switches. The shake switches are wired to setting further
        // down.
        init initScript = initObject.AddComponent<init>();
        initScript.aNum = achievementCount;
        initScript.defaultIanguage_ = "zh-Hans";
        initScript.voiceSwitch = voiceSwitch;
        initScript.voiceSwitch2 = voiceSwitch2;

        // Title.
        logo logoScript = Add<logo>(logoLayer);
        logoScript.logoN = Make("logoN", logoLayer.transform).transform;
        logoScript.titleLayer = titleLayer.transform;
        // One sis object is shared by titleMenu and menuAction.
        Transform sis = Make("sis", titleLayer.transform).transform;
        Add<sing>(Make("sing", sis));
        Make("sit", sis);
        GameObject titleItems = WithChildren("titleItems", titleLayer.transform, "titleItem1", "titleItem2", "titleItem3");
        titleMenu title = Add<titleMenu>(titleLayer);
        title.gameChoiceLayer = choiceLayer;
        title.achievementLayer = achievementLayer;
        title.overLayer = overLayer;
        title.sis = sis;
        menuAction action = Add<menuAction>(titleLayer);
        action.itemMount = titleItems;
        action.sis = sis;
        Button("startButton", titleLayer.transform, title.ShowGameChoiceLayer);
        Button("achievementButton", titleLayer.transform, title.ShowAchievementLayer);
        GameObject titleLogo = WithChildren("titleLogo", titleLayer.transform, "logoCN", "logoEN", "logoJap");

        // Result overlay.
        Make("bg", overLayer.transform);
        Make("bgShadow1", overLayer.transform);
        // Gives each language name the same three children, success, failure and timeOut.
        foreach (string language in new[] { "zh-Hans", "jap", "en" })
            WithChildren(language, overLayer.transform, "success", "failure", "timeOut");
        WithChildren("role", overLayer.transform, "roleOk", "roleNo", "roleTimeOut");
        Add<textDownMove>(overLayer.transform.Find("role").gameObject);
        // The position is set after textDownMove is added, so the role starts 300 above its
        // parent's centre.
        overLayer.transform.Find("role").localPosition = new Vector3(0, 300, 0);
        Transform twoButton = Make("twoButton", overLayer.transform).transform;

        // Settings, reached through setting.Click with the pressed button.
        setting settings = Add<setting>(new GameObject("setting"));
        // Every button made here sends itself to setting.Click. Buttons of the same name, such as
        // restartButton under overLayer and under settingLayer, are still separate objects.
        GameObject SettingButton(string name, Transform parent)
        {
            GameObject go = Make(name, parent);
            go.AddComponent<Button>().onClick.AddListener(() => settings.Click(go));
            return go;
        }
        SettingButton("nextButton", twoButton);
        GameObject overAchievement = Make("overAchievementButton", twoButton);
        Make("newMark", overAchievement.transform, false);
        // This button calls titleMenu directly, not setting. Its newMark starts hidden.
        overAchievement.AddComponent<Button>().onClick.AddListener(title.ShowAchievementLayer);
        SettingButton("restartButton", overLayer.transform);
        SettingButton("backButton", overLayer.transform);
        SettingButton("settingButton", uiHeaderBg.transform);
        foreach (string name in new[] { "closeButton", "restartButton", "backButton", "openAchievementButton" })
            SettingButton(name, settingLayer.transform);
        foreach (Transform voice in new[] { voiceSwitch, voiceSwitch2 })
        {
            // The on-button goes under child 0 ("on") and the off-button under child 1 ("off").
            // Hiding child 1 leaves each switch showing "on" at start.
            SettingButton("voiceOnButton", voice.GetChild(0));
            SettingButton("voiceCloseButton", voice.GetChild(1));
            voice.GetChild(1).gameObject.SetActive(false);
        }
        foreach (Transform shake in new[] { shakeSwitch, shakeSwitch2 })
        {
            SettingButton("shakeOnButton", shake.GetChild(0));
            SettingButton("shakeCloseButton", shake.GetChild(1));
            shake.GetChild(1).gameObject.SetActive(false);
        }
        SettingButton("closeAchievementButton", achievementLayer.transform);
        settings.gameLayer = gameLayer;
        settings.titleLayer = titleLayer;
        settings.gameChoiceLayer = choiceLayer;
        settings.settingLayer = settingLayer;
        settings.voiceSwitch = voiceSwitch;
        settings.voiceSwitch2 = voiceSwitch2;
        settings.shakeSwitch = shakeSwitch;
        settings.shakeSwitch2 = shakeSwitch2;
        settings.achievementLayer = achievementLayer;
        settings.overLayer = overLayer;
        settings.uiHeaderBg = uiHeaderBg;
        settings.itemLayer = itemLayer;
        settings.pageLayer = pageLayer;

        // Item bar.
        GameObject itemMask = Make("itemMask", itemLayer.transform, false);
        itemMask.AddComponent<Button>();
        GameObject uiItemList = Make("uiItemList", itemLayer.transform);
        // The cover starts hidden. While it shows, the host refuses taps and drags anywhere on
        // gameLayer and below it.
        Covers(Make("aniMask", itemLayer.transform, false), gameLayer);
        GameObject itemMount = Make("itemMount", itemLayer.transform);
        itemControl bar = Add<itemControl>(itemMount);
        // Makes five inactive slots, slot0 to slot4. Program's drop command looks for an item as
        // the first child of one of them.
        for (int i = 0; i < 5; i++) bar.itemList.Add(Make("slot" + i, itemMount.transform, false));
        bar.itemMask = itemMask;
        bar.uiItemList = uiItemList.transform;
        // itemBg and itemTipBg are assets, made with no parent, each carrying its own button
        // script.
        bar.itemBg = Host.MakeAsset(WithChildren("itemBg", null, "itemBgLight"));
        Add<getItemButton>(bar.itemBg);
        bar.itemTipBg = Host.MakeAsset(WithChildren("itemTipBg", null, "itemTipLight"));
        Add<getTipButton>(bar.itemTipBg);
        Add<ItemDaoju>(itemMount);

        // Room dots and tip hands.
        GameObject dotMounts = Make("dotMounts", pageLayer.transform);
        // Makes one dot mount for each room count from 1 to 3. dotsN holds N dots, which covers
        // every entry of levelRooms.
        for (int rooms = 1; rooms <= 3; rooms++)
        {
            GameObject mount = Make("dots" + rooms, dotMounts.transform, false);
            for (int i = 0; i < rooms; i++) Make("dot" + i, mount.transform);
        }
        pageNumControl pager = Add<pageNumControl>(pageLayer);
        pager.gameChoiceLayer = choiceLayer.transform;
        pager.levelRoomCount = levelRooms.ToList();
        pager.tipHand = Make("tipHand", pageLayer.transform, false).transform;
        GameObject bookHand = Make("tipBookHand", pageLayer.transform, false);
        bookHandMove bookHandScript = Add<bookHandMove>(bookHand);
        bookHandScript.hand = Make("hand", bookHand.transform).transform;
        bookHandScript.hand.localPosition = new Vector3(0, 10, 0);
        bookHandScript.red = Make("red", bookHand.transform).transform;
        pager.tipBookHand = bookHand.transform;
        // Fill runs after the explicit wiring, so only pager fields still unset get placeholders
        // under pageLayer.
        Fill(pager);

        // Hints.
        tipsControl tips = Add<tipsControl>(tipsLayer);
        GameObject tipsMount = Make("tipsMount", tipsLayer.transform, false);
        tips.tipsMount = tipsMount;
        tips.numberMount = WithChildren("numberMount", tipsMount.transform, "tipNow", "slash", "tipCount", "newStep").transform;
        foreach (Transform number in tips.numberMount) number.gameObject.AddComponent<Text>();
        // Counts one step more for level 1 than tipsControl tracks, as this class's summary of
        // levelSteps states.
        tips.tipsList = levelSteps.ToList();
        tips.gameChoiceLayer = choiceLayer;
        tips.tipBookHand = bookHand.transform;
        GameObject adLoad = Make("adLoadImage", tipsMount.transform, false);
        Add<adLoadingMove>(adLoad);
        tips.adLoadImage = adLoad.transform;
        // The placeholders go under tipsMount. This must come before the buttons below, because
        // tips.WhetherAd and tips.withtip get their objects only here.
        Fill(tips, tipsMount.transform);
        tips.tipImage.gameObject.SetActive(false);
        Button("tipsButton", uiHeaderBg.transform, tips.showTipsMount);
        Button("tipsLeftButton", tipsMount.transform, tips.tipsLeft);
        Button("tipsRightButton", tipsMount.transform, tips.tipsRight);
        Button("tipsOkButton", tips.WhetherAd.transform, tips.ok);
        Button("tipsCommentButton", tips.withtip, tips.comment);
        Button("tipsCancelButton", tipsMount.transform, tips.cancle);
        Button("tipsCloseButton", tipsMount.transform, tips.close);

        // Level choice.
        choiceSelect select = Add<choiceSelect>(choiceLayer);
        choiceMenu menu = Add<choiceMenu>(choiceLayer);
        select.numMount = Pages(choiceLayer, "page", 2, select.levelPage);
        for (int i = 0; i < levelCount; i++)
        {
            // Level i+1 goes on page i/10, so levels 1–10 land on page1 and 11–20 on page2. Its
            // lock is added to LockList in level order.
            GameObject levelButton = Make("level" + (i + 1), select.levelPage[i / 10]);
            // levelButton is declared inside the loop, so each listener passes its own button to
            // menu.Click.
            levelButton.AddComponent<Button>().onClick.AddListener(() => menu.Click(levelButton));
            select.LockList.Add(Make("lock", levelButton.transform));
        }
        Button("choiceRightButton", choiceLayer.transform, select.toRight);
        Button("choiceLeftButton", choiceLayer.transform, select.toLeft);
        Button("choiceBackButton", choiceLayer.transform, title.CloseGameChoiceLayer);
        menu.uiLayer = uiLayer;
        menu.itemLayer = itemLayer;
        menu.pageLayer = pageLayer;
        menu.uiHeaderBg = uiHeaderBg.transform;
        menu.itemMount = itemMount.transform;
        menu.tipsLayer = tipsLayer.transform;
        menu.gameLayer = gameLayer;
        menu.timeList = levelTimes.ToList();
        GameObject clockPrefab = Host.MakeAsset(new GameObject("Clock"));
        clock clockScript = Add<clock>(clockPrefab);
        clockScript.seconHand = Make("seconHand", clockPrefab.transform);
        menu.Clock = clockPrefab;
        // Builds the twenty level prefabs in order, so menu.levelList[k] is level k+1.
        for (int n = 1; n <= levelCount; n++) menu.levelList.Add(Level(n));

        // Achievements.
        choiceSelect2 achievements = Add<choiceSelect2>(achievementLayer);
        // These numbers go to choiceSelect2 unchanged. Pages makes four achievement pages for it.
        achievements.hmpage = 12;
        achievements.increasex = 200;
        achievements.increasey = -220;
        achievements.startPostion = new Vector2(-200, 300);
        achievements.numMount = Pages(achievementLayer, "achievementPage", 4, achievements.levelPage);
        GameObject tile = Host.MakeAsset(new GameObject("achievement"));
        // The unlocked mark and its red dot both start hidden on the tile.
        Make("redDot", Make("unlocked", tile.transform, false).transform, false);
        Add<Button>(Make("question", tile.transform));
        Add<Text>(new GameObject("Text")).transform.SetParent(tile.transform, false);
        Add<Button>(Make("content", tile.transform));
        achievements.aimg = tile;
        // Makes sprites named achievement0 to achievement38, one per achievement, in order.
        for (int i = 0; i < achievementCount; i++) achievements.imgList.Add(Sprite.Create("achievement" + i));
        achievements.member = Add<Text>(new GameObject("member"));
        achievements.allM = Add<Text>(new GameObject("allM"));
        achievements.member.transform.SetParent(achievementLayer.transform, false);
        achievements.allM.transform.SetParent(achievementLayer.transform, false);
        GameObject yesMount = Make("yesMount", achievementLayer.transform, false);
        achievements.yesMount = yesMount.transform;
        achievements.yesBottom = Make("yesBottom", yesMount.transform).transform;
        Add<LocalizationText>(new GameObject("30")).transform.SetParent(achievements.yesBottom, false);
        achievements.yesText = Add<Text>(new GameObject("yesText"));
        achievements.yesText.transform.SetParent(yesMount.transform, false);
        Button("closeYesButton", yesMount.transform, achievements.closeYes);
        GameObject noMount = Make("noMount", achievementLayer.transform, false);
        achievements.noMount = noMount.transform;
        Transform noUi = Make("ui", noMount.transform).transform;
        Add<LocalizationText>(new GameObject("30")).transform.SetParent(noUi, false);
        Button("Button", noUi, achievements.noTip);
        Transform noShow = Make("show", noUi).transform;
        foreach (string key in new[] { "40", "50" }) Add<LocalizationText>(new GameObject(key)).transform.SetParent(noShow, false);
        Button("closeNoButton", noMount.transform, achievements.closeNo);
        achievements.examples = Make("examples", achievementLayer.transform).transform;
        // Makes one hidden example per achievement, in the same order.
        for (int i = 0; i < achievementCount; i++) Make("example" + i, achievements.examples, false);
        Button("achievementRightButton", achievementLayer.transform, achievements.toRight);
        Button("achievementLeftButton", achievementLayer.transform, achievements.toLeft);
        Button("achievementBackButton", achievementLayer.transform, title.CloseAchievementLayer);
        // The openAchievementButton made by SettingButton gets a second listener, so a tap calls
        // setting.Click and then achievementInit.
        settingLayer.transform.Find("openAchievementButton").GetComponent<Button>().onClick.AddListener(achievements.achievementInit);

        // Idle ad.
        suspend idle = Add<suspend>(suspendObject);
        idle.suspendLayer = Make("suspendLayer", suspendObject.transform, false);
        SettingButton("suspendLayerCloseButton", idle.suspendLayer.transform);
        // setting and suspend share one suspendLayer, which starts hidden.
        settings.suspendLayer = idle.suspendLayer;

        // Languages.
        UGUILanguage languages = Add<UGUILanguage>(languageLayer);
        languages.logo = titleLogo;
        // Only the fields of UGUILanguage left after logo get placeholders.
        Fill(languages);
        Button("cnButton", languageLayer.transform, languages.ChangeCN);
        Button("enButton", languageLayer.transform, languages.ChangeEN);
        Button("japButton", languageLayer.transform, languages.ChangeJap);

        // Debug buttons.
        test debug = Add<test>(testLayer);
        Button("levelallButton", testLayer.transform, debug.levelall);
        Button("clearallButton", testLayer.transform, debug.clearall);
    }

    /// <summary>
    /// The prefab "levelN": "plot" with plotManager, plotN and endControl, the "Scroll View" with
    /// its rooms and the level's own layout, and a button with complexUiItem for each of the plot's
    /// public methods without parameters that the layout neither reaches nor leaves without one.
    /// </summary>
    static GameObject Level(int n)
    {
        GameObject level = Host.MakeAsset(new GameObject("level" + n));
        GameObject scroll = Make("Scroll View", level.transform);
        ((RectTransform)scroll.transform).sizeDelta = new Vector2(640, 1136);
        ScrollRect scrollRect = Add<ScrollRect>(scroll);
        scrollRect.horizontalScrollbar = Add<Scrollbar>(Make("Scrollbar Horizontal", scroll.transform));
        scrollRect.content = (RectTransform)Make("Content", scroll.transform).transform;
        // The content is 640 wide per room. A 2-room level gets 1280 × 1136.
        scrollRect.content.sizeDelta = new Vector2(640 * levelRooms[n - 1], 1136);
        SliderControl slider = Add<SliderControl>(scroll);
        slider.m_Scrollbar = scrollRect.horizontalScrollbar;
        slider.m_ScrollRect = scrollRect;
        // Prop finds these rooms through the path "Scroll View/Content/roomN", so their names must
        // keep this form.
        for (int room = 1; room <= levelRooms[n - 1]; room++) slider.roomList.Add(Make("room" + room, scrollRect.content));

        GameObject plot = Make("plot", level.transform);
        plotManager manager = Add<plotManager>(plot);
        manager.plot = plot;
        // Looks up the plot type by name in the assembly Game, one type per level number.
        Type plotType = Type.GetType("plot" + n + ", Game");
        Component plotScript = plot.AddComponent(plotType);
        endControl end = Add<endControl>(plot);
        // Worked through: levels 5, 10, 13 and 20 get 3, levels 12, 15 and 17 get 2, and the rest
        // get 1. Level5 matches its three Serving calls for red, black and the sister.
        end.triggerNum = n == 5 || n == 10 || n == 13 || n == 20 ? 3 : n == 12 || n == 15 || n == 17 ? 2 : 1;
        foreach (FieldInfo f in plotType.GetFields())
            if (f.FieldType == typeof(string) && (string)f.GetValue(plotScript) == "") f.SetValue(plotScript, f.Name);
        unbuttoned.Clear();
        // Levels without a static non-public LevelN method skip this step and keep only blank
        // placeholders.
        typeof(Scene).GetMethod("Level" + n, BindingFlags.Static | BindingFlags.NonPublic)?.Invoke(null, new object[] { plot.transform });
        // Fill runs after the layout, so fields the layout set or made with Hidden are kept.
        Fill(plotScript);
        Hidden(end, "maskLayer");
        // maskLayer starts hidden. When shown, it covers the whole level prefab.
        Covers(end.maskLayer, level);
        Fill(end);
        foreach (Transform t in Tree(level.transform))
            unbuttoned.UnionWith(t.GetComponents<complexTrigger>().Select(c => c.aniName).Concat(t.GetComponents<complexUiItem>().Select(c => c.aniName)));
        foreach (MethodInfo m in plotType.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
        {
            // Skips methods that take parameters, property or event accessors, and excluded names.
            // Since the methods are DeclaredOnly, inherited ones never get a button.
            if (m.GetParameters().Length > 0 || m.IsSpecialName || unbuttoned.Contains(m.Name)) continue;
            // Each button is named after its method and sits under the content, outside any room.
            // Level5's OnFishJump, named by no trigger there, gets a button this way.
            GameObject button = Make(m.Name, scrollRect.content);
            button.AddComponent<Button>();
            complexUiItem item = Add<complexUiItem>(button);
            item.plot = plot;
            item.aniName = m.Name;
        }
        return level;
    }
}
