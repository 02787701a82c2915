/*
 * Drives a two-flag SQL injection demo on UI panels. The Changeversion methods set NV, which
 * records whether the normal password or the injected one was entered. Vulnerable and Security set
 * vulnerable_trigger, which records whether the unsafe query or the prepared statement is shown,
 * and swap the code listings. Login, updateuser, Save and Logout then move through the profile,
 * user and admin panels, and their results depend on both flags. Login_game and Save_game take the
 * password from a text field instead. No database is queried: every result is written straight
 * into Text components.
 */
using UnityEngine;
using UnityEngine.UI;


public class SqlV2 : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared by every SqlV2 instance: -1 until a mode button is pressed, 0 for
    /// the normal password, 1 for the injected one. Login refuses while it is -1.
    /// </summary>
    public static int NV = -1;
    /// <summary>
    /// 1 while the unsafe listing is active and 0 after Security. It starts at 1, so injected
    /// logins succeed even before Vulnerable is clicked.
    /// </summary>
    public static int vulnerable_trigger = 1;


    /// <summary>
    /// Only index 0 is read, by Login_game. The typed password must equal it once spaces are
    /// removed and letters are lowercased.
    /// </summary>
    private string[] password_s = { "'or1=1;#", "203.0.113.10", "203.0.113.11", "203.0.113.12" };

    /// <summary>
    /// Index 0 counts as no user chosen. Index 1 is the admin, and 2 to 4 map to the nn1/em1 to
    /// nn3/em3 rows.
    /// </summary>
    public Dropdown username;
    public GameObject Nomal_pw, vulnerable_pw, Normal_nn, vulnerable_nn, Normal_email, vulnerable_email;
    public GameObject log_out;
    public GameObject bu1;
    public GameObject bu2, bu3, bu4;

    public GameObject admin_pannel;
    public GameObject user_pannel;
    public GameObject wrong_pannel;
    public GameObject user_pannel_profile;
    public GameObject update_pannel;

    public Text useraccount;
    public Text useraccount_profile;
    public GameObject Login_Text;
    public GameObject Save_Text;

    public Text nn1;
    public Text nn2;
    public Text nn3;
    public Text em1;
    public Text em2;
    public Text em3;

    public Text alice_salary;

    public Text nn;
    public Text email;
    public Text login_test, save_test;

    public GameObject vul, sec;

    public Text password;
    public InputField salary;


    public void Changeversion_Norimal()
    {

        Nomal_pw.SetActive(true);
        Normal_email.SetActive(true);
        Normal_nn.SetActive(true);

        vulnerable_pw.SetActive(false);
        vulnerable_nn.SetActive(false);
        vulnerable_email.SetActive(false);

        NV = 0;

    }

    public void Changeversion_Vulnerable()
    {

        Nomal_pw.SetActive(false);
        Normal_email.SetActive(false);
        Normal_nn.SetActive(false);

        vulnerable_pw.SetActive(true);
        vulnerable_nn.SetActive(true);
        vulnerable_email.SetActive(true);

        NV = 1;

    }
    public void Login()
    {


        // Both a user and a mode must be chosen. Otherwise only the wrong-login panel appears.
        if (username.value != 0 && NV != -1)
        {
            // Against the unsafe code both modes log in, with red labels marking the values.
            // Against the prepared statement only NV 0 gets through, and NV 1 falls to the
            // wrong-login panel.
            if (vulnerable_trigger == 1)
            {
                bu1.SetActive(true); bu2.SetActive(true);
                log_out.SetActive(true);

                // Find looks for a direct child named Text. If that child is missing, Find returns
                // null and the GetComponent call throws.
                Text bu1_text = bu1.transform.Find("Text").GetComponent<Text>();
                Text bu2_text = bu2.transform.Find("Text").GetComponent<Text>();

                bu1_text.text = "<color=red>" + username.captionText.text + "</color>";
                if (NV == 0) { bu2_text.text = "<color=red>Correct Password</color>"; }
                if (NV == 1) { bu2_text.text = "'<color=red>or 1=1;#</color>"; }
                user_pannel_profile.SetActive(true);
                useraccount_profile.text = username.captionText.text;

                // Index 1 sets only the nickname, so email keeps whatever an earlier login left
                // unless Logout cleared it. Example: index 3 copies nn2 and em2, which Save may
                // already have turned red.
                if (username.value == 1) { nn.text = "admin"; }
                if (username.value == 2) { nn.text = nn1.text; email.text = em1.text; }
                if (username.value == 3) { nn.text = nn2.text; email.text = em2.text; }
                if (username.value == 4) { nn.text = nn3.text; email.text = em3.text; }
            }
            else if (NV == 0)
            {
                bu1.SetActive(true); bu2.SetActive(true);
                log_out.SetActive(true);

                Text bu1_text = bu1.transform.Find("Text").GetComponent<Text>();
                Text bu2_text = bu2.transform.Find("Text").GetComponent<Text>();

                bu1_text.text = username.captionText.text;
                if (NV == 0) { bu2_text.text = "<color=red>Correct Password</color>"; }
                if (NV == 1) { bu2_text.text = "<color=red>'or 1=1;#</color>"; }
                user_pannel_profile.SetActive(true);
                useraccount_profile.text = username.captionText.text;

                if (username.value == 1) { nn.text = "admin"; }
                if (username.value == 2) { nn.text = nn1.text; email.text = em1.text; }
                if (username.value == 3) { nn.text = nn2.text; email.text = em2.text; }
                if (username.value == 4) { nn.text = nn3.text; email.text = em3.text; }
            }
            else { wrong_pannel.SetActive(true); }
        }
        else { wrong_pannel.SetActive(true); }


    }

    /// <summary>
    /// Leaves the profile view. The admin (index 1) gets the admin panel. Any other user gets the
    /// user panel with Save_Text in place of Login_Text, and useraccount is set to the caption that
    /// Save compares against.
    /// </summary>
    public void updateuser()
    {
        user_pannel_profile.SetActive(false);

        user_pannel.SetActive(true);

        if (username.value == 1) { admin_pannel.SetActive(true); }
        else
        {
            useraccount.text = username.captionText.text;
            bu1.SetActive(false); bu2.SetActive(false);
            user_pannel.SetActive(true);
            Login_Text.SetActive(false);
            Save_Text.SetActive(true);


        }
    }

    /// <summary>
    /// Restores the login text, hides the profile and clears the copied nickname and email. NV,
    /// vulnerable_trigger and the user and admin panels are left unchanged.
    /// </summary>
    public void Logout()
    {
        Login_Text.SetActive(true);
        Save_Text.SetActive(false);
        user_pannel_profile.SetActive(false);

        nn.text = string.Empty;
        email.text = string.Empty;
    }

    /// <summary>
    /// bu3 and bu4 display what was submitted as nickname and email, so they are activated before
    /// either branch writes to them.
    /// </summary>
    public void Save()
    {

        bu3.SetActive(true); bu4.SetActive(true);


        Text bu3_text = bu3.transform.Find("Text").GetComponent<Text>();
        Text bu4_text = bu4.transform.Find("Text").GetComponent<Text>();

        // On a normal save, the row whose name equals useraccount gets fixed red values, and a
        // later Login for that user copies them into nn and email. A name other than Alice, Bob or
        // Cary changes no row but still updates the labels.
        if (NV == 0)
        {

            if (useraccount.text == "Alice")
            {
                nn1.text = "<color=red>aaa</color>";
                em1.text = "<color=red>nick@mail.example</color>";
            }
            if (useraccount.text == "Bob")
            {
                nn2.text = "<color=red>aaa</color>";
                em2.text = "<color=red>nick@mail.example</color>";
            }
            if (useraccount.text == "Cary")
            {
                nn3.text = "<color=red>aaa</color>";
                em3.text = "<color=red>nick@mail.example</color>";
            }
            bu3_text.text = "<color=red>aaa</color>";
            bu4_text.text = "<color=red>nick@mail.example</color>";
        }
        
        // On an injected save the nickname label shows the payload. Only against the unsafe code
        // does Alice's salary become 1; under the prepared statement, update_pannel is shown
        // instead.
        if (NV == 1)
        {
            bu3_text.text = "<color=red>', Salary= ‘1’ WHERE Name= “Alice”; #</color>";
            bu4_text.text = string.Empty;
            if (vulnerable_trigger == 1)
            {
                alice_salary.text = "<color=red>1</color>";
            }
            else { update_pannel.SetActive(true); }
        }


    }

    /// <summary>
    /// Shows the unsafe listings and colours vul red and sec white to mark the active choice. It
    /// also sets the flag that Login, Save and Save_game read.
    /// </summary>
    public void Vulnerable()
    {
        vulnerable_trigger = 1;
        login_test.text = "// create a connection\n" +
            "      $conn = getDB();\n" +
            "      // Sql query to authenticate the user\n" +
            "      $sql = \"SELECT name, salary, email, nickname \n" +
            "      FROM credential WHERE \n" +
            "            name=<color=red> '$input_uname' </color>and  \n" +
            "            Password=<color=red>'$hashed_pwd'</color>\";\n" +
            "      if (!$result = $conn->query($sql)) {\n" +
            "        echo \"</div>\";\n" +
            "        echo \"</nav>\";\n" +
            "        echo \"<div class='container text-center'>\";\n" +
            "        die('There was an error running the query [' . $conn->error . ']\\n');";

        save_test.text = "$conn = getDB();\n" +
            "  // Don't do this, this is not safe against SQL injection attack\n" +
            "  $sql=\"\";\n" +
            "\n" +
            "\n" +
            "\n" +
            "  $sql = \"UPDATE credential SET \t\t     \n" +
            "        nickname=<color=red>'$input_nickname'</color>,\n" +
            "        email       =<color=red>'$input_email'</color> where ID=$id;\";\n" +
            "  $conn->query($sql);\n" +
            "  $conn->close();\n" +
            "  exit();\n";

        vul.GetComponent<Image>().color = new Color32(255, 0, 0, 255);
        sec.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
    }

    /// <summary>
    /// Mirrors Vulnerable: it shows the prepared-statement listings, marks sec as active and sets
    /// the flag to 0 so that injected input fails.
    /// </summary>
    public void Security()
    {
        vulnerable_trigger = 0;
        login_test.text = "// create a connection\n" +
            "      $conn = getDB();\n" +
            "      // Sql query to authenticate the user\n" +
            "      $sql = $conn-><color=red>prepare</color>(\"SELECT name, salary, \n" +
            "      email, nickname FROM credential WHERE \n" +
            "            name=<color=red> '$input_uname' </color>and\n" +
            "            Password=<color=red>'$hashed_pwd'</color>\");\n" +
            "      $sql->bind_param(\"ss\", $input_uname, $hashed_pwd);\n" +
            "      $sql->execute();\n" +
            "      $sql->bind_result($name, $salary, $email, $nickname);\n" +
            "      $sql->fetch();\n" +
            "      $sql->close();";

        save_test.text = "$conn = getDB();\n" +
            "  \n" +
            "\n" +
            "  $sql=\"\";\n" +
            "  //Update the password stored in the session.\n" +
            "  $sql = $conn-><color=red>prepare</color>(\"UPDATE credential SET \n" +
            "               nickname= ?,email= ? where ID=$id;\");\n" +
            "  $sql->bind_param(\n" +
            "                          <color=red>$input_nickname</color>,\n" +
            "                          <color=red>$input_email</color>);\n" +
            "  $sql->execute();\n" +
            "  $sql->close();\n" +
            "  $conn->close();";
        sec.GetComponent<Image>().color = new Color32(255, 0, 0, 255);
        vul.GetComponent<Image>().color = new Color32(255, 255, 255, 255);
    }



    /// <summary>
    /// Any dropdown entry is accepted once the typed password matches password_s[0]. Example: "' OR
    /// 1=1; #" becomes "'or1=1;#" and passes. NV and vulnerable_trigger are not checked here.
    /// </summary>
    public void Login_game()
    {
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
    /// Acts only when NV is 1, so a mode button must have been pressed earlier. Otherwise it just
    /// activates bu3 and bu4 with their previous text.
    /// </summary>
    public void Save_game()
    {

        bu3.SetActive(true); bu4.SetActive(true);


        Text bu3_text = bu3.transform.Find("Text").GetComponent<Text>();
        Text bu4_text = bu4.transform.Find("Text").GetComponent<Text>();

        
        if (NV == 1)
        {
            bu3_text.text = "<color=red>', Salary= ‘1’ WHERE Name= “Alice”; #</color>";
            bu4_text.text = string.Empty;
            if (vulnerable_trigger == 1)
            {
                alice_salary.text = "<color=red>1</color>";
            }
            else { update_pannel.SetActive(true); }
        }


    }


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }
}
