/*
 * Fills the makeup scroll list with icon clones and keeps the static data MakeupIcon works on.
 * InstantiateIcon first locates the template and container. For each makeupList entry it then
 * decides from levelList[8].starMatchList and PlayerPrefs whether the entry is shown, clones and
 * labels an icon for it, and sets makeupNo so the clone can find its entry again. InstanMakeup
 * adds a single extra clone for the entry at _num, left there by the last InstantiateIcon run.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Makeup;
using Assets.Scripts;
using UnityEngine.UI;

public class ManagerMakeup : MonoBehaviour
{
    public static List<Makeup> makeupList = new List<Makeup>();
    public static List<GameObject> makeupIconList = new List<GameObject>();
    public static GameObject icon, iconContainer;

   /// <summary>
   /// Index of the last makeup gated by the star list, read by InstanMakeup; 0 if none matched.
   /// </summary>
   static int _num;

    public static void InstantiateIcon(GameObject makeupGameObject)
    {
        icon = makeupGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = makeupGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;

        for (int i = 0; i < makeupList.Count; i++)
        {
            bool isShow = true;
            // An entry is gated only if its res1 equals one of the listed strings; duplicates in
            // the list repeat the same check.
            foreach (string item in LevelTableParse.levelList[8].starMatchList)
            {
                if (makeupList[i].res1 == item)
                {
                    if (PlayerPrefs.HasKey(makeupList[i].res1))
                    {
                        int value = PlayerPrefs.GetInt(makeupList[i].res1);
                        // A stored 0 hides the entry; 1 and any other nonzero value leave it
                        // visible.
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
                        // Without a stored value the entry is hidden and 0 is written and saved at
                        // once, so the next run finds the key.
                        isShow = false;
                        PlayerPrefs.SetInt(makeupList[i].res1, 0);
                        PlayerPrefs.Save();
                    }

                    _num = i;
                }
            }
            if (isShow)
            {
                GameObject go = Instantiate(icon);
                // The clone is activated itself, whatever the template's active state.
                go.SetActive(true);
                go.transform.SetParent(iconContainer.transform);
                go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                Image image = go.GetComponent<Image>();
                string path = "Icon/" + makeupList[i].icon;
                // Resources.Load with typeof(Sprite) returns null if no sprite sits at Icon/ plus
                // the entry's icon name; the later sprite.name read needs one.
                image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

                Text iconText = go.transform.FindChild("Text").GetComponent<Text>();
                iconText.text = makeupList[i].name;

                MakeupIcon makeupIcon = go.GetComponent<MakeupIcon>();
                makeupIcon.makeupNo = makeupList[i].no;
                makeupIconList.Add(go);

                // Only index 0 of makeupList is unlocked by position; the rest depend on the
                // unlocked list below.
                if (i < 1)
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

    public static void InstanMakeup(GameObject makeupGameObject)
    {
        icon = makeupGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = makeupGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
                GameObject go = Instantiate(icon);
                go.SetActive(true);
                go.transform.SetParent(iconContainer.transform);
                go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                Image image = go.GetComponent<Image>();
                string path = "Icon/" + "Icon1000901";
                image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

                Text iconText = go.transform.FindChild("Text").GetComponent<Text>();
                // _num must be a valid index, so makeupList may not be empty; the sprite path
                // above is fixed and does not come from this entry.
                iconText.text = makeupList[_num].name;
                MakeupIcon makeupIcon = go.GetComponent<MakeupIcon>();
                makeupIcon.makeupNo = makeupList[_num].no;
                
                makeupIconList.Add(go);
    }
}
