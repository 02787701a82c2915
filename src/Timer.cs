/*
 * Counts elapsed time in fixed steps. On Stop it reports the final time and the two wrong-command
 * counters read from the Sniffing_game on the ScriptHolder object.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour
{
    // Start is called before the first frame update
    public Text timer;
    public Text total_time;
    public Text commond_times1;
    public Text commond_times2;
    int frametime;
    int hour, minute, second;
    bool start_timer;
    float timeSpend;
    Sniffing_game game;



    void Start()
    {
        frametime = 0;
        start_timer = false;
        game=GameObject.Find("ScriptHolder").GetComponent<Sniffing_game>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void FixedUpdate()

    {
        if (start_timer)
        {
           frametime += 1;

           // Dividing by 50 treats each FixedUpdate as 1/50 s, Unity's default fixed timestep.
           // Example: 3725 steps gives minute 3725/3000 = 1 and second 74-60 = 14, shown as 01:14.
           hour = frametime / (50 * 60 * 60);
           minute = frametime / (50 * 60);
           second = (frametime / 50)-minute*60;

           timer.text = string.Format("{0:D2}:{1:D2}", minute, second);

        }
        
    }

    public void StartTimer()
    { 
        start_timer = true;
        frametime = 0;
        print("here");

        timeSpend = 0.0f;
        second = 0;
        minute = 0;
    }
    
    public void Stop()
    {
        
        start_timer = false;
        // The final time is copied before the display is reset to 00:00.
        total_time.text=timer.text;
        commond_times1.text = game.wrong_commond1.ToString();
        commond_times2.text = game.wrong_commond2.ToString();
        timer.text = string.Format("{0:D2}:{1:D2}",0, 0);

        print(game.wrong_commond1);
        print(game.wrong_commond2);

    }
}
