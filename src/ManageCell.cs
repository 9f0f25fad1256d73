/*
 * Acts as a photo cell button: a click shows its sprite in the shared Photo2 viewer, which sits
 * four levels up, and then destroys the cell; the viewer's Delete button only hides the viewer.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageCell : MonoBehaviour {

	private Image selfImage;
	private Button ButtonSelf;
	private Image Photo2;
	private Image Photo2Image;
	private Button deleteButton;
	private ManagePhoto managePhoto;

	// Use this for initialization
	void Start () {
		selfImage = transform.FindChild ("Photo").GetComponent<Image>();
		ButtonSelf = transform.GetComponent<Button> ();
		ButtonSelf.onClick.AddListener (OnClickButton);

		// The cell must sit exactly four levels below the object that holds Photo2 and
		// ManagePhoto.
		Photo2 = transform.parent.parent.parent.parent.FindChild ("Photo2").GetComponent<Image> ();
		Photo2Image = transform.parent.parent.parent.parent.FindChild ("Photo2/Image").GetComponent<Image> ();

		deleteButton = transform.parent.parent.parent.parent.FindChild ("Photo2/Delete").GetComponent<Button> ();
		deleteButton.onClick.AddListener (OnClickdeleteButton);

		managePhoto = transform.parent.parent.parent.parent.GetComponent<ManagePhoto> ();

	}

	public void OnClickButton(){
		//查看大图
		Photo2.gameObject.SetActive(true);

		Photo2Image.sprite = selfImage.sprite;

		DestroySelf ();
	}

	public void OnClickdeleteButton(){
		Photo2.gameObject.SetActive(false);
	}

	//自毁button
	public void DestroySelf(){
		Destroy (ButtonSelf.gameObject);
	}
}
