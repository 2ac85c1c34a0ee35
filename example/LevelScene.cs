using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using static SceneBuilder;

/// <summary>
/// "Level 1" ... "Level 10": the level's controller with every holder filled, its menus, the marker pools,
/// the tap targets, and under each game (inactive until the controller picks it) the hidden objects.
/// </summary>
public static class LevelScene
{
    static readonly Type[] Controllers =
    {
        typeof(GameControllerLevelOne), typeof(GameControllerLevelTwo), typeof(GameControllerLevelThree),
        typeof(GameControllerLevelFour), typeof(GameControllerLevelFive), typeof(GameControllerLevelSix),
        typeof(GameControllerLevelSeven), typeof(GameControllerLevelEight), typeof(GameControllerLevelNine),
        typeof(GameControllerLevelTen)
    };

    public static void Build(int level)
    {
        Add<Camera>("Main Camera").tag = "MainCamera";
        Target("Background", new Vector3(640, 360, 10), new Vector2(1280, 720));
        Target("Buttons", new Vector3(640, 20, -1), new Vector2(1280, 40));
        Pool<WrongAnswerObjectPooler>("WrongAnswer");
        Pool<HintObjectPooler>("Hint");
        GameObject root = Make("GameController");
        Component controller = root.AddComponent(Controllers[level - 1]);
        Font normalFont = new Font("normalFont");
        Fill(controller, root, normalFont);
        object menus = Holder(controller, "menus");
        FieldInfo scriptsField = controller.GetType().GetField("scripts");
        object scripts = Activator.CreateInstance(scriptsField.FieldType);
        scriptsField.SetValue(controller, scripts);
        foreach (FieldInfo field in scripts.GetType().GetFields())
        {
            string menu = field.Name == "highScoreScript" ? "highScoreMenu" : field.Name.Replace("Script", "");
            Component script = ((GameObject)Holder(menus, menu)).AddComponent(field.FieldType);
            if (script is PenaltyPauseMenu penalty)
            {
                penalty.gameController = root;
            }
            Fill(script, script.gameObject, normalFont);
            field.SetValue(scripts, script);
        }
        object games = Holder(controller, "games");
        foreach (FieldInfo field in games.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject)))
        {
            Game(level, field.Name, (GameObject)field.GetValue(games), controller);
        }
    }

    /// <summary>The value of a holder's field (a plain class or, in level ten, a component).</summary>
    static object Holder(object owner, string name)
    {
        return owner.GetType().GetField(name).GetValue(owner);
    }

    /// <summary>Gives each empty inspector field of the target a scene object of its own, named as the field.</summary>
    static void Fill(object target, GameObject parent, Font font)
    {
        foreach (FieldInfo field in target.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            Type type = field.FieldType;
            if (field.GetValue(target) != null || field.Name == "scripts")
            {
                continue;
            }
            if (type == typeof(Font))
            {
                field.SetValue(target, field.Name == "russianFont" ? new Font("russianFont") : font);
            }
            else if (type == typeof(GameObject))
            {
                GameObject go = Make(field.Name, parent);
                if (field.Name.EndsWith("AnimHolder"))
                {
                    go.AddComponent<Animation>();
                }
                if (field.Name == "pauseMenu")
                {
                    go.AddComponent<Animator>();
                }
                field.SetValue(target, go);
            }
            else if (typeof(Component).IsAssignableFrom(type))
            {
                Component component = Make(field.Name, parent).AddComponent(type);
                if (component is Text text)
                {
                    text.font = font;
                }
                if (type.Assembly == typeof(GeneralSettings).Assembly)
                {
                    Fill(component, component.gameObject, font);
                }
                field.SetValue(target, component);
            }
            else if (type.IsClass && type.Assembly == typeof(GeneralSettings).Assembly)
            {
                object holder = Activator.CreateInstance(type);
                Fill(holder, Make(field.Name, parent), font);
                field.SetValue(target, holder);
            }
        }
    }

    /// <summary>
    /// A game: inactive, holding "HiddenObjects" with the objects of its script (in the script's order),
    /// or, for a game without a script, every object the controller's EnableCollider names.
    /// </summary>
    static void Game(int level, string name, GameObject game, Component controller)
    {
        game.SetActive(false);
        GameObject holder = Make("HiddenObjects", game);
        string[] keys = LevelSceneData.Keys[level - 1].Split('|');
        var script = LevelSceneData.Scripts.FirstOrDefault(s => s.Level == level && s.Game == name);
        int[] numbers = script.Objects ?? Enumerable.Range(1, keys.Length).Where(n => keys[n - 1] != "").ToArray();
        GameObject[] objects = numbers.Select(n => HiddenObject(holder, n, keys[n - 1])).ToArray();
        if (script.Script != null)
        {
            Component component = game.AddComponent(script.Script);
            foreach (FieldInfo field in script.Script.GetFields())
            {
                field.SetValue(component, field.FieldType == typeof(GameObject[]) ? objects : controller);
            }
        }
    }

    /// <summary>"Object_N" at a place of its own, keyed as EnableCollider names it; the game enables its collider.</summary>
    static GameObject HiddenObject(GameObject parent, int number, string key)
    {
        GameObject go = Make("Object_" + number, parent);
        go.transform.position = new Vector3(100 + (number - 1) % 10 * 100, 150 + (number - 1) / 10 * 100, 0);
        Collider2D collider = go.AddComponent<Collider2D>();
        collider.size = new Vector2(60, 60);
        collider.enabled = false;
        go.AddComponent<HiddenObject>().hiddenObjectName = key;
        Add<Animation>("AnimationHolder", go);
        return go;
    }

    static void Target(string name, Vector3 position, Vector2 size)
    {
        GameObject go = Make(name);
        go.transform.position = position;
        go.AddComponent<Collider2D>().size = size;
    }

    /// <summary>A marker pool: its inactive original carries the tag the controllers look up.</summary>
    static void Pool<T>(string tag) where T : ObjectPooler
    {
        T pool = Add<T>(tag + "Pool");
        pool.pooledObject = Make(tag, pool.gameObject, false);
        pool.pooledObject.tag = tag;
        pool.pooledAmount = 20;
    }
}
