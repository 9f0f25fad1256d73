using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 广告解锁的icon。unlockedIconList holds the sprite names that YoMobManager.UnlockIcon saved under
/// "iconNum" and the keys "1" … "iconNum"; it is read back in Awake, before ManagerToggleGroup.Start
/// builds the icons.
/// </summary>
public class ManagerMatch : MonoBehaviour {

    public static List<string> unlockedIconList = new List<string>();

    void Awake () {
        unlockedIconList.Clear();
        int iconNum = PlayerPrefs.GetInt("iconNum");
        for (int i = 1; i <= iconNum; i++)
        {
            unlockedIconList.Add(PlayerPrefs.GetString(i.ToString()));
        }
    }
}
