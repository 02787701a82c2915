/*
 * UITest starts hidden. It is shown once a held left click's camera ray first hits an object named
 * obj_602, and nothing here hides it again.
 */
using UnityEngine;

public class Trigger : MonoBehaviour
{
    public GameObject UITest;


    void Start()
    {
        UITest.SetActive(false);

        
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            
            if (Physics.Raycast(r, out hit))
            {
                
                if (hit.transform.name == "obj_602") { UITest.SetActive(true); }
            }

        }
    }
}
