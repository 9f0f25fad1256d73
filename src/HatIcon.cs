/*
 * Turns one hat icon into an on/off switch: when its Toggle changes, the chosen hat's pieces on
 * the player are shown or hidden and the selection mark among the hat icons follows. The hat is
 * looked up by hatNo in the static ManagerHat.hatList. Its res names are matched against
 * managerPlayer's three piece lists by GameObject name, and its icon name against the sprites in
 * ManagerHat.hatIconList. ChangeHat runs before UpdateIconState, and both read the stored toggle,
 * so Start must have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class HatIcon : MonoBehaviour
{
    public int hatNo;
    public ManagerPlayer managerPlayer;

    /// <summary>
    /// Assigned in Start and read by both update methods.
    /// </summary>
    Toggle toggle;

    // Use this for initialization
    void Start()
    {
        toggle = transform.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool arg0)
    {
        ChangeHat(hatNo);
        UpdateIconState(hatNo);
    }

    public void ChangeHat(int matchNo)
    {
        // Each entry whose no equals matchNo is processed, without an early exit; since every pass
        // sets every piece, the last duplicate wins, and no match leaves the player as it was.
        for (int i = 0; i < ManagerHat.hatList.Count; i++)
        {
            if (ManagerHat.hatList[i].no == matchNo)
            {

                for (int j = 0; j < managerPlayer.hatRes1List.Count; j++)
                {
                    // Exactly the piece named res1 follows the toggle, and all others go dark.
                    // Example: res1 is A and the list holds A and B; on shows A and hides B, off
                    // hides both.
                    if (ManagerHat.hatList[i].res1 == managerPlayer.hatRes1List[j].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.hatRes1List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.hatRes1List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.hatRes1List[j].SetActive(false);
                    }
                }
                // res2 and res3 repeat the rule, each against its own list.
                for (int j = 0; j < managerPlayer.hatRes2List.Count; j++)
                {
                    if (ManagerHat.hatList[i].res2 == managerPlayer.hatRes2List[j].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.hatRes2List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.hatRes2List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.hatRes2List[j].SetActive(false);
                    }
                }
                for (int j = 0; j < managerPlayer.hatRes3List.Count; j++)
                {
                    if (ManagerHat.hatList[i].res3 == managerPlayer.hatRes3List[j].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.hatRes3List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.hatRes3List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.hatRes3List[j].SetActive(false);
                    }
                }

            }
        }
    }

    /// <summary>
    /// Moves the selection mark to this hat's icon while the toggle is on.
    /// </summary>
    void UpdateIconState(int matchNo)
    {
        for (int i = 0; i < ManagerHat.hatList.Count; i++)
        {
            if (ManagerHat.hatList[i].no == matchNo)
            {
                for (int j = 0; j < ManagerHat.hatIconList.Count; j++)
                {
                    // Icons are matched by sprite name, not by number, so each icon sharing this
                    // hat's icon name gets the same state; every icon needs a sprite for this
                    // read.
                    if (ManagerHat.hatList[i].icon == ManagerHat.hatIconList[j].GetComponent<Image>().sprite.name)
                    {
                        if (toggle.isOn)
                        {
                            ManagerHat.hatIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerHat.hatIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerHat.hatIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
