/*
 * Builds the shoes selection grid by cloning a template Icon under ScrollRect/IconContainer, once
 * for each entry in the static shoesList. An entry whose res1 appears in
 * LevelTableParse.levelList[8].starMatchList is shown only when its PlayerPrefs key holds a value
 * other than 0. If the key is missing, it is created as 0 and the entry stays hidden. Each clone
 * is added to shoesIconList, which ShoesIcon scans to move the selection marker. InstanShoes later
 * adds one extra clone for the entry stored in num, so it relies on InstantiateIcon having run
 * first.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Assets.Scripts;

public class ManagerShoes : MonoBehaviour
{
	public static GameObject icon;
	public static GameObject iconContainer;
	public static List<Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shoes.Shoes> shoesList = new List<Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shoes.Shoes>();
	public static List<GameObject> shoesIconList = new List<GameObject> ();
	/// <summary>
	/// Index in shoesList of the last entry whose res1 matched a star-match name, whether that
	/// entry was shown or not. It stays at its previous value, 0 at first, if nothing matched.
	/// </summary>
	static int num = 0;

	public ManagerShoes ()
	{
	}



	public static void InstantiateIcon(GameObject shoesGameObject)
	{
		icon = shoesGameObject.transform.FindChild ("ScrollRect/IconContainer/Icon").gameObject;

		iconContainer = shoesGameObject.transform.FindChild ("ScrollRect/IconContainer").gameObject;
		for (int i = 0; i < shoesList.Count; i++) 
		{
			bool isShow = true;
			// levelList must have at least 9 entries, or this indexing throws.
			foreach (string starMatch in LevelTableParse.levelList[8].starMatchList)
			{
				if (shoesList [i].res1 == starMatch)
				{
					if (PlayerPrefs.HasKey (shoesList [i].res1)) 
					{
						int isUnLocked = PlayerPrefs.GetInt (shoesList [i].res1);
						if (isUnLocked == 0) 
						{
							isShow = false;
						} 
						else if (isUnLocked == 1) 
						{
						}
					}
					else
					{
						isShow = false;
						// The new key is written and saved straight away, so later runs find it as
						// 0 until something sets it to another value.
						PlayerPrefs.SetInt (shoesList [i].res1, 0);
						PlayerPrefs.Save ();
					}


					num = i;
				}
			}
			if (isShow) {
				GameObject instanIcon = Object.Instantiate (icon);
				instanIcon.SetActive (true);
				instanIcon.transform.SetParent (iconContainer.transform);
				// Rotation and scale are reset after reparenting, because SetParent with one
				// argument keeps the world transform.
				instanIcon.GetComponent<RectTransform> ().localEulerAngles = new Vector3 (0, 0, 0);
				instanIcon.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);

				Image image = instanIcon.GetComponent<Image> ();

				// The sprite is loaded from Resources at Icon/ followed by the entry's icon field.
				// Its name is later matched against that field by ShoesIcon and against
				// unlockedIconList.
				string files = "Icon/" + shoesList [i].icon;
				image.sprite = Resources.Load (files, typeof(Sprite)) as Sprite;

				Text text = instanIcon.transform.FindChild ("Text").GetComponent<Text> ();
				text.text = shoesList [i].name;

				ShoesIcon shoesIcon = instanIcon.GetComponent<ShoesIcon> ();
				shoesIcon.shoesNo = shoesList [i].no;

				shoesIconList.Add (instanIcon);

				// Goes by list index, not by how many icons are shown: entries 0 to 3 always have
				// their LockButton hidden.
				if (i < 4) 
				{
					instanIcon.transform.FindChild ("LockButton").gameObject.SetActive (false);
				}
				// Any icon whose sprite name appears in ManagerMatch.unlockedIconList also has its
				// lock hidden.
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
	/// Adds one more clone that uses a fixed sprite path and takes its name and number from
	/// shoesList[num]. LockButton is left as it is in the template. Each call appends a further
	/// clone to the container and to shoesIconList.
	/// </summary>
	public static void InstanShoes(GameObject shoesGameObject)
	{

		icon = shoesGameObject.transform.FindChild ("ScrollRect/IconContainer/Icon").gameObject;

		iconContainer = shoesGameObject.transform.FindChild ("ScrollRect/IconContainer").gameObject;


		GameObject instanIcon = Object.Instantiate (icon);
		instanIcon.SetActive (true);
		instanIcon.transform.SetParent (iconContainer.transform);
		instanIcon.GetComponent<RectTransform> ().localEulerAngles = new Vector3 (0, 0, 0);
		instanIcon.GetComponent<RectTransform> ().localScale = new Vector3 (1f, 1f, 1f);

		Image image = instanIcon.GetComponent<Image> ();

		string files = "Icon/Icon1000906";
		image.sprite = Resources.Load (files, typeof(Sprite)) as Sprite;

		Text text = instanIcon.transform.FindChild ("Text").GetComponent<Text> ();
		text.text = shoesList [num].name;

		ShoesIcon shoesIcon = instanIcon.GetComponent<ShoesIcon> ();
		shoesIcon.shoesNo = shoesList [num].no;

		shoesIconList.Add (instanIcon);
	}
}
