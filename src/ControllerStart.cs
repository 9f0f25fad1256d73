/*
 * Start panel setup. Start hooks the Exit button to the parent's ControllerQuit dialog and the In
 * button to a shrink-and-hide animation. It then parses the LevelTable text resource into Level
 * objects stored in the public levelList. Each JSON element must carry all nine keys, and numeric
 * values are parsed from their text forms, so a malformed row throws and ends Start. YoMobManager
 * reads levelList by position, so list order follows the JSON array order.
 */
using UnityEngine;
using Assets.Scripts.PanelStart;
using System.Collections.Generic;
using LitJson;
using UnityEngine.UI;
using DG.Tweening;

public class ControllerStart : MonoBehaviour {
    //Button
    private Button buttonExit;              //退出按钮
    private Button buttonIn;                //进入按钮



    //关卡列表
    public List<Level> levelList = new List<Level>();

    private ControllerQuit controllerQuit;

    void Start()
    {
        // A ControllerQuit must sit on the direct parent. The Exit listener only dereferences it
        // when clicked, so a missing one fails at click time, not here.
        controllerQuit = transform.parent.GetComponent<ControllerQuit>();

        //获取按钮
        buttonExit = transform.FindChild("Exit").GetComponent<Button>();
        buttonIn = transform.FindChild("In").GetComponent<Button>();

        //绑定事件
        buttonExit.onClick.AddListener(() =>
        {
            controllerQuit.PopupDialogQuit();
        });
        buttonIn.onClick.AddListener(StartSelectChapter);

        // For a TextAsset, ToString returns the file's text, so LevelTable must be a text asset at
        // a Resources root holding a JSON array of level objects.
        JsonData data = JsonMapper.ToObject(Resources.Load("LevelTable").ToString());
        //把关卡表放进表关卡表类
        foreach (JsonData item in data)
        {
            Level currLevel = new Level();
            //关卡表编号
            JsonData _no = item["No"];
            //关卡名称
            JsonData _name = item["Name"];
            //关卡天气
            JsonData _weather = item["Weather"];
            //关卡地图
            JsonData _map = item["Map"];
            //关卡剧情内容
            JsonData _drama = item["Drama"];
            //任务描述
            JsonData _taskDes = item["TaskDes"];
            //星级标准
            JsonData _starStandard = item["StarStandard"];
            //收藏数量
            JsonData _starMatchNum = item["StarMatchNum"];
            //收藏服饰
            JsonData _starMatch = item["StarMatch"];

            //转化成对应脚本
            int num = int.Parse(_no.ToString());
            string name = _name.ToString();
            string weather = _weather.ToString();
            string map = _map.ToString();
            string drama = _drama.ToString();
            string taskDes = _taskDes.ToString();
            string str = _starStandard.ToString();
            // StarStandard needs at least three comma-separated integers: "60,80,95" gives oneStar
            // 60, twoStar 80 and threeStar 95. Fewer parts throw IndexOutOfRangeException.
            string[] strList = str.Split(',');
            int one = int.Parse(strList[0]);
            int two = int.Parse(strList[1]);
            int three = int.Parse(strList[2]);
            int starMatchNum = int.Parse(_starMatchNum.ToString());
            //字符串删。
            string strErase = _starMatch.ToString();
            // Drops the last and then the first character, so "[a,b]" becomes "a,b" and splits
            // into a and b. A text shorter than two characters makes one of the Remove calls
            // throw.
            string strEnd = strErase.Remove(strErase.Length - 1, 1);           //删除字符串尾部
            string strBegin = strEnd.Remove(0, 1);                          //删除字符串头部

            string[] strStarMatchList = strBegin.Split(',');
            foreach (string str0 in strStarMatchList)
            {
                currLevel.starMatchList.Add(str0);
            }
            currLevel.no = num;
            currLevel.name = name;
            currLevel.weather = weather;
            currLevel.map = map;
            currLevel.drama = drama;
            currLevel.taskDes = taskDes;
            currLevel.oneStar = one;
            currLevel.twoStar = two;
            currLevel.threeStar = three;
            currLevel.starMatchNum = starMatchNum;
            levelList.Add(currLevel);
        }
    }


    //进入章节界面
    private void StartSelectChapter()
    {
        //动画结束后隐藏
        Tweener tweener_1 = transform.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.2f);
        //更改动画类型
        tweener_1.SetEase(Ease.InBack);
        // After the 0.2 s InBack shrink, the panel is hidden and its scale is reset to 1, so it
        // shows at full size when reactivated.
        tweener_1.OnComplete(() =>
        {
            gameObject.SetActive(false);
            transform.localScale = new Vector3(1f, 1f, 1f);
        });
    }
}
