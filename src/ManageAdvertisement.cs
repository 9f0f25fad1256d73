/*
 * Runs a start-up ad screen and reports ad traffic to an ads server. Start posts a launch report,
 * then chains downloads: a config JSON gives an API prefix, GetAdWebsite builds the ad list URL,
 * and GetAdData hands its data array to SaveData. SaveData fills parallel lists, picks the banner
 * or icon layout, randomly picks ads for the cover, banner and three icons, loads their images,
 * and posts a show report for each visible slot. Clicking a slot posts that slot's dictionary as a
 * press report and opens the ad's target. Update counts down the cover panel and hides all panels
 * when no ads arrived.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using LitJson;
using System.IO;

public class ManageAdvertisement : MonoBehaviour {

	/// <summary>
	/// Seconds left on the cover panel; Wait lowers it each frame and hides the panel once it drops
	/// to 0.5.
	/// </summary>
	private float waitTime = 5.0F;

	//退出按钮
	private Button AdvertisButton001_1;
	//进入应用的按钮
	private Button AdvertisButton001_2;

	private Image AdvertisImage001;

	private Button AdvertisButton002_1;

	//跳过按钮
	private Button AdvertisButton003_1;

	private Button AdvertisButton003_2;

	private Button AdvertisButton003_3;

	//广告界面
	private Transform Advertising001;

	private Transform Advertising002;

	private Transform Advertising003;

	private Image imageIcon;

	private Image AdvertisButton001_1_Image;

	private Image AdvertisButton002_1_Image;

	private Image AdvertisButton003_1_Image;

	private Image AdvertisButton003_2_Image;

	private Image AdvertisButton003_3_Image;

	//获取该广告状态

	private bool _bAdvertising001 = true;

	//设置的时间显示
	private Text times;

	//倒计时跳过按钮
	private Button SkipButton;

	/// <summary>
	/// Target of the cover and banner ad, chosen by JudgeName: the Android package name, or the
	/// Apple ID on iPhone.
	/// </summary>
	private string nowName = " ";
	private string nowIcon = " ";
	private string nowBanner = " ";
	private string nowCover = " ";
	private string nowAppleID = " ";
	private string nowAndroidName = " ";
	/// <summary>
	/// Parallel lists filled by SaveData with one entry per ad item, so the same index refers to
	/// the same ad in all six lists and in targetProductID.
	/// </summary>
	private List<string> nameList = new List<string>();
	private List<string> iconList = new List<string>();
	private List<string> bannerList = new List<string>();
	private List<string> coverList = new List<string>();
	private List<string> appleIDList = new List<string>();
	private List<string> androidNameList = new List<string>();

	private List<string> targetProductID = new List<string>();

	//广告Show
	private Dictionary<string,string> adsbanner = new Dictionary<string ,string>();
	/// <summary>
	/// These slot dictionaries hold the form fields of each slot's show and press reports;
	/// JudgeName and the JudgeIconName methods fill them once, because Add throws on a key already
	/// present.
	/// </summary>
	private Dictionary<string,string> adscover = new Dictionary<string ,string>();
	private Dictionary<string,string> adsicon1 = new Dictionary<string ,string>();
	private Dictionary<string,string> adsicon2 = new Dictionary<string ,string>();
	private Dictionary<string,string> adsicon3 = new Dictionary<string ,string>();

	//启动赋值
	private Dictionary<string,string> appstart = new Dictionary<string ,string>();
	/// <summary>
	/// Mode ids and texts from every ad item's modes array, flattened in order; JudgeButton reads
	/// only text[0].
	/// </summary>
	private List<string> ID = new List<string>();
	private List<string> text = new List<string>();

	/// <summary>
	/// Filled from the config JSON's api field; GetAdWebsite treats an empty prefix as no ads
	/// website.
	/// </summary>
	private string websitePrefix = string.Empty;
	private string selfPlatform = string.Empty;
	private string adWebsite = string.Empty;
	private string systemname = "安卓";
	//图片
	private Texture2D texturePhoto;
	//广告ID
	private int adId;

	private string adsShow = "https://ads-server.example/server/ads/adsShow";
	private string adsPress = "https://ads-server.example/server/ads/adsPress";
	private string adsStart = "https://ads-server.example/server/ads/appStart";
	/// <summary>
	/// Replaced by GetDeviceID in Start before any report dictionary is built.
	/// </summary>
	private string deviceID = "66666666666";

	//其他商城产品名
	private string button1Name = " ";
	private string button2Name = " "; 
	private string button3Name = " ";
	/// <summary>
	/// Image URLs for the three icon slots, set by JudgeIconName1 to JudgeIconName3 and loaded by
	/// ReplacePhoto.
	/// </summary>
	private string buttonicon1path;
	private string buttonicon2path;
	private string buttonicon3path;
	//判断是否有广告
	public bool isKong;
	//判断是否有其他商城产品的icon
	public bool isicon;
	//判断是否处于广告模式1 
	private bool _bAdvertising002;
	//判断是否处于广告模式2
	private bool _bAdvertising003;


	/// <summary>
	/// GetDeviceID and SystemName must run before AppStart so the start report carries the device
	/// id and system name. The ad fetch is asynchronous, so the UI lookups below are assigned
	/// before any downloaded data arrives.
	/// </summary>
	void Start () {
		//唯一D
		GetTime();
		//deviceID
		GetDeviceID();
		//获取系统名
		SystemName();
		//			广告
		StartCoroutine(GetWebsiteData());

		// The launch report is sent right after the fetch coroutine starts, so it never waits on
		// the ad downloads.
		AppStart();

		// Each FindChild path must match the panel hierarchy; a missing child makes GetComponent
		// throw here.
		times = transform.FindChild ("Advertising001/TimeText").GetComponent<Text> ();
//			退出按钮
		SkipButton = transform.FindChild ("Advertising001/Button3").GetComponent<Button> ();
		SkipButton.onClick.AddListener (OnClickButton3);

		AdvertisButton001_1 = transform.FindChild ("Advertising001/Button1").GetComponent<Button> ();
		AdvertisButton001_1.onClick.AddListener (OnClickAdvertisButton001_1);

		AdvertisButton001_2 = transform.FindChild ("Advertising001/Button2").GetComponent<Button> ();
		// The second cover button shares the first one's handler, so both post the cover press and
		// jump to the same target.
		AdvertisButton001_2.onClick.AddListener (OnClickAdvertisButton001_1);

		AdvertisButton002_1 = transform.FindChild ("Advertising002/Button").GetComponent<Button> ();
		AdvertisButton002_1.onClick.AddListener (OnClickAdvertisButton002_1);

		AdvertisButton003_1 = transform.FindChild ("Advertising003/Advertising003_1").GetComponent<Button> ();
		AdvertisButton003_1.onClick.AddListener (OnClickAdvertisButton003_1);

		AdvertisButton003_2 = transform.FindChild ("Advertising003/Advertising003_2").GetComponent<Button> ();
		AdvertisButton003_2.onClick.AddListener (OnClickAdvertisButton003_2);

		AdvertisButton003_3 = transform.FindChild ("Advertising003/Advertising003_3").GetComponent<Button> ();
		AdvertisButton003_3.onClick.AddListener (OnClickAdvertisButton003_3);

		Advertising001 = transform.FindChild ("Advertising001").GetComponent<Transform> ();

		Advertising002 = transform.FindChild ("Advertising002").GetComponent<Transform> ();

		Advertising003 = transform.FindChild ("Advertising003").GetComponent<Transform> ();

		// The cover picture is drawn on Button2's own Image, which ReplacePhoto fills from
		// nowCover.
		AdvertisButton001_1_Image = transform.FindChild ("Advertising001/Button2").GetComponent<Image> ();

		AdvertisButton002_1_Image = transform.FindChild ("Advertising002/Button/Image").GetComponent<Image> ();

		AdvertisButton003_1_Image = transform.FindChild ("Advertising003/Advertising003_1/Image").GetComponent<Image> ();

		AdvertisButton003_2_Image = transform.FindChild ("Advertising003/Advertising003_2/Image").GetComponent<Image> ();

		AdvertisButton003_3_Image = transform.FindChild ("Advertising003/Advertising003_3/Image").GetComponent<Image> ();



	}

	void Update () {
		// Wait runs before IsClose, so when there are no ads IsClose has the last word each frame.
		Wait ();
		IsClose ();
	}


	//获取deviceID 
	void GetDeviceID(){
		// A null id falls back to a fixed string, so every later report carries a deviceID field.
		deviceID = TalkingDataGA.GetDeviceId ();
		Debug.Log (deviceID);
		if (deviceID == null) {
			deviceID = "Eidor";
		}
	}


	//唯一D
	void GetTime(){
		string datetime = System.DateTime.Now.ToString ("yyyyMMddHHmmss");
		int millisecond = System.DateTime.Now.Millisecond;
	}



	//启动
	void AppStart(){
		// Launch report fields: a fixed product id, the system name and the device id, posted to
		// the appStart endpoint.
		appstart.Add ("productID", "13");
		appstart.Add ("system", systemname);
		if (deviceID != null) {
			appstart.Add ("deviceID",deviceID);
		}	
		StartCoroutine(Post(adsStart,appstart));

		foreach (var item in appstart) {
			Debug.Log (item);
		}
		
	}

	//获取系统类型
	void SystemName(){
		// Only iPhone yields "ios"; every other platform, Android included, ends as "android"
		// because the second test's else branch covers it.
		if(Application.platform == RuntimePlatform.Android){
			systemname = "android";
		}

		if(Application.platform == RuntimePlatform.IPhonePlayer){
			systemname = "ios";
		}else{
			systemname = "android";
		}
		Debug.Log (systemname);
	}

	//调转
	void JumpTo(string target){
		if (Application.platform == RuntimePlatform.Android) {
			// A target whose first dot-separated part is com, such as com.example.game, is passed
			// as a package name to the current activity's isAppInstalled method; any other target
			// is opened as a URL.
			string[] parts  = target.Split('.');
			Debug.Log (parts[0] + "))))))))))))))");
			if (parts[0] == "com") {
				AndroidJavaClass jo = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
				AndroidJavaObject activity = jo.GetStatic<AndroidJavaObject>("currentActivity");
				activity.Call("isAppInstalled",target);

			} else {
				Application.OpenURL(target);
			}

		}

		if(Application.platform == RuntimePlatform.OSXEditor){

			Debug.Log (target);
			string appURL = "itms-apps://"+target;
			Application.OpenURL(appURL);
		}

		if(Application.platform == RuntimePlatform.IPhonePlayer){
			Debug.Log (target);
			string appURL = "itms-apps://"+target;
			Application.OpenURL(appURL);
		}



	}

	//退出广告事件
	void OnClickButton3(){
		Advertising001.gameObject.SetActive (false);
	}

	/// <summary>
	/// Posts the cover press report, closes the cover panel, then jumps to nowName.
	/// </summary>
	void OnClickAdvertisButton001_1(){

		StartCoroutine (Post (adsPress, adscover));
		Advertising001.gameObject.SetActive (false);
		JumpTo (nowName);
	}

	/// <summary>
	/// The banner uses the same nowName as the cover, since JudgeName picks one ad for both slots.
	/// </summary>
	void OnClickAdvertisButton002_1(){
		StartCoroutine (Post (adsPress, adsbanner));
		JumpTo (nowName);
	}

	/// <summary>
	/// Each icon click posts its own press dictionary and jumps to the target picked for that icon.
	/// </summary>
	void OnClickAdvertisButton003_1(){
		StartCoroutine (Post (adsPress, adsicon1));

		JumpTo (button1Name);

	}

	void OnClickAdvertisButton003_2(){
		StartCoroutine (Post (adsPress, adsicon2));

		JumpTo (button2Name);
	}

	void OnClickAdvertisButton003_3(){
		StartCoroutine (Post (adsPress, adsicon3));

		JumpTo (button3Name);
	}


	/// 获取其它信息：如广告
	private IEnumerator GetWebsiteData() {
		// If this download fails, the chain stops: SaveData never runs, isKong stays false, and
		// only the countdown closes the cover panel.
		WWW www = new WWW("https://ads-config.example/ads.json");
		yield return www;

		// 检查是否下载完成和没有错误.
		if (www.isDone && www.error == null) {
			//解析json数据
			JsonData jsonData = JsonMapper.ToObject(www.text);
			// The api field becomes the prefix that GetAdWebsite builds the ad list URL on.
			websitePrefix = jsonData["api"].ToString();
			GetAdWebsite();
		}
	}

	private void GetAdWebsite() {
		if (websitePrefix != string.Empty) {
			adId = 13;

			if (Application.platform == RuntimePlatform.Android) {
				selfPlatform = "1";
			} else if(Application.platform == RuntimePlatform.IPhonePlayer ) {
				selfPlatform = "0";

			}else {
				selfPlatform = "1";
			}

			// For example, prefix P gives P/13/0 on iPhone and P/13/1 on any other platform.
			adWebsite = websitePrefix + "/" + adId + "/" + selfPlatform;

			StartCoroutine(GetAdData(adWebsite));
		} else {
			Debug.Log("没有得到广告网址前缀");
		}

	}



	private IEnumerator GetAdData(string website) {
		WWW www = new WWW(website);
		yield return www;

		// 检查是否下载完成和没有错误.
		if (www.isDone && www.error == null) {
			//解析json数据
			//			广告
			JsonData jsonData = JsonMapper.ToObject(www.text);
			// SaveData expects data to be an array of ad items, each with the fields read below
			// and a modes array.
			JsonData dataJsonData = jsonData["data"];

			SaveData(dataJsonData);

		}
	}



	void SaveData(JsonData jd){

		foreach (JsonData itemDic in jd) {
			targetProductID.Add (itemDic["productID"].ToString());

			nameList.Add(itemDic["name"].ToString());

			iconList.Add(itemDic["icon"].ToString());

			bannerList.Add (itemDic ["banner"].ToString ());

			coverList.Add (itemDic ["cover"].ToString ());

			appleIDList.Add (itemDic ["appleID"].ToString ());

			androidNameList.Add (itemDic ["androidName"].ToString ());

			JsonData jdmodes = itemDic["modes"];

			foreach(JsonData itemMode in jdmodes){
				Debug.Log (itemMode["text"].ToString());
				ID.Add(itemMode ["id"].ToString());
				text.Add (itemMode ["text"].ToString ());
			}


		}

		// isKong marks an empty ad list; IsClose then hides all three panels every frame.
		if (nameList.Count == 0) {
			isKong = true;
		} else {
			isKong = false;
		}
			

		// JudgeButton must come first because it sets isicon, and RePhoto fills the report
		// dictionaries before the posts below read them.
		JudgeButton ();

		RePhoto ();

		foreach (var item in adsbanner) {
			Debug.Log (item.Key + item.Value);
		}

		// Show reports go out only when ads exist: always the cover, then either the banner or all
		// three icons.
		if (!isKong) {
			//封面上的button
			StartCoroutine(Post(adsShow,adscover));

			Debug.Log ("封面上的button已经上传完毕’‘’‘’‘’‘’‘’‘’");

			if (!isicon) {
				//在banner的button的
				StartCoroutine (Post (adsShow, adsbanner));
			}

			if (isicon) {
				//在icon上上传数据
				StartCoroutine (Post (adsShow, adsicon1));
				StartCoroutine (Post (adsShow, adsicon2));
				StartCoroutine (Post (adsShow, adsicon3));
			}	

			Debug.Log ("数据上传完毕！！！！！！！！！！！！！！！");

		}
	}

	//替换广告中的图片
	void RePhoto(){
		// Each of the four picks draws its own random index, so the icons may repeat each other or
		// the cover ad.
		JudgeName ();
		JudgeIconName1 ();
		JudgeIconName2 ();
		JudgeIconName3 ();
		ReplacePhoto ();
	}

	//判断广告中显示的产品名

	public void JudgeName(){
		// Integer Random.Range excludes the upper bound, so with three ads index is 0, 1 or 2;
		// with none it is 0, and the guard below skips every list read.
		int index = UnityEngine.Random.Range (0, nameList.Count);

		if (nameList.Count != 0) {
			if (Application.platform == RuntimePlatform.Android) {
				nowName = androidNameList [index];

			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				nowName = appleIDList [index];
			} else {
				nowName = androidNameList [index];
			}

			nowIcon = iconList [index];

			nowBanner = bannerList [index];

			nowCover = coverList [index];


			// Banner and cover report the same ad and differ only in adsType, 2 for the banner and
			// 1 for the cover.
			adsbanner.Add ("targetProductID",targetProductID[index]);
			adsbanner.Add ("productID", "13");
			adsbanner.Add ("system", systemname);

			if (deviceID != null) {
				adsbanner.Add ("deviceID",deviceID);
			}

			adsbanner.Add ("adsName", nameList[index]);
			adsbanner.Add ("adsType", "2");


			adscover.Add ("targetProductID",targetProductID[index]);
			adscover.Add ("productID", "13");
			adscover.Add ("system", systemname);

			if (deviceID != null) {
				adscover.Add ("deviceID",deviceID);
			}

			adscover.Add ("adsName", nameList[index]);
			adscover.Add ("adsType", "1");

			foreach (var item in adsbanner) {
				Debug.Log (item);
			}
		}


	}

	public void JudgeIconName1(){
		// Same pick as JudgeName, but for icon slot 1; all three icon slots report adsType 3.
		int index = UnityEngine.Random.Range (0, nameList.Count);

		if (nameList.Count != 0) {
			if (Application.platform == RuntimePlatform.Android) {
				button1Name = androidNameList [index];

			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				button1Name = appleIDList [index];
			} else {
				button1Name = androidNameList [index];
			}

			buttonicon1path = iconList [index];

			adsicon1.Add ("targetProductID",targetProductID[index]);
			adsicon1.Add ("productID", "13");
			adsicon1.Add ("system", systemname);

			if (deviceID != null) {
				adsicon1.Add ("deviceID",deviceID);
			}

			adsicon1.Add ("adsName", nameList[index]);
			adsicon1.Add ("adsType", "3");

		}

	}

	public void JudgeIconName2(){
		int index = UnityEngine.Random.Range (0, nameList.Count);

		if (nameList.Count != 0) {
			if (Application.platform == RuntimePlatform.Android) {
				button2Name = androidNameList [index];

			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				button2Name = appleIDList [index];
			} else {
				button2Name = androidNameList [index];
			}

			buttonicon2path = iconList [index];

			adsicon2.Add ("targetProductID",targetProductID[index]);
			adsicon2.Add ("productID", "13");
			adsicon2.Add ("system", systemname);

			if (deviceID != null) {
				adsicon2.Add ("deviceID",deviceID);
			}

			adsicon2.Add ("adsName", nameList[index]);
			adsicon2.Add ("adsType", "3");

		}
	}

	public void JudgeIconName3(){
		int index = UnityEngine.Random.Range (0, nameList.Count);

		if (nameList.Count != 0) {
			if (Application.platform == RuntimePlatform.Android) {
				button3Name = androidNameList [index];

			} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				button3Name = appleIDList [index];
			} else {
				button3Name = androidNameList [index];
			}

			buttonicon3path = iconList [index];

			adsicon3.Add ("targetProductID",targetProductID[index]);
			adsicon3.Add ("productID", "13");
			adsicon3.Add ("system", systemname);

			if (deviceID != null) {
				adsicon3.Add ("deviceID",deviceID);
			}

			adsicon3.Add ("adsName", nameList[index]);
			adsicon3.Add ("adsType", "3");

		}
	}



	void ReplacePhoto(){

		// With no ads nothing is loaded, and the panel images stay as they are.
		if (!isKong) {
			//panel封面
			StartCoroutine (WaitLoad (nowCover, AdvertisButton001_1_Image));

			//button3的icon
			StartCoroutine (WaitLoad (buttonicon1path,AdvertisButton003_1_Image));

			StartCoroutine (WaitLoad (buttonicon2path,AdvertisButton003_2_Image));

			StartCoroutine (WaitLoad (buttonicon3path,AdvertisButton003_3_Image));

			StartCoroutine (WaitLoad (nowBanner,AdvertisButton002_1_Image));
		}
	}

	//接收图片
	IEnumerator WaitLoad(string fileName,Image image){
		double startTime = Time.time;
		// The path stays a single space on platforms not listed below; every listed platform uses
		// fileName unchanged.
		string path=" ";
		if (Application.platform == RuntimePlatform.Android) {
			path = fileName;



		} else if (Application.platform == RuntimePlatform.IPhonePlayer) {
			path = fileName;
		} else if (Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer) {
			path = fileName;
		} else if (Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer) {
			path = fileName;
		}
		WWW wwwTexture = new WWW (path);
		yield return wwwTexture;
		// texturePhoto is shared, so it holds the image of whichever load finished most recently.
		texturePhoto = wwwTexture.texture;

		// The sprite spans the whole texture, with its pivot at the centre.
		Sprite sprite = Sprite.Create (texturePhoto, new Rect (0, 0, texturePhoto.width, texturePhoto.height), new Vector2 (0.5f, 0.5f));
		image.sprite = sprite;
		startTime = Time.time - startTime;
	}


	void JudgeButton(){

		if (!isKong) {
			// The layout follows the first mode text of the first ad item: that exact banner label
			// shows Advertising002, and any other text shows the three icon slots in
			// Advertising003.
			if (text[0] == "固定位banner") {
				Advertising002.gameObject.SetActive (true);
				Advertising003.gameObject.SetActive (false);
				isicon = false;
			}else{
				Advertising002.gameObject.SetActive (false);
				Advertising003.gameObject.SetActive (true);
				isicon = true;
			}
		}

	}

	public void IsClose(){
		if (isKong) {
			Advertising001.gameObject.SetActive (false);
			Advertising002.gameObject.SetActive (false);
			Advertising003.gameObject.SetActive (false);
		}
	}



	void Wait(){
		//倒计时的时间
		waitTime -= Time.deltaTime;
		// The cast truncates, so 4.7 seconds shows 4; the panel closes at 0.5, while the label
		// reads 0.
		int SkipTime = (int)waitTime;

		times.text = SkipTime.ToString ();
		if (waitTime <= 0.5) {
			Advertising001.gameObject.SetActive (false);


		}

	}



	//TC 的 提交
	public static IEnumerator Post(string url,Dictionary<string,string> dic) {


		// Every entry of dic becomes one form field, and the form is sent as a POST; the response
		// or the error is only logged.
		WWWForm form = new WWWForm();

		foreach (var post_arg in dic) {

			form.AddField(post_arg.Key, post_arg.Value);

			Debug.Log(post_arg.Key + "=" + post_arg.Value);

		}

		WWW www = new WWW(url, form);

		yield return www;



		if (www.error != null) {

			Debug.Log("error : " + www.error);

		} else {

			Debug.Log(www.text);

		}
	}





}
