/*
 * Plays the "C2server" Animator state with the "reverse" float set to -3 or 3, one public method
 * per direction. Each call looks up the Animator on AnimationObj again.
 */
using UnityEngine;

public class MELVANOR_Animation : MonoBehaviour
{
    public GameObject AnimationObj;
    
    // Start is called before the first frame update
    void Start()
    {
        
    }
    public void changeReverse()
    {
        AnimationObj.GetComponent<Animator>().SetFloat("reverse", -3f);
        AnimationObj.GetComponent<Animator>().Play("C2server");
    }

    public void changeReverseback()
    {
        AnimationObj.GetComponent<Animator>().SetFloat("reverse", 3f);
        AnimationObj.GetComponent<Animator>().Play("C2server");
    }
  

}
