/*
 * Reveals command panels when the user clicks scene objects: on every frame the left button is
 * held, a ray from the main camera through the cursor picks the first collider it hits. Both
 * panels start hidden, and SetactiveObject flips any object's active state.
 */
using UnityEngine;

public class SYNattack : MonoBehaviour
{
    public GameObject Input_command;
    public GameObject Attacker_command;
    public GameObject temp;
    // Start is called before the first frame update
    void Start()
    {
        Input_command.SetActive(false);
        Attacker_command.SetActive(false);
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
                // Matching is by exact object name, and these panels are shown here but never
                // hidden.
                if (hit.transform.name == "attacker") {
                    Attacker_command.SetActive(true);
                    temp.SetActive(false);
                    

                }
                if (hit.transform.name == "sender")
                {
                    
                    Input_command.SetActive(true);
                    
                }
            
            }

        }
    }

    public void SetactiveObject(GameObject g)
    {
        g.SetActive(!g.activeSelf);
    }
}
