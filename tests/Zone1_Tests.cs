using Dratelin_Network;
using IxvaVo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in and the scripts keep static state (_Script singletons, the screen), so the
// tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test loads the zone through the example's scene and plays frames through its lines.
/// </summary>
public class Zone1_Tests
{
    /// <summary>
    /// Users are keyed by entity id; the offline user is keyed by SpawnManager's offlinePlayerID.
    /// </summary>
    static Dictionary<string, Entity> Users => GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary;
    /// <summary>
    /// Queue of user objects that Disconnect_GlobalUser fills and the next Spawn_User takes from,
    /// as the pooling test expects.
    /// </summary>
    static Queue<GameObject> Pool => SpawnManager._Script.GameObjectsDataBaseTemplate.globalUserPrefab_SpawnPool;

    static void Start_Zone(string userID = null, string userName = null)
    {
        Zone1_Scene.Build(userID, userName);
        // An empty line plays input-free, so the start-up spawn has finished before a test reads
        // any state.
        Zone1_Scene.Run_Line("");
    }

    /// <summary>
    /// Doubled braces are literal JSON braces; y is fixed at 0 and z at 2, so Spawn_User("u2",
    /// "Bo", 1, 90) expects position (1, 0, 2) and rotation (0, 90, 0).
    /// </summary>
    static string Spawn_User(string id, string name, float x, float rotationY) =>
        $"net Spawn_User {{\"Entity_USER_ACCOUNT_NAME\":\"{name}\",\"Entity_id\":\"{id}\",\"Entity_BODY_LOCATION\":" +
        $"{{\"POSITION\":{{\"x\":{x},\"y\":0,\"z\":2}},\"ROTATION\":{{\"x\":0,\"y\":{rotationY},\"z\":0}}}}}}";

    /// <summary>
    /// Parent's name tells where a user sits: DeviceUserContainer, Network_Global_Users_Container,
    /// or User_Spawner once pooled.
    /// </summary>
    static string Container(Entity entity) => entity.transform.parent.gameObject.name;

    #region [---SPAWNING---]
    [Fact]
    public void Offline_start_spawns_the_device_user_at_the_spawn_point()
    {
        Start_Zone();
        Entity entity = Users[SpawnManager._Script.offlinePlayerID];
        Assert.Equal(("Offline_Player", "Offline_Player"), (entity.IdentityData.NAME, entity.gameObject.name));
        Assert.Equal(new Vector3(5, 0, 3), entity.transform.position);
        Assert.Equal(new Vector3(0, 90, 0), entity.transform.eulerAngles);
        Assert.True(entity.thisGlobalUser.isDeviceUser && entity.thisGlobalUser.isSpawn_Completed);
        Assert.Equal("DeviceUserContainer", Container(entity));

        // An empty id counts as offline: the name is ignored and, after rebuilding, the offline
        // user is the only entry.
        Start_Zone("", "Ana");
        Assert.Equal(new[] { SpawnManager._Script.offlinePlayerID }, Users.Keys);
        Assert.Equal("Offline_Player", Users.Values.Single().IdentityData.NAME);
        Assert.True(Users.Values.Single().thisGlobalUser.isDeviceUser);
        Assert.Equal("DeviceUserContainer", Container(Users.Values.Single()));
    }

    [Fact]
    public void Online_start_spawns_the_signed_in_user()
    {
        Start_Zone("u1", "Ana");
        Entity entity = Users["u1"];
        Assert.Equal(("u1", "Ana"), (entity.IdentityData.ID, entity.IdentityData.NAME));
        Assert.True(entity.thisGlobalUser.isConnected && entity.thisGlobalUser.isDeviceUser);
        // Device user shares its IdentityData object with the login client rather than a copy of
        // it.
        Assert.Same(LoginClient._Script._Entity.IdentityData, entity.IdentityData);
    }

