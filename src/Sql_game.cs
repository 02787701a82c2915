/*
 * Runs a free-typing SQL login challenge with an on-screen clock. Login accepts the entry only
 * when the typed password, with spaces removed and lowercased, equals password_s[0], and then
 * fills the profile labels. StartTimer and Stop switch the clock on and off, and OnGUI redraws it
 * from Time.time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class Sql_game : MonoBehaviour
{
    public Text score1;
    public Dropdown username;
    public Text password;
    public GameObject admin_pannel;
    public GameObject user_pannel;
    public GameObject wrong_pannel;
    public GameObject user_pannel_profile;
    public GameObject update_pannel;

    public GameObject log_out;
    public GameObject bu1;
    public GameObject bu2;

    

    

    /// <summary>
    /// Only index 0 is compared.
    /// </summary>
    private string[] password_s = {"'or1=1;#", "203.0.113.10", "203.0.113.11", "203.0.113.12" };

    public Text useraccount;
    public Text useraccount_profile;
    public Text nn;
    public Text email;
    public Text nn1;
    public Text nn2;
    public Text nn3;
    public Text em1;
    public Text em2;
    public Text em3;
    int elapsed;
    float startTime;
    int hour, minute, second;
    bool start_timer;


    // Start is called before the first frame update
    void Start()
    {
        elapsed = 0;
        start_timer = false;
    }

    // Update is called once per frame
    void Update()
    {

    }


    public void Login()
    {
        // Prints the normalised password; for example, "' Or 1=1 ;#" prints "'or1=1;#".
        print(password.text.Replace(" ", string.Empty).ToLower());
        if (password_s[0] == password.text.Replace(" ", string.Empty).ToLower()) {

            user_pannel_profile.SetActive(true);
        }
        else {

            wrong_pannel.SetActive(true);
        }

        if (password_s[0] == password.text.Replace(" ", string.Empty).ToLower())
        {
            user_pannel_profile.SetActive(true);
            useraccount_profile.text = username.captionText.text;

            bu1.SetActive(true); bu2.SetActive(true);
            log_out.SetActive(true);

            Text bu1_text = bu1.transform.Find("Text").GetComponent<Text>();
            Text bu2_text = bu2.transform.Find("Text").GetComponent<Text>();

            bu1_text.text = "<color=red>" + username.captionText.text + "</color>";
            bu2_text.text = "'<color=red>or 1=1;#</color>";



           

            // Index 1 sets only the nickname, while 2 to 4 copy the matching nn and em row.
            if (username.value == 1) { nn.text = "admin"; }
            if (username.value == 2) { nn.text = nn1.text; email.text = em1.text; }
            if (username.value == 3) { nn.text = nn2.text; email.text = em2.text; }
            if (username.value == 4) { nn.text = nn3.text; email.text = em3.text; }


        }
        else
        {

            wrong_pannel.SetActive(true);
        }


    }

    /// <summary>
    /// OnGUI can run several times per frame, so the label is recomputed from Time.time on each
    /// call instead of being accumulated.
    /// </summary>
    private void OnGUI()
    {
        if (start_timer)
        {
            // Gives whole seconds since StartTimer. Example: 3725 gives hour 1, minute
            // (3725-3600)/60 = 2 and second 125-120 = 5, shown as 01:02:05.
            elapsed = (int)(Time.time - startTime);

            hour = elapsed / (60 * 60);
            minute = (elapsed - hour * 60 * 60) / 60;
            second = elapsed - hour * 60 * 60 - minute * 60;

            score1.text = String.Format("{0:D2}:{1:D2}:{2:D2}", hour, minute, second);
        }

    }

    public void StartTimer()
    {
        start_timer = true;
        elapsed = 0;
        startTime = Time.time;
    }
    
    /// <summary>
    /// Freezes the label at its last value. StartTimer later resets the start time.
    /// </summary>
    public void Stop()
    {
        start_timer = false;

        
    }


}
