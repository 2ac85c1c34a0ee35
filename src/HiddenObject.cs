/*
 * Component that holds two strings, hiddenObjectName and translatedWord, and has no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class HiddenObject : MonoBehaviour
{
	public string hiddenObjectName;
	public string translatedWord;
	
}
