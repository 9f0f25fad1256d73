using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Assets.Scripts;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Coat;
using LitJson;

/// <summary>
/// Static icon builder for the coat list; all state lives in static fields, so it is shared by
/// every instance and survives scene reloads.
/// </summary>
public class ManagerCoat : MonoBehaviour {

    public static List<Coat> coatList = new List<Coat>();
    public static List<GameObject> coatIconList = new List<GameObject>();
    public static GameObject icon;//准备实例化的icon
    public static GameObject iconContainer;//存放icon的容器

    /// <summary>
    /// Holds the index into coatList of the last entry whose res1 matched a starMatchList entry, as
    /// opposed to a coat number; InstanCoat reads it.
    /// </summary>
    static int num = 0;//此编号与icon.no编号不匹配，此处仅为了让某个已解锁的按钮成为Instanemod创建的目标
    /// <summary>
    /// Builds one icon per coat that is shown; coats matched in level 8's starMatchList and not
    /// yet unlocked in prefs get no icon here. Call once per panel, because coatIconList is only
    /// appended to.
    /// </summary>
    public static void InstantiateIcon(GameObject coatGameObject)
    {
        
        icon = coatGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;//预设
        iconContainer = coatGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;//预设存放的容器

        for (int i = 0; i < coatList.Count; i++)
        {
            // Stays true unless this coat's res1 matches a starMatchList entry and its pref is
            // missing or 0.
            bool isShow = true;
            // Uses index 8 of levelList, so levelList needs at least nine entries or this throws.
            foreach (string matchString in Assets.Scripts.LevelTableParse.levelList[8].starMatchList)//如果三种前排中已解锁icon与之匹配，记录当前解锁编号，并赋值给num
            {
                if (coatList[i].res1 == matchString)
                {

                    // A saved value of 0 means still locked. Any other saved value leaves the
                    // coat shown.
                    if (PlayerPrefs.HasKey(coatList[i].res1))
                    {

                        int isUnLocked = PlayerPrefs.GetInt(coatList[i].res1);
                        if (isUnLocked == 0)
                        {

                            isShow = false;
                        }
                    }
                    else
                    {

                        // The first time a matched key is seen, it is written as 0 so later runs
                        // read it as locked.
                        isShow = false;
                        PlayerPrefs.SetInt(coatList[i].res1, 0);
                        PlayerPrefs.Save();
                    }
                    // Set on every match, so with several matches the last index wins. Example:
                    // matches at 2 and 7 leave num = 7.
                    num = i;
                  
                }
            }
            if (isShow) //如果无解锁装备
            {

                GameObject g=GameObject.Instantiate(icon);
                g.SetActive(true);
                // The parent is set after instantiation, so the local rotation and scale are reset
                // below to undo the parent's transform.
                g.transform.SetParent(iconContainer.transform);

                g.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                g.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
                Image img = g.GetComponent<Image>();
                string iconPath = "Icon/" + coatList[i].icon;
                // If the sprite is not found under Resources/Icon, sprite is null and the
                // sprite.name read below throws.
                img.sprite = Resources.Load(iconPath, typeof(Sprite)) as Sprite;
                Text text = g.transform.FindChild("Text").GetComponent<Text>();
                text.text = coatList[i].name;
                CoatIcon instanceCoat = g.GetComponent<CoatIcon>();
                instanceCoat.coatNo = coatList[i].no;
                coatIconList.Add(g);

                // Index-based, so reordering coatList changes which five start unlocked.
                if (i < 5)//If it's first five, Unlock it.Cause there's no Add button.
                {
                    g.transform.FindChild("LockButton").gameObject.SetActive(false);
                }
                foreach (string unlockIcon in ManagerMatch.unlockedIconList)
                {

                    // Unlock matching is by sprite name, so it equals the icon field only if the
                    // asset name matches.
                    if (unlockIcon == g.GetComponent<Image>().sprite.name)
                    {
                        g.transform.FindChild("LockButton").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
    /// <summary>
    /// Adds one extra icon with a fixed sprite, using the coat at index num. num is 0 unless
    /// InstantiateIcon matched something first.
    /// </summary>
    public static void InstanCoat(GameObject coatGameObject)
    {

        icon = coatGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;//Instantia的factory
        iconContainer = coatGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;//Factory是个空物体，存放在此
        GameObject g = GameObject.Instantiate(icon);
        g.SetActive(true);
        g.transform.SetParent(iconContainer.transform);

        g.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
        g.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        Image img = g.GetComponent<Image>();
        // This fixed sprite name is also what UpdateIconState compares against coat.icon.
        string iconPath = "Icon/Icon1000903";
        img.sprite = Resources.Load(iconPath, typeof(Sprite)) as Sprite;
        Text text = g.transform.FindChild("Text").GetComponent<Text>();
        text.text = coatList[num].name;
        CoatIcon instanceCoat = g.GetComponent<CoatIcon>();
        instanceCoat.coatNo = coatList[num].no;
        coatIconList.Add(g);
    }
}
