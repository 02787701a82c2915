/*
 * UITest_router starts hidden. It is shown when a held left click's camera ray first hits any
 * collider tagged router; matching by tag covers every such object.
 */
using UnityEngine;

public class Trigger_router : MonoBehaviour
{
    public GameObject UITest_router;


    void Start()
    {
        UITest_router.SetActive(false);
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
                
                if (hit.transform.tag == "router") { UITest_router.SetActive(true); }
            }

        }
    }
}
