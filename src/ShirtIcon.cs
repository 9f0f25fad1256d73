/*
 * Handles the toggle on one shirt icon in the selection grid. On a change, ChangeShirt finds each
 * shirtList entry numbered shirtNo and walks the player's three shirt object lists. In each list,
 * objects named like the entry's res1, res2 or res3 take the toggle's state and every other object
 * is hidden. UpdateIconState does the same for the child named Image on every icon in
 * ManagerShirt.shirtIconList, matching by sprite name. managerPlayer is not assigned here and must
 * be set before a toggle fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShirtIcon : MonoBehaviour
{
	public int shirtNo;
	public ManagerPlayer managerPlayer;

	private Toggle toggle;

	// Use this for initialization
	void Start ()
	{	
		toggle = gameObject.transform.GetComponent<Toggle> ();
		// The listener is added in Start, so toggle changes made before Start runs do not reach
		// ChangeShirt.
		toggle.onValueChanged.AddListener (OnToggleValueChanged);	
	}
	private void OnToggleValueChanged(bool arg0)
	{
		ChangeShirt (shirtNo);
		UpdateIconState (shirtNo);
	}



	/// <summary>
	/// If no entry has this number, no object changes but the two ManagerPlayer calls still run. If
	/// several entries share it, they are handled in list order and the last one decides what is
	/// shown.
	/// </summary>
	public void ChangeShirt(int matchNo)
	{

		for (int i = 0; i < ManagerShirt.shirtList.Count; i++) 
		{
			if (ManagerShirt.shirtList[i].no == matchNo) 
			{
				for (int gi = 0; gi < managerPlayer.shirtRes1List.Count; gi++) 
				{
					if (ManagerShirt.shirtList [i].res1 == managerPlayer.shirtRes1List [gi].name) 
					{
						if (toggle.isOn) 
						{
							managerPlayer.shirtRes1List [gi].SetActive (true);
						} 
						else 
						{
							managerPlayer.shirtRes1List [gi].SetActive (false);
						}
					}
					else
					{
						// Non-matching objects are hidden whatever the toggle state, which takes
						// off the shirt worn before.
						managerPlayer.shirtRes1List [gi].SetActive (false);
					}
				}
				for (int gi = 0; gi < managerPlayer.shirtRes2List.Count; gi++) 
				{
					if (ManagerShirt.shirtList [i].res2 == managerPlayer.shirtRes2List [gi].name) 
					{
						if (toggle.isOn) 
						{
							managerPlayer.shirtRes2List [gi].SetActive (true);
						} 
						else 
						{
							managerPlayer.shirtRes2List [gi].SetActive (false);
						}

					}
					else
					{
						managerPlayer.shirtRes2List [gi].SetActive (false);
					}
				}
				for (int gi = 0; gi < managerPlayer.shirtRes3List.Count; gi++) 
				{
					if (ManagerShirt.shirtList [i].res3 == managerPlayer.shirtRes3List [gi].name) 
					{
						if (toggle.isOn) 
						{
							managerPlayer.shirtRes3List [gi].SetActive (true);
						} 
						else 
						{
							managerPlayer.shirtRes3List [gi].SetActive (false);
						}
					}
					else
					{
						managerPlayer.shirtRes3List [gi].SetActive (false);
					}
				}
			}
		}
		// Called once after all three layers have been updated, whether or not an entry matched.
		managerPlayer.isDisplayPajamas ();
		managerPlayer.isHideDress ();

	}

	/// <summary>
	/// Turning on shows the marker of the icon whose sprite name equals the entry's icon field, and
	/// turning off hides it. Markers on all other icons are always hidden.
	/// </summary>
	void UpdateIconState(int matchNo)
	{


		for (int i = 0; i < ManagerShirt.shirtList.Count; i++) 
		{
			if (ManagerShirt.shirtList[i].no == matchNo) 
			{
				for (int gi = 0; gi < ManagerShirt.shirtIconList.Count; gi++) 
				{
					if (ManagerShirt.shirtList [i].icon == ManagerShirt.shirtIconList[gi].GetComponent<Image> ().sprite.name) 
					{
						if (toggle.isOn) 
						{
							ManagerShirt.shirtIconList [gi].transform.FindChild ("Image").gameObject.SetActive (true);
						} 
						else 
						{
							ManagerShirt.shirtIconList [gi].transform.FindChild ("Image").gameObject.SetActive (false);
						}
					}
					else
					{
						ManagerShirt.shirtIconList [gi].transform.FindChild ("Image").gameObject.SetActive (false);
					}
				}
			}
		}
	}

}
