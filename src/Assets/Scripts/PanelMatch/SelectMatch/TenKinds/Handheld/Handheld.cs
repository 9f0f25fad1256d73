/*
 * Holds one handheld item's data in public fields that start at 0 or empty: a number, an animation
 * flag, a name, a sort, an icon sprite name, three resource names and an intro.
 */
using System;

namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Handheld
{
    public class Handheld
    {
        public int no = 0;//编号
        public int isAnim = 0;//是否播放动画
        public string name = System.String.Empty;//名称
        public string sort = System.String.Empty;//类型
        public string icon = System.String.Empty;//小图标
        public string res1 = System.String.Empty;//资源1
        public string res2 = System.String.Empty;//资源2
        public string res3 = System.String.Empty;//资源3
        public string intro = System.String.Empty;//介绍
    }
}
