/*
 * Puts one dress on the player or takes it off when its UI toggle changes. Start hooks the toggle,
 * and each change calls ChangeDress and then UpdateIconState with dressNo. Both look up the entry
 * with that number in ManagerDress.dressList and read toggle.isOn. ChangeDress sets
 * managerPlayer's three dress object lists so that only the objects named by the entry's res1,
 * res2 and res3 are active while the toggle is on, then calls two managerPlayer checks.
 * UpdateIconState does the same for each dress icon's child Image marker.
 */
using UnityEngine;

public class DressIcon : MonoBehaviour {
   

    /// <summary>
    /// Matched against Dress.no; ManagerDress.InstantiateIcon and InstanDress set it on each cloned
    /// icon.
    /// </summary>
    public int dressNo;

    public ManagerPlayer managerPlayer;

    private UnityEngine.UI.Toggle toggle;
    // Use this for initialization
    void Start()
    {
        // The Toggle must sit on this same object, and Start must have run before any value change
        // reaches the handler.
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
        // arg0 goes unused because both calls read toggle.isOn, which already holds the new value
        // when the event fires.
        ChangeDress(dressNo);

        UpdateIconState(dressNo);
    }

    //------改变裙装------
    public void ChangeDress(int matchNo)
    {

        //版头Checked时，显示版头
        for (int i = 0; i < ManagerDress.dressList.Count; i++)
        {
            // Every entry with this number is applied in list order, so if numbers are duplicated,
            // the last matching entry decides which objects stay on.
            if (ManagerDress.dressList[i].no == matchNo)
            {
                // Every object in the list is set: the one named res1 follows the toggle and the
                // rest turn off. With objects A and B and res1 set to A, toggling on leaves A on
                // and B off; toggling off leaves both off.
                for (int j = 0; j < managerPlayer.dressRes1List.Count; j++)
                {
                    if (ManagerDress.dressList[i].res1 == managerPlayer.dressRes1List[j].name)
                    {
                        if (toggle.isOn == true)
                        {
                            managerPlayer.dressRes1List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.dressRes1List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.dressRes1List[j].SetActive(false);
                    }
                }


            }
        }
        //版心checked时，显示版心
        for (int i = 0; i < ManagerDress.dressList.Count; i++)
        {
            if (ManagerDress.dressList[i].no == matchNo)
            {

                for (int j = 0; j < managerPlayer.dressRes2List.Count; j++)
                {
                    if (ManagerDress.dressList[i].res2 == managerPlayer.dressRes2List[j].name)
                    {

                        if (toggle.isOn)
                        {
                            managerPlayer.dressRes2List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.dressRes2List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.dressRes2List[j].SetActive(false);
                    }
                }


            }
        }
        //版饰
        for (int i = 0; i < ManagerDress.dressList.Count; i++)
        {
            if (ManagerDress.dressList[i].no == matchNo)
            {

                for (int j = 0; j < managerPlayer.dressRes3List.Count; j++)
                {
                    if (ManagerDress.dressList[i].res3 == managerPlayer.dressRes3List[j].name)
                    {

                        if (toggle.isOn)
                        {
                            managerPlayer.dressRes3List[j].SetActive(true);

                        }
                        else
                        {
                            managerPlayer.dressRes3List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.dressRes3List[j].SetActive(false);
                    }
                }


            }
        }

        

        // Both calls run after all three passes, and they run even when no entry has matchNo.
        managerPlayer.isDisplayPajamas();
        managerPlayer.isHideShirtBot();
    }
    //---------控制图标显示-----
    private void UpdateIconState(int matchNo)
    {
        for (int i = 0; i < ManagerDress.dressList.Count; i++)
        {
            if (ManagerDress.dressList[i].no == matchNo)
            {
                for (int j = 0; j < ManagerDress.dressIconList.Count; j++)
                {
                    // Icons are matched by sprite name, so Dress.icon must equal the name of the
                    // sprite loaded from "Icon/" plus that value.
                    if (ManagerDress.dressList[i].icon == ManagerDress.dressIconList[j].GetComponent<UnityEngine.UI.Image>().sprite.name)
                    {

                        if (toggle.isOn)
                        {
                            ManagerDress.dressIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerDress.dressIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerDress.dressIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
