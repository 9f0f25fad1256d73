using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.PanelStart;
using LitJson;

namespace Assets.Scripts
{
    /// <summary>
    /// 关卡表解析。levelList holds the levels of LevelTable in file order, read as ControllerStart
    /// reads them; the icon builders take the reward names from levelList[8].starMatchList.
    /// </summary>
    public static class LevelTableParse
    {
        public static List<Level> levelList = new List<Level>();

        public static void Initiate()
        {
            // The list is rebuilt, so a second call does not add the levels again.
            levelList.Clear();
            JsonData data = JsonMapper.ToObject(Resources.Load("LevelTable").ToString());
            foreach (JsonData item in data)
            {
                Level currLevel = new Level();
                currLevel.no = int.Parse(item["No"].ToString());
                currLevel.name = item["Name"].ToString();
                currLevel.drama = item["Drama"].ToString();
                //收藏服饰 "[a,b]" 去掉首尾
                string strErase = item["StarMatch"].ToString();
                string strBegin = strErase.Substring(1, strErase.Length - 2);
                foreach (string str0 in strBegin.Split(','))
                {
                    currLevel.starMatchList.Add(str0);
                }
                levelList.Add(currLevel);
            }
        }
    }
}
