/*
 * The sound stays silent and the panel hidden at start. When a collider enters this trigger, the
 * sound plays, the panel opens and the arrow is hidden.
 */
using UnityEngine;

public class play_sound_2 : MonoBehaviour
{
    public AudioSource sound;
    public GameObject panel;
    public GameObject arrow_To_reception;
   
    
    void Start()
    {
        sound.Stop();
        panel.SetActive(false);
    }

    public void PlayVoice()
    {
        sound.Play();
    }

    private void OnTriggerEnter()
    {

        sound.Play();
        panel.SetActive(true);
        arrow_To_reception.SetActive(false);
        
        

    }



    
}
