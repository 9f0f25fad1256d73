/*
 * Makes one makeup icon a toggle that dresses the player: each change first updates the player's
 * makeup pieces, then the selection mark on the icons. Both steps find the entry whose no equals
 * makeupNo in ManagerMakeup.makeupList. The pieces come from managerPlayer's three lists, matched
 * by GameObject name, and the marks from ManagerMakeup.makeupIconList, matched by sprite name. The
 * state to apply is read from toggle.isOn, so the handler depends on Start having stored the
 * toggle.
 */
using UnityEngine;
using UnityEngine.UI;

public class MakeupIcon : MonoBehaviour
{
    public int makeupNo;
    public ManagerPlayer managerPlayer;

    /// <summary>
    /// Null until Start runs; the Toggle must be on this same GameObject.
    /// </summary>
    Toggle toggle;

    // Use this for initialization
    void Start()
    {
        toggle = transform.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    /// <summary>
    /// arg0 goes unused; the callees read toggle.isOn, which already holds the new value when the
    /// event fires.
    /// </summary>
    void OnToggleValueChanged(bool arg0)
    {
        ChangeMakeup(makeupNo);
        UpdateIconState(makeupNo);
    }

    /// <summary>
    /// Shows the pieces named like the chosen makeup and hides all others; each list is matched
    /// against its own resource.
    /// </summary>
    public void ChangeMakeup(int matchNo)
    {
        // Runs for every entry numbered matchNo; each pass resets all three lists, so among
        // duplicate numbers the last one decides. An unknown number changes nothing.
        for (int i = 0; i < ManagerMakeup.makeupList.Count; i++)
        {
            if (ManagerMakeup.makeupList[i].no == matchNo)
            {
                for (int j = 0; j < managerPlayer.makeupRes1List.Count; j++)
                {
                    if (ManagerMakeup.makeupList[i].res1 == managerPlayer.makeupRes1List[j].name)
                    {
                        // Turning the toggle off hides even the matching piece, so no makeup from
                        // this list stays shown. Example: res1 is B and the list holds A and B; on
                        // gives A off and B on, off gives both off.
                        if (toggle.isOn)
                        {
                            managerPlayer.makeupRes1List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.makeupRes1List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.makeupRes1List[j].SetActive(false);
                    }
                }
                for (int j = 0; j < managerPlayer.makeupRes2List.Count; j++)
                {
                    if (ManagerMakeup.makeupList[i].res2 == managerPlayer.makeupRes2List[j].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.makeupRes2List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.makeupRes2List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.makeupRes2List[j].SetActive(false);
                    }
                }
                for (int j = 0; j < managerPlayer.makeupRes3List.Count; j++)
                {
                    if (ManagerMakeup.makeupList[i].res3 == managerPlayer.makeupRes3List[j].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.makeupRes3List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.makeupRes3List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.makeupRes3List[j].SetActive(false);
                    }
                }
            }
        }
    }

    void UpdateIconState(int matchNo)
    {
        for (int i = 0; i < ManagerMakeup.makeupList.Count; i++)
        {
            if (ManagerMakeup.makeupList[i].no == matchNo)
            {
                for (int j = 0; j < ManagerMakeup.makeupIconList.Count; j++)
                {
                    // The icon is found through its sprite's name, so each icon in the list must
                    // have a sprite; a fixed-sprite icon is marked only if some entry's icon
                    // equals that name.
                    if (ManagerMakeup.makeupList[i].icon == ManagerMakeup.makeupIconList[j].GetComponent<Image>().sprite.name)
                    {

                        if (toggle.isOn)
                        {
                            // The child named Image is the mark and must exist under every icon.
                            ManagerMakeup.makeupIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerMakeup.makeupIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerMakeup.makeupIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
