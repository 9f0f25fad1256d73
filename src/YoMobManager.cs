/*
 * Links TGSDK rewarded video ads to outfit rewards. Awake publishes this instance and initialises
 * and preloads the SDK, and Start finds the sibling panels, the tip popup and the outfit anchors
 * by fixed child paths. PlayIconAd and PlayAd show an ad only when one is ready, then set the
 * reward callback. Depending on the caller, the callback saves an unlocked icon, grants the
 * chapter's three-star outfit, or previews a random collectible. The two outfit rewards finish by
 * growing the LayerTip popup, which CloseTipInterface shrinks and hides.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Together;
using Assets.Scripts.PanelMatch;
using Assets.Scripts;

//处理与yomob相关的脚本
public class YoMobManager : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so if more than one instance exists, the last one to wake is the one held
    /// here.
    /// </summary>
    public static YoMobManager _instance;
    /// <summary>
    /// Its selectedChapter decides which chapter's outfit UnlockIcon() grants and which item list
    /// DisplayTipIcon draws from.
    /// </summary>
    ManagerMonologue managerMonologue;
    ControllerStart controllerStart;                            //控制开始界面对象
    Button closeBtn;                                            //关闭tip界面按钮
    Text introTxt;                                              //UI003 介绍文本框

    //各种服饰的obj
    [HideInInspector]
    public GameObject hairGo;
    /// <summary>
    /// Outfit anchors found under Ui003/Border/Tips in Start. UnlockIcon() passes the matching one
    /// to each category's Instan call.
    /// </summary>
    [HideInInspector]
    GameObject coatGo;
    [HideInInspector]
    GameObject hatGo;
    [HideInInspector]
    public GameObject shirtGo;                  //衬衫
    [HideInInspector]
    public GameObject shoesGo;                  //鞋子
    [HideInInspector]
    public GameObject socksGo;                  //袜子
    [HideInInspector]
    public GameObject bottomsGo;                //裙子
    [HideInInspector]
    public GameObject handheldGo;               //手持物
    [HideInInspector]
    public GameObject necklaceGo;               //项链
    [HideInInspector]
    public GameObject dressGo;                  //连衣裙

    /// <summary>
    /// Scratch list that DisplayTipIcon fills from one chapter and clears once the popup is shown.
    /// </summary>
    [HideInInspector]       //选中的相应match选项
    public List<string> starMatchList = new List<string>();

    void Awake()
    {
        // Awake runs before any Start, so the SDK is initialised in debug mode and an ad preload
        // is requested before any panel lookup or ad request.
        _instance = this;
        //设置是否为debug模式
        TGSDK.SetDebugModel(true);
        //初始化TGSDK
        TGSDK.Initialize("YOUR_TGSDK_APP_ID");
        //加载视频数据
        TGSDK.PreloadAd();
    }

	// Use this for initialization
	void Start () {
        // All paths are relative to this object. A renamed child makes FindChild return null, and
        // the chained GetComponent or gameObject access throws, which leaves every later field
        // unassigned.
        managerMonologue = transform.FindChild("Ui002").GetComponent<ManagerMonologue>();
        controllerStart = transform.FindChild("Begin").GetComponent<ControllerStart>();
        closeBtn = transform.FindChild("LayerTip/Image/Button").GetComponent<Button>();
        closeBtn.onClick.AddListener(CloseTipInterface);
        introTxt = transform.FindChild("LayerTip/Image/Text").GetComponent<Text>();
        // Each anchor is stored as the GameObject under Tips, which the UnlockIcon() cases later
        // hand to their category's Instan method.
        hairGo = transform.FindChild("Ui003/Border/Tips/Hair").gameObject;
        coatGo = transform.FindChild("Ui003/Border/Tips/Coat").gameObject;
        hatGo = transform.FindChild("Ui003/Border/Tips/Hat").gameObject;
        shirtGo = transform.FindChild("Ui003/Border/Tips/Shirt").gameObject;
        shoesGo = transform.FindChild("Ui003/Border/Tips/Shoes").gameObject;
        socksGo = transform.FindChild("Ui003/Border/Tips/Socks").gameObject;
        bottomsGo = transform.FindChild("Ui003/Border/Tips/Bottoms").gameObject;
        handheldGo = transform.FindChild("Ui003/Border/Tips/Handheld").gameObject;
        necklaceGo = transform.FindChild("Ui003/Border/Tips/Necklace").gameObject;
        dressGo = transform.FindChild("Ui003/Border/Tips/Dress").gameObject;
    }

    //点击视频icon播放广告
    public void PlayIconAd(GameObject lockBtnGo)
    {
        // Only iPhone and Android are matched. On any other platform, the editor included, nothing
        // is shown and no reward can fire.
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                //判断指定广告位是否有请求数据
                if (TGSDK.CouldShowAd("YOUR_IOS_AD_SCENE_ID"))
                {
                    Debug.Log("播放广告");
                    // The callback is assigned with =, so it replaces any earlier one. Whichever
                    // PlayIconAd or PlayAd call ran last decides what the next successful reward
                    // grants, and the lockBtnGo captured here is the one unlocked.
                    TGSDK.ShowAd("YOUR_IOS_AD_SCENE_ID");
                    //视频播放成功回掉事件，需要在下一视频加载好后继续设置回掉事件
                    TGSDK.AdRewardSuccessCallback = (ret) =>
                    {
                        Debug.Log("播放广告");
                        UnlockIcon(lockBtnGo);                 //开始发放奖励                        
                        Debug.Log("发放奖励完成");
                    };
                }
                else
                {
                    Debug.Log("广告没加载好");
                }
                break;
            // Same flow as the iPhone branch, using the Android ad scene id instead.
            case RuntimePlatform.Android:
                Debug.Log("---------PlayIconAd");
                //判断指定广告位是否有请求数据
                if (TGSDK.CouldShowAd("YOUR_ANDROID_AD_SCENE_ID"))
                {
                    Debug.Log("播放广告");
                    TGSDK.ShowAd("YOUR_ANDROID_AD_SCENE_ID");
                    //视频播放成功回掉事件，需要在下一视频加载好后继续设置回掉事件
                    TGSDK.AdRewardSuccessCallback = (ret) =>
                    {
                        Debug.Log("发放奖励");
                        UnlockIcon(lockBtnGo);                 //开始发放奖励
                        Debug.Log("发放奖励完成");
                    };
                }
                else
                {
                    Debug.Log("广告没加载好");
                }
                break;
        }
        
    }

    //播放广告type为1是看tip，为2是看icon
    public void PlayAd(int kind)
    {
        // kind 1 previews a random collectible through DisplayTipIcon, and kind 2 grants the
        // chapter's three-star outfit through UnlockIcon(). Any other value still shows the ad but
        // grants nothing when it succeeds.
        switch (Application.platform)
        {
            case RuntimePlatform.IPhonePlayer:
                //判断指定广告位是否有请求数据
                if (TGSDK.CouldShowAd("YOUR_IOS_AD_SCENE_ID"))
                {
                    Debug.Log("播放广告");
                    TGSDK.ShowAd("YOUR_IOS_AD_SCENE_ID");
                    //视频播放成功回掉事件，需要在下一视频加载好后继续设置回掉事件
                    TGSDK.AdRewardSuccessCallback = (ret) =>
                    {
                        Debug.Log("播放广告");
                        // kind is captured by the lambda and checked only when the reward arrives,
                        // so the value passed to PlayAd decides the reward even if it is called
                        // again with another kind before the ad ends.
                        if (kind == 1)
                        {
                            DisplayTipIcon();
                        }
                        else if (kind == 2)
                        {
                            UnlockIcon();
                        }
                        Debug.Log("发放奖励完成");
                    };
                }
                else
                {
                    Debug.Log("广告没加载好");
                }
                break;
            // Same flow as the iPhone branch with the Android scene id; the reward is chosen by
            // the captured kind in the same way.
            case RuntimePlatform.Android:
                Debug.Log("---------PlayAd");
                //判断指定广告位是否有请求数据
                if (TGSDK.CouldShowAd("YOUR_ANDROID_AD_SCENE_ID"))
                {
                    Debug.Log("播放广告");
                    TGSDK.ShowAd("YOUR_ANDROID_AD_SCENE_ID");
                    //视频播放成功回掉事件，需要在下一视频加载好后继续设置回掉事件
                    TGSDK.AdRewardSuccessCallback = (ret) =>
                    {
                        Debug.Log("发放奖励");
                        if (kind == 1)
                        {
                            DisplayTipIcon();
                        }
                        else if (kind == 2)
                        {
                            UnlockIcon();
                        }
                        Debug.Log("发放奖励完成");
                    };
                }
                else
                {
                    Debug.Log("广告没加载好");
                }
                break;
        }
        
    }

    //解锁icon,因为收藏的服饰不同所以判断关卡选择相应的服饰。
    void UnlockIcon()
    {
        string icon = string.Empty;          //icon名字
        string intro = string.Empty;         //介绍
        // selectedChapter is read when the reward callback fires, not when the ad started, so a
        // chapter change during playback changes the reward. Chapters other than 1 to 8 match no
        // case: nothing is saved, and icon and intro keep their initial values before the popup
        // opens.
        switch (managerMonologue.selectedChapter)
        {
            case 1:
                // Chapter n saves the name of item n-1 from entry 8 of LevelTableParse.levelList,
                // so that entry needs at least eight items. Each case also sets a threeStarN flag
                // and calls Save, which writes both keys to disk before the outfit is
                // instantiated.
                PlayerPrefs.SetInt(LevelTableParse.levelList[8].starMatchList[0], 1);      //保存星级收藏数量 关卡1中的星级收藏服饰
                PlayerPrefs.SetInt("threeStar1", 1);                                        //服饰对应tag
                PlayerPrefs.Save();
                ManagerHair.InstanHair(hairGo);                                                                         //解锁三星装饰，进行实例化
                icon = "W10030_icon_hair";                                                                              //icon名字
                intro = "获得新装束";
                break;
            case 2:
                PlayerPrefs.SetInt(LevelTableParse.levelList[8].starMatchList[1], 1);   //保存星级收藏数量 关卡2中的星级收藏服饰
                PlayerPrefs.SetInt("threeStar2", 1);                                        //服饰对应tag
                PlayerPrefs.Save();
                ManagerCoat.InstanCoat(coatGo);                        //解锁三星装饰，进行实例化
                icon = "w10030_icon_coat";
                intro = "获得新装束";
                break;
            case 3:
                // For example, chapter 3 stores item 2 of that list with value 1, sets threeStar3
                // to 1, instantiates into handheldGo, and later loads Icon/w10030_icon_handheld.
                PlayerPrefs.SetInt(LevelTableParse.levelList[8].starMatchList[2], 1);   //保存星级收藏数量 关卡3中的星级收藏服饰
                PlayerPrefs.SetInt("threeStar3", 1);                                        //服饰对应tag
                PlayerPrefs.Save();
                ManagerHandheld.InstanHandheld(handheldGo);               //解锁三星装饰，进行实例化
                icon = "w10030_icon_handheld";
                intro = "获得新装束";
                break;
            case 4:
                PlayerPrefs.SetInt(LevelTableParse.levelList[8].starMatchList[3], 1);   //保存星级收藏数量 关卡4中的星级收藏服饰
                PlayerPrefs.SetInt("threeStar4", 1);                                        //服饰对应tag
                PlayerPrefs.Save();
                ManagerHat.InstanHat(hatGo);                            //解锁三星装饰，进行实例化
                icon = "w10030_Hat";
                intro = "获得新装束";
                break;
            case 5:
                PlayerPrefs.SetInt(LevelTableParse.levelList[8].starMatchList[4], 1);   //保存星级收藏数量 关卡5中的星级收藏服饰
                PlayerPrefs.SetInt("threeStar5", 1);                                        //服饰对应tag
                PlayerPrefs.Save();
                ManagerNecklace.InstanNecklace(necklaceGo );                          //解锁三星装饰，进行实例化
                icon = "w10030_icon_necklace";
                intro = "获得新装束";
                break;
            case 6:
                PlayerPrefs.SetInt(LevelTableParse.levelList[8].starMatchList[5], 1);   //保存星级收藏数量 关卡6中的星级收藏服饰
                PlayerPrefs.SetInt("threeStar6", 1);                                        //服饰对应tag
                PlayerPrefs.Save();
                ManagerDress.InstanDress(dressGo);                              //解锁三星装饰，进行实例化
                icon = "w10030_Dress_1";
                intro = "获得新装束";
                break;
            case 7:
                PlayerPrefs.SetInt(LevelTableParse.levelList[8].starMatchList[6], 1);   //保存星级收藏数量 关卡7中的星级收藏服饰
                PlayerPrefs.SetInt("threeStar7", 1);                                        //服饰对应tag
                PlayerPrefs.Save();
                ManagerShoes.InstanShoes(shoesGo);                            //解锁三星装饰，进行实例化
                icon = "w10030_Shoes";
                intro = "获得新装束";
                break;
            case 8:
                PlayerPrefs.SetInt(LevelTableParse.levelList[8].starMatchList[7], 1);   //保存星级收藏数量 关卡8中的星级收藏服饰
                PlayerPrefs.SetInt("threeStar8", 1);                                        //服饰对应tag
                PlayerPrefs.Save();
                ManagerSocks.InstanSocks(socksGo);                            //解锁三星装饰，进行实例化
                icon = "w10030_Socks";
                intro = "获得新装束";
                break;
        }
        //显示解锁后的样子
        string iconName = "Icon/" + icon;                                                                    //icon名字
        // This unlocked view hides Image and shows ImageDis, the opposite of DisplayTipIcon's
        // locked preview, so the two branches never show both images at once.
        introTxt.text = intro;
        Image image = transform.FindChild("LayerTip/Image/Image").GetComponent<Image>();
        image.gameObject.SetActive(false);
        Image imageDis = transform.FindChild("LayerTip/Image/ImageDis").GetComponent<Image>();
        imageDis.gameObject.SetActive(true);
        // The as cast gives null when no Sprite of that name exists under a Resources/Icon folder,
        // which leaves ImageDis without a picture.
        imageDis.sprite = Resources.Load(iconName, typeof(Sprite)) as Sprite;
            
        //tip面板
        transform.FindChild("LayerTip").localScale = new Vector3(0.1f, 0.1f, 1f);
        // Scale is set to 0.1 before activation so the 0.1 s OutBack tween grows the popup from
        // small to full size with a slight overshoot. CloseTipInterface later restores scale 1
        // after hiding.
        transform.FindChild("LayerTip").gameObject.SetActive(true);
        Tweener tweener = transform.FindChild("LayerTip").DOScale(new Vector3(1f, 1f, 1f), 0.1f);
        //更改动画类型
        tweener.SetEase(Ease.OutBack);

    }

    //解锁部分的tip，显示可选择服饰中的其中一个
    public void DisplayTipIcon()
    {
        //选择对应的服饰集合
        if (managerMonologue.selectedChapter == 1)
        {
            // Chapter n copies the collectibles of ControllerStart.levelList[n-1], so chapters 1
            // to 9 map to the first nine parsed levels. Any other chapter adds nothing.
            foreach (string str in controllerStart.levelList[0].starMatchList)
            {
                starMatchList.Add(str);
            }
        }
        else if (managerMonologue.selectedChapter == 2)
        {
            foreach (string str in controllerStart.levelList[1].starMatchList)
            {
                starMatchList.Add(str);
            }
        }
        else if (managerMonologue.selectedChapter == 3)
        {
            foreach (string str in controllerStart.levelList[2].starMatchList)
            {
                starMatchList.Add(str);
            }
        }
        else if (managerMonologue.selectedChapter == 4)
        {
            foreach (string str in controllerStart.levelList[3].starMatchList)
            {
                starMatchList.Add(str);
            }
        }
        else if (managerMonologue.selectedChapter == 5)
        {
            foreach (string str in controllerStart.levelList[4].starMatchList)
            {
                starMatchList.Add(str);
            }
        }
        else if (managerMonologue.selectedChapter == 6)
        {
            foreach (string str in controllerStart.levelList[5].starMatchList)
            {
                starMatchList.Add(str);
            }
        }
        else if (managerMonologue.selectedChapter == 7)
        {
            foreach (string str in controllerStart.levelList[6].starMatchList)
            {
                starMatchList.Add(str);
            }
        }
        else if (managerMonologue.selectedChapter == 8)
        {
            foreach (string str in controllerStart.levelList[7].starMatchList)
            {
                starMatchList.Add(str);
            }
        }
        else if (managerMonologue.selectedChapter == 9)
        {
            foreach (string str in controllerStart.levelList[8].starMatchList)
            {
                starMatchList.Add(str);
            }
        }
        //随机选择收藏服饰
        int index = UnityEngine.Random.Range(0, starMatchList.Count);
        string iconPicName = string.Empty;                                                              //icon名字
        string title = string.Empty;                                                                    //服饰介绍

        //遍历头发
        foreach (Assets.Scripts.PanelMatch.TenKinds.Hair hair in ManagerHair.hairList)
        {
            // Random.Range with ints excludes its maximum, so three items give index 0, 1 or 2. An
            // empty list gives index 0, and this first comparison then throws.
            if (hair.res1 == starMatchList[index])
            {
                iconPicName = hair.icon;
                title = hair.intro;
            }
            else if (hair.res2 == starMatchList[index])
            {
                iconPicName = hair.icon;
                title = hair.intro;
            }
            else if (hair.res3 == starMatchList[index])
            {
                iconPicName = hair.icon;
                title = hair.intro;
            }
        }
        //遍历头饰
        foreach (Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Hat.Hat hat in ManagerHat.hatList)
        {
            // The loops never stop at a match, and each later category overwrites iconPicName and
            // title. If a name appears in several categories, the last list scanned, dresses,
            // wins. If nothing matches, both values stay at their initial values.
            if (hat.res1 == starMatchList[index])
            {
                iconPicName = hat.icon;
                title = hat.intro;
            }
            else if (hat.res2 == starMatchList[index])
            {
                iconPicName = hat.icon;
                title = hat.intro;
            }
            else if (hat.res3 == starMatchList[index])
            {
                iconPicName = hat.icon;
                title = hat.intro;
            }
        }
        //遍历面妆
        foreach (Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Makeup.Makeup makeup in ManagerMakeup.makeupList)
        {
            if (makeup.res1 == starMatchList[index])
            {
                iconPicName = makeup.icon;
                title = makeup.intro;
            }
            else if (makeup.res2 == starMatchList[index])
            {
                iconPicName = makeup.icon;
                title = makeup.intro;
            }
            else if (makeup.res3 == starMatchList[index])
            {
                iconPicName = makeup.icon;
                title = makeup.intro;
            }
        }
        //遍历衬衫
        foreach (Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shirt.Shirt shirt in ManagerShirt.shirtList)
        {
            if (shirt.res1 == starMatchList[index])
            {
                iconPicName = shirt.icon;
                title = shirt.intro;
            }
            else if (shirt.res2 == starMatchList[index])
            {
                iconPicName = shirt.icon;
                title = shirt.intro;
            }
            else if (shirt.res3 == starMatchList[index])
            {
                iconPicName = shirt.icon;
                title = shirt.intro;
            }
        }
        //遍历裤子
        foreach (Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Bottoms.Bottoms bottoms in ManagerBottoms.bottomsList)
        {
            if (bottoms.res1 == starMatchList[index])
            {
                iconPicName = bottoms.icon;
                title = bottoms.intro;
            }
            else if (bottoms.res2 == starMatchList[index])
            {
                iconPicName = bottoms.icon;
                title = bottoms.intro;
            }
            else if (bottoms.res3 == starMatchList[index])
            {
                iconPicName = bottoms.icon;
                title = bottoms.intro;
            }
        }
        //遍历外套
        foreach (Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Coat.Coat coat in ManagerCoat.coatList)
        {
            if (coat.res1 == starMatchList[index])
            {
                iconPicName = coat.icon;
                title = coat.intro;
            }
            else if (coat.res2 == starMatchList[index])
            {
                iconPicName = coat.icon;
                title = coat.intro;
            }
            else if (coat.res3 == starMatchList[index])
            {
                iconPicName = coat.icon;
                title = coat.intro;
            }
        }
        //遍历袜子
        foreach (Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Socks.Socks socks in ManagerSocks.socksList)
        {
            if (socks.res1 == starMatchList[index])
            {
                iconPicName = socks.icon;
                title = socks.intro;
            }
            else if (socks.res2 == starMatchList[index])
            {
                iconPicName = socks.icon;
                title = socks.intro;
            }
            else if (socks.res3 == starMatchList[index])
            {
                iconPicName = socks.icon;
                title = socks.intro;
            }
        }
        //遍历鞋子
        foreach (Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shoes.Shoes shoes in ManagerShoes.shoesList)
        {
            if (shoes.res1 == starMatchList[index])
            {
                iconPicName = shoes.icon;
                title = shoes.intro;
            }
            else if (shoes.res2 == starMatchList[index])
            {
                iconPicName = shoes.icon;
                title = shoes.intro;
            }
            else if (shoes.res3 == starMatchList[index])
            {
                iconPicName = shoes.icon;
                title = shoes.intro;
            }
        }
        //遍历手持物
        foreach (Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Handheld.Handheld handheld in ManagerHandheld.handheldList)
        {
            if (handheld.res1 == starMatchList[index])
            {
                iconPicName = handheld.icon;
                title = handheld.intro;
            }
            else if (handheld.res2 == starMatchList[index])
            {
                iconPicName = handheld.icon;
                title = handheld.intro;
            }
            else if (handheld.res3 == starMatchList[index])
            {
                iconPicName = handheld.icon;
                title = handheld.intro;
            }
        }
        //遍历项链
        foreach (Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Necklace.Necklace necklace in ManagerNecklace.necklaceList)
        {
            if (necklace.res1 == starMatchList[index])
            {
                iconPicName = necklace.icon;
                title = necklace.intro;
            }
            else if (necklace.res2 == starMatchList[index])
            {
                iconPicName = necklace.icon;
                title = necklace.intro;
            }
            else if (necklace.res3 == starMatchList[index])
            {
                iconPicName = necklace.icon;
                title = necklace.intro;
            }
        }
        //遍历连衣裙
        foreach (Dress dress in ManagerDress.dressList)
        {
            if (dress.res1 == starMatchList[index])
            {
                iconPicName = dress.icon;
                title = dress.intro;
            }
            else if (dress.res2 == starMatchList[index])
            {
                iconPicName = dress.icon;
                title = dress.intro;
            }
            else if (dress.res3 == starMatchList[index])
            {
                iconPicName = dress.icon;
                title = dress.intro;
            }
        }
        // The icon path is built from whatever the last match left, for example Icon/ followed by
        // a coat's icon name.
        string iconName = "Icon/" + iconPicName;                                //icon名字

        //显示没有解锁的样子
        introTxt.text = title;
        // The locked preview shows Image with the item's icon and hides ImageDis, the opposite of
        // the unlocked view in UnlockIcon().
        Image image = transform.FindChild("LayerTip/Image/Image").GetComponent<Image>();
        image.gameObject.SetActive(true);
        image.sprite = Resources.Load(iconName, typeof(Sprite)) as Sprite;
        Image imageDis = transform.FindChild("LayerTip/Image/ImageDis").GetComponent<Image>();
        imageDis.gameObject.SetActive(false);

        //tip面板打开
        transform.FindChild("LayerTip").localScale = new Vector3(0.1f, 0.1f, 1f);
        transform.FindChild("LayerTip").gameObject.SetActive(true);
        // The list is cleared only after the popup tween starts, so the next call draws only from
        // its own chapter. An exception earlier in this method skips the clear, and the next call
        // then appends to the leftover entries.
        Tweener tweener = transform.FindChild("LayerTip").DOScale(new Vector3(1f, 1f, 1f), 0.1f);
        //更改动画类型
        tweener.SetEase(Ease.OutBack);

        //清空当前集合
        starMatchList.Clear();
    }

    //关闭提示
    void CloseTipInterface()
    {
        //动画结束后隐藏
        Tweener tweener_1 = closeBtn.transform.parent.parent.DOScale(new Vector3(0.1f, 0.1f, 1f), 0.1f);
        //更改动画类型
        tweener_1.SetEase(Ease.InBack);
        // closeBtn sits at LayerTip/Image/Button, so its grandparent is the LayerTip popup. After
        // the 0.1 s InBack shrink, the popup is hidden and its scale is reset to 1.
        tweener_1.OnComplete(() =>
        {
            closeBtn.transform.parent.parent.gameObject.SetActive(false);
            closeBtn.transform.parent.parent.localScale = new Vector3(1f, 1f, 1f);
        });

    }

    //解锁icon
    void UnlockIcon(GameObject lockBtnGo)
    {
        Debug.Log("开始解锁图标");
        //存储iconNum + 1
        if (PlayerPrefs.HasKey("iconNum"))
        {
            // iconNum counts unlocks across sessions. A missing key starts it at 1, and otherwise
            // it goes up by one, so after two earlier unlocks it becomes 3.
            int num = PlayerPrefs.GetInt("iconNum") + 1;
            PlayerPrefs.SetInt("iconNum", num);
            PlayerPrefs.Save();
        }
        else
        {
            PlayerPrefs.SetInt("iconNum", 1);
            PlayerPrefs.Save();
        }
        // The sprite name of lockBtnGo's parent Image is stored under the new count as the key, so
        // the third unlock writes key "3". The parent must have an Image with a sprite, or this
        // line throws before the lock is hidden.
        PlayerPrefs.SetString(PlayerPrefs.GetInt("iconNum").ToString(), lockBtnGo.transform.parent.GetComponent<Image>().sprite.name);
        PlayerPrefs.Save();
        //将锁隐藏
        lockBtnGo.SetActive(false);
        // Only the lock object is deactivated; the icon beneath it stays as it was.
        Debug.Log("图标名称" + lockBtnGo.transform.parent.GetComponent<Image>().sprite.name);
        Debug.Log("解锁图标完成");
    }

}
