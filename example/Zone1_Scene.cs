/*
 * Builds the first zone's objects in code, then drives it one frame per input line and describes
 * the result. Build makes most objects inactive, sets their components' fields, then activates
 * them, so each Awake and OnEnable sees filled fields. Run_Line turns the words of a line into
 * held keys, mouse flags and queued actions, and hands them to EngineHost.Frame, which runs the
 * actions after Start and before Update. Report reads the panels, cursor, users, spawn pool and
 * screen settings. Build has to run first, because Run_Line and Report read objects it creates.
 */
using Dratelin_Network;
using IxvaVo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part for the first zone: builds its scene in code, as the scene file would, runs
/// one frame for each line of input, and reports what a player would see.
/// </summary>
public static class Zone1_Scene
{
    #region [---SCENE---]
    /// <summary>
    /// Loads the zone; with a user id it starts online, with that user signed in.
    /// </summary>
    public static void Build(string userID = null, string userName = null)
    {
        // Every object left from an earlier Build is destroyed here, so a second call starts a
        // fresh zone instead of adding to the old one.
        EngineHost.New_Scene();

        // The user template is active, so its components wake as they are added. When Instantiate
        // copies it, a reference to one of its own components, like this listener, is pointed at
        // the copy's own component.
        GameObject globalUserPrefab = new GameObject("GlobalUser");
        globalUserPrefab.AddComponent<GlobalUser>();
        globalUserPrefab.AddComponent<Entity>()._Network_Listener = globalUserPrefab.AddComponent<Network_Listener>();
        GameWorldObjectsDataBase dataBase = ScriptableObject.CreateInstance<GameWorldObjectsDataBase>();
        dataBase.globalUserPrefab = globalUserPrefab;

        // When SetActive(true) runs, the components wake in the order they were added, after the
        // database is assigned.
        GameObject manager = Sleeping("Zone1");
        manager.AddComponent<SpawnManager>().GameObjectsDataBaseTemplate = dataBase;
        manager.AddComponent<GameWorld>();
        manager.AddComponent<Network_Container_Spawner>();
        manager.AddComponent<Zone1Manager>();
        manager.AddComponent<Zone1_Intro_DialogueTemplate>();
        manager.SetActive(true);

        // A plain marker with no behaviours: position (5, 0, 3), turned 90 degrees about y.
        GameObject spawnPoint = new GameObject("SpawnPoint");
        spawnPoint.transform.SetPositionAndRotation(new Vector3(5, 0, 3), Quaternion.Euler(0, 90, 0));
        GameObject spawner = Sleeping("User_Spawner");
        spawner.AddComponent<User_Spawner_Handler>().spawnPoint = spawnPoint.transform;
        spawner.SetActive(true);

        // Offline, no LoginClient or Dratelin_Net is created. A _Script left from an earlier scene
        // is destroyed and compares equal to null.
        if (userID != null)
        {
            GameObject login = Sleeping("LoginClient");
            LoginClient loginClient = login.AddComponent<LoginClient>();
            loginClient.CurrentUser_UniqueID = userID;
            loginClient.CurrentUser_NAME = userName;
            loginClient._Entity = login.AddComponent<Entity>();
            login.SetActive(true);
            // Added to an active object, so Awake sets Dratelin_Net._Script at once, before the
            // first frame.
            new GameObject("Dratelin_Net").AddComponent<Dratelin_Net>();
        }

        // Its OnEnable sets EventSystem.current, which the pointer data for "drag" in Run_Line is
        // built with.
        new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject ui = Sleeping("Ui");
        UiManager uiManager = ui.AddComponent<UiManager>();
        uiManager.canvas = ui.AddComponent<Canvas>();
        uiManager._Mouse_Cursor = ui.AddComponent<MouseCursor>();
        // Each panel's object is created inactive and is never activated here, so every menu
        // starts hidden.
        uiManager._Main_Menu_Panel = Hidden<Main_Menu_Panel>("Main_Menu");
        uiManager._Character_Inspector_Menu_Ui_Panel = Hidden<Character_Inspector_Menu_Ui_Panel>("Character_Inspector_Menu");
        uiManager._Feat_Menu_Panel = Hidden<Feat_Menu_Ui_Panel>("Feat_Menu");
        uiManager._Abilities_Menu_Ui_Panel = Hidden<Abilities_Menu_Ui_Panel>("Abilities_Menu");
        uiManager._Inventory_Ui_Panel = Hidden<Inventory_Ui_Panel>("Inventory_Menu");
        uiManager._DungeonMaster_Menu_Ui_Panel = Hidden<DungeonMaster_Menu_Ui_Panel>("DungeonMaster_Menu");
        Settings_Menu_Panel settings = uiManager._Settings_Menu_Panel = Hidden<Settings_Menu_Panel>("Settings_Menu");
        // The controls start from the engine's current values, so the settings menu first shows
        // the state as it is.
        settings.fullscreenToggle = new GameObject("Fullscreen").AddComponent<Toggle>();
        settings.fullscreenToggle.isOn = Screen.fullScreen;
        settings.resolutionDropdown = Dropdown("Resolution");
        // The option index is what the handlers apply: texture index 1 ("Half") becomes mipmap
        // limit 1, antialiasing index 2 ("4x") becomes 4 samples, and vSync index 2 becomes a
        // count of 2.
        settings.textureQualityDropdown = Dropdown("Texture_Quality", "Full", "Half", "Quarter", "Eighth");
        settings.antialiasingDropdown = Dropdown("Antialiasing", "Off", "2x", "4x", "8x");
        settings.vSyncDropdown = Dropdown("VSync", "Off", "Every frame", "Every second frame");
        settings.musicVolumeSlider = new GameObject("Music_Volume").AddComponent<Slider>();
        settings.musicVolumeSlider.value = AudioListener.volume;
        ui.SetActive(true);

        // DisableSelf is set while the object still sleeps, so PreviewArea's wake-up messages see
        // it.
        GameObject previewArea = Sleeping("PreviewArea");
        previewArea.AddComponent<PreviewArea>().DisableSelf = true;
        previewArea.SetActive(true);
    }

