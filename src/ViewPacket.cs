/*
 * Animates a scrollbar. bu1 starts a coroutine that scrolls down from the top toward getbutton's
 * value, and bu2 jumps back to the top and clears the user and password fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ViewPacket : MonoBehaviour
{
    // Start is called before the first frame update
    public Button bu1;
    public Scrollbar scb1;
    public Button bu2;
    public ClickButton getbutton;
    public InputField user;
    public InputField pawd;

    void Start()
    {
        bu1.onClick.AddListener(TaskOnClick1);

        bu2.onClick.AddListener(TaskOnClick2);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

  



    IEnumerator ScrollDown()
    {
        float end = getbutton.value;
        print(end);
        scb1.value = 1.0f;
        
        // Steps down 0.01 every half second until the value drops below end. Example: an end of
        // 0.9 takes about 11 steps, roughly 5.5 s.
        while (scb1.value >= end)
        {
            scb1.value = scb1.value - 0.01f;
            yield return new WaitForSeconds(0.5f);
        }

    }
    void TaskOnClick1()
    {

        StartCoroutine(ScrollDown());
    }


    void TaskOnClick2()
    {
        scb1.value = 1.0f; user.text = string.Empty; pawd.text = string.Empty;

    }
}
