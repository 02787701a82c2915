/*
 * Sets the linked scrollbar to its maximum value of 1 when Onclick runs.
 */
using UnityEngine;
using UnityEngine.UI;
public class Scrollbarvalue : MonoBehaviour
{
    public Scrollbar scb1;

    public void Onclick()
    {
        scb1.value = 1.0f;
    }
}
