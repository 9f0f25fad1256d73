/*
 * Reads the MatchTable resource as JSON at Start and turns each row into an item object of the
 * category named by its Sort field. Each item is appended to that category's static list on the
 * matching Manager class. Before parsing, it finds the eleven category containers among its direct
 * children. After parsing, it runs LevelTableParse.Initiate and has each Manager build its
 * selection icons. The lists and the level table must be filled before any InstantiateIcon call,
 * since ManagerBottoms.InstantiateIcon reads both bottomsList and LevelTableParse.levelList.
 */
using Assets.Scripts;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Bottoms;
using Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Coat;
using LitJson;
using UnityEngine;

/// <summary>
/// 管理10种ToggleGroup按钮组,包括换装和实例化Icon
/// </summary>
public class ManagerToggleGroup : MonoBehaviour
{
    //UI图片名字相匹配
    #region 10中物体
    [HideInInspector]
    public GameObject hairGameObject;
    /// <summary>
    /// These container fields are hidden from the Inspector because Start overwrites each one by
    /// child name. Any value set in the Editor would be replaced.
    /// </summary>
    [HideInInspector]
    public GameObject makeupGameObject;
    [HideInInspector]
    public GameObject coatGameObject;
    [HideInInspector]
    public GameObject shirtGameObject;
    [HideInInspector]
    public GameObject bottomsGameObject;
    [HideInInspector]
    public GameObject socksGameObject;
    [HideInInspector]
    public GameObject shoesGameObject;
    [HideInInspector]
    public GameObject hatGameObject;
    [HideInInspector]
    public GameObject necklaceGameObject;
    [HideInInspector]
    public GameObject handheldGameObject;

   /// <summary>
   /// Container passed to ManagerDress.InstantiateIcon. Unlike the ten public containers, it is
   /// private.
   /// </summary>
   private GameObject dressGo;
    #endregion

