/*
 * Holds one shirt entry; ManagerShirt labels an icon with name, loads the sprite named by icon and
 * hands no to it; strings start empty.
 */
namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shirt
{
    public class Shirt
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
