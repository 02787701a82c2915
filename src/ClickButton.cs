/*
 * Simulates a packet-capture view in the test text panel by turning each typed username or
 * password character into one generated packet and appending it. The packets array holds canned
 * text fragments that the click handlers combine in different ways. Index 0 is the intro, index 1
 * is a prewritten capture, indexes 4 and 5 are whole reply packets, and indexes 6 to 9 are the
 * pieces of a per-character packet. Button 1 should run before button 2: it resets char_len to the
 * username length, which button 2 then adds the password length to before computing value. pcnum
 * numbers packets across both buttons and is reset only in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClickButton : MonoBehaviour
{
    /// <summary>
    /// Fraction in the range 0 to 1 derived in TaskOnClick2 from char_len. Start sets it to 1, and
    /// sending characters lowers it by a fixed 0.09 plus 0.03 per character, clamped at 0.
    /// </summary>
    public float value;
    public Button bu1;
    public Button bu2;
    public Button bu3;
    public Button bu4;
    public Text test;
    public Text User;
    public Text User1;
    public Text Passwd;
    public Text Passwd1;
    /// <summary>
    /// Number of characters sent so far. TaskOnClick1 sets it to the username length and
    /// TaskOnClick2 adds the password length.
    /// </summary>
    private int char_len;
    /// <summary>
    /// Running packet number shown in each generated packet header. It goes up once per character
    /// and once per appended reply, and only Start resets it, so repeated clicks keep counting
    /// upward.
    /// </summary>
    private int pcnum = 0;
    /// <summary>
    /// Scratch copy of the display text used while appending; every method assigns it before
    /// reading it, so no value carries between calls.
    /// </summary>
    private string tmp = string.Empty;
    /// <summary>
    /// When zero, Start leaves the username and password fields as a single space each. Any other
    /// value prefills a sample username and a nine-character masked password.
    /// </summary>
    public int gamemodel;

    /// <summary>
    /// Entries are used by position, so reordering them changes what every click shows. Entry 9 is
    /// the packet-number prefix, 8 the one-byte header block, 7 the offset column, 6 the padding
    /// before the shown character, 5 and 4 the replies after username and password, and 0 and 1 the
    /// intro and prewritten capture.
    /// </summary>
    private string[] packets =  {"The command to enable promoicous mode on network interface.\n" +
                              "<color=\"red\">Sniffer Reciving</color>\n\n",
    "Packet number "+ "16"+":\n"+
            "       From: "+"192.168.180.128"+"\n"+
            "         To: "+"192.168.180.155"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 23\n"+
         "   Dst port" + ":"+ " 57033\n"+
         "   Payload (20 bytes):\n"+
"00000   55 62 75 6e 74 75"+
" 20 31 "+" 32 2e "+"30"+" 34 2e 32"+" 20"+" 4c    telnet                    "+"\n"+"\n"+
        "Packet number "+ "17"+":\n"+
            "       From: "+"192.168.180.155"+"\n"+
            "         To: "+"192.168.180.128"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 57033\n"+
         "   Dst port" + ":"+ " 23\n"+"\n"+
        "Packet number "+ "18"+":\n"+
            "       From: "+"192.168.180.128"+"\n"+
            "         To: "+"192.168.180.155"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 23\n"+
         "   Dst port" + ":"+ " 57033\n"+
         "   Payload (14 bytes):\n"+
 "00000   75"+" 62 75 6"+"e"+" 74 75 "+"20"+" 6c  6f"+" 67 69 6"+"e"+" 3a" +" 20          user login: "+"\n"+"\n",
        "Packet number "+ "19"+":\n"+
            "       From: "+"192.168.180.155"+"\n"+
            "         To: "+"192.168.180.128"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 57033\n"+
         "   Dst port" + ":"+ " 23\n"+
         "   Payload (1 bytes):\n"+
 "00000   73"+"                                                  u"+"\n"+
"\n"+"\n"+"Packet number "+ "20"+":\n"+
            "       From: "+"192.168.180.155"+"\n"+
            "         To: "+"192.168.180.128"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 57033\n"+
         "   Dst port" + ":"+ " 23\n"+
         "   Payload (1 bytes):\n"+
 "00000   65"+"                                                  s"+"\n"+"\n"+"\n"+
"Packet number "+ "21"+":\n"+
            "       From: "+"192.168.180.155"+"\n"+
            "         To: "+"192.168.180.128"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 57033\n"+
         "   Dst port" + ":"+ " 23\n"+
         "   Payload (1 bytes):\n"+
 "00000   65"+"                                                  e"+"\n"+
"\n"+"\n"+"Packet number "+ "22"+":\n"+
            "       From: "+"192.168.180.155"+"\n"+
            "         To: "+"192.168.180.128"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 57033\n"+
         "   Dst port" + ":"+ " 23\n"+
         "   Payload (1 bytes):\n"+
 "00000   64"+"                                                  r"+"\n"+
"\n"+"\n"+"Packet number "+ "23"+":\n"+
            "       From: "+"192.168.180.128"+"\n"+
            "         To: "+"192.168.180.155"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 23\n"+
         "   Dst port" + ":"+ " 57033\n"+
         "   Payload (12 bytes):\n"+
"00000   0d 0a 50 61 73 73 77 6f  72 64 3a 20                ..Password: "+"\n",
        "Packet number "+ "35"+":\n"+
            "       From: "+"192.168.180.155"+"\n"+
            "         To: "+"192.168.180.128"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 57033\n"+
         "   Dst port" + ":"+ " 23\n"+
         "   Payload (1 bytes):\n"+
 "00000   64"+"                                                  u"+"\n"+
"\n"+"Packet number "+ "36"+":\n"+
            "       From: "+"192.168.180.128"+"\n"+
            "         To: "+"192.168.180.155"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 23\n"+
         "   Dst port" + ":"+ " 57033\n"+
         "00000   64"+"                                                  s"+"\n"+"\n"+
"\n"+"\n"+"Packet number "+ "37"+":\n"+
            "       From: "+"192.168.180.155"+"\n"+
            "         To: "+"192.168.180.128"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 57033\n"+
         "   Dst port" + ":"+ " 23\n"+
         "   Payload (1 bytes):\n"+
 "00000   65"+"                                                  e"+"\n"+
"\n"+"Packet number "+ "38"+":\n"+
            "       From: "+"192.168.180.128"+"\n"+
            "         To: "+"192.168.180.155"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 23\n"+
         "   Dst port" + ":"+ " 57033\n"+
 "00000   73"+"                                                  r"+"\n"+
"\n"+"Packet number "+ "39"+":\n"+
            "       From: "+"192.168.180.155"+"\n"+
            "         To: "+"192.168.180.128"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 57033\n"+
         "   Dst port" + ":"+ " 23\n"+
         "   Payload (1 bytes):\n"+
 "00000   65"+"                                                  1"+"\n"+
"\n"+"Packet number "+ "40"+":\n"+
            "       From: "+"192.168.180.128"+"\n"+
            "         To: "+"192.168.180.155"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 23\n"+
         "   Dst port" + ":"+ " 57033\n"+
 "00000   65"+"                                                  2"+"\n"+"\n"+
"\n"+"Packet number "+ "41"+":\n"+
            "       From: "+"192.168.180.155"+"\n"+
            "         To: "+"192.168.180.128"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 57033\n"+
         "   Dst port" + ":"+ " 23\n"+
         "   Payload (1 bytes):\n"+
 "00000   73"+"                                                  3"+"\n"+
"\n"+"Packet number "+ "42"+":\n"+
            "       From: "+"192.168.180.128"+"\n"+
            "         To: "+"192.168.180.155"+"\n"+
          "   "+"Protocol:"+" TCP\n"+
         "   Src port:"+" 23\n"+
         "   Dst port" + ":"+ " 57033\n"+
         "   Payload (70 bytes):"+"\n"+
"00000   4c 61 73 74 20 6c 6f 67  69 6e 3a 20 57 65 64 20    Welcome to  Wed "+"\n"+
"00016   4d 61 72 20 32 38 20 31  30 3a 32 36 3a 32 34 20    192.168. 10:26:24 "+"\n"+
"00032   50 44 54 20 32 30 31 38  20 66 72 6f 6d 20 31 39    180.128"+"\n"+
"00048   32 2e 31 36 38 2e 31 38  30 2e 31 35 35 20 6f 6e    "+"\n"+
"00064   20 70 74 73 2f 31                                    pts/1"+"\n",

      "\n"+
   "   From: "+"192.168.180.128"+"\n"+
   "   To: "+"192.168.180.155"+"\n"+
   "   Protocol:"+" TCP"+"\n"+
   "   Src port:"+" 23"+"\n"+
   "   Dst port:"+" 57033"+"\n"+
   "   Payload (70 bytes):"+"\n"+
"00000   4c 61 73 74 20 6c 6f 67  69 6e 3a 20 57 65 64 20    Welcome to"+"\n"+
"00016   4d 61 72 20 32 38 20 31  30 3a 32 36 3a 32 34 20    192.168. "+"\n"+
"00032   50 44 54 20 32 30 31 38  20 66 72 6f 6d 20 31 39    180.128"+"\n"+
"00048   32 2e 31 36 38 2e 31 38  30 2e 31 35 35 20 6f 6e    "+"\n"+
"00064   20 70 74 73 2f 31                                    pts/1"+"\n",
   "\n"+
   "   From: "+"192.168.180.128"+"\n"+
   "   To: "+"192.168.180.155"+"\n"+
   "   Protocol:"+" TCP"+"\n"+
   "   Src port:"+" 23"+"\n"+
   "   Dst port:"+" 57033"+"\n"+
   "   Payload (12 bytes):"+"\n"+
"00000   0d 0a 50 61 73 73 77 6f  72 64 3a 20                ..Password: "+"\n",
"                                                      ","00000   ",
   "\n"+
   "   From: "+"192.168.180.128"+"\n"+
   "   To: "+"192.168.180.155"+"\n"+
   "   Protocol:"+" TCP"+"\n"+
   "   Src port:"+" 23"+"\n"+
   "   Dst port:"+" 57033"+"\n"+
   "   Payload (1 bytes):"+"\n","Packet number " + " : "};

    // Start is called before the first frame update
    void Start()
    {
        // Buttons 1 and 2 send the username and password; buttons 3 and 4 put canned text back on
        // the display.
        bu1.onClick.AddListener(TaskOnClick1);
        bu2.onClick.AddListener(TaskOnClick2);
        bu3.onClick.AddListener(TaskOnClick3);
        bu4.onClick.AddListener(TaskOnClick4);
 
        test.text = packets[0];

        pcnum = 0;
        // In mode 0 the fields hold one space, so clicking button 1 without typing sends that
        // space as a one-character username.
        if (gamemodel == 0)
        {
            User.text = " ";
            Passwd.text = " ";
        }
        else
        {
            User.text = "user";
            Passwd.text = "*********";
        }

        // Starting char_len at zero means a password sent without a username is counted on its
        // own.
        value = 1;
        char_len = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Appends one packet per username character, then a numbered packet carrying packets[5], and
    /// shows the username in red in User1. An empty username appends only that last packet, which
    /// still uses up one packet number.
    /// </summary>
    void TaskOnClick1()
    {
        string username = User.text;
        int username_len = username.Length;
        // Holds each generated packet so it can be printed and appended; sized for up to 1024
        // characters.
        string[] sniffed = new string[1024];

        // Assigns rather than adds, so the count restarts every time a username is sent.
        char_len = username.Length;
        for (int i = 0; i < username_len; i++)
        {
            tmp = test.text;
            char chr = username[i];
            // .NET's ASCII encoding turns any non-ASCII character into a question mark, so
            // ascii[0] always lies between 0 and 127.
            byte[] ascii = System.Text.Encoding.ASCII.GetBytes(chr.ToString());
            // The byte is written in decimal, so 'A' appears as 65 in the payload column.
            string code = ascii[0].ToString();
            // Example: with pcnum at 4 and chr 'A', the entry is the prefix, 5, the header block,
            // the offset column, 65, the padding, then a large green A. The pre-increment
            // continues numbering from the last packet instead of repeating it.
            sniffed[i] = packets[9] + ++pcnum + packets[8] + packets[7] + code +
                packets[6] + "<size=40><color=\"green\">" + chr + "</color></size>\n\n\n";
            print(sniffed[i]);
            // Appends to the text read at the top of this iteration, so the display grows by one
            // packet per character.
            test.text = tmp + sniffed[i];
        }
        tmp = test.text;
        // The reply packet takes the next number after the last username character.
        test.text = tmp + packets[9] + ++pcnum + packets[5] + "\n\n\n";
        User1.text = "<color=\"red\">"+User.text+ "</color>";

    }
    /// <summary>
    /// Sends the password the same way, but first updates char_len and value. It then appends
    /// packets[4] as the reply, copies the password into Passwd1 in red and clears both input
    /// fields.
    /// </summary>
    void TaskOnClick2()
    {
        string passwd = Passwd.text;
        int passwd_len = passwd.Length;
        string[] sniffed = new string[1024];

        // Adds to whatever TaskOnClick1 left; if no username was sent since Start, this starts
        // from 0.
        char_len = char_len + passwd.Length;
        // Worked example: a 4-character username and 9-character password give char_len 13, so
        // value = 1 - (0.09 + 0.39) = 0.52. From 31 characters the result drops below zero and is
        // clamped to 0 just below.
        value = 1 - (0.09f + 0.03f*char_len);
        if (value < 0)
        {
            value = 0;
        }
        for (int i = 0; i < passwd_len; i++)
        {
            tmp = test.text;
            char chr = passwd[i];
            byte[] ascii = System.Text.Encoding.ASCII.GetBytes(chr.ToString());
            string code = ascii[0].ToString();
            sniffed[i] = packets[9] + ++pcnum + packets[8] + packets[7] + code + packets[6] + "<size=40><color=\"green\">" + chr + "</color></size>\n\n\n";
            print(sniffed[i]);
            test.text = tmp + sniffed[i];
        }
        tmp = test.text;
        // The final reply is numbered right after the last password character.
        test.text = tmp + packets[9] + ++pcnum + packets[4] + "\n\n\n";
        Passwd1.text ="<color=\"red\">" + Passwd.text + "</color>";
        // With both fields cleared, a repeat click sends no characters and only appends the reply
        // again. A repeat of button 1 also resets char_len to 0.
        User.text = string.Empty;
        Passwd.text = string.Empty;
    }
    /// <summary>
    /// Replaces all generated packets with the intro plus the prewritten capture; pcnum keeps its
    /// value.
    /// </summary>
    void TaskOnClick3()
    {
        test.text = packets[0] + packets[1];

    }
    /// <summary>
    /// Restores the display to the intro alone, the same text Start sets.
    /// </summary>
    void TaskOnClick4()
    {
        test.text = packets[0];

    }
}
