/*
 * Holds one bottoms item as public fields: a number, an isAnim value, and name, sort, icon, three
 * resource names and intro, each defaulting to empty.
 */
namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Bottoms
{
    public class Bottoms
    {  
        public int no;
        public int isAnim;

        public string name = string.Empty;
        public string sort = string.Empty;
        public string icon = string.Empty;
        public string res1 = string.Empty;
        public string res2 = string.Empty;
        public string res3 = string.Empty;
        public string intro = string.Empty;
    }
}
