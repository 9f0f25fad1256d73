/*
 * Equips one hairstyle on the player or removes it when its UI toggle changes. Start hooks the
 * toggle, and each change calls ChangeMatch and then UpdateIconState with hairNo; both look up the
 * entry with that number in ManagerHair.hairList. ChangeMatch walks managerPlayer's three hair
 * object lists and leaves active only the objects named by the entry's res1, res2 and res3, and
 * only while the toggle is on. UpdateIconState shows the child Image marker only on the icon whose
 * sprite name equals the entry's icon. If no entry has the number, nothing changes.
 */
using UnityEngine;
using Assets.Scripts.PanelMatch.TenKinds;

public class HairIcon : MonoBehaviour {
   

    //记录发版号
    public int hairNo;
    //播放者gameobject
    public ManagerPlayer managerPlayer;
    //图标自身显示状态
    private UnityEngine.UI.Toggle toggle;

    void Start()
    {
        // A Toggle is required on this object, and Start has to run before the first value change,
        // since the handler reads toggle.
        toggle = transform.GetComponent<UnityEngine.UI.Toggle>();
        //图标注册OnValueChanged事件
        toggle.onValueChanged.AddListener(delegate(bool flag)
        {
            OnToggleValueChanged(flag);
        }
        );
    }
    private void OnToggleValueChanged(bool arg0)
    {
        // The bool argument is ignored; both calls read toggle.isOn, which already holds the new
        // value.
        ChangeMatch(hairNo);

        UpdateIconState(hairNo);
    }

    //------装上发型------
    public void ChangeMatch(int matchNo)
    {

       
        //版头Checked时，显示版头
        for (int i = 0; i < ManagerHair.hairList.Count; i++)
        {
            if (ManagerHair.hairList[i].no == matchNo)
            {
                // Every object in the list gets a state, so switching to a new hairstyle hides the
                // one shown before. With objects A and B and res1 set to B, turning on gives A off
                // and B on.
                for (int j = 0; j < managerPlayer.hairRes1List.Count; j++)
                {
                    if (ManagerHair.hairList[i].res1 == managerPlayer.hairRes1List[j].name)
                    {
                        if (toggle.isOn == true)
                        {
                            managerPlayer.hairRes1List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.hairRes1List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.hairRes1List[j].SetActive(false);
                    }
                }


            }
        }
        //版心checked时，显示版心
        for (int i = 0; i < ManagerHair.hairList.Count; i++)
        {
            if (ManagerHair.hairList[i].no == matchNo)
            {

                // The same rule applies for res2. An entry whose res2 names no object just turns
                // every object in this list off.
                for (int j = 0; j < managerPlayer.hairRes2List.Count; j++)
                {
                    if (ManagerHair.hairList[i].res2 == managerPlayer.hairRes2List[j].name)
                    {

                        if (toggle.isOn)
                        {
                            managerPlayer.hairRes2List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.hairRes2List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.hairRes2List[j].SetActive(false);
                    }
                }


            }
        }
        //版饰
        for (int i = 0; i < ManagerHair.hairList.Count; i++)
        {
            if (ManagerHair.hairList[i].no == matchNo)
            {

                for (int j = 0; j < managerPlayer.hairRes3List.Count; j++)
                {
                    if (ManagerHair.hairList[i].res3 == managerPlayer.hairRes3List[j].name)
                    {

                        if (toggle.isOn)
                        {
                            managerPlayer.hairRes3List[j].SetActive(true);

                        }
                        else
                        {
                            managerPlayer.hairRes3List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.hairRes3List[j].SetActive(false);
                    }
                }


            }
        }
        

    }

    //---------更新Icon选中状态----------
    private void UpdateIconState(int matchNo)
    {
        for (int i = 0; i < ManagerHair.hairList.Count; i++)
        {
            if (ManagerHair.hairList[i].no == matchNo)
            {
                // Every icon is walked, so the marker moves from the old choice to this one;
                // turning the toggle off clears all markers.
                for (int j = 0; j < ManagerHair.hairIconList.Count; j++)
                {
                    if (ManagerHair.hairList[i].icon == ManagerHair.hairIconList[j].GetComponent<UnityEngine.UI.Image>().sprite.name)
                    {
                        Debug.Log("");
                        if (toggle.isOn == true)
                        {
                            ManagerHair.hairIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerHair.hairIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerHair.hairIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
