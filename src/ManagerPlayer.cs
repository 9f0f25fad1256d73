/*
 * Runs the dress-up character: Start copies the child GameObjects of the character's hair,
 * FaceWings, coat, shirt, bottoms, socks, shoes, hat, necklace, handheld and dress containers into
 * per-slot lists, and the public methods read or flip those objects' active flags. StartGrade
 * copies the selected chapter's target names from controllerStart's level list, counts active
 * items whose names match, maps that count to 0–3 stars with the level's thresholds and passes the
 * result to controllerGrade. ResetMatch turns every listed item off, restores one default
 * hairstyle and shows the pajamas. isDisplayPajamas swaps pajamas for underwear once a garment is
 * on, while isHideDress and isHideShirtBot keep a dress apart from shirts and bottoms. Every
 * method relies on Start having filled the lists and cached the sibling components first.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine.UI;

/// <summary>
/// Sits on the character root: Start expects children under ToyLayer_1 and sibling objects named
/// Ui004, Ui002 and Begin under the same parent.
/// </summary>
public class ManagerPlayer : MonoBehaviour {

	/// <summary>
	/// Each slot has three numbered lists. Start fills hair, coat, shirt, necklace and dress lists
	/// 1 to 3, but only list 1 of makeup, bottoms, socks, shoes, hat and handheld; the others keep
	/// whatever the Inspector assigned. Every method scans all thirty-three lists, so an empty list
	/// adds nothing and hides nothing.
	/// </summary>
	public List<GameObject> hairRes1List=new List<GameObject>();
	public List<GameObject> hairRes2List=new List<GameObject>();
	public List<GameObject> hairRes3List=new List<GameObject>();
	public List<GameObject> makeupRes1List=new List<GameObject>();
	public List<GameObject> makeupRes2List=new List<GameObject>();
	public List<GameObject> makeupRes3List=new List<GameObject>();
	public List<GameObject> coatRes1List=new List<GameObject>();
	public List<GameObject> coatRes2List=new List<GameObject>();
	public List<GameObject> coatRes3List=new List<GameObject>();
	public List<GameObject> shirtRes1List=new List<GameObject>();
	public List<GameObject> shirtRes2List=new List<GameObject>();
	public List<GameObject> shirtRes3List=new List<GameObject>();
	public List<GameObject> bottomsRes1List=new List<GameObject>();
	public List<GameObject> bottomsRes2List=new List<GameObject>();
	public List<GameObject> bottomsRes3List=new List<GameObject>();
	public List<GameObject> socksRes1List=new List<GameObject>();
	public List<GameObject> socksRes2List=new List<GameObject>();
	public List<GameObject> socksRes3List=new List<GameObject>();
	public List<GameObject> shoesRes1List=new List<GameObject>();
	public List<GameObject> shoesRes2List=new List<GameObject>();
	public List<GameObject> shoesRes3List=new List<GameObject>();
	public List<GameObject> hatRes1List=new List<GameObject>();
	public List<GameObject> hatRes2List=new List<GameObject>();
	public List<GameObject> hatRes3List=new List<GameObject>();
	public List<GameObject> necklaceRes1List=new List<GameObject>();
	public List<GameObject> necklaceRes2List=new List<GameObject>();
	public List<GameObject> necklaceRes3List=new List<GameObject>();
	public List<GameObject> handheldRes1List=new List<GameObject>();
	public List<GameObject> handheldRes2List=new List<GameObject>();
	public List<GameObject> handheldRes3List=new List<GameObject>();
	public List<GameObject> dressRes1List=new List<GameObject>();
	public List<GameObject> dressRes2List=new List<GameObject>();
	public List<GameObject> dressRes3List=new List<GameObject>();


	//存储所有角色装扮素材名字
	string[] starArray1=new string[]{
		
		"w10001_Bang","w10001_Bottoms","w10001_Coat",
		"w10001_FaceWings","w10001__Handheld","w10001_Shirt","w10001_Shoes","w10001_Socks"
	};

	string[] starArray2=new string[]{
		
		"w10002_Bang","w10002_Bottoms","w10002_Coat",
		"w10002_Hat","w10002_Handheld","w10002_Shirt","w10002_Shoes","w10002_Socks"	
	};

	string[] starArray3=new string[]{
		
		"w10003_Shirt","w10003_Bottoms","w10003_Coat",
		"w10003_Shoes","w10003_Socks","w10003_Bang","w10003_Handheld","w10001_FaceWings"
	};

	string[] starArray4=new string[]{
		
		"w10004_Bang","w10004_Bottoms","w10004_Handheld",
		"w10004_Hat","w10004_Shirt","w10004_Shoes","w10004_Socks"
	};

	string[] starArray5=new string[]{
		
		"w10005_Bang","w10005_Bottoms","w10005_Handheld",
		"w10005_Coat","w10005_Shirt","w10005_Shoes","w10005_Socks","w10005_Hat"
	};

	string[] starArray6=new string[]{
		
		"w10006_Bang","w10006_Bottoms","w10006_Coat",
		"w10006_Hat","w10006_Shirt","w10006_Shoes","w10006_Socks","w10006_Handheld"
	};

	string[] starArray7=new string[]{
		
		"w10007_Bang","w10007_Bottoms","w10007_Coat","w10007_Handheld",
		"w10007_Hat","w10007_Shirt","w10007_Shoes","w10007_Socks"
	};

	string[] starArray8=new string[]{
		
		"w10008_Bang","w10008_Bottoms","w10008_Coat",
		"w10008_Hat","w10008_Shirt","w10008_Shoes","w10008_Socks","w10008_Handheld"
	};

	string[] starArray9=new string[]{
		
		"w10009_Bang","w10009_Bottoms","w10009_Coat",
		"w10009_Hat","w10009_Shirt","w10009_Shoes","w10009_Socks","w10009_Handheld","w10009_FaceWings"
	};


	/// <summary>
	/// Rebuilt by StartGrade from the chosen level's starMatchList and cleared at its end, so it is
	/// empty between grading runs. Duplicates are kept, and each copy of a name lets a matching
	/// active item score once more.
	/// </summary>
	[HideInInspector]public List<string> starMatchList=new List<string>();
	//内衣
	[HideInInspector]public GameObject pajamas;
	[HideInInspector]public GameObject bra;
	[HideInInspector]public GameObject briefs;
	/// <summary>
	/// ResetMatch turns this on; no method in this class turns it off.
	/// </summary>
	[HideInInspector]public GameObject hand;

	/// <summary>
	/// isHideDress calls CloseAllToggle on dressController, and isHideShirtBot calls it on
	/// shirtController and bottomsController, right after hiding the matching objects.
	/// </summary>
	public ToggleGroupController dressController;
	public ToggleGroupController shirtController;
	public ToggleGroupController bottomsController;

	/// <summary>
	/// Running total built by StartGrade across all slot lists. Whichever threshold branch fires
	/// sets it back to 0, so the next run starts from zero.
	/// </summary>
	private int starMatchCount;

	/// <summary>
	/// Cached in Start from siblings under the same parent; StartGrade uses all three, so it fails
	/// if Start has not run yet.
	/// </summary>
	private ControllerGrade controllerGrade;
	private ManagerMonologue managerMonologue;
	private ControllerStart controllerStart;

	// Use this for initialization
	void Start () {
		// Every path here must exist: FindChild returns null for a missing child, and the
		// following GetComponent or .gameObject then throws, leaving the later lists unfilled.
		controllerGrade=transform.parent.FindChild("Ui004").GetComponent<ControllerGrade>();
		hand=transform.FindChild("ToyLayer_1/Ontology/Hand").gameObject;

		pajamas=transform.FindChild("ToyLayer_1/Ontology/Pajamas").gameObject;
		bra=transform.FindChild("ToyLayer_1/Ontology/Bra").gameObject;
		briefs=transform.FindChild("ToyLayer_1/Ontology/Underwear").gameObject;

		managerMonologue=transform.parent.FindChild("Ui002").GetComponent<ManagerMonologue>();
		controllerStart=transform.parent.FindChild("Begin").GetComponent<ControllerStart>();

		// Iterating a Transform yields only its direct children, in hierarchy order, so
		// grandchildren of a container never enter a list.
		foreach (Transform item in transform.FindChild("ToyLayer_1/Head/Bang").transform) {
			hairRes1List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Head/HairBefore").transform) {
			hairRes2List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Behind/HairBehind").transform) {
			hairRes3List.Add(item.gameObject);
		}
		// FaceWings children feed makeupRes1List, the only makeup list this method fills.
		foreach (Transform item in transform.FindChild("ToyLayer_1/Head/FaceWings").transform) {
			makeupRes1List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Coat_1").transform) {
			coatRes1List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Coat_2").transform) {
			coatRes2List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Coat_3").transform) {
			coatRes3List.Add(item.gameObject);
		}
		// Shirt lists each take two containers: shirtRes1List gets Shirt1_1 here and Shirt2_1
		// below, and likewise for 2 and 3, so an index into a shirt list does not identify one
		// container.
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Shirt1_1").transform) {
			shirtRes1List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Shirt1_2").transform) {
			shirtRes2List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Shirt1_3").transform) {
			shirtRes3List.Add(item.gameObject);
		}
		// Appended after the Shirt1_1 children, so Shirt2_1 items sit at the end of shirtRes1List.
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Shirt2_1").transform) {
			shirtRes1List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Shirt2_2").transform) {
			shirtRes2List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Shirt2_3").transform) {
			shirtRes3List.Add(item.gameObject);
		}
		// Bottoms, Socks, Shoes, Hat and Handheld each have a single container, so only their
		// first list is filled here.
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Bottoms").transform) {
			bottomsRes1List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Socks").transform) {
			socksRes1List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Shoes").transform) {
			shoesRes1List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Head/Hat").transform) {
			hatRes1List.Add(item.gameObject);
		}
		// Necklace1 to Necklace3 map one to one onto the three necklace lists.
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Necklace1").transform) {
			necklaceRes1List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Necklace2").transform) {
			necklaceRes2List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Necklace3").transform) {
			necklaceRes3List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Handheld").transform) {
			handheldRes1List.Add(item.gameObject);
		}
		// Dress_1 to Dress_3 map one to one onto the three dress lists, which isHideDress and
		// isHideShirtBot treat as one dress slot.
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Dress_1").transform) {
			dressRes1List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Dress_2").transform) {
			dressRes2List.Add(item.gameObject);
		}
		foreach (Transform item in transform.FindChild("ToyLayer_1/Ontology/Dress_3").transform) {
			dressRes3List.Add(item.gameObject);
		}

	}

	/// <summary>
	/// Call after Start, once the player has finished dressing. selectedChapter must be 1 to 9 and
	/// controllerStart.levelList must have at least that many entries, or the indexing below
	/// throws.
	/// </summary>
	public void StartGrade(){
		
		// Chapter n reads levelList[n - 1], so chapter 3 copies levelList[2].starMatchList. A
		// chapter outside 1 to 9 copies nothing, so no item can match. Names are appended to what
		// the list already holds, which is normally empty because the list is cleared at the end
		// of each run.
		if (managerMonologue.selectedChapter==1) {
			foreach (var item in controllerStart.levelList[0].starMatchList) {
				starMatchList.Add(item);
			}
		}
		if (managerMonologue.selectedChapter==2) {
			foreach (var item in controllerStart.levelList[1].starMatchList) {
				starMatchList.Add(item);
			}
		}
		if (managerMonologue.selectedChapter==3) {
			foreach (var item in controllerStart.levelList[2].starMatchList) {
				starMatchList.Add(item);
			}
		}
		if (managerMonologue.selectedChapter==4) {
			foreach (var item in controllerStart.levelList[3].starMatchList) {
				starMatchList.Add(item);
			}
		}
		if (managerMonologue.selectedChapter==5) {
			foreach (var item in controllerStart.levelList[4].starMatchList) {
				starMatchList.Add(item);
			}
		}
		if (managerMonologue.selectedChapter==6) {
			foreach (var item in controllerStart.levelList[5].starMatchList) {
				starMatchList.Add(item);
			}
		}
		if (managerMonologue.selectedChapter==7) {
			foreach (var item in controllerStart.levelList[6].starMatchList) {
				starMatchList.Add(item);
			}
		}
		if (managerMonologue.selectedChapter==8) {
			foreach (var item in controllerStart.levelList[7].starMatchList) {
				starMatchList.Add(item);
			}
		}
		if (managerMonologue.selectedChapter==9) {
			foreach (var item in controllerStart.levelList[8].starMatchList) {
				starMatchList.Add(item);
			}
		}

		// Each active item adds one for every equal entry in starMatchList. Example: targets
		// {w10002_Bang, w10002_Shoes, w10002_Shoes} with w10002_Bang and w10002_Shoes both active
		// give 1 + 2 = 3. The == comparison on strings is exact and case-sensitive.
		for (int i = 0; i < hairRes1List.Count; i++) {
			// activeSelf reads the item's own flag, so an item still counts when its parent
			// container is inactive.
			if (hairRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==hairRes1List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < hairRes2List.Count; i++) {
			if (hairRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==hairRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < hairRes3List.Count; i++) {
			if (hairRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==hairRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < makeupRes1List.Count; i++) {
			if (makeupRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==makeupRes1List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		// Lists that Start leaves empty, such as this one unless the Inspector fills it, run zero
		// iterations and add nothing.
		for (int i = 0; i < makeupRes2List.Count; i++) {
			if (makeupRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==makeupRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < makeupRes3List.Count; i++) {
			if (makeupRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==makeupRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < coatRes1List.Count; i++) {
			if (coatRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==coatRes1List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < coatRes2List.Count; i++) {
			if (coatRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==coatRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < coatRes3List.Count; i++) {
			if (coatRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==coatRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		// This list holds both Shirt1_1 and Shirt2_1 children, so an item from either container
		// can score here.
		for (int i = 0; i < shirtRes1List.Count; i++) {
			if (shirtRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==shirtRes1List[i].name) {
						
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < shirtRes2List.Count; i++) {
			if (shirtRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==shirtRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < shirtRes3List.Count; i++) {
			if (shirtRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==shirtRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < bottomsRes1List.Count; i++) {
			if (bottomsRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==bottomsRes1List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < bottomsRes2List.Count; i++) {
			if (bottomsRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==bottomsRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < bottomsRes3List.Count; i++) {
			if (bottomsRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==bottomsRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < socksRes1List.Count; i++) {
			if (socksRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==socksRes1List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < socksRes2List.Count; i++) {
			if (socksRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==socksRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < socksRes3List.Count; i++) {
			if (socksRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==socksRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		// Shoes, socks, hats and handhelds score the same way as the garments above; the order of
		// the slot loops does not matter because the count is a plain sum.
		for (int i = 0; i < shoesRes1List.Count; i++) {
			if (shoesRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==shoesRes1List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < shoesRes2List.Count; i++) {
			if (shoesRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==shoesRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < shoesRes3List.Count; i++) {
			if (shoesRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==shoesRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < hatRes1List.Count; i++) {
			if (hatRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==hatRes1List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < hatRes2List.Count; i++) {
			if (hatRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==hatRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < hatRes3List.Count; i++) {
			if (hatRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==hatRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < necklaceRes1List.Count; i++) {
			if (necklaceRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==necklaceRes1List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < necklaceRes2List.Count; i++) {
			if (necklaceRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==necklaceRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < necklaceRes3List.Count; i++) {
			if (necklaceRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==necklaceRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < handheldRes1List.Count; i++) {
			if (handheldRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==handheldRes1List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < handheldRes2List.Count; i++) {
			if (handheldRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==handheldRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < handheldRes3List.Count; i++) {
			if (handheldRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==handheldRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		// Dress items score like separate pieces. A dress and a shirt could both count only if
		// neither isHideDress nor isHideShirtBot ran after both were put on.
		for (int i = 0; i < dressRes1List.Count; i++) {
			if (dressRes1List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==dressRes1List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < dressRes2List.Count; i++) {
			if (dressRes2List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==dressRes2List[i].name) {
						starMatchCount++;
					}
				}
			}
		}
		for (int i = 0; i < dressRes3List.Count; i++) {
			if (dressRes3List[i].activeSelf) {
				for (int k = 0; k < starMatchList.Count; k++) {
					if (starMatchList[k]==dressRes3List[i].name) {
						starMatchCount++;
					}
				}
			}
		}

		// No branch below assigns gradeNum when selectedChapter is outside 1 to 9, so it stays 0
		// then.
		int gradeNum=0;//评分
		//开始评分
		if (managerMonologue.selectedChapter==1) {

			// Bands: below oneStar gives 0, from oneStar up to but not including twoStar gives 1,
			// from twoStar up to but not including threeStar gives 2, and threeStar or more gives
			// 3. Example with oneStar 2, twoStar 4, threeStar 6: a count of 5 fails the first two
			// tests and lands in the third, so 2 stars. If the thresholds do not ascend, a band
			// can be empty: with oneStar 3 and twoStar 3, a count of 3 skips to the third test.
			if (starMatchCount<controllerStart.levelList[0].oneStar) {
				gradeNum=0;
				// The count is zeroed only inside the branch that fires, readying it for the next
				// StartGrade call.
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[0].oneStar&&starMatchCount<controllerStart.levelList[0].twoStar) {
				gradeNum=1;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[0].twoStar&&starMatchCount<controllerStart.levelList[0].threeStar) {
				gradeNum=2;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[0].threeStar) {
				gradeNum=3;
				starMatchCount=0;
			}
		}
		// Chapters 2 to 9 repeat the same banding against levelList[1] to levelList[8].
		if (managerMonologue.selectedChapter==2) {
			if (starMatchCount<controllerStart.levelList[1].oneStar) {
				gradeNum=0;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[1].oneStar&&starMatchCount<controllerStart.levelList[1].twoStar) {
				gradeNum=1;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[1].twoStar&&starMatchCount<controllerStart.levelList[1].threeStar) {
				gradeNum=2;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[1].threeStar) {
				gradeNum=3;
				starMatchCount=0;
			}
		}
		if (managerMonologue.selectedChapter==3) {
			if (starMatchCount<controllerStart.levelList[2].oneStar) {
				gradeNum=0;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[2].oneStar&&starMatchCount<controllerStart.levelList[2].twoStar) {
				gradeNum=1;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[2].twoStar&&starMatchCount<controllerStart.levelList[2].threeStar) {
				gradeNum=2;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[2].threeStar) {
				gradeNum=3;
				starMatchCount=0;
			}
		}
		if (managerMonologue.selectedChapter==4) {
			if (starMatchCount<controllerStart.levelList[3].oneStar) {
				gradeNum=0;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[3].oneStar&&starMatchCount<controllerStart.levelList[3].twoStar) {
				gradeNum=1;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[3].twoStar&&starMatchCount<controllerStart.levelList[3].threeStar) {
				gradeNum=2;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[3].threeStar) {
				gradeNum=3;
				starMatchCount=0;
			} 
		}
		if (managerMonologue.selectedChapter==5) {
			if (starMatchCount<controllerStart.levelList[4].oneStar) {
				gradeNum=0;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[4].oneStar&&starMatchCount<controllerStart.levelList[4].twoStar) {
				gradeNum=1;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[4].twoStar&&starMatchCount<controllerStart.levelList[4].threeStar) {
				gradeNum=2;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[4].threeStar) {
				gradeNum=3;
				starMatchCount=0;
			}
		}
		if (managerMonologue.selectedChapter==6) {
			if (starMatchCount<controllerStart.levelList[5].oneStar) {
				gradeNum=0;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[5].oneStar&&starMatchCount<controllerStart.levelList[5].twoStar) {
				gradeNum=1;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[5].twoStar&&starMatchCount<controllerStart.levelList[5].threeStar) {
				gradeNum=2;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[5].threeStar) {
				gradeNum=3;
				starMatchCount=0;
			}
		}
		if (managerMonologue.selectedChapter==7) {
			if (starMatchCount<controllerStart.levelList[6].oneStar) {
				gradeNum=0;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[6].oneStar&&starMatchCount<controllerStart.levelList[6].twoStar) {
				gradeNum=1;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[6].twoStar&&starMatchCount<controllerStart.levelList[6].threeStar) {
				gradeNum=2;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[6].threeStar) {
				gradeNum=3;
				starMatchCount=0;
			}
		}
		if (managerMonologue.selectedChapter==8) {
			if (starMatchCount<controllerStart.levelList[7].oneStar) {
				gradeNum=0;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[7].oneStar&&starMatchCount<controllerStart.levelList[7].twoStar) {
				gradeNum=1;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[7].twoStar&&starMatchCount<controllerStart.levelList[7].threeStar) {
				gradeNum=2;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[7].threeStar) {
				gradeNum=3;
				starMatchCount=0;
			}
		}
		if (managerMonologue.selectedChapter==9) {
			if (starMatchCount<controllerStart.levelList[8].oneStar) {
				gradeNum=0;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[8].oneStar&&starMatchCount<controllerStart.levelList[8].twoStar) {
				gradeNum=1;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[8].twoStar&&starMatchCount<controllerStart.levelList[8].threeStar) {
				gradeNum=2;
				starMatchCount=0;
			}else if (starMatchCount>=controllerStart.levelList[8].threeStar) {
				gradeNum=3;
				starMatchCount=0;
			}
		}


		// Clearing here stops the next run from grading against this chapter's names as well as
		// its own.
		starMatchList.Clear();
		// gradeNum is 0, 1, 2 or 3 at this point.
		controllerGrade.PlayStarAnim(gradeNum);
	}

	/// <summary>
	/// Restores the starting look: every slot item off, the w10008 hair pieces on, pajamas shown
	/// and the hand object on. It touches only what Start or the Inspector put into the lists.
	/// </summary>
	public void ResetMatch(){
		for (int i = 0; i < hairRes1List.Count; i++) {
			hairRes1List[i].SetActive(false);
		}
		for (int i = 0; i < hairRes2List.Count; i++) {
			hairRes2List[i].SetActive(false);
		}
		for (int i = 0; i < hairRes3List.Count; i++) {
			hairRes3List[i].SetActive(false);
		}
		for (int i = 0; i < makeupRes1List.Count; i++) {
			makeupRes1List[i].SetActive(false);
		}
		for (int i = 0; i < makeupRes2List.Count; i++) {
			makeupRes2List[i].SetActive(false);
		}
		for (int i = 0; i < makeupRes3List.Count; i++) {
			makeupRes3List[i].SetActive(false);
		}
		for (int i = 0; i < coatRes1List.Count; i++) {
			coatRes1List[i].SetActive(false);
		}
		for (int i = 0; i < coatRes2List.Count; i++) {
			coatRes2List[i].SetActive(false);
		}
		for (int i = 0; i < coatRes3List.Count; i++) {
			coatRes3List[i].SetActive(false);
		}
		for (int i = 0; i < shirtRes1List.Count; i++) {
			shirtRes1List[i].SetActive(false);
		}
		for (int i = 0; i < shirtRes2List.Count; i++) {
			shirtRes2List[i].SetActive(false);
		}
		for (int i = 0; i < shirtRes3List.Count; i++) {
			shirtRes3List[i].SetActive(false);
		}
		for (int i = 0; i < bottomsRes1List.Count; i++) {
			bottomsRes1List[i].SetActive(false);
		}
		for (int i = 0; i < bottomsRes2List.Count; i++) {
			bottomsRes2List[i].SetActive(false);
		}
		for (int i = 0; i < bottomsRes3List.Count; i++) {
			bottomsRes3List[i].SetActive(false);
		}
		for (int i = 0; i < socksRes1List.Count; i++) {
			socksRes1List[i].SetActive(false);
		}
		for (int i = 0; i < socksRes2List.Count; i++) {
			socksRes2List[i].SetActive(false);
		}
		for (int i = 0; i < socksRes3List.Count; i++) {
			socksRes3List[i].SetActive(false);
		}
		for (int i = 0; i < shoesRes1List.Count; i++) {
			shoesRes1List[i].SetActive(false);
		}
		for (int i = 0; i < shoesRes2List.Count; i++) {
			shoesRes2List[i].SetActive(false);
		}
		for (int i = 0; i < shoesRes3List.Count; i++) {
			shoesRes3List[i].SetActive(false);
		}
		for (int i = 0; i < hatRes1List.Count; i++) {
			hatRes1List[i].SetActive(false);
		}
		for (int i = 0; i < hatRes2List.Count; i++) {
			hatRes2List[i].SetActive(false);
		}
		for (int i = 0; i < hatRes3List.Count; i++) {
			hatRes3List[i].SetActive(false);
		}
		for (int i = 0; i < necklaceRes1List.Count; i++) {
			necklaceRes1List[i].SetActive(false);
		}
		for (int i = 0; i < necklaceRes2List.Count; i++) {
			necklaceRes2List[i].SetActive(false);
		}
		for (int i = 0; i < necklaceRes3List.Count; i++) {
			necklaceRes3List[i].SetActive(false);
		}
		for (int i = 0; i < handheldRes1List.Count; i++) {
			handheldRes1List[i].SetActive(false);
		}
		for (int i = 0; i < handheldRes2List.Count; i++) {
			handheldRes2List[i].SetActive(false);
		}
		for (int i = 0; i < handheldRes3List.Count; i++) {
			handheldRes3List[i].SetActive(false);
		}
		for (int i = 0; i < dressRes1List.Count; i++) {
			dressRes1List[i].SetActive(false);
		}
		for (int i = 0; i < dressRes2List.Count; i++) {
			dressRes2List[i].SetActive(false);
		}
		for (int i = 0; i < dressRes3List.Count; i++) {
			dressRes3List[i].SetActive(false);
		}

		// These run after the blanket deactivation, so the default hair ends up on. If no child
		// carries one of these names, that hair part stays hidden; several children with the same
		// name would all be turned on.
		for (int i = 0; i < hairRes1List.Count; i++) {
			if (hairRes1List[i].name=="w10008_Bang") {
				hairRes1List[i].SetActive(true);
			}
		}
		for (int i = 0; i < hairRes2List.Count; i++) {
			if (hairRes2List[i].name=="w10008_HairBefore") {
				hairRes2List[i].SetActive(true);
			}
		}
		for (int i = 0; i < hairRes3List.Count; i++) {
			if (hairRes3List[i].name=="w10008_HairBehind") {
				hairRes3List[i].SetActive(true);
			}
		}

		// Set directly rather than through isDisplayPajamas; the result matches, because every
		// garment list was just turned off.
		bra.SetActive(false);
		briefs.SetActive(false);
		pajamas.SetActive(true);

		//手环
		if (!hand.activeSelf) {

			// The check only skips a call when the object is already on; either way the hand ends
			// up active.
			hand.SetActive(true);
		}
	}

	/// <summary>
	/// Call after any change to coats, shirts, bottoms or dresses. Hair, makeup, socks, shoes,
	/// hats, necklaces and handhelds are not checked, so wearing only shoes still shows pajamas.
	/// </summary>
	public void isDisplayPajamas(){
		bool nothingWorn=true;
		// The loops do not stop at the first hit; one active item in any of these twelve lists is
		// enough to clear the flag.
		for (int i = 0; i < coatRes1List.Count; i++) {
			if (coatRes1List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < coatRes2List.Count; i++) {
			if (coatRes2List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < coatRes3List.Count; i++) {
			if (coatRes3List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < shirtRes1List.Count; i++) {
			if (shirtRes1List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < shirtRes2List.Count; i++) {
			if (shirtRes2List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < shirtRes3List.Count; i++) {
			if (shirtRes3List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < bottomsRes1List.Count; i++) {
			if (bottomsRes1List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < bottomsRes2List.Count; i++) {
			if (bottomsRes2List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < bottomsRes3List.Count; i++) {
			if (bottomsRes3List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < dressRes1List.Count; i++) {
			if (dressRes1List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < dressRes2List.Count; i++) {
			if (dressRes2List[i].activeSelf) {
				nothingWorn=false;
			}
		}
		for (int i = 0; i < dressRes3List.Count; i++) {
			if (dressRes3List[i].activeSelf) {
				nothingWorn=false;
			}
		}

		// Both outcomes set all three objects, so repeated calls settle on the same state whatever
		// was showing before.
		if (nothingWorn) {
			bra.SetActive(false);
			briefs.SetActive(false);
			pajamas.SetActive(true);
		}else{
			bra.SetActive(true);
			briefs.SetActive(true);
			pajamas.SetActive(false);
		}
	}

	/// <summary>
	/// Gives shirts and bottoms priority over a dress: call it after a shirt or bottoms is put on.
	/// If a dress and a shirt are both active when it runs, the dress is hidden; running
	/// isHideShirtBot at that point would hide the shirt instead, so the caller's choice decides
	/// which garment stays.
	/// </summary>
	public void isHideDress(){
		bool shirtOrBottomsWorn=false;

		for (int i = 0; i < shirtRes1List.Count; i++) {
			if (shirtRes1List[i].activeSelf) {
				shirtOrBottomsWorn=true;
			}
		}
		for (int i = 0; i < shirtRes2List.Count; i++) {
			if (shirtRes2List[i].activeSelf) {
				shirtOrBottomsWorn=true;
			}
		}
		for (int i = 0; i < shirtRes3List.Count; i++) {
			if (shirtRes3List[i].activeSelf) {
				shirtOrBottomsWorn=true;
			}
		}
		for (int i = 0; i < bottomsRes1List.Count; i++) {
			if (bottomsRes1List[i].activeSelf) {
				shirtOrBottomsWorn=true;
			}
		}
		for (int i = 0; i < bottomsRes2List.Count; i++) {
			if (bottomsRes2List[i].activeSelf) {
				shirtOrBottomsWorn=true;
			}
		}
		for (int i = 0; i < bottomsRes3List.Count; i++) {
			if (bottomsRes3List[i].activeSelf) {
				shirtOrBottomsWorn=true;
			}
		}

		// With no shirt or bottoms on, nothing changes and the dress controller is not called.
		if (shirtOrBottomsWorn) {
			for (int i = 0; i < dressRes1List.Count; i++) {
				if (dressRes1List[i].activeSelf) {
					dressRes1List [i].SetActive (false);
				}
			}
			for (int i = 0; i < dressRes2List.Count; i++) {
				if (dressRes2List[i].activeSelf) {
					dressRes2List [i].SetActive (false);
				}
			}
			for (int i = 0; i < dressRes3List.Count; i++) {
				if (dressRes3List[i].activeSelf) {
					dressRes3List [i].SetActive (false);
				}
			}

			// Called whenever a shirt or bottoms is on, even if no dress item was active and
			// nothing had to be hidden.
			dressController.CloseAllToggle ();
		}
	}

	/// <summary>
	/// Mirror of isHideDress, giving a dress priority: call it after a dress is put on, so any
	/// shirt or bottoms is hidden.
	/// </summary>
	public void isHideShirtBot(){
		bool dressWorn=false;
		for (int i = 0; i < dressRes1List.Count; i++) {
			if (dressRes1List[i].activeSelf) {
				dressWorn=true;
			}
		}
		for (int i = 0; i < dressRes2List.Count; i++) {
			if (dressRes2List[i].activeSelf) {
				dressWorn=true;
			}
		}
		for (int i = 0; i < dressRes3List.Count; i++) {
			if (dressRes3List[i].activeSelf) {
				dressWorn=true;
			}
		}
		// Shirts and bottoms are all cleared even if only one kind was on, and both controllers
		// are called whenever a dress is active, even if nothing had to be hidden.
		if (dressWorn) {
			for (int i = 0; i < shirtRes1List.Count; i++) {
				if (shirtRes1List[i].activeSelf) {
					shirtRes1List [i].SetActive (false);
				}
			}
			for (int i = 0; i < shirtRes2List.Count; i++) {
				if (shirtRes2List[i].activeSelf) {
					shirtRes2List [i].SetActive (false);
				}
			}
			for (int i = 0; i < shirtRes3List.Count; i++) {
				if (shirtRes3List[i].activeSelf) {
					shirtRes3List [i].SetActive (false);
				}
			}
			for (int i = 0; i < bottomsRes1List.Count; i++) {
				if (bottomsRes1List[i].activeSelf) {
					bottomsRes1List [i].SetActive (false);
				}
			}
			for (int i = 0; i < bottomsRes2List.Count; i++) {
				if (bottomsRes2List[i].activeSelf) {
					bottomsRes2List [i].SetActive (false);
				}
			}
			for (int i = 0; i < bottomsRes3List.Count; i++) {
				if (bottomsRes3List[i].activeSelf) {
					bottomsRes3List [i].SetActive (false);
				}
			}
			// Both calls run together, so shirtController and bottomsController must both be
			// assigned for the dress path to finish.
			shirtController.CloseAllToggle ();
			bottomsController.CloseAllToggle ();
		}
	}
}
