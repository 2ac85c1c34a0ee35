/*
 * Builds the menu scene in memory and wires its controllers by reflection rather than by hand.
 * Build first creates the menu roots and named sub-objects and records each one in a dictionary
 * under the field name it must fill. It then adds the controllers and lets Assign copy every
 * matching entry into them. Worlds and LevelMenu each build repeated cards and collect the parts
 * per field in a Fields holder, which turns each collection into an array field at the end. Build
 * must run the steps in this order: later steps look up objects made earlier, either by key or
 * through transform.Find.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static SceneBuilder;

/// <summary>
/// Scene 1 "Menu": the logo holder, the worlds menu, a level menu per world, the settings, language, quit
/// and video-for-coins dialogs, and the controllers that drive them. Of the menus only the logo holder is
/// on at load; the controllers show the rest.
/// </summary>
public static class MenuScene
{
    /// <summary>
    /// Each name becomes a root under the canvas with a Menu component, and each name also serves
    /// as a dictionary key. Only "logo" starts active.
    /// </summary>
    static readonly string[] MenuNames = { "logo", "worldMenu", "settings", "language", "levelMenu_1", "levelMenu_2", "settingsSubMenu", "quitMenu", "videoForCoinsMenu" };

    public static void Build()
    {
        Font normal = new Font("normal");
        GameObject canvas = Make("Canvas");
        // Keys are the target field names. Values are GameObjects, RectTransforms, Fonts or
        // controller components, and Assign sets a field only when its type accepts the value.
        Dictionary<string, object> named = new Dictionary<string, object>();
        foreach (string name in MenuNames)
        {
            named[name] = Make(name, canvas, name == "logo");
            Root(named, name).AddComponent<Menu>();
        }
        // The same panel serves two purposes: it is entered under "crossPromo", and it is the
        // parent of the "freeSimilarGames" logo text.
        RectTransform cross = Rect("CrossPromotion", Root(named, "logo"));
        named["crossPromo"] = cross;
        // LevelMenu later finds these panels by the name "Panel", so they must exist before its
        // calls.
        named["rectLevel_1"] = Rect("Panel", Root(named, "levelMenu_1"));
        named["rectLevel_2"] = Rect("Panel", Root(named, "levelMenu_2"));
        named["exitBtnSubMenu"] = Rect("SettingsButton", Root(named, "settingsSubMenu"));
        named["exitBtnLngMenu"] = Rect("ExitButton", Root(named, "language"));
        named["exitBtnSettingsMenu"] = Rect("ExitButton", Root(named, "settings"));
        named["coins"] = Label("Coins", canvas);
        named["normalFont"] = normal;
        named["russianFont"] = new Font("russian");

        // All four menu controllers share one host object. The loop after the explicit wiring goes
        // over that host's MonoBehaviours.
        GameControllerMenu menu = Add<GameControllerMenu>("GameController");
        GameObject host = menu.gameObject;
        named["gameControllerWorlds"] = host.AddComponent<GameControllerWorlds>();
        named["gameControllerMainMenu"] = host.AddComponent<GameControllerMainMenu>();
        named["gameControllerMainMenu2"] = host.AddComponent<GameControllerMainMenu2>();
        MenuManager manager = Add<MenuManager>("MenuManager");
        named["menuManagerScript"] = manager;
        // This covers every menu root except "logo" and "settingsSubMenu".
        manager.disabledObjects = new[] { "worldMenu", "levelMenu_1", "levelMenu_2", "settings", "language", "quitMenu", "videoForCoinsMenu" }.Select(n => Root(named, n)).ToArray();

        menu.menus = Assign(new MenusInMenuScene(), named);
        menu.logoTexts = Texts<Logo>(f => f == "freeSimilarGames" ? cross.gameObject : Root(named, "logo"));
        menu.startElements = new StartBtnElements { logoEvent = Add<LogoAnimationAnimEvent>("Line", Root(named, "logo")), crossEvent = cross.gameObject.AddComponent<CrossPromotionAnimEvent>() };
        // Text fields are routed by name: a name starting with "quit" goes under quitMenu, a name
        // starting with "lng" or the name "selectYourLanguage" goes under language, and any other
        // name goes under settings. The || is evaluated before the inner ?:.
        menu.menuSettingsTexts = Texts<MenuSettingsTexts>(f => Root(named, f.StartsWith("quit") ? "quitMenu" : f.StartsWith("lng") || f == "selectYourLanguage" ? "language" : "settings"));
        menu.videoElements = Texts<VideoForCoinsElements>(f => Root(named, "videoForCoinsMenu"));
        menu.worldsTexts = Worlds((GameControllerWorlds)named["gameControllerWorlds"], Root(named, "worldMenu"));
        // Both level menus share one collector, so each array joins world one's nine slots with
        // world two's ten. For example, playButtons gets 19 labels and lockTexts gets 8 + 9 = 17.
        Fields levelTexts = new Fields();
        LevelMenu((GameControllerMainMenu)named["gameControllerMainMenu"], Root(named, "levelMenu_1"), 9, levelTexts);
        LevelMenu((GameControllerMainMenu2)named["gameControllerMainMenu2"], Root(named, "levelMenu_2"), 10, levelTexts);
        menu.levelsTexts = levelTexts.SetOn(new LevelsTexts());
        ((GameControllerMainMenu)named["gameControllerMainMenu"]).levelMenu = Root(named, "levelMenu_1");
        ((GameControllerWorlds)named["gameControllerWorlds"]).menus = Assign(new MenusInWorlds(), named);
        // This runs after the explicit wiring. It only fills fields whose names are dictionary
        // keys, which leaves the arrays and holders set above untouched.
        foreach (Component component in host.GetComponents<MonoBehaviour>())
        {
            Assign(component, named);
        }
        Assign(Add<AdManager>("AdManager"), named);
        // This runs last, so every label made above, including those under inactive menus, ends up
        // with the normal font.
        foreach (Text text in canvas.GetComponentsInChildren<Text>(true))
        {
            text.font = normal;
        }
    }

    /// <summary>Two world cards: world one always open, world two with its lock, clock and unlock animation.</summary>
    static WorldsTexts Worlds(GameControllerWorlds controller, GameObject worldMenu)
    {
        // The two collectors feed different targets: fields goes to the controller and texts goes
        // to WorldsTexts. Each can therefore hold its own "playButtons" with a different element
        // type.
        Fields fields = new Fields(), texts = new Fields();
        RectTransform scroll = Rect("Scroll", worldMenu);
        Text[] stars = new Text[2];
        for (int i = 0; i < 2; i++)
        {
            // World cards sit 800 apart along the scroll.
            GameObject world = Rect("World_" + (i + 1), scroll.gameObject, i * 800).gameObject;
            GameObject card = Make("StarsCard", world), play = Make("Play", world);
            stars[i] = Label("Stars", card);
            fields.Add("worlds", world);
            texts.Add("playButtons", Label("Text", play));
            // Only world two adds to these arrays, so each of them has a single entry, while
            // "worlds" has two.
            if (i > 0)
            {
                GameObject lockInfo = Make("LockInfo", world);
                texts.Add("lockTexts", Label("Text", lockInfo));
                fields.Add("starsCard", card);
                fields.Add("playButtons", play);
                fields.Add("lockInfo", lockInfo);
                fields.Add("imageAnimator", Add<Animator>("Image", world));
                fields.Add("lockAnimation", Add<Animation>("Clock", lockInfo));
            }
        }
        // Each array is created with exactly as many elements as were gathered, so the lengths
        // follow the loop above.
        fields.SetOn(controller);
        controller.scrollTransform = scroll;
        controller.starsInWorlds = new StarsInWorlds { worldOneStars = stars[0], worldTwoStars = stars[1] };
        return texts.SetOn(new WorldsTexts());
    }

    /// <summary>
    /// A level menu of one world: a card per slot, each with its star image and five big stars, its cards,
    /// play button and (after the first slot) lock, clock and unlock animation.
    /// </summary>
    static void LevelMenu(MonoBehaviour controller, GameObject levelMenu, int slots, Fields levelTexts)
    {
        Fields fields = new Fields();
        FieldInfo[] declared = controller.GetType().GetFields();
        // Star-field names are kept in declaration order and picked by slot index. The controller
        // therefore needs at least as many "BigStars" fields as there are slots.
        string[] bigStars = declared.Where(f => f.Name.EndsWith("BigStars")).Select(f => f.Name).ToArray();
        // The first Image[] field of the controller receives each slot's star image.
        string starImages = declared.First(f => f.FieldType == typeof(Image[])).Name;
        RectTransform scroll = Rect("Scroll", levelMenu.transform.Find("Panel").gameObject);
        for (int i = 0; i < slots; i++)
        {
            // Level cards sit 600 apart along the scroll.
            GameObject level = Rect("Level_" + (i + 1), scroll.gameObject, i * 600).gameObject;
            Image stars = Add<Image>("Stars", level);
            GameObject info = Make("StarsInfo", level), next = Make("NextStarInfo", level), play = Make("Play", level);
            Text points = Label("Points", next);
            fields.Add("levels", level);
            fields.Add(starImages, stars);
            fields.Add("numberOfStars", Label("Count", info));
            fields.Add("pointsToNextStarText", points);
            levelTexts.Add("pointsToNextStars", points);
            levelTexts.Add("playButtons", Label("Text", play));
            // Each slot fills its own star-name field, so that field's array ends with five
            // entries.
            for (int s = 0; s < 5; s++)
            {
                fields.Add(bigStars[i], Make("BigStar_" + s, stars.gameObject));
            }
            // Slot zero has no lock. The lock arrays therefore hold slots − 1 entries: 8 for nine
            // slots.
            if (i > 0)
            {
                GameObject padlock = Make("Lock", level);
                Text unlock = Label("Text", padlock);
                fields.Add("unlockNextLevelText", unlock);
                levelTexts.Add("lockTexts", unlock);
                fields.Add("starsInfoCards", info);
                fields.Add("nextStarInfoCards", next);
                fields.Add("playButtons", play);
                fields.Add("locks", padlock);
                fields.Add("imageAnimator", Add<Animator>("Image", level));
                fields.Add("lockAnimation", padlock.AddComponent<Animation>());
            }
        }
        fields.SetOn(controller);
        // The controller is typed only as MonoBehaviour, because two unrelated controller classes
        // come through here, so this field is set by name.
        controller.GetType().GetField("scrollTransform").SetValue(controller, scroll);
    }

    /// <summary>
    /// Only used with MenuNames keys. Those are the only entries that are GameObjects; casting any
    /// other entry would throw.
    /// </summary>
    static GameObject Root(Dictionary<string, object> named, string name)
    {
        return (GameObject)named[name];
    }

    /// <summary>
    /// The x offset sets the card's anchored position, and the cards are laid out along the scroll
    /// by it.
    /// </summary>
    static RectTransform Rect(string name, GameObject parent, float x = 0f)
    {
        GameObject go = new GameObject(name, typeof(RectTransform));
        go.transform.SetParent(parent.transform);
        RectTransform rect = go.GetComponent<RectTransform>();
        rect.anchoredPosition = new Vector2(x, 0f);
        return rect;
    }

    /// <summary>Sets every field of the target whose name and type match an entry.</summary>
    static T Assign<T>(T target, Dictionary<string, object> named)
    {
        // A name with no entry, or an entry of the wrong type, leaves the field as it was.
        foreach (FieldInfo field in target.GetType().GetFields())
        {
            if (named.TryGetValue(field.Name, out object value) && field.FieldType.IsInstanceOfType(value))
            {
                field.SetValue(target, value);
            }
        }
        return target;
    }

    /// <summary>A holder of texts whose every Text field is a label named after it.</summary>
    static T Texts<T>(Func<string, GameObject> parent) where T : new()
    {
        T holder = new T();
        // A Text field named "lngArabic" gets no label and keeps its default value.
        foreach (FieldInfo field in typeof(T).GetFields().Where(f => f.FieldType == typeof(Text) && f.Name != "lngArabic"))
        {
            field.SetValue(holder, Label(field.Name, parent(field.Name)));
        }
        return holder;
    }

    /// <summary>Objects gathered by field name, then set as that field's array.</summary>
    class Fields
    {
        /// <summary>
        /// The lists keep insertion order, so array element i is the i-th object added under that
        /// name.
        /// </summary>
        readonly Dictionary<string, List<object>> lists = new Dictionary<string, List<object>>();

        public void Add(string field, object value)
        {
            if (!lists.TryGetValue(field, out List<object> list))
            {
                lists[field] = list = new List<object>();
            }
            list.Add(value);
        }

        /// <summary>
        /// Every key must name a public array field on the target whose element type accepts each
        /// gathered object. Otherwise the lookup or the SetValue throws.
        /// </summary>
        public T SetOn<T>(T target)
        {
            foreach (KeyValuePair<string, List<object>> pair in lists)
            {
                FieldInfo field = target.GetType().GetField(pair.Key);
                Array array = Array.CreateInstance(field.FieldType.GetElementType(), pair.Value.Count);
                for (int i = 0; i < array.Length; i++)
                {
                    array.SetValue(pair.Value[i], i);
                }
                field.SetValue(target, array);
            }
            return target;
        }
    }
}
