/*
 * Runs an album panel whose grid holds button cells cloned from a template and kept in cells by
 * index. Pressing A adds a cell labelled with the local time, and AddImage adds one and copies a
 * sprite into its Photo child, which ManageCell later shows enlarged. JudgeCell destroys cells
 * matched by name, and the quit button swaps this panel for the sibling Ui002.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class ManagePhoto : MonoBehaviour {
	private static ManagePhoto instance;
	//退出按钮
	private Button ButtonQuit;
	//删除相册中的图片
	private Button ButtonDelete;
	//分享
	private Button ButtonShare;
	//生成的预制图片
	private Button ButtonPhoto;

	private Text itemText;
	private Image itemImage;

	private Image nowImage;

	private Image BigPhoto;

	private GridLayoutGroup glg;

	public int id;


	private Transform Photo;

	private Transform MainActivity;

	/// <summary>
	/// Index for the next cell; it starts at 0, so the loop in Start creates no cells, and AddCell
	/// raises it after each add.
	/// </summary>
	private int Count;

	//图片的name
	private string PhotoName;

	//用来储存图片的插槽
	public Dictionary<int,Button> cells = new Dictionary<int ,Button>();

	void Start () {
		ButtonQuit = transform.FindChild ("Exit").GetComponent<Button> ();
		ButtonQuit.onClick.AddListener (OnClickButtonQuit);



		ButtonPhoto = transform.FindChild ("GameObject/Photo1/Button1").GetComponent<Button> ();
		ButtonPhoto.onClick.AddListener (OnClickButtonPhoto);


		itemImage = transform.FindChild ("GameObject/Photo1/Button1/Image").GetComponent<Image> ();

		Photo = transform.FindChild ("GameObject/Photo1").GetComponent<Transform> ();

		BigPhoto = transform.FindChild ("Photo2/Image").GetComponent<Image> ();

		glg = transform.FindChild ("GameObject/Photo1/Image").GetComponent<GridLayoutGroup> ();

		MainActivity = transform.parent.FindChild ("Ui002").GetComponent<Transform> ();

		Button o;
		for (int i = 0; i < Count; i++)
		{
			o = Instantiate(ButtonPhoto);
			o.transform.SetParent(glg.transform);
			o.transform.localScale = Vector3.one;
			o.name += i;
			cells.Add(i, o);
		}


	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.A)) {
			AddCell ();
		}
	}

	//Ui004退出按钮事件
	public void OnClickButtonQuit(){
		
		// Hides this panel and shows Ui002, which Start found as a sibling.
		this.transform.gameObject.SetActive (false);
		MainActivity.gameObject.SetActive (true);
	}
	//Ui004删除按钮事件
	public void OnClickButtonDelete(){
	
	}

	public void JudgeCell(Button button){
		for (int i = 0; i < cells.Count; i++) {
			// Cells are matched by name, since each clone's name ends with its index. Indexing
			// cells[i] relies on keys running 0..Count-1 without gaps. A cell already destroyed
			// equals null and is passed over.
			if (cells [i] != null && cells [i].name == button.name) {
				button = cells [i];
				Debug.Log ("打印出找到的button的名字" + button.name);
				Destroy (button.gameObject);
			}
		}
	}

	//Ui004分享按钮事件
	public void OnClickButtonShare(){
	}
		
	//Ui004预制体按钮事件
	public void OnClickButtonPhoto(){
		Debug.Log ("------");
	}

	public Button AddCell(){

		Button o = Instantiate(ButtonPhoto);

		o.transform.SetParent(glg.transform);
		o.transform.localScale = Vector3.one;
		// Instantiate names a clone after the template plus (Clone), so the fourth cell becomes
		// Button1(Clone)3; JudgeCell matches on this exact name.
		o.name += Count;
		// cells keeps an entry after its cell is destroyed, so neither Count nor the keys ever
		// shrink.
		cells.Add(Count, o);
		Count += 1;

		itemText = o.transform.Find("Text").GetComponent<Text>();
		PhotoName = System.DateTime.Now.ToLocalTime().ToString();
		itemText.text = PhotoName;

		Debug.Log ("go的名字" + o.name);


		return o;
	}

	private void AddImage(Image nowImage){
		itemImage = AddCell ().transform.FindChild ("Photo").GetComponent<Image>();
		itemImage.sprite = nowImage.sprite;
	}

}
