/*
 * Builds the game scene and the prefabs it needs entirely in code, then hands that builder to the
 * engine. Load registers Build under the scene name and loads the scene. Build makes the shared
 * prefabs on its first call, then creates the camera, audio, localization objects, the canvas
 * panels and, last, the controller that is wired to all of them. Go creates objects, Wire fills
 * serialized fields by reflection, and Platform and SkinTab assemble the parts that repeat. The
 * static fields carry prefabs from Prefabs to Platform and Build.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using I2.Loc;
using LockState = GameSkinItemBase.LockState;

/// <summary>
/// Builds the game scene as the engine would load it, and the prefabs it uses. No art: blank
/// placeholders.
/// </summary>
public static class GameScene
{
    public const string Name = "Game";

    /// <summary>
    /// tipsPanel doubles as the "prefabs already made" flag in Build. centreAnim must be set before
    /// any Platform call, because Platform wires it into each platform.
    /// </summary>
    static GameObject tipsPanel, scoreTip, centreAnim;
    static GameObject[] platforms;

    /// <summary>Registers the builder and loads the scene.</summary>
    public static void Load()
    {
        Engine.AddScene(Name, Build);
        Engine.LoadScene(Name);
    }

    /// <summary>
    /// A child is moved to its parent's origin; root objects keep their default position.
    /// Components are added in argument order.
    /// </summary>
    static GameObject Go(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent);
            go.transform.localPosition = Vector3.zero;
        }
        foreach (var type in components)
        {
            go.AddComponent(type);
        }
        return go;
    }

    static Text Label(string name, Transform parent) { return Go(name, parent, typeof(Text)).GetComponent<Text>(); }
    static Button Press(string name, Transform parent) { return Go(name, parent, typeof(Button)).GetComponent<Button>(); }

    /// <summary>Sets serialized fields by name, as the scene file would.</summary>
    static T Wire<T>(T component, params object[] fields) where T : Component
    {
        // Arguments come in pairs: a field name at the even index and its value at the next one.
        for (int i = 0; i < fields.Length; i += 2)
        {
            FieldInfo field = null;
            // GetField does not return private fields declared in a base class, so the loop climbs
            // base types until one declares the name. A name that no class in the chain declares
            // runs type to null and throws.
            for (var type = component.GetType(); field == null; type = type.BaseType)
            {
                field = type.GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            // The value must be assignable to the field's type, or SetValue throws.
            field.SetValue(component, fields[i + 1]);
        }
        return component;
    }

    /// <summary>
    /// Adds a "Top" child tagged "Stage" whose collider is as wide as the width on x. For example,
    /// WidePlatform gets width 3 and so a collider size of (3, 1, 1).
    /// </summary>
    static GameObject Platform(GameObject platform, float width, Color color)
    {
        Wire(platform.GetComponent<StanceCenterTappedAnimManager>(), "animPrefab", centreAnim);
        var top = Go("Top", platform.transform, typeof(Collider), typeof(MeshRenderer), typeof(ColorRenderer));
        top.tag = "Stage";
        top.GetComponent<Collider>().size = new Vector3(width, 1, 1);
        top.GetComponent<MeshRenderer>().material.color = color;
        return platform;
    }

    static void Prefabs()
    {
        // This component set is shared by both platform prefabs and by the first platform of each
        // stage.
        var stance = new[] { typeof(Stance), typeof(AudioSource), typeof(StanceCenterTappedAnimManager) };
        tipsPanel = Engine.Prefab("TipsPanel", null, typeof(TipsPanel));
        scoreTip = Engine.Prefab("ScoreTip", null, typeof(Text));
        centreAnim = Engine.Prefab("CentreTappedAnim", null, typeof(MeshRenderer), typeof(StanceCenterTappedAnim));
        // The array order matters: index 0 is the narrow platform and index 1 the wide one, and
        // the array is handed to every generator as stageItemPrefabs.
        platforms = new[]
        {
            Platform(Engine.Prefab("Platform", null, stance), 2, new Color(1, 0.5f, 0)),
            Platform(Engine.Prefab("WidePlatform", null, stance), 3, new Color(0, 0.6f, 1)),
        };
        // Each ball is registered under "Balls/<name>", the same path that SkinTab writes as
        // skinPrefabResPath for the "Balls" tab.
        foreach (var ball in new[] { "Red", "Blue", "Green", "Gold" })
        {
            Engine.Prefab(ball, "Balls/" + ball, typeof(Rigidbody), typeof(Collider), typeof(AudioSource), typeof(Playermovement),
                typeof(BallTapStageCollision), typeof(GameCheck), typeof(StrengthEffectAudio)).GetComponent<Collider>().size = Vector3.one * 0.5f;
        }
        // Each stage gets one fixed starting platform, which PreparePlayer finds with
        // GetComponentInChildren<Stance> to drop the ball above it. Each stage also gets a
        // generator that uses both platform prefabs with a step range of 2 to 6.
        foreach (var name in new[] { "Day", "Night", "Forest" })
        {
            var stage = Engine.Prefab(name, "Stages/" + name, typeof(Stage));
            Platform(Go("Stance", stage.transform, stance), 2, new Color(0.4f, 0.8f, 0.2f));
            Wire(Go("Generator", stage.transform, typeof(StanceGenerator)).GetComponent<StanceGenerator>(),
                "stageItemPrefabs", platforms, "stepRange", new RangeIntSerializable { start = 2, end = 6 });
        }
    }

    /// <summary>
    /// Skins come in triples of name, lock state and lock info. For example, "Blue",
    /// LockState.Money, "50" makes an item "Blue" with the path "Balls/Blue".
    /// </summary>
    static GameObject SkinTab<T>(Transform items, string name, params object[] skins) where T : GameSkinItemBase
    {
        var tab = Go(name, items, typeof(SkinCollectionView));
        for (int i = 0; i < skins.Length; i += 3)
        {
            var item = Go((string)skins[i], tab.transform, typeof(SkinItem), typeof(T));
            Wire(item.GetComponent<T>(), "skinPrefabResPath", name + "/" + skins[i], "lockState", skins[i + 1], "lockInfo", skins[i + 2]);
            foreach (var child in new[] { "Checked", "ADLabel", "StarLabel", "LockedLabel" })
            {
                Go(child, item.transform);
            }
            // Every item gets a "View" child tagged SkinItemView, after its four label children.
            Go("View", item.transform).tag = "SkinItemView";
        }
        return tab;
    }

    static void Build()
    {
        // Build can run again on a reload; the prefabs are made only on the first call and then
        // reused.
        if (tipsPanel == null)
        {
            Prefabs();
        }
        var camera = Go("Main Camera", null);
        camera.tag = "MainCamera";
        // The camera's x of 3 matches MidX, halfway between the platform columns at 0 and 6.
        camera.transform.position = new Vector3(3, 2, -10);
        var music = Go("Audio", null, typeof(AudioSource));
        // The AudioSource exists before AudioManager is added, so the bgm field can be wired to
        // it.
        Wire(music.AddComponent<AudioManager>(), "bgm", music.GetComponent<AudioSource>());
        Go("Localization", null, typeof(ToggleLanguage), typeof(Example_LocalizedString));
        var canvas = Go("Canvas", null, typeof(Canvas)).transform;

        var skins = Go("SkinPanel", canvas);
        var items = Go("Items", skins.transform).transform;
        // Each nav button gets an UnderLine child.
        Func<string, GameObject> nav = name => { var button = Go(name, skins.transform, typeof(Button)); Go("UnderLine", button.transform); return button; };
        // Unlocked items carry null lock info; the others carry their amount as a string, such as
        // "50" for the Blue ball or "20" for the Forest stage.
        var skinPanel = Wire(skins.AddComponent<SkinPanel>(), "navBalls", nav("NavBalls"), "navStages", nav("NavStages"), "skinText", Label("SkinText", skins.transform),
            "ballsContent", SkinTab<BallSkinItem>(items, "Balls", "Red", LockState.Unlocked, null, "Blue", LockState.Money, "50",
                "Green", LockState.VideoAd, null, "Gold", LockState.RoundTopScore, "5"),
            "stagesContent", SkinTab<StageSkinItem>(items, "Stages", "Day", LockState.Unlocked, null, "Night", LockState.Money, "80",
                "Forest", LockState.TotalScore, "20"),
            "skinItemsContent", items.gameObject);

        var home = Go("HomePanel", canvas).transform;
        var ballz = Go("BallzButton", home, typeof(Button));
        Label("Text", Go("Badge", ballz.transform).transform);
        // HomePanel keeps the SkinPanel, and MainGameController reaches the skins only through
        // homePanel.skinPanel.
        var homePanel = Wire(home.gameObject.AddComponent<HomePanel>(), "tipsPanelPrefab", tipsPanel, "startButton", Go("StartButton", home, typeof(Button)),
            "topButtons", Go("TopButtons", home), "bottomButtons", Go("BottomButtons", home), "ballzButton", ballz, "skinPanel", skinPanel,
            "godmodeButton", Press("GodModeButton", home), "godModePanel", Go("GodModePanel", home, typeof(GodModePanel)).GetComponent<GodModePanel>());

        var hud = Go("GameHUD", canvas);
        Wire(hud.AddComponent<GameHUD>(), "scoreText", Label("Score", hud.transform), "starText", Label("Stars", hud.transform));

        var over = Go("GameOverPanel", canvas);
        // The game-over, alert and unlock panels are created hidden.
        over.SetActive(false);
        var o = over.transform;
        var share = Press("ShareButton", o);
        var rate = Press("RateButton", o);
        // share and rate are kept in locals because their RewardMark children are wired in the
        // same call.
        Wire(over.AddComponent<GameOverPanel>(), "tipsPanelPrefab", tipsPanel, "rankButton", Press("RankButton", o), "replayButton", Press("ReplayButton", o),
            "shareButton", share, "rateButton", rate, "replayTimingText", Label("ReplayTiming", o), "replayImage", Go("ReplayImage", o, typeof(Image)).GetComponent<Image>(),
            "newRecordLabel", Label("NewRecord", o), "starTexture", new Texture2D(64, 64), "mask", Press("Mask", o), "scoreText", Label("Score", o),
            "shareRewardMark", Go("RewardMark", share.transform), "rateRewardMark", Go("RewardMark", rate.transform));

        var alert = Go("AlertPanel", canvas, typeof(Button));
        alert.SetActive(false);
        var a = Go("Panel", alert.transform).transform;
        Wire(alert.AddComponent<AlertPanel>(), "panel", a, "itemContainer", Go("Item", a).transform, "tipsText", Label("Tips", a),
            "titleText", Label("Title", a), "confirmText", Label("Confirm", a));

        var unlock = Go("UnlockAlert", canvas);
        unlock.SetActive(false);
        var u = Go("Panel", unlock.transform).transform;
        foreach (var mark in new[] { "AdMark", "StarMark", "LockMark" })
        {
            Go(mark, u);
        }
        foreach (var button in new[] { "OKButton", "PlayVideoAdButton", "PurchaseButton" })
        {
            Label("Text", Press(button, u).transform);
        }
        Wire(unlock.AddComponent<UnlockAlert>(), "panel", u, "skinContainer", Go("Skin", u).transform, "tipsText", Label("Tips", u), "progressTipsText", Label("Progress", u));

        Go("StarCount", canvas, typeof(Text), typeof(ObserveStarCountText));
        // The language button is set to the term "Chinese".
        Go("Language", canvas, typeof(SimpleButton), typeof(dfSetLanguage)).GetComponent<dfSetLanguage>().Language = "Chinese";

        // The controller is created last, so every panel it is wired to already exists.
        Wire(Go("MainGameController", null).AddComponent<MainGameController>(), "gameHUD", hud.GetComponent<GameHUD>(), "alertPanel", alert.GetComponent<AlertPanel>(),
            "unlockAlert", unlock.GetComponent<UnlockAlert>(), "homePanel", homePanel, "gameOverPanel", over.GetComponent<GameOverPanel>(), "scoreTipPrefab", scoreTip);
    }
}
