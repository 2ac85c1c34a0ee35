/*
 * Creates scene objects in a few lines each. Add, Label, Labels and Sound all build on Make,
 * attaching a component to a fresh object.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Small helpers to put scene objects together: blank placeholders stand for art and sound.
/// </summary>
public static class SceneBuilder
{
    /// <summary>
    /// The object is parented before SetActive. Passing active false keeps it off even when its
    /// parent is on.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent.transform);
        }
        go.SetActive(active);
        return go;
    }

    public static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component
    {
        return Make(name, parent, active).AddComponent<T>();
    }

    public static Text Label(string name, GameObject parent = null)
    {
        return Add<Text>(name, parent);
    }

    /// <summary>
    /// Labels are named with a suffix from _0 to _count-1.
    /// </summary>
    public static Text[] Labels(string name, int count, GameObject parent = null)
    {
        Text[] texts = new Text[count];
        for (int i = 0; i < count; i++)
        {
            texts[i] = Label(name + "_" + i, parent);
        }
        return texts;
    }

    public static AudioSource Sound(string name, GameObject parent)
    {
        AudioSource source = Add<AudioSource>(name, parent);
        // Gives the source a blank clip.
        source.clip = new AudioClip();
        return source;
    }
}