    [Fact]
    public void Spawn_User_places_a_new_user_once_by_id()
    {
        Start_Zone("u1", "Ana");
        Zone1_Scene.Run_Line(Spawn_User("u2", "Bo", 1, 90));
        Entity bo = Users["u2"];
        Assert.Equal(new Vector3(1, 0, 2), bo.transform.position);
        Assert.Equal(new Vector3(0, 90, 0), bo.transform.eulerAngles);
        Assert.Equal("Network_Global_Users_Container", Container(bo));
        Assert.True(bo.thisGlobalUser.isConnected && !bo.thisGlobalUser.isDeviceUser);

        // Second spawn for a known id is ignored, and a teleport carrying no location leaves x at
        // 1.
        Zone1_Scene.Run_Line(Spawn_User("u2", "Other", 7, 0));
        Zone1_Scene.Run_Line("net Teleport_User {\"Entity_id\":\"u2\"}");
        Assert.Same(bo, Users["u2"]);
        Assert.Equal(("Bo", 1f), (bo.IdentityData.NAME, bo.transform.position.x));

        // Each copy of the prefab has its own identity and network listener.
        Zone1_Scene.Run_Line(Spawn_User("u3", "Cy", 4, 0));
        Assert.Equal(("Bo", "Cy"), (bo.IdentityData.NAME, Users["u3"].IdentityData.NAME));
        Assert.NotSame(bo._Network_Listener, Users["u3"]._Network_Listener);
        Assert.Equal(3, Users.Count);
    }

    [Fact]
    public void Disconnect_GlobalUser_pools_the_user_for_the_next_spawn()
    {
        Start_Zone("u1", "Ana");
        Zone1_Scene.Run_Line(Spawn_User("u2", "Bo", 1, 90));
        Entity bo = Users["u2"];
        Zone1_Scene.Run_Line("net Disconnect_GlobalUser {\"Entity_id\":\"u2\"}");
        // Disconnect deactivates the object, moves it under User_Spawner, clears its id and name,
        // stops its listener and queues it.
        Assert.Equal(new[] { bo.gameObject }, Pool);
        Assert.False(bo.gameObject.activeSelf);
        Assert.Equal("User_Spawner", Container(bo));
        Assert.Equal(("", ""), (bo.IdentityData.ID, bo.IdentityData.NAME));
        Assert.False(bo.thisGlobalUser.isConnected || bo.thisGlobalUser.isSpawn_Completed);
        Assert.True(bo._Network_Listener.stopUpdating);

        // Repeat disconnect and one for an unknown id add nothing, so the pool stays at one.
        Zone1_Scene.Run_Line("net Disconnect_GlobalUser {\"Entity_id\":\"u2\"}");
        Zone1_Scene.Run_Line("net Disconnect_GlobalUser {\"Entity_id\":\"u9\"}");
        Assert.Single(Pool);

        // Next spawn reuses the pooled object, reactivating it and restarting its listener.
        Zone1_Scene.Run_Line(Spawn_User("u3", "Cy", 4, 0));
        Assert.Same(bo, Users["u3"]);
        Assert.Empty(Pool);
        Assert.True(bo.gameObject.activeSelf && bo.thisGlobalUser.isConnected && !bo._Network_Listener.stopUpdating);
        Assert.Equal(("u3", "Network_Global_Users_Container"), (bo.IdentityData.ID, Container(bo)));

        // A late disconnect for the old id leaves the new user be, and the old id can come back.
        Zone1_Scene.Run_Line("net Disconnect_GlobalUser {\"Entity_id\":\"u2\"}");
        Assert.True(bo.gameObject.activeSelf && bo.thisGlobalUser.isConnected);
        Zone1_Scene.Run_Line(Spawn_User("u2", "Bo", 1, 90));
        Assert.True(Users["u2"].gameObject.activeSelf && Users["u2"].thisGlobalUser.isConnected);

        // A spawn for a known id, here the device user's own, leaves no object it took behind.
        Zone1_Scene.Run_Line("net Disconnect_GlobalUser {\"Entity_id\":\"u3\"}");
        Zone1_Scene.Run_Line(Spawn_User("u1", "Ana", 0, 0));
        // Relies on Unity-style equality, where a destroyed object compares equal to null.
        Assert.True(bo == null);
    }
    #endregion

