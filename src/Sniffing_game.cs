/*
 * A MonoBehaviour that only holds two public integers, with no methods.
 */
using UnityEngine;

public class Sniffing_game : MonoBehaviour
{
    public int wrong_commond1;
    public int wrong_commond2;
}
