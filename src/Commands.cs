using UnityEngine;
using UnityEngine.UI;

public class Commands : MonoBehaviour
{
    public float timer = 0;
    public GameObject t;
    public Text test1;

    // Start is called before the first frame update
    void Start()
    {

        
    }

    // Update is called once per frame
    void Update()
    {
        if(timer <= 50)
        {
            timer += Time.deltaTime*0.5f;
            print(int.Parse(timer.ToString("0")));
        }
    }
}
