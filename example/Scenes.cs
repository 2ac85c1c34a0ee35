using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Registers the scenes in build order: 0 the start, 1 "Menu", then "Level 1" ... "Level 10".
/// </summary>
public static class Scenes
{
    public static void RegisterAll()
    {
        Engine.ClearScenes();
        Engine.RegisterScene("Start", StartScene.Build);
        Engine.RegisterScene("Menu", MenuScene.Build);
        foreach (int n in Enumerable.Range(1, 10))
        {
            Engine.RegisterScene("Level " + n, () => LevelScene.Build(n));
        }
    }

    /// <summary>The menus of the loaded scene that are on screen.</summary>
    public static IEnumerable<string> ShownMenus()
    {
        return Engine.Objects.Where(o => o.activeInHierarchy && o.GetComponent<Menu>() != null).Select(o => o.name);
    }
}
