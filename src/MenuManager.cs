/*
 * Shows one menu at a time by first hiding every object in disabledObjects, and wraps activation
 * and scene loading.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

    public GameObject[] disabledObjects;
    private int disabledObjectsArraySize;

    public Menu CurrentMenu { get; set; }

	// Use this for initialization
	void Start () {
        // Cached once in Start, so the array must be filled before then; GameControllerLevelTen
        // fills it in Awake. A later change to the array's size is not picked up.
        disabledObjectsArraySize = disabledObjects.Length;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void DisableObject (GameObject objectToHide)
    {
        if (objectToHide != null)
        {
            objectToHide.SetActive(false);
        }
    }

    public void EnableObject (GameObject objectToShow)
    {
        if (objectToShow != null)
        {
            objectToShow.SetActive(true);
        }
    }

    public void LoadScene (string sceneName)
    {
        Application.LoadLevel(sceneName);
    }

    public void ShowMenu (GameObject objectToShow)
    {
        if (objectToShow != null)
        {
            for (int i = 0; i < disabledObjectsArraySize; i++)
            {
                disabledObjects[i].SetActive(false);
            }
            objectToShow.SetActive(true);
        }
    }
}
