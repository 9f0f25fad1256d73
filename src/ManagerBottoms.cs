/*
 * Holds the static bottoms catalogue and builds the bottoms selection icons from it.
 * InstantiateIcon clones the template child "ScrollRect/IconContainer/Icon" once for each visible
 * bottomsList entry. It sets the clone's sprite, label and BottomsIcon number, then appends it to
 * bottomsIconList, which BottomsIcon later scans. An entry is hidden when its res1 appears in the
 * starMatchList of LevelTableParse.levelList[8] and PlayerPrefs does not mark it as unlocked.
 * InstanBottoms adds one more icon later, reusing the index stored in num.
 */
using Assets.Scripts;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Bottoms;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Hat;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ManagerBottoms : MonoBehaviour
{
    //房间中所有可更换Bottoms的链表
    public static List<Bottoms> bottomsList = new List<Bottoms>();

    //房间中所有BottomsIcon的链表
    public static List<GameObject> bottomsIconList = new List<GameObject>();



    //Bottoms Icon
    public static GameObject icon;
    //Bottoms IconContaienr
    public static GameObject iconContainer;

    /// <summary>
    /// Index of the last bottomsList entry whose res1 was found in starMatchList during
    /// InstantiateIcon. InstanBottoms reads it, and it stays 0 if none was found.
    /// </summary>
    private static int num = 0;


    /// <summary>
    /// Must run after bottomsList and LevelTableParse.levelList are filled, and it overwrites icon
    /// and iconContainer on each call.
    /// </summary>
    public static void InstantiateIcon(GameObject bottomsGameObject)
    {
        icon = bottomsGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = bottomsGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;

        //生成Icon

        for (int i = 0; i < bottomsList.Count; i++)
        {
            bool isShow = true;
            // Only entries whose res1 appears in this star list are subject to the PlayerPrefs
            // check; all others are always shown.
            foreach (string name in LevelTableParse.levelList[8].starMatchList)
            {
                if (bottomsList[i].res1 == name)
                {
                    // A stored 0 hides the entry and any other stored value shows it. A missing
                    // key is written as 0 and saved, so the entry stays hidden until a nonzero
                    // value is stored under res1.
                    if (PlayerPrefs.HasKey(bottomsList[i].res1))
                    {
                        int isUnLocked = PlayerPrefs.GetInt(bottomsList[i].res1);
                        if (isUnLocked == 0)
                        {
                            isShow = false;
                        }
                    }
                    else
                    {
                        isShow = false;
                        PlayerPrefs.SetInt(bottomsList[i].res1, 0);
                        PlayerPrefs.Save();
                    }
                    num = i;
                }
            }
            if (isShow)
            {
                //创建模板
                GameObject icon1 = Instantiate<GameObject>(icon);
                // A clone copies the template's active state, so it is activated explicitly to be
                // visible.
                icon1.SetActive(true);
                //赋值给父节点
                icon1.transform.SetParent(iconContainer.transform);
                //重置坐标，角度，缩放
                icon1.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                // SetParent keeps the world transform by default, which can change local rotation
                // and scale; both are reset so icons match the container.
                icon1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                //修改Icon
                Image image = icon1.GetComponent<Image>();
                string url = "Icon/" + bottomsList[i].icon;

                // Resources.Load returns null if no sprite exists at Icon/<icon>, leaving the
                // Image with no sprite.
                image.sprite = Resources.Load(url, typeof(Sprite)) as Sprite;
                //修改Icon下的Icon下的Text
                Text text = icon1.transform.FindChild("Text").GetComponent<Text>();
                text.text = bottomsList[i].name;
                //修改Selectable下的BottomsIcon
                BottomsIcon bottomsIcon = icon1.GetComponent<BottomsIcon>();
                bottomsIcon.bottomsNo = bottomsList[i].no;

                //将生成的BottomsIcon装换的链表中
                bottomsIconList.Add(icon1);

                //判断前面四个Bottoms是否已经解锁
                if (i < 4)
                {
                    // i is the bottomsList position, not the number of icons shown. The first four
                    // catalogue entries therefore lose the lock overlay even when earlier entries
                    // were skipped.
                    icon1.transform.FindChild("LockButton").gameObject.SetActive(false);
                }
                //判断模型物体是否已经解锁
                foreach (string name in ManagerMatch.unlockedIconList)
                {
                    // Icons whose sprite name is listed in ManagerMatch.unlockedIconList also lose
                    // the LockButton overlay.
                    if (name == icon1.GetComponent<Image>().sprite.name)
                    {
                        icon1.transform.FindChild("LockButton").gameObject.SetActive(false);
                    }
                }
            }
        }
    }


    /// <summary>
    /// 动态添加装扮
    /// </summary>
    public static void InstanBottoms(GameObject bottomsGameObject)
    {
        // Builds one extra icon with a fixed sprite path. Its label and number come from
        // bottomsList[num], so bottomsList must be non-empty and InstantiateIcon should have set
        // num first.
        icon = bottomsGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = bottomsGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;

        //创建模板
        GameObject icon1 = Instantiate<GameObject>(icon);
        icon1.SetActive(true);
        //赋值给父节点
        icon1.transform.SetParent(iconContainer.transform);
        //重置坐标，角度，缩放
        icon1.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
        icon1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        //修改Icon
        Image image = icon1.GetComponent<Image>();
        string url = "Icon/Icon1000902";

        image.sprite = Resources.Load(url, typeof(Sprite)) as Sprite;
        //修改Icon下的Icon下的Text
        Text text = icon1.transform.FindChild("Text").GetComponent<Text>();
        text.text = bottomsList[num].name;
        //修改Selectable下的BottomsIcon
        BottomsIcon bottomsIcon = icon1.GetComponent<BottomsIcon>();
        bottomsIcon.bottomsNo = bottomsList[num].no;

        //将生成的BottomsIcon装换的链表中
        bottomsIconList.Add(icon1);

    }

}
