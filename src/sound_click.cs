/*
 * Clicking this object's collider plays Sound_1, hides the current arrow and its path, and shows
 * the next arrow.
 */
using UnityEngine;

public class sound_click : MonoBehaviour
{


    public AudioSource Sound_1;
    public GameObject dis_arrow;
    public GameObject show_next_arrow;
    public GameObject dis_arrow_path;


    void Awake()
    {
        // Without an assigned source, it falls back to the AudioSource on the object named Router;
        // Awake runs before Start, which stops that source.
        if (Sound_1 == null)
            Sound_1 = GameObject.Find("Router").GetComponent<AudioSource>();
    }
    // Start is called before the first frame update
    void Start()
    {
        Sound_1.Stop();
    }

    void OnMouseDown()
    {
        PlaySound();
        dis_arrow.SetActive(false);
        show_next_arrow.SetActive(true);
        dis_arrow_path.SetActive(false);
    }

    void PlaySound()
    {
        Sound_1.Play();
    }

}
