/*
 * Holds the four item-slot texts and their animated holders that show the next objects to find.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class ItemsL10 : MonoBehaviour
{

    public GameObject item1AnimHolder;
    public GameObject item2AnimHolder;
    public GameObject item3AnimHolder;
    public GameObject item4AnimHolder;

    public Text item1text;
    public Text item2text;
    public Text item3text;
    public Text item4text;
    
}
