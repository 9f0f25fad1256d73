/*
 * Typewriter reveal for the attached Text. Start saves the scene text, blanks it and clamps
 * charsPerSecond to at least 1. Update then shows a growing prefix while isActive is true.
 * OnFinish shows the full text and sets isFinish.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 字幕显示效果。
/// <para>attac在Text上</para>
/// 
/// </summary>
[RequireComponent(typeof(Text))]
public class TypewriterEffect : MonoBehaviour
{
    //可以每秒输出char数量，默认18
    public int charsPerSecond = 18;
    float timer;
    public bool isActive;
    public string textValue;
    public Text text;
    //是否显示执行完成
    public bool isFinish;

    // Use this for initialization
    void Start()
    {
        textValue = this.GetComponent<Text>().text;
        this.GetComponent<Text>().text = string.Empty;
        timer = 0;
        charsPerSecond = Mathf.Max(1, charsPerSecond);
        text = this.GetComponent<Text>();

    }
    //开始打字效果
    void StartTypewriting()
    {
        if (isActive)
        {
            try
            {
                // The cast truncates: 18 chars/s after 0.5 s shows 9 chars. Once the count passes
                // the length, Substring throws and the catch finishes the effect.
                text.text = textValue.Substring(0, (int)(charsPerSecond * timer));
                timer += Time.deltaTime;
            }
            catch (System.Exception)
            {
                //一下语句代表字符串已经全部显示
                OnFinish();
            }
        }
    }
    //点击之后状态转换
    public void OnFinish()
    {
        isActive = false;
        isFinish = true;
        timer = 0;
        this.GetComponent<Text>().text = textValue;
    }
    
    //打字效果启动
	void Update ()
    {
        StartTypewriting();
    }
}
