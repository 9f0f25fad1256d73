/*
 * Builds the scrolling list of hat icons by cloning the template Icon under
 * ScrollRect/IconContainer, and holds the static lists HatIcon reads. InstantiateIcon walks
 * hatList and skips any entry whose res1 is named in levelList[8].starMatchList unless its
 * PlayerPrefs value, keyed by res1, is nonzero. Each shown entry gets a clone with sprite, label
 * and number, and the last gated index is kept in num. InstanHat then adds one clone for the entry
 * at num.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Hat;
using Assets.Scripts;
using UnityEngine.UI;


public class ManagerHat : MonoBehaviour
{
    /// <summary>
    /// Filled elsewhere; hatIconList is only ever appended, so each build adds to the icons already
    /// in it.
    /// </summary>
    public static List<Hat> hatList = new List<Hat>();
    public static List<GameObject> hatIconList = new List<GameObject>();


    public static GameObject icon, iconContainer;

    /// <summary>
    /// Static, so it survives between calls; 0 if no entry has matched the star list yet.
    /// </summary>
    static int num = 0;

    public static void InstantiateIcon(GameObject hatGameObject)
    {
        icon =hatGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = hatGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;

        for (int i = 0; i < hatList.Count; i++)
        {
            bool isShow = true;
            // levelList must hold at least nine entries for this index.
            foreach (string item in LevelTableParse.levelList[8].starMatchList)
            {
                if (hatList[i].res1 == item)
                {
                    if (PlayerPrefs.HasKey(hatList[i].res1))
                    {
                        int value = PlayerPrefs.GetInt(hatList[i].res1);
                        // Only a stored 0 hides the entry; 1 or any other value leaves it shown.
                        if (value == 0)
                        {
                            isShow = false;
                        }
                        else if (value == 1)
                        {
                           
                        }
                    }
                    else
                    {
                        isShow = false;
                        // A gated entry seen for the first time is hidden and stored as 0, so
                        // later runs take the HasKey branch.
                        PlayerPrefs.SetInt(hatList[i].res1, 0);
                        PlayerPrefs.Save();
                    }
                    num = i;
                }
            }
            if (isShow)
            {
                GameObject go = Instantiate(icon);
                go.SetActive(true);
                // SetParent keeps world space by default, so local rotation and scale are reset to
                // identity after it.
                go.transform.SetParent(iconContainer.transform);
                go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);


                Image image = go.GetComponent<Image>();
                string path = "Icon/" + hatList[i].icon;
                image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

                Text iconText = go.transform.FindChild("Text").GetComponent<Text>();
                iconText.text = hatList[i].name;

                HatIcon hatIcon = go.GetComponent<HatIcon>();
                hatIcon.hatNo = hatList[i].no;
                hatIconList.Add(go);


                // Counts by position in hatList, not by shown icons: entries 0 to 4 lose the lock
                // even if earlier ones were skipped.
                if (i < 5)
                {
                    go.transform.FindChild("LockButton").gameObject.SetActive(false);
                }
                foreach (string item in ManagerMatch.unlockedIconList)
                {
                    if (item == go.GetComponent<Image>().sprite.name)
                    {
                        go.transform.FindChild("LockButton").gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads num from the last InstantiateIcon run, so hatList must hold that index; LockButton is
    /// left as in the template.
    /// </summary>
    public static void InstanHat(GameObject hatGameObject)
    {
        icon = hatGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = hatGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
                GameObject go = Instantiate(icon);
                go.SetActive(true);
                go.transform.SetParent(iconContainer.transform);
                go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);


                Image image = go.GetComponent<Image>();
                string path = "Icon/" + "Icon1000904";
                image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

                Text iconText = go.transform.FindChild("Text").GetComponent<Text>();
                iconText.text = hatList[num].name;

                HatIcon hatIcon = go.GetComponent<HatIcon>();
                hatIcon.hatNo = hatList[num].no;
                
                hatIconList.Add(go);
    }
}