    #region [---MENUS---]
    static UiManager Ui => UiManager._Script;

    /// <summary>
    /// Names of the active panels, in the order Menu_Panels gives them.
    /// </summary>
    static string[] Showing() =>
        Zone1_Scene.Menu_Panels().Where(panel => panel.gameObject.activeSelf).Select(panel => panel.gameObject.name).ToArray();

    [Fact]
    public void Keys_open_and_close_the_menus()
    {
        Start_Zone();
        Assert.False(Cursor.visible);
        Zone1_Scene.Run_Line("Escape");
        Assert.Equal(new[] { "Main_Menu" }, Showing());
        Assert.True(Cursor.visible);
        Zone1_Scene.Run_Line("Escape");
        Assert.Empty(Showing());

        var menus = new[] { ("C", "Character_Inspector_Menu"), ("I", "Inventory_Menu"), ("LeftBracket", "Feat_Menu"),
            ("RightBracket", "Abilities_Menu"), ("O", "DungeonMaster_Menu") };
        foreach (var (key, menu) in menus)
        {
            Zone1_Scene.Run_Line(key);
            Assert.Equal(new[] { menu }, Showing());
            Zone1_Scene.Run_Line(key);
            Assert.Empty(Showing());
        }

        // With all five open, each Escape closes the one opened last, hence the reversed order.
        foreach (var (key, _) in menus) { Zone1_Scene.Run_Line(key); }
        foreach (var (_, menu) in menus.Reverse())
        {
            Assert.Contains(menu, Showing());
            Zone1_Scene.Run_Line("Escape");
            Assert.DoesNotContain(menu, Showing());
        }
        // Once every menu is closed, the next frame hides and locks the cursor again.
        Zone1_Scene.Run_Line("");
        Assert.False(Cursor.visible);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
    }

    [Fact]
    public void A_click_outside_the_menus_closes_them_all()
    {
        Start_Zone();
        // One line can press several keys: Main_Menu and Inventory_Menu open together, then
        // Settings_Menu makes three.
        Zone1_Scene.Run_Line("Escape I");
        Zone1_Scene.Run_Line("settings");
        // Click over the UI keeps the menus open; only the plain click below closes them.
        Zone1_Scene.Run_Line("click-ui");
        Assert.Equal(3, Showing().Length);
        Zone1_Scene.Run_Line("click");
        Assert.Empty(Showing());
        Zone1_Scene.Run_Line("settings");
        Assert.Equal(new[] { "Settings_Menu" }, Showing());
    }

    [Fact]
    public void Settings_are_applied_and_kept()
    {
        Start_Zone();
        Settings_Menu_Panel settings = Ui._Settings_Menu_Panel;
        Assert.Equal(Screen.resolutions.Select(mode => mode.ToString()), settings.resolutionDropdown.options.Select(option => option.text));
        Zone1_Scene.Run_Line("settings");
        Assert.Equal(new[] { "Settings_Menu" }, Showing());

        // Opposite of the current value, so setting it is a change and fires the toggle's event.
        bool fullScreen = !Screen.fullScreen;
        // Resolution 1 picks 1920 x 1080; antialiasing 3 is an option index, which the next
        // asserts show stored as 8.
        Zone1_Scene.Run_Line($"fullscreen {(fullScreen ? "on" : "off")} resolution 1 texture 2 antialiasing 3 vsync 1 music 0.25");
        Assert.Equal(fullScreen, Screen.fullScreen);
        Assert.Equal(Screen.resolutions[1], Screen.currentResolution);
        Assert.Equal((2, 8, 1, 0.25f), (QualitySettings.globalTextureMipmapLimit, QualitySettings.antiAliasing, QualitySettings.vSyncCount, AudioListener.volume));
        GameSettings kept = settings.gameSettings;
        // Kept settings hold the applied values, including 8 rather than the index 3.
        Assert.Equal((fullScreen, 1, 2, 8, 1, 0.25f), (kept.fullscreen, kept.resolutionIndex, kept.textureQuality, kept.antialiasing, kept.vSync, kept.musicVolume));

        // Settings line toggles, so a second one closes the panel.
        Zone1_Scene.Run_Line("settings");
        Assert.Empty(Showing());
    }

