/*
 * Simulates a failed ping in a text window. The first button starts a coroutine that writes the
 * "Pinging" header and then a "Request timed out." line every two seconds. The second button
 * appends summary statistics and ends every run, and the third button clears the window. num,
 * shared by both, counts the lines written.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ShowPing : MonoBehaviour {
    public Text victim_sending_window;
    public Button bu1;
    public Button bu2;
    public Button bu3;
    /// <summary>
    /// Set by TaskOnClick2 and cleared when a run starts.
    /// </summary>
    bool stop;
    int num;
    string[] information = { "\nPinging 198.168.180.2 with 32 bytes of data:\n", "Request timed out.\n", "Request timed out.\n", "Request timed out.\n", "Request timed out.\n", "\nPing statistics for 198.168.180.2:\n", "\tPackets: Sent = ", ", Received = 0, Lost =  ", "(100% loss)\n"};
    string tmp = string.Empty;
    
    // Use this for initialization
    void Start () {
        bu1.onClick.AddListener(TaskOnClick1);
        bu2.onClick.AddListener(TaskOnClick2);
        bu3.onClick.AddListener(TaskOnClick3);
        stop = false;
        num = 0;
    }
	
	// Update is called once per frame
	void Update () {
		
	}


  

    IEnumerator Ping()

    {
        string text = string.Empty;
        
        // Caps one run at 1000 lines.
        for (int i = 0; i < 1000; i++)
        {
            tmp = victim_sending_window.text;
            if (stop)
            {
                stop = false;
                break;
            }
            if (i == 0)
            {
                // Index 0 is the header, and every later line reuses information[1].
                text = tmp + information[i];
            }
            else
            {
                text = tmp + information[1];
            }
           
            victim_sending_window.text = text;
            num = num + 1;
            yield return new WaitForSeconds(2);
        }

    }
    void TaskOnClick1()
    {
        stop = false;
        StartCoroutine(Ping());
    }

    void TaskOnClick2()
    {
        string text = string.Empty;
        tmp = victim_sending_window.text;
        // num includes the header line, so num - 1 is the number of timeout lines; for example,
        // the header plus three timeouts gives num 4 and "Sent = 3, Received = 0, Lost = 3", and
        // with no header written it is 0.
        text = tmp + information[5] + information[6] + Mathf.Max(num - 1, 0) + information[7] + Mathf.Max(num - 1, 0) + information[8];
        victim_sending_window.text = text;
        stop = true;
        StopAllCoroutines();
        // Resetting num here lets the next run start its count from zero.
        num = 0;

    }

    void TaskOnClick3()
    {
        victim_sending_window.text = string.Empty;
    }

   

}
