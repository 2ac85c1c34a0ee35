/*
 * On start, at once loads the scene named "Menu".
 */
using UnityEngine;




public class DontDestroyOnLoad : MonoBehaviour {

    void Start()
    {
        Application.LoadLevel("Menu");
    }
}
