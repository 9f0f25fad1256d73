/*
 * Declares a static instance slot and an id; its Start and Update bodies are empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManageItem : MonoBehaviour {

	public static ManageItem instance;

	public int id;

	private Image selfimage;
	private Text detetext;
	private GameObject drag;
	private RectTransform rect;
	private Transform oldcell;

	void Start () {

	}

	void Update()
	{
	}
}
