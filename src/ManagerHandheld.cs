/*
 * Builds the handheld panel's icons from handheldList, which HandheldIcon also reads.
 * InstantiateIcon clones the template at "ScrollRect/IconContainer/Icon" into its container for
 * each item. It skips any item whose res1 is in levelList[8].starMatchList unless PlayerPrefs
 * holds a nonzero int under that res1. Each clone gets its sprite, name text and handheldNo, and
 * its LockButton is hidden for indices below five or when its sprite name is in
 * ManagerMatch.unlockedIconList. InstanHandheld adds one more icon for the item at num; both
 * methods append to handheldIconList.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Scripts;
using LitJson;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Handheld;

public class ManagerHandheld : MonoBehaviour
{

    public static List<Handheld> handheldList = new List<Handheld>();
    public static List<GameObject> handheldIconList = new List<GameObject>();
    public static GameObject icon;//准备实例化的icon
    public static GameObject iconContainer;//存放icon的容器



    /// <summary>
    /// Holds an index into handheldList; InstantiateIcon sets it, InstanHandheld reads it, and it
    /// starts at 0.
    /// </summary>
    static int num = 0;//此编号与icon.no编号不匹配，此处仅为了让某个已解锁的按钮成为Instanemod创建的目标
    public static void InstantiateIcon(GameObject handheldGameObject)
    {

        icon = handheldGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;//预设
        iconContainer = handheldGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;//预设存放的容器

        for (int i = 0; i < handheldList.Count; i++)
        {
            bool isShow = true;
            foreach (string matchString in Assets.Scripts.LevelTableParse.levelList[8].starMatchList)//如果三种前排中已解锁icon与之匹配，记录当前解锁编号，并赋值给num
            {
                // A handheld whose res1 is not in starMatchList is always shown.
                if (handheldList[i].res1 == matchString)
                {

                    // A saved 0 means still locked, so no icon. A missing key counts as locked
                    // and is saved as 0.
                    if (PlayerPrefs.HasKey(handheldList[i].res1))
                    {

                        int isUnLocked = PlayerPrefs.GetInt(handheldList[i].res1);
                        if (isUnLocked == 0)
                        {

                            isShow = false;
                        }
                    }
                    else
                    {

                        isShow = false;
                        PlayerPrefs.SetInt(handheldList[i].res1, 0);
                        PlayerPrefs.Save();
                    }
                    // num is set for every match, whether locked or not; with matches at indices 2
                    // and 6, num ends at 6.
                    num = i;

                }
            }
            if (isShow) //如果无解锁装备
            {

                GameObject g = GameObject.Instantiate(icon);
                g.SetActive(true);
                g.transform.SetParent(iconContainer.transform);

                // Rotation and scale are reset because SetParent keeps the world transform by
                // default.
                g.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                g.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                Image img = g.GetComponent<Image>();
                string iconPath = "Icon/" + handheldList[i].icon;
                img.sprite = Resources.Load(iconPath, typeof(Sprite)) as Sprite;
                Text text = g.transform.FindChild("Text").GetComponent<Text>();
                text.text = handheldList[i].name;
                HandheldIcon instanceHandheld = g.GetComponent<HandheldIcon>();
                instanceHandheld.handheldNo = handheldList[i].no;
                handheldIconList.Add(g);

                // This uses the list index i, so a hidden entry below five still counts toward the
                // five.
                if (i < 5)//If it's first five, Unlock it.Cause there's no Add button.
                {
                    g.transform.FindChild("LockButton").gameObject.SetActive(false);
                }
                foreach (string unlockIcon in ManagerMatch.unlockedIconList)
                {

                    if (unlockIcon == g.GetComponent<Image>().sprite.name)
                    {
                        g.transform.FindChild("LockButton").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Reads handheldList[num], so it relies on InstantiateIcon having run and on the list holding
    /// that index. The clone keeps whatever LockButton state the template has.
    /// </summary>
    public static void InstanHandheld(GameObject handheldGameObject)
    {

        icon = handheldGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;//Instantia的factory
        iconContainer = handheldGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;//Factory是个空物体，存放在此
        GameObject g = GameObject.Instantiate(icon);
        g.SetActive(true);
        g.transform.SetParent(iconContainer.transform);

        g.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
        g.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Image img = g.GetComponent<Image>();
        // A fixed path is used here instead of the entry's icon field.
        string iconPath = "Icon/Icon1000908";
        img.sprite = Resources.Load(iconPath, typeof(Sprite)) as Sprite;
        Text text = g.transform.FindChild("Text").GetComponent<Text>();
        text.text = handheldList[num].name;
        HandheldIcon instanceHandheld = g.GetComponent<HandheldIcon>();
        instanceHandheld.handheldNo = handheldList[num].no;
        handheldIconList.Add(g);
    }
}
