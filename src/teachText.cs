using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 教学界面
/// </summary>
public class teachText : MonoBehaviour
{
    // 定义一个文本组件
    public Text test1;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // 使用富文本:颜色
        test1.text = "我要成为UGUI的<color=\"red\">绝世高手！</color>";
        // 更改文本组件字体大小
        test1.fontSize = 20;
        // 更改文本颜色
        test1.color = Color.blue;
        if (Input.GetMouseButtonDown(0))
        {
            // 禁用富文本功能
            test1.supportRichText = false;
            // 自动缩放文本框大小
            test1.resizeTextForBestFit = true;
        }
    }
}
