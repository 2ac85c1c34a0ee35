/*
 * Serializable holder of six game objects, each assigned in the Inspector.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Games
{
	public GameObject game1;
	public GameObject game2;
	public GameObject game3;
	public GameObject game4;
	public GameObject game5;
	public GameObject game6;
}
