/*
 * Plain data record for one socks entry: a number, display strings, three res names matched
 * against player object names, and an isAnim flag.
 */
namespace Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Socks
{
	public class Socks
	{
		public int no;
		public string name = string.Empty;
		public string sort = string.Empty;
		public string icon = string.Empty;
		public string res1 = string.Empty;
		public string res2 = string.Empty;
		public string res3 = string.Empty;
		public int isAnim;
		public string intro = string.Empty;

		public Socks ()
		{
		}



	}
}
