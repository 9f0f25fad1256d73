/*
 * Holds one makeup entry: no is the lookup key, icon names its sprite, res1 to res3 name player
 * pieces; strings start empty, not null.
 */
namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Makeup
{
    public class Makeup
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
