/*
 * Types text into a TextMeshPro label one character per wait, from coroutines. Start begins typing
 * sentences[index]. NextSentence advances index and restarts typing, and clears the label after
 * the last sentence. OneSentence swaps in a fixed paragraph through TypePackets. Both typers share
 * the same trimming rule and treat '$' as a pause marker.
 */
using TMPro;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Dialog : MonoBehaviour
{
   public TextMeshProUGUI textDisplay;
   public string[] sentences;
   private int index;
   public float typeSpeed;
   /// <summary>
   /// Handle to the running typing coroutine; StopCoroutine needs this same enumerator, so each new
   /// one is stored before it starts.
   /// </summary>
   IEnumerator typing;
   void Start()
   {
       typing = Type();
       StartCoroutine(typing);
       StartCoroutine(load()); 
       // StartCoroutine runs Type up to its first yield before this line, so only the first wait
       // uses the inspector value; later waits use 0.04 seconds.
       typeSpeed=0.04f;       
   }

    public IEnumerator Type()
    {
        int count = 0;   
        int cuts = 0;
        foreach (char letter in sentences[index].ToCharArray())
        {
            
            // Keeps the label short: the first cut waits for 280 typed characters and the next
            // space, later cuts for only 140. Example: at about 280 characters the first 140 are
            // dropped, leaving 140; after 140 more the label holds about 280 again and is cut
            // back.
            if(cuts == 0)
            {
                if(count >= 280 && letter == ' '){
                textDisplay.text = textDisplay.text.Substring(140);
                count = 0;
                cuts ++;
                }
            }
            else
            {
                if(count >= 140 && letter == ' '){
                textDisplay.text = textDisplay.text.Substring(140);
                count = 0;
                cuts ++;
                }
            }
            
            // '$' is never shown or counted; it adds a 2-second pause before the normal
            // per-character wait.
            if(letter == '$')
            {
                yield return new WaitForSeconds(2f);
            }
            else
            {
                textDisplay.text += letter;
                count ++;
            }
            yield return new WaitForSeconds(typeSpeed);
                    
        }

    }

    public void NextSentence()
    {
        // Advances only while another sentence remains; at the last one index stays put.
        if (index < sentences.Length - 1)
        {
            index++;
            textDisplay.text = string.Empty;
            StartCoroutine(load());
            // Stops the old typer before starting the new one, so two coroutines never append into
            // the label at once.
            StopCoroutine(typing);
            typing = Type();
            StartCoroutine(typing);
        }
        else
        {
            textDisplay.text = string.Empty;
            StopCoroutine(typing);
        }
    }

   public void OneSentence()
   {
        

       StopCoroutine(typing);
       textDisplay.text = string.Empty;
       StartCoroutine(load());
       StopCoroutine(typing);
       typing = TypePackets();
       StartCoroutine(typing);
   }

    IEnumerator load()
    {
        yield return new WaitForSeconds(10f);
    }

    /// <summary>
    /// Same typing, trimming and pause loop as Type, over a fixed paragraph; index is left
    /// unchanged.
    /// </summary>
    IEnumerator TypePackets()
    {
        int count = 0;
        int cuts = 0;
        string text1 = "You can explore through these packets on the attacker’s virtual window to observe the sequence number in exchange between telnet client and server. We will notice the client session request (Sequence Number) is acknowledge back by server (Acknowledgement Number) based on the number of data byte received.";
        foreach (char letter in text1.ToCharArray())
        {
            
            if(cuts == 0)
            {
                if(count >= 280 && letter == ' '){
                    textDisplay.text = textDisplay.text.Substring(140);
                    count = 0;
                    cuts ++;
                }
            }
            else
            {
                if(count >= 140 && letter == ' '){
                    textDisplay.text = textDisplay.text.Substring(140);
                    count = 0;
                    cuts ++;
                }
            }
            
            if(letter == '$'){
                yield return new WaitForSeconds(2f);
            }
            else
            {
                textDisplay.text += letter;
                count ++;
            }
            yield return new WaitForSeconds(typeSpeed);
                    
        }

    }
}
