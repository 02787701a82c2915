/*
 * Checks the learner's address and port choices for the selected site against two parallel lookup
 * arrays, then shows a data panel or the right or wrong panel, and times each task. StartTimer
 * zeroes the frame count, and FixedUpdate then advances the "mm:ss" clock. decide_correct stops
 * the clock, writes the time into the slot for the current site and sums all four slots into the
 * total. Every lookup indexes with website.value - 1, so the site dropdown's first entry has no
 * address and must not be selected when these methods run.
 */
using UnityEngine;
using UnityEngine.UI;
public class Decide : MonoBehaviour
{
    public Dropdown a1;
    public Dropdown a2;
    public Dropdown p1;
    public Dropdown p2;
    public Dropdown website;
    public Dropdown d_ip;
    public Dropdown d_port;
    public GameObject correct;
    public GameObject wrong;
    public GameObject data_pannel;
    public Text destination_ip;
    public Text destination_port;
    public Text d2;
    public Text dp2;

    /// <summary>
    /// Entry n of ip_address pairs with entry n of port_number, and both are indexed by the site
    /// dropdown value minus one, so the two arrays must keep the same length and order.
    /// </summary>
    private string[] ip_address = { "205.215.103.166" ,"107.180.56.151", "128.148.32.111" , "23.222.141.102"};
	private string[] port_number = { "443", "80", "21" , "443"};
	private int frametime;
    private int hour;
    private int minute;
    private int second;
    private bool start_timer;
    public Text timer;
    private float timeSpend;
    public Text s1;
    public Text s2;
    public Text s3;
    public Text s4;
    public Text total;

    // Use this for initialization
    void Start ()
    {
		frametime = 0;
        start_timer = false;
	}
	
	// Update is called once per frame
	void Update ()
    {

        
    }

    private void FixedUpdate()
    {
        if (start_timer == true)
        {
            // Counts fixed steps at Unity's default 0.02 s step, which is 50 per second; for
            // example, frametime 3100 gives minute 1 and second 62 - 60 = 2, shown as "01:02".
            frametime++;
            hour = frametime / (60 * 60 * 50);
            minute = frametime / (60 * 50);
            second = frametime / 50 - minute * 60;
            timer.text = string.Format("{0:D2}:{1:D2}", minute, second);
        }
    }

    public void next_correct()
    {
        if (d_ip.captionText.text == ip_address[(website.value) - 1] && d_port.captionText.text == port_number[website.value - 1])
        {
            data_pannel.SetActive(true);
        }
        else
        {
            wrong.SetActive(true);
        }
    }

    public void decide_correct()
    {
        Text[] slots = { s1, s2, s3, s4 };
        print(ip_address[website.value - 1]);
        print(port_number[website.value - 1]);
        // As well as matching the site's address and port text, the second address and port
        // dropdowns must sit on the fixed indices 5 and 4.
        if (a1.captionText.text == ip_address[(website.value) - 1] && a2.value == 5 && p1.captionText.text == port_number[website.value - 1] && p2.value == 4)
        {
            correct.SetActive(true);
            start_timer = false;
            slots[website.value - 1].text = timer.text;
            string minute, second;
            int total_minute = 0;
            int total_second = 0;
            // Each of s1..s4 must already hold "minutes:seconds" text, or Split or Parse throws;
            // for example, "01:50", "02:30", "00:00" and "00:00" give 3 minutes and 80 seconds,
            // which the carry below turns into "4:20".
            foreach (Text slot in slots)
            {
                string[] split_arr = slot.text.Split(':');
                minute = split_arr[0];
                second = split_arr[1];
                total_minute = int.Parse(minute) + total_minute;
                total_second = int.Parse(second) + total_second;
               
            }
            total_minute = total_minute + total_second / 60;
            total_second = total_second % 60;
            total.text = string.Format("{0}:{1}", total_minute, total_second);
        }
        else
        {
            wrong.SetActive(true);
        }
       
    }

    /// <summary>
    /// Puts all six answer dropdowns back on their first entry and leaves the site dropdown as it
    /// is.
    /// </summary>
    public void resetdropdown()
    {
        a1.value = 0;
        a2.value = 0;
        p1.value = 0;
        p2.value = 0;
        d_ip.value = 0;
        d_port.value = 0;
    }

    /// <summary>
    /// Copies the selected site's address and port into both pairs of display texts.
    /// </summary>
    public void execute()
    {
        destination_ip.text = ip_address[(website.value) - 1];
        destination_port.text = port_number[website.value - 1];
        d2.text = ip_address[(website.value) - 1];
        dp2.text = port_number[website.value - 1];
    }

    /// <summary>
    /// Zeroes the frame count so that FixedUpdate restarts the clock from 00:00.
    /// </summary>
    public void StartTimer()
    {
        start_timer = true;
        frametime = 0;
        print("here");
        timeSpend = 0;
        second = 0;
        minute = 0;
    }

    /// <summary>
    /// Halts counting and shows 00:00, but frametime keeps its count until StartTimer runs.
    /// </summary>
    public void Stop()
    {
        start_timer = false;
        timer.text = string.Format("{0:D2}:{1:D2}", 0, 0);
    }
}
