/*
 * Builds the shirt icon list from the template Icon under ScrollRect/IconContainer and keeps the
 * static shirt data. InstantiateIcon runs through shirtList and hides entries gated by
 * levelList[8].starMatchList until PlayerPrefs holds a nonzero value under their res1. It clones
 * and labels an icon for the rest and hands each clone its shirtNo. InstanShirt later adds one
 * clone with a fixed sprite for the entry at num, the last gated index.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shirt;
using Assets.Scripts;
using UnityEngine.UI;

public class ManagerShirt : MonoBehaviour
{
    public static List<Shirt> shirtList = new List<Shirt>();
    public static List<GameObject> shirtIconList = new List<GameObject>();
    public static GameObject icon, iconContainer;

    /// <summary>
    /// Index of the last gated shirt; static, so it outlives a call and stays 0 when nothing
    /// matched.
    /// </summary>
    static int num = 0;

    public static void InstantiateIcon(GameObject shirtGameObject)
    {
        icon = shirtGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = shirtGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;

        for (int i = 0; i < shirtList.Count; i++)
        {
            bool isShow = true;
            // Checks every listed string, so num ends at this i when res1 appears even once.
            foreach (string item in LevelTableParse.levelList[8].starMatchList)
            {
                if (shirtList[i].res1 == item)
                {
                    // The PlayerPrefs key is the res1 string itself.
                    if (PlayerPrefs.HasKey(shirtList[i].res1))
                    {
                        int value = PlayerPrefs.GetInt(shirtList[i].res1);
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
                        // An unseen key hides the entry and writes 0 right away, saving it so the
                        // next build reads it.
                        isShow = false;
                        PlayerPrefs.SetInt(shirtList[i].res1, 0);
                        PlayerPrefs.Save();
                    }
                    num = i;
                }
            }
            if (isShow)
            {
                GameObject go = Instantiate(icon);
                go.SetActive(true);
                go.transform.SetParent(iconContainer.transform);
                go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                // These resets undo the transform carried over by SetParent, which keeps world
                // space by default.
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                Image image = go.GetComponent<Image>();
                string path = "Icon/" + shirtList[i].icon;
                image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

                Text iconText = go.transform.FindChild("Text").GetComponent<Text>();
                iconText.text = shirtList[i].name;

                ShirtIcon shirtIcon = go.GetComponent<ShirtIcon>();
                shirtIcon.shirtNo = shirtList[i].no;
                shirtIconList.Add(go);

                // Shirts at list positions 0 to 3 have their lock hidden, even if an earlier entry
                // was skipped.
                if (i < 4)
                {
                    go.transform.FindChild("LockButton").gameObject.SetActive(false);
                }
                // Also hidden when the clone's sprite name appears in the unlocked list; each
                // further match just repeats the same hide.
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

    public static void InstanShirt(GameObject shirtGameObject)
    {
        icon = shirtGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = shirtGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
                GameObject go = Instantiate(icon);
                go.SetActive(true);
                go.transform.SetParent(iconContainer.transform);
                go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                Image image = go.GetComponent<Image>();
                string path = "Icon/" + "Icon1000905";
                image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

                Text iconText = go.transform.FindChild("Text").GetComponent<Text>();
                // num needs to be a valid index, so shirtList must not be empty; only the label
                // and shirtNo come from that entry.
                iconText.text = shirtList[num].name;

                ShirtIcon shirtIcon = go.GetComponent<ShirtIcon>();
                shirtIcon.shirtNo = shirtList[num].no;

                shirtIconList.Add(go);
    }
}
