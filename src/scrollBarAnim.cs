/*
 * When R is pressed, slides a scrollbar from its current value toward minValue, lowering it by
 * valuePerFrame once per frame in a coroutine, and then disables itself. Update rewrites the
 * scrollbar from the private value every frame, so manual drags are overwritten while the script
 * is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class scrollBarAnim : MonoBehaviour
{
    public Scrollbar scrollbar;

    public float valuePerFrame;

    private float value = 1f;

    public float minValue = 0.75f;

    // Update is called once per frame
    void Update()
    {
        scrollbar.value = value;
        if (Input.GetKeyDown(KeyCode.R))
        {
            StartCountDown();
        }
    }


    void Start()
    {
    }



    private void StartCountDown()
    {
        Debug.Log("starting coroutine");
        StartCoroutine(AnimUpdate());
    }
   
    /// <summary>
    /// Works like StartCountDown but first sets the start and end positions.
    /// </summary>
    private void StartCountDown(float startingPos, float endingPos)
    {
        value = startingPos;
        minValue = endingPos;

        Debug.Log("starting coroutine");
        StartCoroutine(AnimUpdate());
    }



    public IEnumerator AnimUpdate()
    {
        //While the value is higher than the minimum
        while (value > minValue)
        {

            Debug.Log("Decreasing value by: " + valuePerFrame);

            //Reduce the value by the amount required per frame
            value -= valuePerFrame;
            //Apply this new value to the scrollbar
            scrollbar.value = value;
            //Yield until next frame
            yield return new WaitForEndOfFrame();
        }
        //When done disable the script
        this.enabled = false;

        yield return null;
    }

}
