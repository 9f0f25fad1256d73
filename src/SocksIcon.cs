/*
 * Handles the toggle on one socks icon in the selection grid. On a change, ChangeSocks finds each
 * socksList entry numbered socksNo and walks the player's three socks object lists. In each list,
 * objects named like the entry's res1, res2 or res3 take the toggle's state and every other object
 * is hidden. UpdateIconState does the same for the child named Image on every icon in
 * ManagerSocks.socksIconList, matching by sprite name. managerPlayer is not assigned here and must
 * be set before a toggle fires.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocksIcon : MonoBehaviour
{
	public int socksNo;
	public ManagerPlayer managerPlayer;

	private Toggle toggle;

	// Use this for initialization
	void Start ()
	{	
		toggle = gameObject.transform.GetComponent<Toggle> ();
		// The listener is added in Start, so toggle changes made before Start runs do not reach
		// ChangeSocks.
		toggle.onValueChanged.AddListener (OnToggleValueChanged);	
	}
	private void OnToggleValueChanged(bool arg0)
	{
		ChangeSocks (socksNo);
		UpdateIconState (socksNo);
	}



	/// <summary>
	/// If no entry has this number, nothing changes. If several entries share it, they are handled
	/// in list order and the last one decides what is shown.
	/// </summary>
	public void ChangeSocks(int matchNo)
	{

		for (int i = 0; i < ManagerSocks.socksList.Count; i++) 
		{
			if (ManagerSocks.socksList[i].no == matchNo) 
			{
				for (int gi = 0; gi < managerPlayer.socksRes1List.Count; gi++) 
				{
					if (ManagerSocks.socksList [i].res1 == managerPlayer.socksRes1List [gi].name) 
					{
						if (toggle.isOn) 
						{
							managerPlayer.socksRes1List [gi].SetActive (true);
						} 
						else 
						{
							managerPlayer.socksRes1List [gi].SetActive (false);
						}
					}
					else
					{
						// Non-matching objects are hidden whatever the toggle state, which takes
						// off the socks worn before.
						managerPlayer.socksRes1List [gi].SetActive (false);
					}
				}
				for (int gi = 0; gi < managerPlayer.socksRes2List.Count; gi++) 
				{
					if (ManagerSocks.socksList [i].res2 == managerPlayer.socksRes2List [gi].name) 
					{
						if (toggle.isOn) 
						{
							managerPlayer.socksRes2List [gi].SetActive (true);
						} 
						else 
						{
							managerPlayer.socksRes2List [gi].SetActive (false);
						}

					}
					else
					{
						managerPlayer.socksRes2List [gi].SetActive (false);
					}
				}
				for (int gi = 0; gi < managerPlayer.socksRes3List.Count; gi++) 
				{
					if (ManagerSocks.socksList [i].res3 == managerPlayer.socksRes3List [gi].name) 
					{
						if (toggle.isOn) 
						{
							managerPlayer.socksRes3List [gi].SetActive (true);
						} 
						else 
						{
							managerPlayer.socksRes3List [gi].SetActive (false);
						}
					}
					else
					{
						managerPlayer.socksRes3List [gi].SetActive (false);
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


		for (int i = 0; i < ManagerSocks.socksList.Count; i++) 
		{
			if (ManagerSocks.socksList[i].no == matchNo) 
			{
				for (int gi = 0; gi < ManagerSocks.socksIconList.Count; gi++) 
				{
					if (ManagerSocks.socksList [i].icon == ManagerSocks.socksIconList[gi].GetComponent<Image> ().sprite.name) 
					{
						if (toggle.isOn) 
						{
							ManagerSocks.socksIconList [gi].transform.FindChild ("Image").gameObject.SetActive (true);
						} 
						else 
						{
							ManagerSocks.socksIconList [gi].transform.FindChild ("Image").gameObject.SetActive (false);
						}
					}
					else
					{
						ManagerSocks.socksIconList [gi].transform.FindChild ("Image").gameObject.SetActive (false);
					}
				}
			}
		}
	}

}
