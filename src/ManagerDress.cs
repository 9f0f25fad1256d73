/*
 * Builds the dress panel's icons from dressList, which DressIcon also reads. InstantiateIcon
 * clones the template at "ScrollRect/IconContainer/Icon" into its container once per dress. It
 * skips any dress whose res1 is in levelList[8].starMatchList unless PlayerPrefs holds a nonzero
 * int under that res1. Each clone gets its sprite, name text and dressNo, and its LockButton is
 * hidden for indices below five or when its sprite name is in ManagerMatch.unlockedIconList.
 * InstanDress adds one extra icon for the dress at num.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ManagerDress : MonoBehaviour {

    public static List<Dress> dressList = new List<Dress>();
    public static List<GameObject> dressIconList = new List<GameObject>();
    public static GameObject icon;//准备实例化的icon
    public static GameObject iconContainer;//存放icon的容器

    static int num = 0;//记录最后一个匹配到的裙装编号，供InstanDress使用
    /// <summary>
    /// Only shown dresses get icons. Appends to dressIconList, so repeated calls duplicate icons.
    /// </summary>
    public static void InstantiateIcon(GameObject dressGo)
    {
        icon = dressGo.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;//预设
        iconContainer = dressGo.transform.FindChild("ScrollRect/IconContainer").gameObject;//预设存放的容器

        for (int i = 0; i < dressList.Count; i++)
        {
            bool isShow = true;
            foreach (string matchString in Assets.Scripts.LevelTableParse.levelList[8].starMatchList)
            {
                if (dressList[i].res1 != matchString)
                {
                    continue;
                }

                // A missing key is treated as locked and saved as 0. A saved 0 also means
                // locked.
                if (!PlayerPrefs.HasKey(dressList[i].res1))
                {
                    isShow = false;
                    PlayerPrefs.SetInt(dressList[i].res1, 0);
                    PlayerPrefs.Save();
                }
                else if (PlayerPrefs.GetInt(dressList[i].res1) == 0)
                {
                    isShow = false;
                }
                // num is set even when the dress is unlocked, so it ends as the index of the last
                // matching dress in list order. With matches at indices 3 and 7, num ends at 7.
                num = i;
            }
            if (!isShow)
            {
                continue;
            }

            GameObject g = GameObject.Instantiate(icon);
            g.SetActive(true);
            // SetParent keeps the world transform by default, so local rotation and scale are
            // reset next to fit the container.
            g.transform.SetParent(iconContainer.transform);

            RectTransform rect = g.GetComponent<RectTransform>();
            rect.localEulerAngles = Vector3.zero;
            rect.localScale = Vector3.one;

            Image img = g.GetComponent<Image>();
            img.sprite = Resources.Load("Icon/" + dressList[i].icon, typeof(Sprite)) as Sprite;
            g.transform.FindChild("Text").GetComponent<Text>().text = dressList[i].name;
            g.GetComponent<DressIcon>().dressNo = dressList[i].no;
            dressIconList.Add(g);

            GameObject lockButton = g.transform.FindChild("LockButton").gameObject;
            // i is the index in dressList, not the count of shown icons, so a hidden dress below
            // index five still uses up one of the five.
            if (i < 5)//前五个默认解锁
            {
                lockButton.SetActive(false);
            }
            foreach (string unlockIcon in ManagerMatch.unlockedIconList)
            {
                if (unlockIcon == img.sprite.name)
                {
                    lockButton.SetActive(false);
                }
            }
        }
    }
    /// <summary>
    /// Uses num, so if it runs before InstantiateIcon it takes index 0.
    /// </summary>
    public static void InstanDress(GameObject dressGo)
    {
        icon = dressGo.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = dressGo.transform.FindChild("ScrollRect/IconContainer").gameObject;

        GameObject g = GameObject.Instantiate(icon);
        g.SetActive(true);
        g.transform.SetParent(iconContainer.transform);

        RectTransform rect = g.GetComponent<RectTransform>();
        rect.localEulerAngles = Vector3.zero;
        rect.localScale = Vector3.one;

        // The sprite comes from a fixed path, not from dressList[num].icon, and no LockButton is
        // hidden here.
        g.GetComponent<Image>().sprite = Resources.Load("Icon/Icon1000903", typeof(Sprite)) as Sprite;
        g.transform.FindChild("Text").GetComponent<Text>().text = dressList[num].name;
        g.GetComponent<DressIcon>().dressNo = dressList[num].no;
        dressIconList.Add(g);
    }
}
