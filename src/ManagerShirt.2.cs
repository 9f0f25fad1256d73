using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Assets.Scripts;

/// <summary>
/// Static registry shared by every instance. shirtList holds the table rows, and shirtIconList
/// holds the icon clones built from them.
/// </summary>
public class ManagerShirt : MonoBehaviour
{
	public static GameObject icon;
	public static GameObject iconContainer;
	public static List<Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shirt.Shirt> shirtList = new List<Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shirt.Shirt>();
	public static List<GameObject> shirtIconList = new List<GameObject> ();
	/// <summary>
	/// Index of the last shirt row found in the star-match list. InstanShirt reads it and stays at
	/// 0 if nothing matched.
	/// </summary>
	static int num = 0;

	public ManagerShirt ()
	{
	}
		



	/// <summary>
	/// Builds one icon for each row. Rows in levelList[8].starMatchList with a saved value of 0, or
	/// with no saved value, are skipped. Matched rows saved as 1 and all unlisted rows get an icon.
	/// </summary>
	public static void InstantiateIcon(GameObject shirtGameObject)
	{
		icon = shirtGameObject.transform.FindChild ("ScrollRect/IconContainer/Icon").gameObject;

		iconContainer = shirtGameObject.transform.FindChild ("ScrollRect/IconContainer").gameObject;
		for (int i = 0; i < shirtList.Count; i++) 
		{
			bool isLock = true;
			// levelList must have at least nine entries.
			foreach (string starMatch in LevelTableParse.levelList[8].starMatchList)
			{
				if (shirtList [i].res1 == starMatch)
				{
					if (PlayerPrefs.HasKey (shirtList [i].res1)) 
					{
						// This local shadows the static num.
						int num = PlayerPrefs.GetInt (shirtList [i].res1);
						if (num == 0) 
						{
							isLock = false;
						} 
						else if (num == 1) 
						{
						}
					}
					else
					{
						// On first sight the key is stored as 0, so later runs take the HasKey
						// branch and reach the same result.
						isLock = false;
						PlayerPrefs.SetInt (shirtList [i].res1, 0);
						PlayerPrefs.Save ();
					}


					// This assigns the static num, because the local is out of scope here.
					num = i;
				}
			}
			if (isLock) {
				// The template stays hidden, and each clone is switched on.
				GameObject instanIcon = Object.Instantiate (icon);
				instanIcon.SetActive (true);
				instanIcon.transform.SetParent (iconContainer.transform);
				// SetParent keeps world values by default, so rotation and scale are reset to
				// match the container.
				instanIcon.GetComponent<RectTransform> ().localEulerAngles = new Vector3 (0, 0, 0);
				instanIcon.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);

				Image image = instanIcon.GetComponent<Image> ();

				string files = "Icon/" + shirtList [i].icon;
				image.sprite = Resources.Load (files, typeof(Sprite)) as Sprite;

				Text text = instanIcon.transform.FindChild ("Text").GetComponent<Text> ();
				text.text = shirtList [i].name;

				ShirtIcon shirtIcon = instanIcon.GetComponent<ShirtIcon> ();
				shirtIcon.shirtNo = shirtList [i].no;

				shirtIconList.Add (instanIcon);

				// The first four rows never show the lock overlay, whatever the progress.
				if (i < 4) 
				{
					instanIcon.transform.FindChild ("LockButton").gameObject.SetActive (false);
				}
				// The lock is also removed when the loaded sprite's name appears in
				// unlockedIconList.
				foreach(string starMatch in ManagerMatch.unlockedIconList)
				{
					if (starMatch == instanIcon.GetComponent<Image>().sprite.name)
					{
						instanIcon.transform.FindChild ("LockButton").gameObject.SetActive (false);
					}
				}
			}
		}
	}
	/// <summary>
	/// Adds one extra icon with a fixed sprite, using the row at num. shirtList must not be empty,
	/// or shirtList[num] throws.
	/// </summary>
	public static void InstanShirt(GameObject Go)
	{
		
		icon = Go.transform.FindChild ("ScrollRect/IconContainer/Icon").gameObject;

		iconContainer = Go.transform.FindChild ("ScrollRect/IconContainer").gameObject;


		GameObject instanIcon = Object.Instantiate (icon);
		instanIcon.SetActive (true);
		instanIcon.transform.SetParent (iconContainer.transform);
		instanIcon.GetComponent<RectTransform> ().localEulerAngles = new Vector3 (0, 0, 0);
		instanIcon.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);

		Image image = instanIcon.GetComponent<Image> ();

		string files = "Icon/Icon1000905";
		image.sprite = Resources.Load (files, typeof(Sprite)) as Sprite;

		Text text = instanIcon.transform.FindChild ("Text").GetComponent<Text> ();
		text.text = shirtList [num].name;

		ShirtIcon shirtIcon = instanIcon.GetComponent<ShirtIcon> ();
		shirtIcon.shirtNo = shirtList [num].no;

		shirtIconList.Add (instanIcon);
	}


}
