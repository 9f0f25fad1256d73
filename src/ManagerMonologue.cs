/*
 * Start fills the nine chapter lists from LevelTableParse, splitting each level's drama at its
 * newlines, and hooks Chapter1 to Chapter9 to OpenChapter with their numbers. OpenChapter shows
 * BgMonolog and Monolog, which are both siblings of this object. It then points the
 * TypewriterEffect on Monolog/Image/Text at the chapter's first line.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Scripts;

/// <summary>
/// 章节界面。list01 … list09 hold the lines of the nine levels' Drama; a chapter button sets
/// selectedChapter and opens the monologue on line 0, ControllerMonologue shows the rest.
/// </summary>
public class ManagerMonologue : MonoBehaviour {

    //选中的章节
    public int selectedChapter;

    public List<string> list01 = new List<string>();
    public List<string> list02 = new List<string>();
    public List<string> list03 = new List<string>();
    public List<string> list04 = new List<string>();
    public List<string> list05 = new List<string>();
    public List<string> list06 = new List<string>();
    public List<string> list07 = new List<string>();
    public List<string> list08 = new List<string>();
    public List<string> list09 = new List<string>();

    private List<string>[] lists;
    private GameObject bgMonolog;
    private GameObject monolog;

    void Start () {
        bgMonolog = transform.parent.FindChild("BgMonolog").gameObject;
        monolog = transform.parent.FindChild("Monolog").gameObject;

        LevelTableParse.Initiate();
        lists = new List<string>[] { list01, list02, list03, list04, list05, list06, list07, list08, list09 };
        for (int i = 0; i < lists.Length; i++)
        {
            lists[i].AddRange(LevelTableParse.levelList[i].drama.Split('\n'));
            int chapter = i + 1;
            transform.FindChild("Chapter" + chapter).GetComponent<Button>().onClick.AddListener(() =>
            {
                OpenChapter(chapter);
            });
        }
    }

    //打开章节独白
    void OpenChapter(int chapter)
    {
        selectedChapter = chapter;
        bgMonolog.SetActive(true);
        monolog.SetActive(true);

        Text monologueText = monolog.transform.FindChild("Image/Text").GetComponent<Text>();
        TypewriterEffect typewriterEffect = monologueText.GetComponent<TypewriterEffect>();
        monologueText.text = lists[chapter - 1][0];
        typewriterEffect.isActive = true;
        typewriterEffect.textValue = monologueText.text;
        typewriterEffect.text = monologueText;
        typewriterEffect.isFinish = false;
    }
}
