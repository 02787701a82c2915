using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Linq;
using UnityEngine.UI;
public class ShowSpoof : MonoBehaviour
{

    public Text attacker_sending_window;
    public Text victim_sending_window;
    public Button bu1;
    public Button bu2;
    public Button bu3;
    bool stop;
    int num;
    /// <summary>
    /// Index 0 is empty, so the first pass adds nothing to the attacker window; indices 1 to 4
    /// build a packet block and indices 5 to 8 build the statistics.
    /// </summary>
    string[] information ={ string.Empty, "Packet number","\tFrom:\t192.168.180.128\n", "\tTo:\t192.168.180.2\n", "Protocol: ICMP\n\n","\nPing statistics for 198.168.180.2:\n", "\tPackets: Sent = ", ", Received = 0, Lost =  ", "(100% loss)\n" };
    string tmp = string.Empty;
    /// <summary>
    /// These are the pieces of the victim's reply line; " 0. xxx " is written literally as the
    /// time.
    /// </summary>
    string[] information1 = {  "\nPinging 198.168.180.2 with 32 bytes of data:\n" , "64 bytes from 192.168.180.2: imcp_seq = ", " ttl=64  time =", " 0. xxx ", "ms" };
    string tmp1 = string.Empty;
    // Use this for initialization
    void Start()
    {
        bu1.onClick.AddListener(TaskOnClick1);
        bu2.onClick.AddListener(TaskOnClick2);
        bu3.onClick.AddListener(TaskOnClick3);
        stop = false;
        num = 0;
    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator Spoof()

    {
        string attacker_text = string.Empty;
        string victim_text = string.Empty;
        for (int i = 0; i < 1000; i++)
        {
            tmp = attacker_sending_window.text;
            if (stop)
            {
                stop = false;
                break;
            }
            if (i == 0)
            {
                attacker_text = tmp + information[0];
            }
            else
            {
                // The loop index numbers the packet; for example, i = 3 gives "Packet number  3"
                // followed by the From, To and Protocol lines.
                attacker_text = tmp + information[1] + "  " + i + '\n' + information[2] + information[3] + information[4];
            }
            attacker_sending_window.text = attacker_text;


            tmp1 = victim_sending_window.text;
            if (i == 0)
            {
                victim_text = tmp1 + information1[i];
            }
            else
            {
                // num, not i, numbers the reply; with a fresh count the two are equal, so the
                // first reply at i = 1 shows "imcp_seq = 1".
                victim_text = tmp1 + information1[1] + num + information1[2] + information1[3] + information1[4] + '\n';
            }
            victim_sending_window.text = victim_text;
            num = num + 1;
            yield return new WaitForSeconds(2);
        }

    }
    void TaskOnClick1()
    {
        stop = false;
        StartCoroutine(Spoof());
    }

    void TaskOnClick2()
    {
        string text = string.Empty;
        tmp = victim_sending_window.text;
        // Uses the same count as the ping view, where num - 1 leaves out the header pass.
        text = tmp  + information[5] + information[6] + Mathf.Max(num - 1, 0) + information[7] + Mathf.Max(num - 1, 0) + information[8];
        victim_sending_window.text = text;
        stop = true;
        StopAllCoroutines();
        num = 0;

    }

    void TaskOnClick3()
    {
        // Leaves a single newline rather than an empty string, and the victim window is not
        // cleared.
        attacker_sending_window.text = "\n";
    }
    
   
}
