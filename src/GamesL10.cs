/*
 * Holds the six level-8 game roots and the level-9 time-attack root.
 */
using UnityEngine;

public class GamesL10 : MonoBehaviour {

    public GameObject game1;
    public GameObject game2;
    public GameObject game3;
    public GameObject game4;
    public GameObject game5;
    public GameObject game6;
    public GameObject gameTA;
}
