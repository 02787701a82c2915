/*
 * Reveals two command panels when the player clicks certain screens; Start hides both. While the
 * left mouse button is held, each frame casts a ray from the main camera through the cursor. A hit
 * on "screen" shows both panels, while "screen2" or "screen3" shows only the second, and this code
 * never hides them again.
 */
using UnityEngine;

public class ClickKB : MonoBehaviour
{
    public GameObject Input_command;
    public GameObject Attacker_command;

    // Start is called before the first frame update
    void Start()
    {
        Input_command.SetActive(false);
        Attacker_command.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // GetMouseButton stays true on every frame the button is held, and hits are matched by
        // exact object name.
        if (Input.GetMouseButton(0))
        {
            RaycastHit hit;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                if (Physics.Raycast(ray, out hit)){
                    if (hit.transform.name == "screen"){
                        Input_command.SetActive(true);
                        Attacker_command.SetActive(true);
                    }
                    if (hit.transform.name == "screen2")
                    {
                        Attacker_command.SetActive(true);

                    }
                    if (hit.transform.name == "screen3")
                    {
                        Attacker_command.SetActive(true);

                    }
                }
        }
    }

}
