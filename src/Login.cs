/*
 * Checks a login form made of an account dropdown and a password field. checkvalue does nothing
 * for dropdown index 0. For any other index it shows bu1 and bu2 with the chosen name and the
 * typed password in their child labels, and compares the password with pw at that index. A match
 * swaps the login panel for logout, clears the field and opens the admin window for index 1 or the
 * user window otherwise. A mismatch shows logwrong.
 */
using UnityEngine;
using UnityEngine.UI;

public class Login : MonoBehaviour
{
    public Dropdown username;
    public InputField password;
    public GameObject logwrong;
    public GameObject login;
    public GameObject logout;
    public GameObject adminwindow;
    public GameObject userwindow;
    public GameObject bu1;
    public GameObject bu2;
    public Text useraccount;
    private string [] pw = { "***","123", "321", "321", "321" };
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void checkvalue()
    {
        print(username.value);
        print(username.captionText.text);
        print(pw[username.value]);
        if (username.value != 0){
            bu1.SetActive(true);
            bu2.SetActive(true);
            Text text_account = bu1.transform.Find("Text").GetComponent<Text>();
            Text text_passwd = bu2.transform.Find("Text").GetComponent<Text>();
            text_account.text = username.captionText.text;
            text_passwd.text = password.text;
            // A second fixed literal is accepted for every account besides the stored password.
            if ((pw[username.value] == password.text)||(password.text == "'or 1=1;#"))
            {
                print("log in!!!!!!!!");
                login.SetActive(false);
                logout.SetActive(true);
                password.text = string.Empty;
                useraccount.text = username.captionText.text;
                if(username.value == 1){
                    adminwindow.SetActive(true);
                }
                else{
                    userwindow.SetActive(true);
                }
            }
            else
            {
                print("wrong");
                logwrong.SetActive(true);
            }
            
        }
         
    }
}
