using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 一种服饰的按钮组。CloseAllToggle turns off every icon under ScrollRect/IconContainer; each one
/// that was on sends onValueChanged, so its pieces come off.
/// </summary>
public class ToggleGroupController : MonoBehaviour {

    public void CloseAllToggle()
    {
        foreach (Transform item in transform.FindChild("ScrollRect/IconContainer"))
        {
            item.GetComponent<Toggle>().isOn = false;
        }
    }
}
