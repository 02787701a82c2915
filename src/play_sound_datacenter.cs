/*
 * When a collider enters the trigger, it plays the sound, opens Panel, and swaps dis_object for
 * show_object and dis_show_obj for next_show_obj. PlayVoice replays the sound.
 */
using UnityEngine;

public class play_sound_datacenter : MonoBehaviour
{
    public AudioSource sound;
    public GameObject Panel;
    public GameObject dis_object;
    public GameObject show_object;
    public GameObject next_show_obj;
    public GameObject dis_show_obj;
    
    void Start()
    {
        sound.Stop();
        
    }

    public void PlayVoice()
    {
        sound.Play();
    }

    private void OnTriggerEnter()
    {
        sound.Play();
        Panel.SetActive(true);
        dis_object.SetActive(false);
        show_object.SetActive(true);
        next_show_obj.SetActive(true);
        dis_show_obj.SetActive(false);

    }




}
