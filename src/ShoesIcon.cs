/*
 * Handles the toggle on one shoes icon in the selection grid. On a change, ChangeShoes finds each
 * shoesList entry numbered shoesNo and walks the player's three shoes object lists. In each list,
 * objects named like the entry's res1, res2 or res3 take the toggle's state and every other object
 * is hidden. UpdateIconState does the same for the child named Image on every icon in
 * ManagerShoes.shoesIconList, matching by sprite name. managerPlayer is not assigned here and must
 * be set before a toggle fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShoesIcon : MonoBehaviour
{
	public int shoesNo;
	public ManagerPlayer managerPlayer;

	private Toggle toggle;

	// Use this for initialization
	void Start ()
	{	
		toggle = gameObject.transform.GetComponent<Toggle> ();
		// The listener is added in Start, so toggle changes made before Start runs do not reach
		// ChangeShoes.
		toggle.onValueChanged.AddListener (OnToggleValueChanged);	
	}
	private void OnToggleValueChanged(bool arg0)
	{
		ChangeShoes (shoesNo);
		UpdateIconState (shoesNo);
	}



	/// <summary>
	/// If no entry has this number, nothing changes. If several entries share it, they are handled
	/// in list order and the last one decides what is shown.
	/// </summary>
	public void ChangeShoes(int matchNo)
	{

		for (int i = 0; i < ManagerShoes.shoesList.Count; i++) 
		{
			if (ManagerShoes.shoesList[i].no == matchNo) 
			{
				for (int gi = 0; gi < managerPlayer.shoesRes1List.Count; gi++) 
				{
					if (ManagerShoes.shoesList [i].res1 == managerPlayer.shoesRes1List [gi].name) 
					{
						if (toggle.isOn) 
						{
							managerPlayer.shoesRes1List [gi].SetActive (true);
						} 
						else 
						{
							managerPlayer.shoesRes1List [gi].SetActive (false);
						}
					}
					else
					{
						// Non-matching objects are hidden whatever the toggle state, which takes
						// off the shoes worn before.
						managerPlayer.shoesRes1List [gi].SetActive (false);
					}
				}
				for (int gi = 0; gi < managerPlayer.shoesRes2List.Count; gi++) 
				{
					if (ManagerShoes.shoesList [i].res2 == managerPlayer.shoesRes2List [gi].name) 
					{
						if (toggle.isOn) 
						{
							managerPlayer.shoesRes2List [gi].SetActive (true);
						} 
						else 
						{
							managerPlayer.shoesRes2List [gi].SetActive (false);
						}

					}
					else
					{
						managerPlayer.shoesRes2List [gi].SetActive (false);
					}
				}
				for (int gi = 0; gi < managerPlayer.shoesRes3List.Count; gi++) 
				{
					if (ManagerShoes.shoesList [i].res3 == managerPlayer.shoesRes3List [gi].name) 
					{
						if (toggle.isOn) 
						{
							managerPlayer.shoesRes3List [gi].SetActive (true);
						} 
						else 
						{
							managerPlayer.shoesRes3List [gi].SetActive (false);
						}
					}
					else
					{
						managerPlayer.shoesRes3List [gi].SetActive (false);
					}
				}
			}
		}

	}

	/// <summary>
	/// Turning on shows the marker of the icon whose sprite name equals the entry's icon field, and
	/// turning off hides it. Markers on all other icons are always hidden.
	/// </summary>
	void UpdateIconState(int matchNo)
	{


		for (int i = 0; i < ManagerShoes.shoesList.Count; i++) 
		{
			if (ManagerShoes.shoesList[i].no == matchNo) 
			{
				for (int gi = 0; gi < ManagerShoes.shoesIconList.Count; gi++) 
				{
					if (ManagerShoes.shoesList [i].icon == ManagerShoes.shoesIconList[gi].GetComponent<Image> ().sprite.name) 
					{
						if (toggle.isOn) 
						{
							ManagerShoes.shoesIconList [gi].transform.FindChild ("Image").gameObject.SetActive (true);
						} 
						else 
						{
							ManagerShoes.shoesIconList [gi].transform.FindChild ("Image").gameObject.SetActive (false);
						}
					}
					else
					{
						ManagerShoes.shoesIconList [gi].transform.FindChild ("Image").gameObject.SetActive (false);
					}
				}
			}
		}
	}

}
