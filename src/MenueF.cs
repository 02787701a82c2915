/*
 * Toggles any GameObject passed in from a UI event between shown and hidden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class MenueF : MonoBehaviour {
     

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void SetactiveObject(GameObject g)
    {
        g.SetActive(!g.activeSelf);

    }
}
