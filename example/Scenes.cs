// The two scenes, built in code as ../shared/scene-map.md lays them out: the hierarchy with its
// components, the fields that the Inspector would set and the OnClick wiring a scene file keeps.
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Only maps the two names to their builders; StartGame calls this before it loads SceneSelect.
    /// </summary>
    public static void Register()
    {
        Engine.RegisterScene("SceneSelect", BuildSelect);
        Engine.RegisterScene("SceneMonologue", BuildMonologue);
    }

    static GameObject Make(string name, GameObject parent, params Type[] components)
    {
        // The components are added as the object is made, and with a null parent the object stays
        // a scene root.
        GameObject go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent.transform);
        return go;
    }

    static GameObject Hidden(GameObject go)
    {
        // Returns the same object so that the call can wrap a Make inline.
        go.SetActive(false);
        return go;
    }

    static void OnClick(GameObject button, UnityEngine.Object target, string method, object argument = null)
    {
        // Stored on the button the way a scene file's OnClick entry is: the named method on
        // target, with one fixed argument.
        button.GetComponent<Button>().onClick.AddPersistentListener(target, method, argument);
    }

    static void BuildSelect()
    {
        GameObject select = Make("Select", null, typeof(ControllerSelect));
        for (int i = 1; i <= 9; i++) Make("Button" + i, select, typeof(Button));

        GameObject ad = Make("Advertisement", null, typeof(ManageAdvertisement));
        // The cover ad holds a TimeText and three buttons, of which only Button2 carries an Image.
        GameObject cover = Make("Advertising001", ad);
        Make("TimeText", cover, typeof(Text));
        Make("Button1", cover, typeof(Button));
        Make("Button2", cover, typeof(Button), typeof(Image));
        Make("Button3", cover, typeof(Button));
        // The inner Make runs first, so this builds Advertising002 with a Button child, and that
        // Button holds an Image.
        GameObject banner = Make("Button", Make("Advertising002", ad), typeof(Button));
        Make("Image", banner, typeof(Image));
        GameObject icons = Make("Advertising003", ad);
        for (int i = 1; i <= 3; i++) Make("Image", Make("Advertising003_" + i, icons, typeof(Button)), typeof(Image));

        Make("Analytics", null, typeof(ManagerTalkingData));
    }

    // Each wardrobe panel under Tips, with the icon script its template carries.
    static readonly string[] kinds = { "Hair", "Makeup", "Coat", "Shirt", "Bottoms", "Socks", "Shoes", "Hat", "Necklace", "Handheld", "Dress" };
    /// <summary>
    /// Pairs index for index with kinds, 11 entries each: panel k gets iconTypes[k], so reordering
    /// one array without the other puts the wrong script on a panel.
    /// </summary>
    static readonly Type[] iconTypes = { typeof(HairIcon), typeof(MakeupIcon), typeof(CoatIcon), typeof(ShirtIcon), typeof(BottomsIcon), typeof(SocksIcon), typeof(ShoesIcon), typeof(HatIcon), typeof(NecklaceIcon), typeof(HandheldIcon), typeof(DressIcon) };

    // The rig node that each resource of a MatchTable row goes under, by Sort; null where none.
    static readonly Dictionary<string, string[]> rigNodes = new Dictionary<string, string[]>
    {
        { "Hair", new[] { "Head/Bang", "Head/HairBefore", "Behind/HairBehind" } },
        { "FaceWings", new[] { "Head/FaceWings", null, null } },
        { "Coat", new[] { "Ontology/Coat_1", "Ontology/Coat_2", "Ontology/Coat_3" } },
        { "Shirt", new[] { "Ontology/Shirt1_1", "Ontology/Shirt1_2", "Ontology/Shirt1_3" } },
        { "Bottoms", new[] { "Ontology/Bottoms", null, null } },
        { "Socks", new[] { "Ontology/Socks", null, null } },
        { "Shoes", new[] { "Ontology/Shoes", null, null } },
        { "Hat", new[] { "Head/Hat", null, null } },
        { "Necklace", new[] { "Ontology/Necklace1", "Ontology/Necklace2", "Ontology/Necklace3" } },
        { "Handheld", new[] { "Ontology/Handheld", null, null } },
        { "Dress", new[] { "Ontology/Dress_1", "Ontology/Dress_2", "Ontology/Dress_3" } },
    };

    static void BuildMonologue()
    {
        // ControllerQuit on this root looks up DialogQuit among its direct children in Start, so
        // the dialog has to stay a child of Canvas.
        GameObject canvas = Make("Canvas", null, typeof(YoMobManager), typeof(ControllerQuit), typeof(ManagerTalkingData));
        YoMobManager yoMob = canvas.GetComponent<YoMobManager>();

        GameObject begin = Make("Begin", canvas, typeof(ControllerStart));
        Make("Exit", begin, typeof(Button));
        Make("In", begin, typeof(Button));
        GameObject dialog = Hidden(Make("DialogQuit", canvas));
        Make("Yes", dialog, typeof(Button));
        Make("No", dialog, typeof(Button));

        // ManagerMonologue wires Chapter1 to Chapter9 in its Start and reaches BgMonolog and
        // Monolog through its parent, so those two must stay siblings of Ui002.
        GameObject ui002 = Make("Ui002", canvas, typeof(ManagerMonologue));
        for (int i = 1; i <= 9; i++) Make("Chapter" + i, ui002, typeof(Button));
        GameObject photoButton = Make("Photo", ui002, typeof(Button));

        Hidden(Make("BgMonolog", canvas));
        GameObject monolog = Hidden(Make("Monolog", canvas, typeof(Button), typeof(ControllerMonologue)));
        Make("ButtonSkip", monolog, typeof(Button));
        // Monolog/Image/Text is the path that OpenChapter reads for both the Text and its
        // TypewriterEffect.
        Make("Text", Make("Image", monolog), typeof(Text), typeof(TypewriterEffect));

        GameObject ui003 = Make("Ui003", canvas);
        GameObject grade = Make("Grade", ui003, typeof(Button));
        GameObject reset = Make("Reset", ui003, typeof(Button));
        GameObject tip = Make("Tip", ui003, typeof(Button));
        OnClick(tip, yoMob, "PlayAd", 1);
        // Tips sits under Border and holds the panels made below, and ManagerMatch reads the saved
        // unlocked icons in its Awake.
        GameObject tips = Make("Tips", Make("Border", ui003), typeof(ManagerToggleGroup), typeof(ManagerMatch));

        // Woman is made before Grade and Reset are wired, because their listeners need the
        // ManagerPlayer as target.
        GameObject woman = Make("Woman", canvas, typeof(ManagerPlayer));
        ManagerPlayer player = woman.GetComponent<ManagerPlayer>();
        OnClick(grade, player, "StartGrade");
        OnClick(reset, player, "ResetMatch");
        BuildRig(woman);

        for (int k = 0; k < kinds.Length; k++)
        {
            GameObject panel = Make(kinds[k], tips, typeof(ToggleGroupController));
            // Each panel gets one hidden template at ScrollRect/IconContainer/Icon. CloseAllToggle
            // sets isOn on every child of IconContainer, so each child needs a Toggle, and the
            // template has one.
            GameObject icon = Hidden(Make("Icon", Make("IconContainer", Make("ScrollRect", panel)), typeof(Image), typeof(Toggle), iconTypes[k]));
            Make("Text", icon, typeof(Text));
            Hidden(Make("Image", icon));
            GameObject lockButton = Make("LockButton", icon, typeof(Button));
            // The lock button passes itself, so PlayIconAd receives the button that was pressed.
            OnClick(lockButton, yoMob, "PlayIconAd", lockButton);
            // Reflection is used because the type is only known from iconTypes[k]. Every type
            // except BottomsIcon needs a public managerPlayer field; otherwise GetField returns
            // null and SetValue throws.
            if (iconTypes[k] != typeof(BottomsIcon)) iconTypes[k].GetField("managerPlayer").SetValue(icon.GetComponent(iconTypes[k]), player);
        }
        // These are found by panel name, so kinds has to keep Dress, Shirt and Bottoms.
        player.dressController = tips.transform.FindChild("Dress").GetComponent<ToggleGroupController>();
        player.shirtController = tips.transform.FindChild("Shirt").GetComponent<ToggleGroupController>();
        player.bottomsController = tips.transform.FindChild("Bottoms").GetComponent<ToggleGroupController>();

        // Stays hidden until PlayStarAnim shows it; Star1 to Star3 are the names it looks up.
        GameObject ui004 = Hidden(Make("Ui004", canvas, typeof(ControllerGrade)));
        for (int i = 1; i <= 3; i++) Make("Star" + i, ui004);
        OnClick(Make("Unlock", ui004, typeof(Button)), yoMob, "PlayAd", 2);
        // Close hides Ui004 again through SetActive(false), with no script of its own.
        OnClick(Make("Close", ui004, typeof(Button)), ui004, "SetActive", false);

        GameObject tipImage = Make("Image", Hidden(Make("LayerTip", canvas)));
        Make("Button", tipImage, typeof(Button));
        Make("Text", tipImage, typeof(Text));
        Make("Image", tipImage, typeof(Image));
        Make("ImageDis", tipImage, typeof(Image));

        GameObject photo = Hidden(Make("Photo", canvas, typeof(ManagePhoto)));
        // The Photo button on Ui002 shows this panel. Two objects are named Photo, yet
        // Canvas/Photo and Canvas/Ui002/Photo stay apart because a path goes child by child.
        OnClick(photoButton, photo, "SetActive", true);
        Make("Exit", photo, typeof(Button));
        GameObject photo1 = Make("Photo1", Make("GameObject", photo));
        GameObject cell = Make("Button1", photo1, typeof(Button), typeof(Image), typeof(ManageCell));
        Make("Image", cell, typeof(Image));
        // The load gives null when Resources has no such PNG, which leaves this image without a
        // sprite.
        Make("Photo", cell, typeof(Image)).GetComponent<Image>().sprite = Resources.Load("Icon/Icon1000901", typeof(Sprite)) as Sprite;
        Make("Text", cell, typeof(Text));
        Make("Image", photo1, typeof(GridLayoutGroup));
        GameObject photo2 = Hidden(Make("Photo2", photo, typeof(Image)));
        Make("Image", photo2, typeof(Image));
        Make("Delete", photo2, typeof(Button));
    }

    // Woman/ToyLayer_1 with one hidden piece per resource name of MatchTable; hand and pajamas on.
    static void BuildRig(GameObject woman)
    {
        GameObject layer = Make("ToyLayer_1", woman);
        GameObject head = Make("Head", layer);
        foreach (string name in new[] { "Bang", "HairBefore", "FaceWings", "Hat" }) Make(name, head);
        Make("HairBehind", Make("Behind", layer));
        GameObject body = Make("Ontology", layer);
        foreach (string name in new[] { "Hand", "Pajamas", "Bra", "Underwear", "Coat_1", "Coat_2", "Coat_3", "Shirt1_1", "Shirt1_2", "Shirt1_3", "Shirt2_1", "Shirt2_2", "Shirt2_3", "Bottoms", "Socks", "Shoes", "Necklace1", "Necklace2", "Necklace3", "Handheld", "Dress_1", "Dress_2", "Dress_3" })
        {
            Make(name, body);
        }
        // Of the body nodes, only these two start inactive. The clothing nodes stay active, and
        // the pieces under them are hidden instead.
        body.transform.FindChild("Bra").gameObject.SetActive(false);
        body.transform.FindChild("Underwear").gameObject.SetActive(false);

        foreach (JsonData row in JsonMapper.ToObject(Resources.Load("MatchTable").ToString()))
        {
            // Every Sort in MatchTable must be a key of rigNodes, or the lookup throws
            // KeyNotFoundException. FaceWings has node slots even though no wardrobe panel carries
            // that name.
            string[] nodes = rigNodes[row["Sort"].ToString()];
            for (int k = 0; k < 3; k++)
            {
                string piece = row["Resource" + (k + 1)].ToString();
                // A piece is made only where the slot has a node and the row names a resource. For
                // a Hair row with Resource1 a, Resource2 b and Resource3 empty, a goes under
                // Head/Bang, b goes under Head/HairBefore, and Behind/HairBehind gets nothing.
                if (nodes[k] != null && piece != string.Empty) Hidden(Make(piece, layer.transform.FindChild(nodes[k]).gameObject));
            }
        }
    }
}