    [Fact]
    public void Dragging_moves_each_menu_by_the_pointer()
    {
        Start_Zone();
        // Drag names the panel's object, which for two menus differs from the name Showing
        // reports.
        var menus = new (string, Menu_Ui_Panel)[] { ("Main_Menu_Home_Page", Ui._Main_Menu_Panel), ("Character_Inspector_Menu", Ui._Character_Inspector_Menu_Ui_Panel),
            ("FeatMenu", Ui._Feat_Menu_Panel), ("Abilities_Menu", Ui._Abilities_Menu_Ui_Panel), ("Inventory_Menu", Ui._Inventory_Ui_Panel),
            ("DungeonMaster_Menu", Ui._DungeonMaster_Menu_Ui_Panel), ("Settings_Menu", Ui._Settings_Menu_Panel) };
        foreach (var (name, panel) in menus)
        {
            Zone1_Scene.Run_Line($"drag {name} 10 -5");
            Zone1_Scene.Run_Line($"drag {name} 1 1");
            // Moves add up from the origin: (10, -5) then (1, 1) gives (11, -4, 0).
            Assert.Equal(new Vector3(11, -4, 0), panel.transform.position);
        }
    }
    #endregion

    #region [---ZONE---]
    [Fact]
    public void The_zone_wakes_once()
    {
        Start_Zone();
        Zone1_Intro_DialogueTemplate dialogue = Zone1_Intro_DialogueTemplate._Script;
        Assert.Equal("Use WASD to move and your Mouse to Look around.", dialogue.MovementInstruction1);
        Assert.EndsWith("respawn you. Please be careful, I dont think this place is safe.", dialogue.Damage_TutorialText2);
        // Disabling and re-enabling keeps the same singleton rather than replacing it.
        dialogue.enabled = false;
        dialogue.enabled = true;
        Assert.True(dialogue != null && Zone1_Intro_DialogueTemplate._Script == dialogue);
        UiManager ui = UiManager._Script;
        // Second UiManager leaves _Script pointing at the first.
        new GameObject("Second_Ui").AddComponent<UiManager>();
        Assert.True(ui != null && UiManager._Script == ui);

        foreach (bool disableSelf in new[] { true, false })
        {
            GameObject area = new GameObject("PreviewArea");
            area.SetActive(false);
            // Added while inactive so DisableSelf is set before the area wakes; activating it then
            // turns it off only when DisableSelf is true.
            area.AddComponent<PreviewArea>().DisableSelf = disableSelf;
            area.SetActive(true);
            Assert.Equal(!disableSelf, area.activeSelf);
        }

        SpawnManager first = SpawnManager._Script;
        var log = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(log);
        GameObject second = new GameObject("Second");
        try { second.AddComponent<SpawnManager>(); }
        finally { Console.SetOut(console); }
        // Duplicate SpawnManager destroys its whole object, not just the component, and logs it.
        Assert.True(second == null);
        Assert.Same(first, SpawnManager._Script);
        Assert.Contains("Destroying SpawnManager", log.ToString());

        // Both components report disabled right after being added.
        Assert.False(new GameObject().AddComponent<Zone1Manager>().enabled);
        Assert.False(new GameObject().AddComponent<Network_Container_Spawner>().enabled);
    }
    #endregion
}
