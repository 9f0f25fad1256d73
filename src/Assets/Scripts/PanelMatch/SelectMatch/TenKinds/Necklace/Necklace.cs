/*
 * Holds one necklace entry; ManagerNecklace and NecklaceIcon match no, icon and res1 to res3
 * against objects by name; strings default to empty.
 */
namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Necklace
{
    public class Necklace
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