    /// <summary>
    /// Resources.Load returns null when no MatchTable asset exists, and the ToString call then
    /// throws before any list or icon is built. The static lists filled here outlive this component
    /// and are only appended to in this method. BottomsIcon and ManagerBottoms read bottomsList, so
    /// they depend on this having run.
    /// </summary>
    private void Start()
    {
        //解析MatchTable.JSON配置文件
       JsonData matchTable = JsonMapper.ToObject(Resources.Load("MatchTable").ToString());


        //在SelectMatchPart中查找
        hairGameObject = transform.FindChild("Hair").gameObject;
        // FindChild searches only direct children by exact name. A missing child yields null, and
        // .gameObject then throws, so every name here must exist under this object.
        makeupGameObject = transform.FindChild("Makeup").gameObject;
        coatGameObject = transform.FindChild("Coat").gameObject;
        shirtGameObject = transform.FindChild("Shirt").gameObject;
        bottomsGameObject = transform.FindChild("Bottoms").gameObject;
        socksGameObject = transform.FindChild("Socks").gameObject;
        shoesGameObject = transform.FindChild("Shoes").gameObject;
        hatGameObject = transform.FindChild("Hat").gameObject;
        necklaceGameObject = transform.FindChild("Necklace").gameObject;
        handheldGameObject = transform.FindChild("Handheld").gameObject;
        // The dress container is looked up here but not declared in the region of ten kinds.
        dressGo = transform.FindChild("Dress").gameObject;
         //遍历MatchTable.JSON配置文件,得到所有单品列表
        foreach (JsonData data in matchTable)
        {

            // Every row needs a Sort key. Its text picks one branch below, and rows whose Sort
            // matches none of the eleven names are skipped without error.
            JsonData sortParam = data["Sort"];

           // This text is copied into the sort field of the item built from the row.
           string sort = sortParam.ToString();

            // Each branch reads the same eight keys and fills the same nine fields; only the item
            // type and target list differ. Comparison is exact and case-sensitive, so a Sort of
            // "hair" falls through every branch.
            if (sort == "Hair")
            {           
                // Key names differ from the field names: Resource1 to Resource3 fill res1 to res3,
                // and Introduce fills intro.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                // No and isAnim are converted to text and then parsed with int.Parse, which throws
                // FormatException on text such as "abc" and stops Start before any icons exist.
                // Example: a No of 1001 becomes no = 1001.
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();

                //将配置文件中的数据保存到Hair对象中
                Assets.Scripts.PanelMatch.TenKinds.Hair hair = new Assets.Scripts.PanelMatch.TenKinds.Hair();
                // The Hair type is in Assets.Scripts.PanelMatch.TenKinds, outside the SelectMatch
                // namespace that the other item types use.
                hair.no = no;
                hair.name = name;
                // sort keeps the raw Sort text, so it is "Hair" for every object in this branch.
                hair.sort = sort;
                hair.icon = icon;
                hair.isAnim = isAnim;
                hair.res1 = res1;
                hair.res2 = res2;
                hair.res3 = res3;
                hair.intro = intro;

                //将每个hair对象存储到hairList链表中
                ManagerHair.hairList.Add(hair);
            }
            else if (sort == "FaceWings")
            {
                // Rows with Sort "FaceWings" become Makeup items in ManagerMakeup.makeupList. No
                // branch tests for "Makeup", so a row with that Sort would be skipped.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();
                //将配置文件中的数据保存到Makeup对象中
                Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Makeup.Makeup makeup = new Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Makeup.Makeup();
                makeup.no = no;
                makeup.name = name;
                // This stores "FaceWings", not "Makeup", because it copies the row's Sort text.
                makeup.sort = sort;
                makeup.icon = icon;
                makeup.isAnim = isAnim;
                makeup.res1 = res1;
                makeup.res2 = res2;
                makeup.res3 = res3;
                makeup.intro = intro;
                //将每个Makeup对象存储到makeupList链表中
                ManagerMakeup.makeupList.Add(makeup);
            }
            else if (sort == "Coat")
            {
                // Coat rows feed ManagerCoat.coatList, which CoatIcon.ChangeCoat searches by no
                // and res1 to res3.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();

                //将配置文件中的数据保存到Coat对象中
                Coat coat = new Coat();
                // CoatIcon compares coatNo against this no. Duplicate No values in the table make
                // one toggle apply several coat entries in turn.
                coat.no = no;
                coat.name = name;
                coat.sort = sort;
                coat.icon = icon;
                coat.isAnim = isAnim;
                // res1 to res3 must equal GameObject names in ManagerPlayer's coat resource lists,
                // or ChangeCoat shows nothing for this item.
                coat.res1 = res1;
                coat.res2 = res2;
                coat.res3 = res3;
                coat.intro = intro;
                //将每个coat对象存储到coatList链表中
                ManagerCoat.coatList.Add(coat);
            }
            else if (sort == "Shirt")
            {
                // Shirt rows go to ManagerShirt.shirtList and later become icons under the Shirt
                // container.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();
                //将配置文件中的数据保存到Shirt对象中
                Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shirt.Shirt shirt = new Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shirt.Shirt();
                shirt.no = no;
                shirt.name = name;
                shirt.sort = sort;
                shirt.icon = icon;
                shirt.isAnim = isAnim;
                shirt.res1 = res1;
                shirt.res2 = res2;
                shirt.res3 = res3;
                shirt.intro = intro;
                //将每个shirt对象存储到shirtList链表中
                ManagerShirt.shirtList.Add(shirt);
            }
            else if (sort == "Bottoms")
            {
                // Bottoms rows feed ManagerBottoms.bottomsList. Table order becomes list order,
                // which sets icon order and decides which entries, at indexes 0 to 3, start
                // without a lock overlay.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();
                //将配置文件中的数据保存到Bottoms对象中
                Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Bottoms.Bottoms bottoms = new Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Bottoms.Bottoms();
                bottoms.no = no;
                bottoms.name = name;
                bottoms.sort = sort;
                // icon must name a sprite under a Resources Icon folder.
                // BottomsIcon.UpdateIconState compares the loaded sprite's name with this value.
                bottoms.icon = icon;
                bottoms.isAnim = isAnim;
                // res1 is also used as the PlayerPrefs key for lock state in
                // ManagerBottoms.InstantiateIcon when it appears in the level star list.
                bottoms.res1 = res1;
                bottoms.res2 = res2;
                bottoms.res3 = res3;
                bottoms.intro = intro;
                //将每个bottoms对象存储到bottomsList链表中
                ManagerBottoms.bottomsList.Add(bottoms);
            }
            else if (sort == "Socks")
            {
                // Socks rows go to ManagerSocks.socksList and later become icons under the Socks
                // container.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();
                //将配置文件中的数据保存到Socks对象中
                Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Socks.Socks socks = new Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Socks.Socks();
                socks.no = no;
                socks.name = name;
                socks.sort = sort;
                socks.icon = icon;
                socks.isAnim = isAnim;
                socks.res1 = res1;
                socks.res2 = res2;
                socks.res3 = res3;
                socks.intro = intro;
                //将每个socks对象存储到socksList链表中
                ManagerSocks.socksList.Add(socks);
            }
            else if (sort == "Shoes")
            {
                // Shoes rows go to ManagerShoes.shoesList and later become icons under the Shoes
                // container.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();
                //将配置文件中的数据保存到Shoes对象中
                Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shoes.Shoes shoes = new Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Shoes.Shoes();
                shoes.no = no;
                shoes.name = name;
                shoes.sort = sort;
                shoes.icon = icon;
                shoes.isAnim = isAnim;
                shoes.res1 = res1;
                shoes.res2 = res2;
                shoes.res3 = res3;
                shoes.intro = intro;
                //将每个shoes对象存储到shoesList链表中
                ManagerShoes.shoesList.Add(shoes);
            }
            else if (sort == "Hat")
            {
                // Hat rows go to ManagerHat.hatList and later become icons under the Hat
                // container.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();
                //将配置文件中的数据保存到Hat对象中
                Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Hat.Hat hat = new Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Hat.Hat();
                hat.no = no;
                hat.name = name;
                hat.sort = sort;
                hat.icon = icon;
                hat.isAnim = isAnim;
                hat.res1 = res1;
                hat.res2 = res2;
                hat.res3 = res3;
                hat.intro = intro;
                //将每个hat对象存储到hatList链表中
                ManagerHat.hatList.Add(hat);
            }
            else if (sort == "Necklace")
            {
                // Necklace rows go to ManagerNecklace.necklaceList and later become icons under
                // the Necklace container.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();
                //将配置文件中的数据保存到Necklace对象中
                Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Necklace.Necklace necklace = new Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Necklace.Necklace();
                necklace.no = no;
                necklace.name = name;
                necklace.sort = sort;
                necklace.icon = icon;
                necklace.isAnim = isAnim;
                necklace.res1 = res1;
                necklace.res2 = res2;
                necklace.res3 = res3;
                necklace.intro = intro;
                //将每个necklace对象存储到necklaceList链表中
                ManagerNecklace.necklaceList.Add(necklace);
            }
            else if (sort == "Handheld")
            {
                // Handheld rows go to ManagerHandheld.handheldList and later become icons under
                // the Handheld container.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();
                //将配置文件中的数据保存到Handheld对象中
                Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Handheld.Handheld handheld = new Assets.Scripts.PanelMatch.SelectMatch.TenKinds.Handheld.Handheld();
                handheld.no = no;
                handheld.name = name;
                handheld.sort = sort;
                handheld.icon = icon;
                handheld.isAnim = isAnim;
                handheld.res1 = res1;
                handheld.res2 = res2;
                handheld.res3 = res3;
                handheld.intro = intro;
                //将每个handheld对象存储到handheldList链表中
                ManagerHandheld.handheldList.Add(handheld);
            }
            else if (sort == "Dress")
            {
                // Dress rows use the Dress type and go to ManagerDress.dressList. Their icons are
                // placed under the container held in dressGo.
                JsonData noParam = data["No"];
                JsonData nameParam = data["Name"];
                JsonData iconParam = data["Icon"];
                JsonData isAnimParam = data["isAnim"];
                JsonData res1Param = data["Resource1"];
                JsonData res2Param = data["Resource2"];
                JsonData res3Param = data["Resource3"];
                JsonData introParam = data["Introduce"];
                int no = int.Parse(noParam.ToString());
                string name = nameParam.ToString();
                string icon = iconParam.ToString();
                int isAnim = int.Parse(isAnimParam.ToString());
                string res1 = res1Param.ToString();
                string res2 = res2Param.ToString();
                string res3 = res3Param.ToString();
                string intro = introParam.ToString();

                //将配置文件中的数据保存到Dress对象中
                Dress dress = new Dress();
                // The same nine fields are copied here as in every other branch, with sort stored
                // as "Dress".
                dress.no = no;
                dress.name = name;
                dress.sort = sort;
                dress.icon = icon;
                dress.isAnim = isAnim;
                dress.res1 = res1;
                dress.res2 = res2;
                dress.res3 = res3;
                dress.intro = intro;


                //将每个dress对象存储到dressList链表中
                ManagerDress.dressList.Add(dress);
            }
        }



        //解析关卡对应的单品文件
        LevelTableParse.Initiate();

        //在挑剃单品工具时，动态展示多个单品
        ManagerHair.InstantiateIcon(hairGameObject);
        // These calls run after the parsing loop and after LevelTableParse.Initiate. Moving them
        // earlier would build icons from empty lists, and ManagerBottoms.InstantiateIcon would
        // read an unfilled level table.
        ManagerMakeup.InstantiateIcon(makeupGameObject);
        ManagerCoat.InstantiateIcon(coatGameObject);
        ManagerShirt.InstantiateIcon(shirtGameObject);
        // Builds the bottoms icons, skipping locked star-list entries, and fills
        // ManagerBottoms.bottomsIconList for BottomsIcon to scan.
        ManagerBottoms.InstantiateIcon(bottomsGameObject);
        ManagerSocks.InstantiateIcon(socksGameObject);
        ManagerShoes.InstantiateIcon(shoesGameObject);
        ManagerHat.InstantiateIcon(hatGameObject);
        ManagerNecklace.InstantiateIcon(necklaceGameObject);
        ManagerHandheld.InstantiateIcon(handheldGameObject);
        // Dress is handled last and receives dressGo rather than one of the public container
        // fields.
        ManagerDress.InstantiateIcon(dressGo);
    }
}
