/*
 * Plain data for one level row: ControllerStart fills every field from the LevelTable JSON, and
 * YoMobManager reads starMatchList to pick a collectible outfit.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Assets {
    namespace Scripts{
        namespace PanelStart
        {
            /// <summary>
            /// 关卡类
            /// </summary>
            public class Level
            {
                public int no;                  //编号
                public string name = string.Empty;    //名称
                public string weather = string.Empty; //天气
                public string map = string.Empty;     //地图
                public string drama = string.Empty;   //剧情
                public string taskDes = string.Empty; //任务

                //星级
                public int oneStar;
                public int twoStar;
                public int threeStar;
                public int starMatchNum;            //收藏数量
                /// <summary>
                /// Filled from the StarMatch text after its first and last characters are cut off,
                /// then split on commas, so each entry keeps any spaces around it.
                /// </summary>
                public List<string> starMatchList = new List<string>();  //收藏服饰

            }
        }
    }
}