    /// <summary>
    /// An inactive object, so that its components wake only once the scene has set their fields.
    /// </summary>
    static GameObject Sleeping(string name)
    {
        // The constructor already registers the object with EngineHost. Because it is inactive,
        // AddComponent skips waking, and its components wake on SetActive(true).
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        return gameObject;
    }

    static T Hidden<T>(string name) where T : Menu_Ui_Panel, new()
    {
        return Sleeping(name).AddComponent<T>();
    }

    static TMP_Dropdown Dropdown(string name, params string[] options)
    {
        TMP_Dropdown dropdown = new GameObject(name).AddComponent<TMP_Dropdown>();
        dropdown.options.AddRange(options.Select(option => new TMP_Dropdown.OptionData(option)));
        return dropdown;
    }
    #endregion

    #region [---FRAMES---]
    /// <summary>
    /// Runs one frame with the words of a line as its input; false once the game was asked to quit.
    /// </summary>
    public static bool Run_Line(string line)
    {
        // Words only collect input here. Nothing happens until the single Frame call at the end,
        // so only the "events" keep the order of their words.
        var keysDown = new List<KeyCode>();
        var events = new List<Action>();
        bool mouseUp = false, overUi = false;
        UiManager ui = UiManager._Script;
        Settings_Menu_Panel settings = ui._Settings_Menu_Panel;
        // Dropdown words are matched exactly and in lowercase: "texture 2" sets the texture
        // dropdown's value to 2.
        var dropdowns = new Dictionary<string, TMP_Dropdown> { ["resolution"] = settings.resolutionDropdown,
            ["texture"] = settings.textureQualityDropdown, ["antialiasing"] = settings.antialiasingDropdown, ["vsync"] = settings.vSyncDropdown };
        // Repeated spaces give no empty words. An empty line still runs one frame with no input.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        for (int i = 0; i < words.Length; i++)
        {
            string word = words[i];
            // A bad word is reported and reading goes on. The index has already moved past the
            // words it consumed, so in "music loud F1" the failed parse of "loud" is reported and
            // F1 is still read as a key.
            try
            {
                switch (word)
                {
                    case "click": mouseUp = true; break;
                    // The click lands on the UI. EngineHost passes this on through
                    // EventSystem.IsPointerOverGameObject.
                    case "click-ui": mouseUp = overUi = true; break;
                    case "settings": events.Add(ui.Open_Settings_Menu); break;
                    case "quit": events.Add(ui.Quit_Application); break;
                    case "drag":
                        // "drag NAME DX DY" looks up the public UiManager method "Drag_" + NAME.
                        // The pointer data is made now, and the call runs during the frame.
                        var drag = typeof(UiManager).GetMethod("Drag_" + words[++i]) ?? throw new ArgumentException("no menu " + words[i]);
                        var pointer = new PointerEventData(EventSystem.current) { delta = new Vector2(float.Parse(words[++i]), float.Parse(words[++i])) };
                        events.Add(() => drag.Invoke(ui, new object[] { pointer }));
                        break;
                    // Any word other than "on" turns full screen off.
                    case "fullscreen": bool on = words[++i] == "on"; events.Add(() => settings.fullscreenToggle.isOn = on); break;
                    case var name when dropdowns.TryGetValue(name, out TMP_Dropdown dropdown):
                        int option = int.Parse(words[++i]);
                        events.Add(() => dropdown.value = option);
                        break;
                    case "music": float volume = float.Parse(words[++i]); events.Add(() => settings.musicVolumeSlider.value = volume); break;
                    case "net":
                        // "net" takes the rest of the line, joined again with single spaces.
                        // Setting i to the end keeps those words from being read as commands.
                        string message = string.Join(' ', words.Skip(i + 1));
                        i = words.Length;
                        // Uses the engine's null comparison, so a destroyed connection also counts
                        // as offline.
                        Dratelin_TCP tcp = Dratelin_Net._Script == null ? throw new InvalidOperationException("offline") : Dratelin_Net._Script.tcpComponent;
                        // Receive_Line splits the name from the JSON at the first space, so a
                        // message without a space is refused here and not sent.
                        if (!message.Contains(' ')) { throw new ArgumentException("needs EVENT JSON"); }
                        events.Add(() =>
                        {
                            // A failure while handling the message, such as malformed JSON or a
                            // missing key, is logged and the frame carries on.
                            try { tcp.Receive_Line(message); }
                            catch (Exception e) { Debug.LogError("bad message: " + e.Message); }
                        });
                        break;
                    default:
                        // Key names are matched by exact, case-sensitive enum name, e.g. "Escape".
                        if (Enum.IsDefined(typeof(KeyCode), word)) { keysDown.Add(Enum.Parse<KeyCode>(word)); }
                        else { Console.WriteLine("unknown word: " + word); }
                        break;
                }
            }
            catch (SystemException e)
            {
                Console.WriteLine($"cannot read '{word}': {e.Message}");
            }
        }
        // The queued actions run inside the frame, after each new behaviour's Start and before any
        // Update.
        EngineHost.Frame(keysDown, mouseUp, overUi, () => events.ForEach(happen => happen()));
        // A false result tells Program to stop reading input after this report.
        return !Application.quitRequested;
    }

