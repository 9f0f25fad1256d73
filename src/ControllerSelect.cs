/*
 * Story-selection panel that, in Start, finds nine child buttons by name and wires each to its own
 * click handler. Button1 loads SceneMonologue. Buttons 2 to 9 only write the same log line.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 故事选择界面
/// </summary>
public class ControllerSelect : MonoBehaviour {

    //Button
    private Button button1;
    private Button button2;
    private Button button3;
    private Button button4;
    private Button button5;
    private Button button6;
    private Button button7;
    private Button button8;
    private Button button9;


    // Use this for initialization
    void Start () {
        //1
        button1 = transform.FindChild("Button1").GetComponent<Button>();
        // Start runs once, after the object first becomes active. Children named Button1 to
        // Button9 must exist: FindChild returns null for a missing name, and the chained
        // GetComponent then throws, which stops the remaining buttons from being wired.
        button1.onClick.AddListener(OnClickBtn1);

        //2
        button2 = transform.FindChild("Button2").GetComponent<Button>();
        button2.onClick.AddListener(OnClickBtn2);

        //3
        button3 = transform.FindChild("Button3").GetComponent<Button>();
        button3.onClick.AddListener(OnClickBtn3);

        //4
        button4 = transform.FindChild("Button4").GetComponent<Button>();
        button4.onClick.AddListener(OnClickBtn4);

        //5
        button5 = transform.FindChild("Button5").GetComponent<Button>();
        button5.onClick.AddListener(OnClickBtn5);

        //6
        button6 = transform.FindChild("Button6").GetComponent<Button>();
        button6.onClick.AddListener(OnClickBtn6);

        //7
        button7 = transform.FindChild("Button7").GetComponent<Button>();
        button7.onClick.AddListener(OnClickBtn7);

        //8
        button8 = transform.FindChild("Button8").GetComponent<Button>();
        button8.onClick.AddListener(OnClickBtn8);

        //9
        button9 = transform.FindChild("Button9").GetComponent<Button>();
        button9.onClick.AddListener(OnClickBtn9);
    }

    //跳转到对话场景
    private void OnClickBtn1()
    {
        // LoadScene in its default single mode replaces the open scene, so this panel and its
        // listeners are destroyed. The scene name must match a scene in the build settings.
        SceneManager.LoadScene("SceneMonologue"); 
    }
    private void OnClickBtn2()
    {
        // Buttons 2 to 9 all log the identical text "1", so the console cannot tell which of them
        // was clicked.
        Debug.Log("1");
    }
    private void OnClickBtn3()
    {
        Debug.Log("1");
    }
    private void OnClickBtn4()
    {
        Debug.Log("1");
    }
    private void OnClickBtn5()
    {
        Debug.Log("1");
    }
    private void OnClickBtn6()
    {
        Debug.Log("1");
    }
    private void OnClickBtn7()
    {
        Debug.Log("1");
    }
    private void OnClickBtn8()
    {
        Debug.Log("1");
    }
    private void OnClickBtn9()
    {
        Debug.Log("1");
    }
}
