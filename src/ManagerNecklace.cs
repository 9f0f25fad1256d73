/*
 * Creates the necklace icons in the scroll list and holds the static lists NecklaceIcon reads.
 * InstantiateIcon clones the template once for each necklaceList entry that passes the gate: an
 * entry whose res1 is in levelList[8].starMatchList needs a nonzero PlayerPrefs value under that
 * res1. Each clone gets sprite, label and necklaceNo, joins necklaceIconList and may have its
 * LockButton hidden. _num records the last gated index for InstanNecklace, which adds one more
 * clone.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Necklace;
using Assets.Scripts;
using UnityEngine.UI;


public class ManagerNecklace : MonoBehaviour
{
    public static List<Necklace> necklaceList = new List<Necklace>();
    public static List<GameObject> necklaceIconList = new List<GameObject>();
    public static GameObject icon, iconContainer;

    /// <summary>
    /// Last index whose res1 was in the star list; static, so it carries over between calls and
    /// starts at 0.
    /// </summary>
    static int _num;

    public static void InstantiateIcon(GameObject necklaceGameObject)
    {
        icon = necklaceGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = necklaceGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
        
        for (int i = 0; i < necklaceList.Count; i++)
        {
            bool isShow = true;
            // Indexing levelList at 8 needs at least nine parsed levels.
            foreach (string item in LevelTableParse.levelList[8].starMatchList)
            {
                if (necklaceList[i].res1 == item)
                {
                    if (PlayerPrefs.HasKey(necklaceList[i].res1))
                    {
                        int value = PlayerPrefs.GetInt(necklaceList[i].res1);
                        if (value == 0)
                        {
                            // Only 0 hides; a stored 1 or other value keeps the entry.
                            isShow = false;
                        }
                        else if (value == 1)
                        {

                        }
                    }
                    else
                    {
                        isShow = false;
                        // A missing key hides the entry and writes 0, which keeps it hidden on
                        // later runs until the value changes.
                        PlayerPrefs.SetInt(necklaceList[i].res1, 0);
                        PlayerPrefs.Save();
                    }
                    _num = i;
                }
            }
            if (isShow)
            {
                GameObject go = Instantiate(icon);
                go.SetActive(true);
                go.transform.SetParent(iconContainer.transform);
                // World position is kept by SetParent, so rotation and scale are zeroed and set to
                // one in local space.
                go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                Image image = go.GetComponent<Image>();
                string path = "Icon/" + necklaceList[i].icon;
                image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

                Text iconText = go.transform.FindChild("Text").GetComponent<Text>();
                iconText.text = necklaceList[i].name;

                NecklaceIcon necklaceIcon = go.GetComponent<NecklaceIcon>();
                necklaceIcon.necklaceNo = necklaceList[i].no;
                necklaceIconList.Add(go);

                // Indices 0 to 3 of necklaceList start unlocked, counted in the source list, not
                // among shown icons.
                if (i < 4)
                {
                    go.transform.FindChild("LockButton").gameObject.SetActive(false);
                }
                foreach (string item in ManagerMatch.unlockedIconList)
                {
                    // Matching uses the loaded sprite's name, so the sprite must exist; any entry
                    // equal to it hides the lock.
                    if (item == go.GetComponent<Image>().sprite.name)
                    {
                        go.transform.FindChild("LockButton").gameObject.SetActive(false);
                    }
                }
            }
        }
    }

    public static void InstanNecklace(GameObject necklaceGameObject)
    {
        icon = necklaceGameObject.transform.FindChild("ScrollRect/IconContainer/Icon").gameObject;
        iconContainer = necklaceGameObject.transform.FindChild("ScrollRect/IconContainer").gameObject;
                GameObject go = Instantiate(icon);
                go.SetActive(true);
                go.transform.SetParent(iconContainer.transform);
                go.GetComponent<RectTransform>().localEulerAngles = new Vector3(0, 0, 0);
                go.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

                Image image = go.GetComponent<Image>();
                string path = "Icon/" + "Icon1000901";
                image.sprite = Resources.Load(path, typeof(Sprite)) as Sprite;

                Text iconText = go.transform.FindChild("Text").GetComponent<Text>();
                // Label and number come from the entry at _num; the lock state is left as the
                // template had it.
                iconText.text = necklaceList[_num].name;
                NecklaceIcon necklaceIcon = go.GetComponent<NecklaceIcon>();
                necklaceIcon.necklaceNo = necklaceList[_num].no;

                necklaceIconList.Add(go);
    }
}