    /// <summary>
    /// The seven menu panels that UiManager drives.
    /// </summary>
    public static Menu_Ui_Panel[] Menu_Panels()
    {
        UiManager ui = UiManager._Script;
        return new Menu_Ui_Panel[] { ui._Main_Menu_Panel, ui._Character_Inspector_Menu_Ui_Panel, ui._Feat_Menu_Panel,
            ui._Abilities_Menu_Ui_Panel, ui._Inventory_Ui_Panel, ui._DungeonMaster_Menu_Ui_Panel, ui._Settings_Menu_Panel };
    }

    /// <summary>
    /// What a player would see after a frame.
    /// </summary>
    public static string Report()
    {
        // Only panels whose own object is active are listed, in Menu_Panels order, at the world
        // position that drags have moved them to.
        string[] showing = Menu_Panels().Where(panel => panel.gameObject.activeSelf).Select(panel => $"{panel.gameObject.name} at {panel.transform.position}").ToArray();
        var report = new StringBuilder();
        report.AppendLine("menus: " + (showing.Length > 0 ? string.Join(", ", showing) : "none"));
        report.AppendLine($"cursor: {(Cursor.visible ? "shown" : "hidden")}, {Cursor.lockState}");
        // Each user the GameWorld holds by id. "the scene" is shown for a user with no parent,
        // which _Start has not yet placed under a container.
        foreach (var (id, entity) in GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary)
        {
            GlobalUser user = entity.thisGlobalUser;
            report.AppendLine($"user {id}: '{entity.IdentityData.NAME}' at {entity.transform.position} rotation {entity.transform.eulerAngles}"
                + $" under {entity.transform.parent?.gameObject.name ?? "the scene"}, device user {user.isDeviceUser},"
                + $" connected {user.isConnected}, active {entity.gameObject.activeSelf}");
        }
        // The number of users waiting in the template's pool.
        report.AppendLine($"pool: {SpawnManager._Script.GameObjectsDataBaseTemplate.globalUserPrefab_SpawnPool.Count}");
        report.AppendLine($"screen: {Screen.currentResolution}, full screen {Screen.fullScreen}; texture limit {QualitySettings.globalTextureMipmapLimit},"
            + $" antialiasing {QualitySettings.antiAliasing}, vSync {QualitySettings.vSyncCount}, music volume {AudioListener.volume}");
        return report.ToString();
    }
    #endregion
}
