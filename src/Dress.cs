using System;

/// <summary>
/// Plain data row for one dress. The string fields default to empty rather than null, so
/// comparisons against them never hit null.
/// </summary>
public class Dress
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
