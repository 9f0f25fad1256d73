/*
 * Drives one bottoms option in the selection list. When its Toggle changes, it shows or hides the
 * matching bottoms resource objects held by ManagerPlayer and the selection marker on the matching
 * icon. Start caches the Toggle, subscribes to its value change, and finds the ManagerPlayer by
 * walking up the hierarchy to a child named "Woman". Each change runs ChangeBottoms and then
 * UpdateIconState. Both read the static ManagerBottoms.bottomsList and bottomsIconList and the
 * current toggle.isOn, not the event argument.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Bottomss按钮组
/// </summary>
public class BottomsIcon : MonoBehaviour {

    /// <summary>
    /// Bottoms编号
    /// </summary>
    public int bottomsNo;

    /// <summary>
    /// 角色管理者
    /// </summary>
    public ManagerPlayer managerPlayer;

    /// <summary>
    /// 切换开关
    /// </summary>
    private Toggle toggle;

    // Use this for initialization
    void Start () {

        // GetComponent returns null when this object has no Toggle, and every later use of toggle
        // then throws, so the prefab must carry one.
        toggle = transform.GetComponent<Toggle>();
        // ChangeBottoms is public but reads toggle, so it must not be called before Start has
        // assigned the field.
        toggle.onValueChanged.AddListener(OnToggleValueChanged);

        // Replaces any Inspector value. It goes up exactly seven parents from this icon, then
        // takes the direct child named "Woman". A shallower hierarchy or a missing "Woman" child
        // makes this line throw a NullReferenceException.
        managerPlayer = transform.parent.parent.parent.parent.parent.parent.parent.FindChild("Woman").GetComponent<ManagerPlayer>();
    }
	

    /// <summary>
    /// toggle状态改变后的处理
    /// </summary>
    /// <param name="arg0"></param>
    private void OnToggleValueChanged(bool arg0)
    {
        // The bool argument is ignored; both calls read toggle.isOn instead, so they always act on
        // the toggle's current state.
        ChangeBottoms(bottomsNo);
        UpdateIconState(bottomsNo);
    }


    /// <summary>
    /// 改变Bottoms
    /// </summary>
    /// <param name="matchNo">单品号</param>
    public void ChangeBottoms(int matchNo)
    {
        // Each bottomsList entry whose no equals matchNo is applied in turn. For each of the three
        // resource lists, only the object whose name equals the entry's res1, res2 or res3 is
        // activated, and only while the toggle is on. Every other object, and the match too when
        // the toggle is off, is deactivated. Example: res1 "A" with res1 objects named A and B
        // gives A on and B off when checked, and both off when unchecked. isDisplayPajamas and
        // isHideDress are called afterwards even when no entry matched.
        for (int i = 0; i < ManagerBottoms.bottomsList.Count; i++)
        {
            if (ManagerBottoms.bottomsList[i].no == matchNo)
            {
                    //遍历该单品的res1资源文件夹
                    for (int j = 0; j < managerPlayer.bottomsRes1List.Count; j++)
                    {
                        // Matching is by exact GameObject name. A res1 value that names no object
                        // therefore leaves every res1 object hidden.
                        if (ManagerBottoms.bottomsList[i].res1 == managerPlayer.bottomsRes1List[j].name)
                        {
                            //使选取的挑剃工具显示
                            if (toggle.isOn)
                            {
                                managerPlayer.bottomsRes1List[j].SetActive(true);
                            }
                            else
                            {
                                managerPlayer.bottomsRes1List[j].SetActive(false);
                            }
                        }
                        else
                        {
                            managerPlayer.bottomsRes1List[j].SetActive(false);
                        }
                    }

                    //遍历该单品的res2资源文件夹
                    for (int k = 0; k < managerPlayer.bottomsRes2List.Count; k++)
                    {
                        // The res2 list is handled independently of res1, so an item can show
                        // objects from any subset of the three lists.
                        if (ManagerBottoms.bottomsList[i].res2 == managerPlayer.bottomsRes2List[k].name)
                        {
                            //使选取的挑剃工具显示
                            if (toggle.isOn)
                            {
                                managerPlayer.bottomsRes2List[k].SetActive(true);
                            }
                            else
                            {
                                managerPlayer.bottomsRes2List[k].SetActive(false);
                            }
                        }
                        else
                        {
                            managerPlayer.bottomsRes2List[k].SetActive(false);
                        }
                    }

                    //遍历该单品的res3资源文件夹
                    for (int z = 0; z < managerPlayer.bottomsRes3List.Count; z++)
                    {
                        if (ManagerBottoms.bottomsList[i].res3 == managerPlayer.bottomsRes3List[z].name)
                        {
                            //使选取的挑剃工具显示
                            if (toggle.isOn)
                            {
                                managerPlayer.bottomsRes3List[z].SetActive(true);
                            }
                            else
                            {
                                managerPlayer.bottomsRes3List[z].SetActive(false);
                            }
                        }
                        else
                        {
                            managerPlayer.bottomsRes3List[z].SetActive(false);
                        }
                    }

                
            }
        }

        //判断是够要显示pajamas
        managerPlayer.isDisplayPajamas();
        //判断是否要隐藏dress
        managerPlayer.isHideDress();
    }

    /// <summary>
    /// 改变Toggle状态
    /// </summary>
    /// <param name="matchNo"></param>
    private void UpdateIconState(int matchNo)
    {
        // Finds the icon name of the entry numbered matchNo and walks every created icon. Only the
        // icon whose Image sprite name equals that name shows its "Image" child while the toggle
        // is on, and all other markers are hidden. An icon whose sprite failed to load has a null
        // sprite, and reading its name throws.
        for (int i = 0; i < ManagerBottoms.bottomsList.Count; i++)
        {
            if (ManagerBottoms.bottomsList[i].no == matchNo)
            {
                //遍历iconList中的元素
                for (int j = 0; j < ManagerBottoms.bottomsIconList.Count; j++)
                {
                    if (ManagerBottoms.bottomsList[i].icon == ManagerBottoms.bottomsIconList[j].GetComponent<Image>().sprite.name)
                    {
                        //使选取的挑剃工具Icon显示
                        if (toggle.isOn)
                        {
                            ManagerBottoms.bottomsIconList[j].transform.FindChild("Image").gameObject.SetActive(true);
                        }
                        else
                        {
                            ManagerBottoms.bottomsIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ManagerBottoms.bottomsIconList[j].transform.FindChild("Image").gameObject.SetActive(false);
                    }
                }
            }
        }
    }
}
