/*
 * Equips one handheld item on the player or removes it when its UI toggle changes, and shows or
 * hides the player's bare hand to match. Start hooks the toggle, and each change calls
 * ChangeHandheld and then UpdateIconState with handheldNo; both find the entry with that number in
 * ManagerHandheld.handheldList. ChangeHandheld leaves active, across managerPlayer's three
 * handheld object lists, only the objects named by the entry's res1, res2 and res3 while the
 * toggle is on, then sets managerPlayer.hand from the first list. UpdateIconState shows the child
 * Image marker only on the icon whose sprite name equals the entry's icon.
 */
using UnityEngine;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Handheld;

public class HandheldIcon : MonoBehaviour {



    //记录手持物编号
    public int handheldNo;
    //播放者gameobject
    public ManagerPlayer managerPlayer;
    //图标自身显示状态
    private UnityEngine.UI.Toggle toggle;

    // Use this for initialization
    void Start()
    {
        // A Toggle is needed on this object. The handler reads this field, so Start must run
        // before the first change.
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
        // ChangeHandheld runs first, though the marker update does not depend on it. Both read
        // toggle.isOn rather than the unused bool.
        ChangeHandheld(handheldNo);

        UpdateIconState(handheldNo);
    }

    //------装上手持物------
    public void ChangeHandheld(int matchNo)
    {
        //版头Checked时，显示版头
        for (int i = 0; i < ManagerHandheld.handheldList.Count; i++)
        {
            if (ManagerHandheld.handheldList[i].no == matchNo)
            {
                // Each object is set: one whose name equals res1 follows the toggle and any other
                // is turned off, so the previously held item is hidden.
                for (int j = 0; j < managerPlayer.handheldRes1List.Count; j++)
                {
                    if (ManagerHandheld.handheldList[i].res1 == managerPlayer.handheldRes1List[j].name)
                    {
                        if (toggle.isOn == true)
                        {
                            managerPlayer.handheldRes1List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.handheldRes1List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.handheldRes1List[j].SetActive(false);
                    }
                }


            }
        }
        //版心checked时，显示版心
        for (int i = 0; i < ManagerHandheld.handheldList.Count; i++)
        {
            if (ManagerHandheld.handheldList[i].no == matchNo)
            {

                for (int j = 0; j < managerPlayer.handheldRes2List.Count; j++)
                {
                    if (ManagerHandheld.handheldList[i].res2 == managerPlayer.handheldRes2List[j].name)
                    {

                        if (toggle.isOn == true)
                        {
                            managerPlayer.handheldRes2List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.handheldRes2List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.handheldRes2List[j].SetActive(false);
                    }
                }


            }
        }
        //版饰
        for (int i = 0; i < ManagerHandheld.handheldList.Count; i++)
        {
            if (ManagerHandheld.handheldList[i].no == matchNo)
            {

                for (int j = 0; j < managerPlayer.handheldRes3List.Count; j++)
                {
                    if (ManagerHandheld.handheldList[i].res3 == managerPlayer.handheldRes3List[j].name)
                    {

                        if (toggle.isOn == true)
                        {
                            managerPlayer.handheldRes3List[j].SetActive(true);

                        }
                        else
                        {
                            managerPlayer.handheldRes3List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.handheldRes3List[j].SetActive(false);
                    }
                }


            }
        }



        // flag ends true if any object in handheldRes1List is active after the passes;
        // handheldRes2List and handheldRes3List are not checked.
        bool flag = false;
        for (int j = 0; j < managerPlayer.handheldRes1List.Count; j++)
        {
            if (managerPlayer.handheldRes1List[j].activeSelf == true)
            {
                flag = true;
            }

        }

        // For example, toggling on an item whose res1 names an object leaves that object active,
        // so flag is true and the hand is hidden. Toggling off turns every res1 object off, so the
        // hand is shown again.
        if (flag == true)
        {
            managerPlayer.hand.SetActive(false);
        }
        else
        {
            managerPlayer.hand.SetActive(true);
        }

    }

    //---------更新Icon选中状态----------
    private void UpdateIconState(int matchNo)
    {
        for (int i = 0; i < ManagerHandheld.handheldList.Count; i++)
        {
            if (ManagerHandheld.handheldList[i].no == matchNo)
            {
                for (int j = 0; j < ManagerHandheld.handheldIconList.Count; j++)
                {
                    // Icons are found by sprite name, so Handheld.icon must equal the name of the
                    // sprite ManagerHandheld loaded from "Icon/" plus that value.
                    if (ManagerHandheld.handheldList[i].icon == ManagerHandheld.handheldIconList[j].GetComponent<UnityEngine.UI.Image>().sprite.name)
                    {

                        if (toggle.isOn == true)
                        {
                            ManagerHandheld.handheldIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerHandheld.handheldIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerHandheld.handheldIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
