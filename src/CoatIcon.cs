/*
 * Drives one coat option in the selection list. When its Toggle changes, it shows or hides the
 * coat resource objects held by ManagerPlayer and the selection marker on the matching icon. Start
 * only caches the Toggle and subscribes to it; managerPlayer is not looked up here, so it must
 * already be set before the first change. Each change runs ChangeCoat and then UpdateIconState
 * against the static ManagerCoat.coatList and coatIconList, using toggle.isOn.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Coats按钮组
/// </summary>
public class CoatIcon : MonoBehaviour {

    /// <summary>
    /// Coat编号
    /// </summary>
    public int coatNo;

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

        // A missing Toggle component leaves toggle null, and every later call that reads it
        // throws.
        toggle = transform.GetComponent<Toggle>();
        // Changes made before Start runs are not observed, and the public ChangeCoat reads toggle,
        // so it must not run before this line.
        toggle.onValueChanged.AddListener(OnToggleValueChanged);
    }
	

    /// <summary>
    /// toggle状态改变后的处理
    /// </summary>
    /// <param name="arg0"></param>
    private void OnToggleValueChanged(bool arg0)
    {
        // The bool argument is unused; both methods read toggle.isOn. The character objects are
        // updated before the icon markers.
        ChangeCoat(coatNo);
        UpdateIconState(coatNo);
    }


    /// <summary>
    /// 改变Coat
    /// </summary>
    /// <param name="matchNo">单品号</param>
    public void ChangeCoat(int matchNo)
    {
        // Every coatList entry with no equal to matchNo is applied. In each resource list only the
        // object named by that entry's res1, res2 or res3 is active, and only while the toggle is
        // on; all others are deactivated. Example: res2 "C" with objects C and D gives C on and D
        // off when checked, and both off when unchecked. Afterwards only isDisplayPajamas is
        // called, even if nothing matched.
        for (int i = 0; i < ManagerCoat.coatList.Count; i++)
        {
            if (ManagerCoat.coatList[i].no == matchNo)
            {
                    //遍历该单品的res1资源文件夹
                    for (int j = 0; j < managerPlayer.coatRes1List.Count; j++)
                    {
                        // Names must match exactly, so a res1 value that matches no object hides
                        // all res1 objects.
                        if (ManagerCoat.coatList[i].res1 == managerPlayer.coatRes1List[j].name)
                        {
                            //使选取的挑剃工具显示
                            if (toggle.isOn)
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
                            managerPlayer.coatRes1List[j].SetActive(false);
                        }
                    }

                    //遍历该单品的res2资源文件夹
                    for (int k = 0; k < managerPlayer.coatRes2List.Count; k++)
                    {
                        if (ManagerCoat.coatList[i].res2 == managerPlayer.coatRes2List[k].name)
                        {
                            //使选取的挑剃工具显示
                            if (toggle.isOn)
                            {
                                managerPlayer.coatRes2List[k].SetActive(true);
                            }
                            else
                            {
                                managerPlayer.coatRes2List[k].SetActive(false);
                            }
                        }
                        else
                        {
                            managerPlayer.coatRes2List[k].SetActive(false);
                        }
                    }

                    //遍历该单品的res3资源文件夹
                    for (int z = 0; z < managerPlayer.coatRes3List.Count; z++)
                    {
                        if (ManagerCoat.coatList[i].res3 == managerPlayer.coatRes3List[z].name)
                        {
                            //使选取的挑剃工具显示
                            if (toggle.isOn)
                            {
                                managerPlayer.coatRes3List[z].SetActive(true);
                            }
                            else
                            {
                                managerPlayer.coatRes3List[z].SetActive(false);
                            }
                        }
                        else
                        {
                            managerPlayer.coatRes3List[z].SetActive(false);
                        }
                    }

                
            }
        }

        //判断是够要显示pajamas
        managerPlayer.isDisplayPajamas();
    }

    /// <summary>
    /// 改变Toggle状态
    /// </summary>
    /// <param name="matchNo"></param>
    private void UpdateIconState(int matchNo)
    {
        // Only the icon whose Image sprite name equals the entry's icon field shows its "Image"
        // child while the toggle is on. All other icon markers are hidden, and a null sprite on
        // any icon makes this loop throw.
        for (int i = 0; i < ManagerCoat.coatList.Count; i++)
        {
            if (ManagerCoat.coatList[i].no == matchNo)
            {
                //遍历iconList中的元素
                for (int j = 0; j < ManagerCoat.coatIconList.Count; j++)
                {
                    // Matching is by sprite asset name, so the icon field must equal the name of
                    // the sprite that was loaded for that icon.
                    if (ManagerCoat.coatList[i].icon == ManagerCoat.coatIconList[j].GetComponent<Image>().sprite.name)
                    {
                        //使选取的挑剃工具Icon显示
                        if (toggle.isOn)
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
