/*
 * Advances to the next step when a collider enters this trigger. It plays the sound, opens Panel,
 * swaps dis_object for show_object and dis_show_obj for next_show_obj, and hides arrow_from and
 * the three other arrows. PlayVoice replays the sound.
 */
using UnityEngine;

public class play_sound_3 : MonoBehaviour
{
    public AudioSource sound;
    public GameObject arrow_from;
    public GameObject Panel;
    public GameObject dis_object;
    public GameObject show_object;
    public GameObject dis_arrow_1;
    public GameObject dis_arrow_2;
    public GameObject dis_arrow_3;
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

    /// <summary>
    /// Runs again on every entry, repeating the sound and the same toggles.
    /// </summary>
    private void OnTriggerEnter()
    {

        sound.Play();
        arrow_from.SetActive(false);
        Panel.SetActive(true);
        dis_object.SetActive(false);
        show_object.SetActive(true);
        dis_arrow_1.SetActive(false);
        dis_arrow_2.SetActive(false);
        dis_arrow_3.SetActive(false);
        next_show_obj.SetActive(true);
        dis_show_obj.SetActive(false);

    }




}
