/*
 * Links one necklace icon's Toggle to the player model. On each change, the necklace numbered
 * necklaceNo is looked up in ManagerNecklace.necklaceList, and its res1 to res3 names pick the
 * pieces in managerPlayer's three lists to show or hide. Its icon name picks which entries of
 * ManagerNecklace.necklaceIconList carry the selection mark. The pieces are updated before the
 * marks, and both read toggle.isOn, so the toggle stored in Start is required.
 */
using UnityEngine;
using UnityEngine.UI;

public class NecklaceIcon : MonoBehaviour
{
    public int necklaceNo;
    public ManagerPlayer managerPlayer;

    Toggle toggle;
    // Use this for initialization
    void Start()
    {
        // The Toggle is taken from this GameObject, and the listener fires on both check and
        // uncheck.
        toggle = transform.GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }

    void OnToggleValueChanged(bool arg0)
    {
        ChangeNecklace(necklaceNo);
        UpdateIconState(necklaceNo);
    }

    public void ChangeNecklace(int matchNo)
    {
        // No break: each entry with this number is applied in turn, and since each pass sets every
        // piece, the last one wins; an unknown number does nothing.
        for (int i = 0; i < ManagerNecklace.necklaceList.Count; i++)
        {
            if (ManagerNecklace.necklaceList[i].no == matchNo)
            {
                for (int j = 0; j < managerPlayer.necklaceRes1List.Count; j++)
                {
                    // The piece named res1 takes the toggle's state, and the rest are hidden.
                    // Example: res1 is N2 and the list holds N1, N2, N3; toggled on leaves only N2
                    // visible, off hides all three.
                    if (ManagerNecklace.necklaceList[i].res1 == managerPlayer.necklaceRes1List[j].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.necklaceRes1List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.necklaceRes1List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.necklaceRes1List[j].SetActive(false);
                    }
                }
                // Same rule for res2, then res3, each against its own list.
                for (int j = 0; j < managerPlayer.necklaceRes2List.Count; j++)
                {
                    if (ManagerNecklace.necklaceList[i].res2 == managerPlayer.necklaceRes2List[j].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.necklaceRes2List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.necklaceRes2List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.necklaceRes2List[j].SetActive(false);
                    }
                }
                for (int j = 0; j < managerPlayer.necklaceRes3List.Count; j++)
                {
                    if (ManagerNecklace.necklaceList[i].res3 == managerPlayer.necklaceRes3List[j].name)
                    {
                        if (toggle.isOn)
                        {
                            managerPlayer.necklaceRes3List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.necklaceRes3List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.necklaceRes3List[j].SetActive(false);
                    }
                }
            }
        }
    }

    void UpdateIconState(int matchNo)
    {
        for (int i = 0; i < ManagerNecklace.necklaceList.Count; i++)
        {
            if (ManagerNecklace.necklaceList[i].no == matchNo)
            {
                for (int j = 0; j < ManagerNecklace.necklaceIconList.Count; j++)
                {
                    // Icons match through the sprite name, so each icon must have a sprite, and
                    // all icons sharing this name follow the toggle.
                    if (ManagerNecklace.necklaceList[i].icon == ManagerNecklace.necklaceIconList[j].GetComponent<Image>().sprite.name)
                    {

                        // Off hides the mark here too, so after unchecking no icon in the list is
                        // marked.
                        if (toggle.isOn)
                        {
                            ManagerNecklace.necklaceIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerNecklace.necklaceIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerNecklace.necklaceIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
