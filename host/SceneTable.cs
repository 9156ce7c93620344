// The host's scene table: for each scene the game loads, what the editor scene holds and no code
// creates (the camera, the scene's root with its serialized fields, the few other objects its code expects).
// Each entry is a view in the format of src/Resources (see README.md), or "@Path" for a shared view.
using System.Collections.Generic;
using UnityEngine;

public static class SceneTable
{
    /// <summary>
    /// Every scene's entry list starts with this camera view, which is why Build treats index 1,
    /// not 0, as the root.
    /// </summary>
    const string Camera = """{ "name": "Camera", "components": [ { "type": "Camera" }, { "type": "tk2dCamera" }, { "type": "GameCamera" } ] }""";
    const string InitGame = """{ "name": "InitGame", "components": [ { "type": "InitGameBehaviour", "_initData": { "SessionM": null, "Kiip": null } } ] }""";

    /// <summary>
    /// The result is an object named after the method, holding a tk2dUIItem that sends the method
    /// to target, plus a child "Label" carrying the text. GameHost.Click can therefore find it by
    /// method, object name or label. Method and label are pasted into JSON unescaped, so they must
    /// not contain quotes or backslashes. Extra goes in front of the tk2dUIItem component and must
    /// end in ", ".
    /// </summary>
    static string Button(string method, string label, string target = ".", string extra = "")
    {
        return "{ \"name\": \"" + method + "\", \"components\": [ " + extra + "{ \"type\": \"tk2dUIItem\", \"sendMessageTarget\": \"" + target +
            "\", \"SendMessageOnClickMethodName\": \"" + method + "\" } ], \"children\": [ { \"name\": \"Label\", \"components\": " +
            "[ { \"type\": \"tk2dTextMesh\", \"text\": \"" + label + "\" } ] } ] }";
    }

    /// <summary>
    /// The trailing ", " lets this component go straight into Button's extra slot, ahead of the
    /// tk2dUIItem.
    /// </summary>
    const string Toggle = "{ \"type\": \"tk2dUIToggleControl\" }, ";

    /// <summary>
    /// The coordinates are concatenated with the current culture. Integral values, as every call
    /// here passes, keep the JSON valid under any locale.
    /// </summary>
    static string Text(string name, float x, float y)
    {
        return "{ \"name\": \"" + name + "\", \"position\": [" + x + ", " + y + ", 0], \"components\": [ { \"type\": \"tk2dTextMesh\" } ] }";
    }

