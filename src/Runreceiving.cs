/*
 * Streams a simulated sniffer log: a coroutine appends one canned packet line per second to the
 * text and, after the tenth line, resets it to the red "Sniffer Computer" heading and starts over.
 * The button restarts the stream from the first packet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Runreceiving : MonoBehaviour {
    public Button on_click;
    public Text test1;
    public float timer;
    int packet_index;
    string tmp = string.Empty;
    string[] text = { "Packet number 1:\n\tFrom: 192.168.180.155", "Packet number 2:\n\tFrom: 192.168.180.155", "Packet number 3:\n\tFrom: 192.168.180.155", "Packet number 4:\n\tFrom: 192.168.180.155", "Packet number 5:\n\tFrom: 192.168.180.155", "Packet number 6:\n\tFrom: 192.168.180.155", "Packet number 7:\n\tFrom: 192.168.180.155", "Packet number 8:\n\tFrom: 192.168.180.155", "Packet number 9:\n\tFrom: 192.168.180.155", "Packet number 10:\n\tFrom: 192.168.180.155" };
    // Use this for initialization
    void Start () {
        // Started by name so that TaskOnClick can stop it by the same name.
        StartCoroutine("Receive");
        on_click.onClick.AddListener(TaskOnClick);
        
    }

    IEnumerator Receive()
    {

        while (true)
        {
            tmp = test1.text;
            // Appends before waiting, then advances; the index runs from 0 to 9 and wraps at 10,
            // so text[packet_index] stays in range.
            test1.text = tmp+"\n" + text[packet_index];
            yield return new WaitForSeconds(1);
            packet_index += 1;
            if (packet_index == 10)
            {
                
                packet_index = 0;
                test1.text = "<color=\"red\">Sniffer Computer</color>";
            }
        }
       
    }

    // Update is called once per frame
    void Update () {
       
    }

     void TaskOnClick()
    {
        packet_index = 0;
        test1.text = "<color=\"red\">Sniffer Computer</color>";

        // Stopping first keeps a single copy running, and the restart appends packet 1 at once.
        StopCoroutine("Receive");
        StartCoroutine("Receive");

    }
}
