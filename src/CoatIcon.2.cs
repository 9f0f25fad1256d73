using UnityEngine;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Coat;

/// <summary>
/// Toggle on a coat icon; it shows or hides the coat model parts on managerPlayer.
/// </summary>
public class CoatIcon : MonoBehaviour
{


    //记录版头号
    public int coatNo;
    //播放者gameobject
    public ManagerPlayer managerPlayer;
    //图标自身显示状态
    private UnityEngine.UI.Toggle toggle;

    void Start()
    {
        // Requires a Toggle on the same object. managerPlayer must be assigned before any toggle
        // event fires.
        toggle = transform.GetComponent<UnityEngine.UI.Toggle>();
        //图标注册OnValueChanged事件
        toggle.onValueChanged.AddListener(delegate(bool flag) 
        {
            OnToggleValueChanged(flag);        
        }
        );       
    }
    /// <summary>
    /// Parts are updated first, then the selection marks. The arg0 value is unused because
    /// toggle.isOn is read directly.
    /// </summary>
    private void OnToggleValueChanged(bool arg0)
    {
        ChangeCoat(coatNo);

        UpdateIconState(coatNo);
    }

    //------装上版头------
    public void ChangeCoat(int matchNo)
    {

        //版头Checked时，显示版头
        for (int i = 0; i < ManagerCoat.coatList.Count; i++)
        {
            // Matching is by no, so duplicate numbers would run the loop for each one.
            if (ManagerCoat.coatList[i].no == matchNo)
            {
                for (int j = 0; j < managerPlayer.coatRes1List.Count; j++)
                {
                    // Model parts are matched by GameObject name. Every part not matching this
                    // coat is hidden, so at most one res1 part stays visible.
                    if (ManagerCoat.coatList[i].res1 == managerPlayer.coatRes1List[j].name)
                    {
                        if (toggle.isOn == true)
                        {
                            managerPlayer.coatRes1List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.coatRes1List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        // Runs even while turning on, so selecting a coat hides all others.
                        managerPlayer.coatRes1List[j].SetActive(false);
                    }
                }


            }
        }
        //版心checked时，显示版心
        for (int i = 0; i < ManagerCoat.coatList.Count; i++)
        {
            if (ManagerCoat.coatList[i].no == matchNo)
            {

                for (int j = 0; j < managerPlayer.coatRes2List.Count; j++)
                {
                    if (ManagerCoat.coatList[i].res2 == managerPlayer.coatRes2List[j].name)
                    {

                        if (toggle.isOn == true)
                        {
                            managerPlayer.coatRes2List[j].SetActive(true);
                        }
                        else
                        {
                            managerPlayer.coatRes2List[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.coatRes2List[j].SetActive(false);
                    }
                }


            }
        }
        //版饰
        for (int i = 0; i < ManagerCoat.coatList.Count; i++)
        {
            if (ManagerCoat.coatList[i].no == matchNo)
            {

                for (int j = 0; j < managerPlayer.decorationResList.Count; j++)
                {
                    if (ManagerCoat.coatList[i].res3 == managerPlayer.decorationResList[j].name)
                    {

                        if (toggle.isOn == true)
                        {
                            managerPlayer.decorationResList[j].SetActive(true);

                        }
                        else
                        {
                            managerPlayer.decorationResList[j].SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.decorationResList[j].SetActive(false);
                    }
                }


            }
        }
        //版衬
        for (int i = 0; i < ManagerCoat.coatList.Count; i++)
        {
            if (ManagerCoat.coatList[i].no == matchNo)
            {

                // biasResList elements are components, so their gameObject is toggled.
                for (int j = 0; j < managerPlayer.biasResList.Count; j++)
                {
                    // Uses res4, a field the shown Dress/Hair/Handheld classes lack.
                    if (ManagerCoat.coatList[i].res4 == managerPlayer.biasResList[j].name)
                    {

                        if (toggle.isOn == true)
                        {
                            managerPlayer.biasResList[j].gameObject.SetActive(true);

                        }
                        else
                        {
                            managerPlayer.biasResList[j].gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        managerPlayer.biasResList[j].gameObject.SetActive(false);
                    }
                }


            }
        }

    }

    //---------更新Icon选中状态----------
    private void UpdateIconState(int matchNo) 
    {
        for (int i = 0; i < ManagerCoat.coatList.Count; i++)
        {
            if (ManagerCoat.coatList[i].no == matchNo)
            {
                for (int j = 0; j < ManagerCoat.coatIconList.Count; j++)
                {
                    // Icons are matched by sprite name against coat.icon. Every other icon's
                    // "Image" check mark is cleared.
                    if (ManagerCoat.coatList[i].icon == ManagerCoat.coatIconList[j].GetComponent<UnityEngine.UI.Image>().sprite.name)
                    {

                        if (toggle.isOn == true)
                        {
                            ManagerCoat.coatIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerCoat.coatIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerCoat.coatIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }


}