    static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]>
    {
        { "StartMenuScene", new[] { Camera,
            """{ "name": "StartMenu", "components": [ { "type": "StartMenuBehaviour" } ], "children": [ """ +
            Button("OnClickPlay", "Play") + "," + Button("OnClickAchievements", "Achievements") + "," + Button("OnClickHelp", "Help") + "," +
            Button("OnClickSettings", "Settings") + "," + Button("OnClickMore", "More") + "," + Button("OnClickGift", "Gift") + "," +
            """{ "name": "Gifts", "components": [ { "type": "GiftsCounterBehaviour", "_giftCounter": "Gifts/Counter" } ], """ +
            """ "children": [ { "name": "Counter", "children": [ { "name": "GiftsCount", "components": [ { "type": "tk2dTextMesh" } ] } ] } ] }, """ +
            """{ "name": "SoundPanel", "components": [ { "type": "SoundPanelBehaviour", "_buttonSound": "SoundPanel/OnClickSound", "_buttonMusic": "SoundPanel/OnClickMusic" } ], """ +
            """ "children": [ """ + Button("OnClickSound", "Sound", "SoundPanel", Toggle) + "," + Button("OnClickMusic", "Music", "SoundPanel", Toggle) + " ] } ] }" } },
        { "GameScene", new[] { Camera,
            """{ "name": "GameScene", "components": [ { "type": "GameSceneBehaviour", "_duckProto": "@Characters/Duck", "_debugObjects": [], "_gameOverDelay": 2 } ] }""",
            """{ "name": "MonstersSpawner", "components": [ { "type": "MonstersSpawnerBehaviour" } ] }""",
            "@Scenes/Background", "@Scenes/StatusBar", "@Scenes/AchievementsPopups" } },
        { "GameOverScene", new[] { Camera,
            """{ "name": "GameOver", "components": [ { "type": "GameOverSceneBehaviour", "_fieldDistance": "Distance", "_fieldMoney": "Money", """ +
            """ "_fieldKills": "Kills", "_fieldTime": "Time", "_addGoldEffect": "@Effects/MediumBlast", "_showLabelEffect": "@Effects/ShootEffect2" } ], "children": [ """ +
            Text("Time", 384, 700) + "," + Text("Distance", 384, 620) + "," + Text("Kills", 384, 540) + "," + Text("Money", 384, 460) + "," +
            Button("OnClickPlay", "Play") + "," + Button("OnClickMenu", "Menu") + " ] }" } },
        { "UpgradesScene", new[] { Camera, "@Scenes/UpgradesScene" } },
        { "AchivScene", new[] { Camera,
            """{ "name": "Achievements", "components": [ { "type": "AchievementsSceneBehaviour", "_itemProto": "Content/Item", "_itemStep": 120, """ +
            """ "_content": "Content", "_scollArea": "ScrollArea", "_bottomEdge": "BottomEdge", "_buttonDebugClear": "OnClickClear" } ], "children": [ """ +
            """{ "name": "ScrollArea", "position": [0, 900, 0], "components": [ { "type": "tk2dUIScrollableArea" }, { "type": "BoxCollider" } ] }, """ +
            """{ "name": "BottomEdge", "position": [0, 100, 0] }, """ +
            """{ "name": "Content", "position": [384, 900, 0], "children": [ { "name": "Item", "children": [ { "name": "View", "components": [ """ +
            """{ "type": "AchivItemBehaviour", "_icon": "Content/Item/View/Icon", "_name": "Content/Item/View/Name", "_desc": "Content/Item/View/Desc", """ +
            """ "_anchorAward": "Content/Item/View/Award", "_lockColor": [0.3, 0.3, 0.3, 1] } ], "children": [ """ +
            """{ "name": "Icon", "components": [ { "type": "tk2dSprite" } ] }, { "name": "Name", "components": [ { "type": "tk2dTextMesh" } ] }, """ +
            """{ "name": "Desc", "components": [ { "type": "tk2dTextMesh" } ] }, { "name": "Award", "position": [300, 0, 0] } ] } ] } ] }, """ +
            Button("OnClickBack", "Back") + "," + Button("OnClickGift", "Gift") + "," + Button("OnClickClear", "Clear") + " ] }" } },
        { "MoneyScene", new[] { Camera,
            """{ "name": "Money", "components": [ { "type": "MoneySceneBehaviour", "_fieldMoney": "Gold", "_itemStep": 150, "_itemProto": "Item" } ], "children": [ """ +
            Text("Gold", 384, 950) + "," +
            """{ "name": "Item", "position": [384, 750, 0], "components": [ { "type": "ShopItemBehaviour", "_desc": "Item/Desc", "_buttonLabel": "Item/OnBuyClick/Label" } ], """ +
            """ "children": [ { "name": "Desc", "components": [ { "type": "tk2dTextMesh" } ] }, """ + Button("OnBuyClick", "Buy", "Item") + " ] }, " +
            Button("OnClickGift", "Gift") + "," + Button("Close", "Close") + " ] }" } },
        { "TestScene", new[] { Camera, """{ "name": "Test", "components": [ { "type": "TestSceneBehaviour" } ] }""" } },
        { "TestMessagePopupScene", new[] { Camera, """{ "name": "Test", "components": [ { "type": "TestMessagePopup" } ] }""" } },
        { "TestRandomListScene", new[] { Camera, """{ "name": "Test", "components": [ { "type": "TestRandomList" } ] }""" } },
        { "BloodTestScene", new[] { Camera, """{ "name": "Test", "position": [384, 512, 0], "components": [ { "type": "BloodTestBehaviour", "_isHit": false } ] }""" } },
    };

    /// <summary>
    /// The list is taken once from Scenes' keys when the type initializes. GameHost's constructor
    /// passes it to Engine.SceneNames.
    /// </summary>
    public static readonly string[] Names = new List<string>(Scenes.Keys).ToArray();

    /// <summary>
    /// This flag is static and is never reset, so InitGame is created at most once per process,
    /// whichever scenes are loaded later.
    /// </summary>
    static bool _booted;

    /// <summary>The object holding the loaded scene's root behaviour (the one after the camera).</summary>
    public static GameObject Root { get; private set; }

    /// <summary>
    /// An unknown name returns false before anything is instantiated. Otherwise every entry is
    /// created and the result is true.
    /// </summary>
    public static bool Build(string name)
    {
        string[] entries;
        if (!Scenes.TryGetValue(name, out entries))
        {
            return false;
        }
        for (int i = 0; i < entries.Length; i++)
        {
            // An "@" entry is loaded from Resources by the path after the "@". Any other entry is
            // built from its JSON view.
            var proto = entries[i].StartsWith("@") ? Resources.Load(entries[i].Substring(1)) as GameObject : Resources.FromJson(entries[i]);
            var instance = Object.Instantiate(proto);
            // Instantiate appends "(Clone)" to the name. Restoring the prototype's name keeps
            // Click's name matches and Show's object list working.
            instance.name = proto.name;
            // Index 1 is the root for every scene here, because each list starts with Camera. For
            // UpgradesScene, the root is the instance of the shared @Scenes/UpgradesScene view.
            if (i == 1)
            {
                Root = instance;
            }
            // The check runs on the camera's turn, so InitGame exists before the scene's root is
            // created. If the host loads TestScene first, no InitGame is made and _booted stays
            // false. The next scene, such as StartMenuScene, then creates it.
            if (i == 0 && !_booted && name != "TestScene")
            {
                // The first scene the host enters also runs InitGameBehaviour, as the game's first scene does;
                // TestScene's own root sets the game up.
                _booted = true;
                var init = Object.Instantiate(Resources.FromJson(InitGame));
                init.name = "InitGame";
            }
        }
        return true;
    }
}
