/*
 * The engine's part: builds the game's scene in code, as the scene file would, runs frames at a
 * fixed step and answers typed commands (see README.md).
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

public class Host
{
    /// <summary>
    /// Each frame advances the game by 0.05 s, so "wait 1" runs 20 frames.
    /// </summary>
    const float Step = 0.05f;

    /// <summary>
    /// Maps pack button field names to product ids; Wire gives a matching child a CheckIAP with
    /// that id.
    /// </summary>
    static readonly Dictionary<string, string> productIds = new Dictionary<string, string>
    {
        { "BTN_STARTER_PACK", "com.dragon.starterpack" }, { "BTN_PACK_1", "com.dragon.fighter_pack.1" },
        { "BTN_PACK_2", "com.dragon.fighter_pack.2" }, { "BTN_PACK_3", "com.dragon.fighter_pack.3" },
        { "BTN_PACK_4", "com.dragon.fighter_pack.4" }, { "BTN_PACK_50", "com.dragon.fighter_pack.50" },
        { "BTN_PACK_ALL", "com.dragon.fighter_pack.all" },
    };

    public Host()
    {
        // Clearing the object list and the current view first lets a new Host start from an empty
        // scene.
        EngineLoop.objects.Clear();
        ViewManager.current = null;
        Time.timeScale = 1;
        GameObject managers = new GameObject("Managers");
        foreach (Type type in new[] { typeof(DataManager), typeof(GameManager), typeof(InGameManager), typeof(AudioManager), typeof(AdsManager), typeof(GiftCodeManager), typeof(UI2DManager), typeof(GlobalGUI) })
            Wire(managers.AddComponent(type));
        // Wire created the loading view active, so it is hidden here to start without a loading
        // screen.
        SingletonMono<GlobalGUI>.I.loadUIView.gameObject.SetActive(false);
        new GameObject("InGameGUI").AddComponent<InGameGUI>().gameObject.SetActive(false);
        // Screens and dialogs are found by name among hidden objects (ViewManager.SwitchView,
        // DialogManager.Show), so each gets the exact name of its enum member.
        foreach (ViewIndex index in Enum.GetValues<ViewIndex>())
            Build(index.ToString(), typeof(View));
        foreach (DialogIndex index in Enum.GetValues<DialogIndex>())
            Build(index.ToString(), typeof(Dialog));
        // Startup is added last and one frame is run once everything it reaches through the
        // managers exists.
        new GameObject("Startup").AddComponent<Startup>();
        EngineLoop.Frame(Step);
    }

    // A screen of its own class where the project holds one, else a plain one; hidden at start.
    static void Build(string name, Type plain)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        // A name with no class of that name in the view's assembly gets the plain type: View for
        // screens, Dialog for dialogs.
        Wire(gameObject.AddComponent(typeof(View).Assembly.GetType(name) ?? plain));
    }

    // Gives each public widget field a child object of its name, as the scene's wiring does.
    static void Wire(Component component)
    {
        foreach (FieldInfo field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // A Material field gets a named material and no child object.
            if (field.FieldType == typeof(Material))
            {
                field.SetValue(component, new Material { name = field.Name });
                continue;
            }
            // Fields that are neither GameObject nor a component, such as strings or numbers, are
            // left unset.
            if (field.FieldType != typeof(GameObject) && !field.FieldType.IsSubclassOf(typeof(Component)))
                continue;
            GameObject child = new GameObject(field.Name, component.gameObject);
            // The Image lets Show report a button as gray when its image carries a material.
            if (field.Name.StartsWith("BTN_") || field.FieldType == typeof(Button))
                child.AddComponent<Button>().image = child.AddComponent<Image>();
            // Show reads each skeleton's anchoredPosition.x, which needs this RectTransform.
            if (field.FieldType == typeof(SkeletonGraphic))
                child.AddComponent<RectTransform>();
            if (productIds.ContainsKey(field.Name))
                child.AddComponent<CheckIAP>().productId = productIds[field.Name];
            // The panel starts hidden; its Open shows it.
            if (field.FieldType == typeof(DailyTaskPanel))
                child.SetActive(false);
            // A GameObject field gets the child itself. Otherwise it gets the first matching
            // component already added (a Button field gets the Button from above), else a new one.
            // For example, Text LBL_MSG gets a fresh Text through Added.
            field.SetValue(component, field.FieldType == typeof(GameObject) ? child : child.components.FirstOrDefault(field.FieldType.IsInstanceOfType) ?? Added(child, field.FieldType));
        }
    }

    /// <summary>
    /// Adds the component and wires its own public fields too, so nested widgets get children all
    /// the way down.
    /// </summary>
    static Component Added(GameObject child, Type type)
    {
        Component component = child.AddComponent(type);
        Wire(component);
        return component;
    }

    public string Run(string line)
    {
        // Empty entries are dropped, so extra spaces are harmless. A blank line leaves no first
        // word and falls to the unknown-command error.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "tap":
                return Tap(words);
            // The key is held for one frame and released in the next.
            case "key" when words.ElementAtOrDefault(1) == "escape":
                Input.held.Add(KeyCode.Escape);
                EngineLoop.Frame(Step);
                Input.held.Clear();
                EngineLoop.Frame(Step);
                return "held escape for one frame";
            case "wait":
                // The invariant culture makes "0.5" parse the same in any locale. Missing or bad
                // numbers throw, and Program prints the message.
                float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
                // The frame count is rounded: 0.07 s gives round(1.4) = 1 frame, while 0.02 s
                // gives 0 frames and nothing runs.
                for (int frame = (int)Math.Round(seconds / Step); frame > 0; frame--)
                    EngineLoop.Frame(Step);
                return "waited " + words[1] + " s";
            case "show":
                return Show();
            case "ads":
                return Ads(words);
            case "play":
                GameManager game = SingletonMono<GameManager>.I;
                // Example: "play ARCADE 3 5" sets the mode by its exact enum name, then player 3
                // and npc 5. The reset sets nextScene to BattleScene, so ChangeScene opens
                // PrepareFightView.
                game.gameMode = Enum.Parse<GameMode>(words[1]);
                game.player = int.Parse(words[2]);
                game.npc = int.Parse(words[3]);
                if (game.gameMode == GameMode.VERSUS)
                    game.ResetVersusMatch();
                else
                    game.ResetNewMatch();
                SingletonMono<InGameManager>.I.ChangeScene();
                return "match " + game.gameMode + " " + game.player + " vs " + game.npc;
            case "fight":
                // Example: "fight perfect 300 50" passes win true, perfect true, 300 zeni and
                // bonus 50. "lose" alone makes isWin false, and any other word counts as a plain
                // win.
                int bonus = words.Length > 3 ? int.Parse(words[3]) : 0;
                SingletonMono<InGameManager>.I.OnFightEnd(words[1] != "lose", words[1] == "perfect", int.Parse(words[2]), bonus);
                return "fight ended: " + words[1] + " " + words[2] + " zeni, bonus " + bonus;
            default:
                return "error: unknown command " + line;
        }
    }

    static string Tap(string[] words)
    {
        // Matches the exact class name. The error text reads "no active", so only active objects
        // are expected to be found.
        MonoBehaviour target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == words.ElementAtOrDefault(1));
        if (target == null)
            return "error: no active " + words.ElementAtOrDefault(1);
        // A missing method word becomes "", which matches no method and gives the error below.
        MethodInfo method = target.GetType().GetMethod(words.ElementAtOrDefault(2) ?? "", BindingFlags.Public | BindingFlags.Instance);
        if (method == null)
            return "error: " + words[1] + " has no method " + words.ElementAtOrDefault(2);
        // Every extra word is parsed as an int argument. An exception thrown inside the method
        // arrives wrapped by Invoke, which is why Program prints the inner message.
        method.Invoke(target, words.Skip(3).Select(word => (object)int.Parse(word)).ToArray());
        return "tapped " + string.Join(" ", words.Skip(1));
    }

    static string Ads(string[] words)
    {
        AdsManager ads = SingletonMono<AdsManager>.I;
        string value = words.ElementAtOrDefault(2);
        switch (words.ElementAtOrDefault(1))
        {
            case "video":
                // SetVideoReady also calls every registered availability callback. A missing value
                // counts as off.
                ads.SetVideoReady(value == "on");
                break;
            case "end":
                ads.videoEnd = Enum.Parse<AdsManager.AdsVideoEndError>(value);
                break;
            case "offerwall":
                ads.offerWallReady = value != "off";
                // Example: "offerwall 20" makes the wall ready with 20 diamonds; "off" clears
                // both.
                ads.offerWallDiamonds = ads.offerWallReady ? int.Parse(value) : 0;
                break;
            case "interstitial":
                // Only "on" enables; any other value or none disables.
                ads.interstitialReady = value == "on";
                break;
            default:
                return "error: ads video on|off, end None|Skipped|Failed, offerwall <n>|off, interstitial on|off";
        }
        return "ads " + words[1] + " " + value;
    }

    static string Show()
    {
        View view = ViewManager.current;
        // With no current view this part reads "view " followed by nothing, and the view-only
        // parts below are skipped.
        List<string> parts = new List<string> { "view " + view?.name };
        parts.Add("dialogs [" + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Dialog>().Select(d => d.name + Texts(d))) + "]");
        if (view != null)
        {
            // Lists only the view's direct active children; "(gray)" marks one whose Image has a
            // material set.
            parts.Add("shown [" + string.Join(" ", view.gameObject.children.Where(c => c.activeSelf).Select(c => c.name + (c.GetComponent<Image>()?.material != null ? "(gray)" : ""))) + "]");
            parts.Add("labels" + Texts(view));
            // Passing false skips skeletons under hidden objects; each reports its shown skin and
            // x position.
            parts.AddRange(view.GetComponentsInChildren<SkeletonGraphic>(false).Select(s => s.name + " " + s.Skeleton.ShownSkin + " x " + s.GetComponent<RectTransform>().anchoredPosition.x));
        }
        AudioManager audio = SingletonMono<AudioManager>.I;
        UI2DManager ui = SingletonMono<UI2DManager>.I;
        parts.Add("music " + (audio.music?.ToString() ?? "none") + ", sound " + (audio.lastSound?.ToString() ?? "none"));
        // MENU is checked before ARCADE when the 2D layer is reported.
        parts.Add("ui " + (ui.OBJ_MENU.activeSelf ? "MENU" : ui.OBJ_ARCADE.activeSelf ? "ARCADE" : "none") + ", loading " + SingletonMono<GlobalGUI>.I.loadUIView.gameObject.activeSelf + ", hud " + SingletonMono<InGameGUI>.I.gameObject.activeSelf);
        parts.Add("timeScale " + Time.timeScale);
        DataManager data = SingletonMono<DataManager>.I;
        // IncludeFields is needed because SaveData keeps its values in public fields, which the
        // serializer would otherwise skip.
        parts.Add("zeni " + data.zeni + ", diamond " + data.diamond + ", save " + JsonSerializer.Serialize(data.saveData, new JsonSerializerOptions { IncludeFields = true }));
        return string.Join(" | ", parts);
    }

    static string Texts(Component owner)
    {
        // Inactive labels are included; each adds a leading space and name="text".
        return string.Concat(owner.GetComponentsInChildren<Text>(true).Select(t => " " + t.name + "=\"" + t.text + "\""));
    }
}
