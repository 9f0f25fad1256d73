/*
 * Builds the hairstyle panel's icons from hairList, which HairIcon also reads. InstantiateIcon
 * clones the template at "ScrollRect/IconContainer/Icon" into its container for each hairstyle. It
 * skips any hairstyle whose res1 is in levelList[8].starMatchList unless PlayerPrefs holds a
 * nonzero int under that res1. Each clone gets its sprite, name text and hairNo, and its
 * LockButton is hidden for indices below five or when its sprite name is in
 * ManagerMatch.unlockedIconList. InstanHair later adds one icon for the hairstyle at _num. Each
 * call appends to hairIconList.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Scripts;
using Assets.Scripts.PanelMatch.TenKinds;
using LitJson;



public class ManagerHair : MonoBehaviour {

    public static List<Hair> hairList = new List<Hair>();
    public static List<GameObject> hairIconList = new List<GameObject>();
    public static GameObject icon;//准备实例化的icon
    public static GameObject iconContainer;//存放icon的容器

    /// <summary>
    /// This is an index into hairList, not a hair number; it stays at its default of 0 until
    /// InstantiateIcon finds a match.
    /// </summary>
    static int _num;//此编号与icon.no编号不匹配，此处仅为了让某个已解锁的按钮成为Instanemod创建的目标
    public static void InstantiateIcon(GameObject hairGameObject)
    {
        icon = hairGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;//预设
        iconContainer = hairGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;//预设存放的容器

        for (int i = 0; i < hairList.Count; i++)
        {
            bool isShow = true;
            foreach (string matchString in Assets.Scripts.LevelTableParse.levelList[8].starMatchList)//如果三种前排中已解锁icon与之匹配，记录当前解锁编号，并赋值给num
            {
                if (hairList[i].res1 == matchString)
                {

                    // A saved 0 means still locked, so no icon. A missing key counts as locked
                    // and is saved as 0.
                    if (PlayerPrefs.HasKey(hairList[i].res1))
                    {

                        int isUnLocked = PlayerPrefs.GetInt(hairList[i].res1);
                        if (isUnLocked == 0)
                        {

                            isShow = false;
                        }
                    }
                    else
                    {

                        isShow = false;
                        PlayerPrefs.SetInt(hairList[i].res1, 0);
                        PlayerPrefs.Save();
                    }
                    // It is written on every match, locked or not, so _num ends at the last
                    // matching index; if nothing matches, it keeps its prior value.
                    _num = i;
                  
                }
            }
            if (isShow) //如果无解锁装备
            {

                GameObject g=GameObject.Instantiate(icon);
                g.SetActive(true);
                g.transform.SetParent(iconContainer.transform);

                // SetParent keeps world rotation and scale by default, so they are reset here in
                // local space.
                g.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                g.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                Image img = g.GetComponent<Image>();
                string iconPath = "Icon/" + hairList[i].icon;
                img.sprite = Resources.Load(iconPath, typeof(Sprite)) as Sprite;
                Text text = g.transform.FindChild("Text").GetComponent<Text>();
                text.text = hairList[i].name;
                HairIcon instanceHair = g.GetComponent<HairIcon>();
                instanceHair.hairNo = hairList[i].no;
                hairIconList.Add(g);

                if (i < 5)//If it's first five, Unlock it.Cause there's no Add button.
                {
                    g.transform.FindChild("LockButton").gameObject.SetActive(false);
                }
                // This check runs after the index rule, so an icon at index five or beyond is
                // unlocked only by a sprite name in unlockedIconList.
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
    /// Run this after InstantiateIcon so that _num points at a matched hairstyle. It reads
    /// hairList[_num], so hairList must hold at least _num plus one entries.
    /// </summary>
    public static void InstanHair(GameObject hairGameObject)
    {

        icon = hairGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;//Instantia的factory
        iconContainer = hairGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;//Factory是空物体，存放icon
        GameObject g = GameObject.Instantiate(icon);//实例化icon
        g.SetActive(true);//激活标签
        g.transform.SetParent(iconContainer.transform);//设置其父级为IconContainer从而加入界面

        g.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
        g.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Image img = g.GetComponent<Image>();
        // The sprite comes from a fixed path rather than the entry's icon. Because HairIcon
        // matches icons by sprite name, this icon gets the marker only if hairList[_num].icon
        // equals that sprite's name.
        string iconPath = "Icon/Icon1000901";
        img.sprite = Resources.Load(iconPath, typeof(Sprite)) as Sprite;
        Text text = g.transform.FindChild("Text").GetComponent<Text>();
        text.text = hairList[_num].name;
        HairIcon instanceHair = g.GetComponent<HairIcon>();
        instanceHair.hairNo = hairList[_num].no;
        hairIconList.Add(g);
    }

}
