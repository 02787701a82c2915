/*
 * Validates the learner's forged packet fields on the main panel and plays the hijack animations.
 * Checkinformation reads each field from a Label under the panel and first hides all eight error
 * notes. When finished_packet is 0, it compares the fields with two accepted packets and shows the
 * note for each wrong field. Otherwise it plays the hijack sequence and counts presses in
 * presstime, which Start zeroes.
 */
using UnityEngine;
using UnityEngine.UI;
public class SessionPacket : MonoBehaviour {
    public GameObject Main_panel;
    public GameObject attackerinterface;
    public Animator anim1;
    public Animator anim2;
    public Animator anim3;
    public GameObject signal;
    public GameObject s2csignal;
    /// <summary>
    /// Counts how many times the hijack sequence has run since Start; only the value 1 changes
    /// behaviour.
    /// </summary>
    int presstime;


 
    public void Checkinformation()
    {
        int finished_packet = 1;

        
        // Paths with "/" search nested children, and a missing child makes Find return null so the
        // .gameObject access throws; the panel hierarchy names must match these paths.
        GameObject sip = Main_panel.transform.Find("srcip/Label").gameObject;
        GameObject dip = Main_panel.transform.Find("dstip/Label").gameObject;
        GameObject sp = Main_panel.transform.Find("srcport/Label").gameObject;
        GameObject dp = Main_panel.transform.Find("dstport/Label").gameObject;
        GameObject sqn = Main_panel.transform.Find("seqnum/Label").gameObject;
        GameObject apn = Main_panel.transform.Find("acknum/Label").gameObject;
        GameObject wn = Main_panel.transform.Find("window/Label").gameObject;
        GameObject datan = Main_panel.transform.Find("data/Label").gameObject;
        GameObject note1 = Main_panel.transform.Find("worry notes/Text").gameObject;
        GameObject note2 = Main_panel.transform.Find("worry notes/Text1").gameObject;
        GameObject note3 = Main_panel.transform.Find("worry notes/Text2").gameObject;
        GameObject note4 = Main_panel.transform.Find("worry notes/Text3").gameObject;
        GameObject note5 = Main_panel.transform.Find("worry notes/Text4").gameObject;
        GameObject note6 = Main_panel.transform.Find("worry notes/Text5").gameObject;
        GameObject note7 = Main_panel.transform.Find("worry notes/Text6").gameObject;
        GameObject note8 = Main_panel.transform.Find("worry notes/Text7").gameObject;

        // Hides every note first so that only mistakes from this check stay visible.
        note1.SetActive(false);
        note2.SetActive(false);
        note3.SetActive(false);
        note4.SetActive(false);
        note5.SetActive(false);
        note6.SetActive(false);
        note7.SetActive(false);
        note8.SetActive(false);


        string sip_s = sip.GetComponent<Text>().text;
        string dip_s = dip.GetComponent<Text>().text;
        string sp_s = sp.GetComponent<Text>().text;
        string dp_s = dp.GetComponent<Text>().text;
        string sqn_s = sqn.GetComponent<Text>().text;
        string apn_s = apn.GetComponent<Text>().text;
        string wn_s = wn.GetComponent<Text>().text;
        string datan_s = datan.GetComponent<Text>().text;

      
        GameObject text1 = Main_panel.transform.Find("Text1").gameObject;
        GameObject text2 = Main_panel.transform.Find("Text2").gameObject;
        // finished_packet is set to 1 above, so with that value the else branch runs.
        if (finished_packet == 0 )
        {
            // The first accepted packet has seq 12005, ack 50019 and data "mkdir test".
            if (sip_s == "192.168.100.10" && dip_s == "172.16.100.5" && sp_s == "54830" && dp_s == "23"
                && sqn_s == "12005" && apn_s == "50019" && wn_s == "237" && datan_s == "mkdir test")
            {
                anim1.Play("a2shijack");
                anim2.Play("serverreturnback");
                attackerinterface.SetActive(false);


            }

            // The second accepted packet uses seq and ack values each 12 higher, with "Empty
            // data"; it also restarts both signal objects and plays the reply on anim3.
            if (sip_s == "192.168.100.10" && dip_s == "172.16.100.5" && sp_s == "54830" && dp_s == "23"
                && sqn_s == "12017" && apn_s == "50031" && wn_s == "237" && datan_s == "Empty data")
            {

                // Deactivating before activating re-enables the object even if it was already
                // active.
                s2csignal.SetActive(false); s2csignal.SetActive(true);
                signal.SetActive(false); signal.SetActive(true);
                anim1.Play("a2shijack");
                anim3.Play("serverreturnback");
                attackerinterface.SetActive(false);
            }
            // The address, port and window checks do not depend on which packet is meant, so
            // several notes can show at once.
            if (sip_s != "192.168.100.10")
            {
                note1.SetActive(true);
            }
            if (dip_s != "172.16.100.5")
            {
                note2.SetActive(true);
            }
            if (sp_s != "54830")
            {
                note3.SetActive(true);
            }
            if (dp_s != "23")
            {
                note4.SetActive(true);
            }
            if (wn_s != "237")
            {
                note7.SetActive(true);
            }
            // "choose correct one" is the unchanged placeholder text, so leaving a field unpicked
            // shows its note.
            if (datan_s == "choose correct one")
            {
                note8.SetActive(true);
            }
            if (sqn_s == "choose correct one")
            {
                note5.SetActive(true);
            }
            if (apn_s == "choose correct one")
            {
                note6.SetActive(true);
            }
            // Seq and ack are judged against the packet chosen by the data field; for example,
            // data "Empty data" with seq 12005 shows note5.
            if (datan_s == "mkdir test")
            {
                if (sqn_s != "12005")
                {
                    note5.SetActive(true);
                }
                if (apn_s != "50019")
                {
                    note6.SetActive(true);
                }
            }

            if (datan_s == "Empty data")
            {
                if (sqn_s != "12017")
                {
                    note5.SetActive(true);
                }
                if (apn_s != "50031")
                {
                    note6.SetActive(true);
                }
            }

            // When the seq and ack are right for one packet but the data belongs to the other, the
            // data field is flagged instead.
            if (sqn_s == "12005" && apn_s == "50019" && datan_s != "mkdir test")
            {
                note8.SetActive(true);
            }

            if (sqn_s == "12017" && apn_s == "50031" && datan_s != "Empty data")
            {
                note8.SetActive(true);
            }

           
        }

        else
        {
            // Every press runs the first hijack animation and swaps Text1 for Text2.
            anim1.Play("a2shijack");
            anim2.Play("serverreturnback");
            attackerinterface.SetActive(false);
            text1.SetActive(false);
            text2.SetActive(true);
            // presstime is checked before it is incremented: the first press (0) plays only the
            // base sequence, the second (1) adds the signals and anim3, and the third and later
            // skip that step.
            if (presstime == 1)
            {
                s2csignal.SetActive(false); s2csignal.SetActive(true);
                signal.SetActive(false); signal.SetActive(true);
                anim1.Play("a2shijack");
                anim3.Play("serverreturnback");
                attackerinterface.SetActive(false);
            }
            presstime = presstime + 1;
            print(presstime);
        }

    }

    void Start () {
        presstime = 0;
    }
	
	// Update is called once per frame
	void Update () {
        
    }
}
