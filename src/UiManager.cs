/*
 * Tracks which menu panels are open as an ordered list of names and turns mouse clicks and key
 * presses into opening and closing them. Update passes input to Handle_Ui_User_KeyBoard_Input only
 * while the window has focus; that method adds or removes names in ActiveUiElements, calls each
 * panel's onClick_Escape_Button or onClick_Back_Button, and shows the cursor while any name is
 * listed, hiding it otherwise. Start wires the settings controls to the settings panel, and the
 * drag and button methods are entry points for UI events.
 */
using Dratelin_Network;
using Dratelin_Network.Utility;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using static GameWorld;

namespace IxvaVo
{
    public class UiManager : MonoBehaviour
    {
        #region [---VAR---]
        /// <summary>
        /// Names of open menus in the order they were opened, so the last entry is the most recent;
        /// every add is guarded by Contains or by the list being empty, so a name appears at most
        /// once and IndexOf finds its only position.
        /// </summary>
        readonly List<string> ActiveUiElements = new List<string>();
        /// <summary>
        /// Each value's ToString() is the string stored in ActiveUiElements and matched by the
        /// Escape switch, so renaming a value must keep those cases in step.
        /// </summary>
        public enum MenuNames
        {
            Main_Menu_Home_Page, Character_Inspector_Menu, Feat_Menu, Abilities_Menu, Inventory_Menu, DungeonMaster_Menu, Settings
        } 
        #endregion


        #region [---REF---]
        public static UiManager _Script;
        /// <summary>
        /// Set to true in Start when a LoginClient instance exists; it is never set back to false
        /// in this class.
        /// </summary>
        [SerializeField, ReadOnly_Utility] bool isInBuildMode;

        #region [---USER_INTERFERFACE/UI---]
        public Canvas canvas;
        public MouseCursor _Mouse_Cursor;
        public Main_Menu_Panel _Main_Menu_Panel;
        public Character_Inspector_Menu_Ui_Panel _Character_Inspector_Menu_Ui_Panel;
        public Feat_Menu_Ui_Panel _Feat_Menu_Panel;
        public Abilities_Menu_Ui_Panel _Abilities_Menu_Ui_Panel;
        public Inventory_Ui_Panel _Inventory_Ui_Panel;
        public DungeonMaster_Menu_Ui_Panel _DungeonMaster_Menu_Ui_Panel;
        public Dialogue_Ui_Panel _Dialogue_Ui_Panel_Struct;
        public Settings_Menu_Panel _Settings_Menu_Panel;
        public HealthCanvas _HealthCanvas;
        #endregion

        /// <summary>
        /// Filled in Start from the same GameObject when the inspector leaves it empty.
        /// </summary>
        [ReadOnly_Utility] public Text_AutoTyper _AutoTyper;

        // NON- UsEr
        bool lockMouseCursor; 
        #endregion


        #region [---MONOVII---]
        /// <summary>
        /// The first instance to enable becomes _Script. A later one destroys itself and does not
        /// take its place.
        /// </summary>
        void OnEnable()
        {
            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != this)
            {
                Destroy(this);
            }

            lockMouseCursor = true;
        }
        void Start()
        {
            if (_AutoTyper == null)
            {
                _AutoTyper = gameObject.GetComponent<Text_AutoTyper>();
            }
            // Check if we are in the build mode
            if(LoginClient._Script != null && isInBuildMode == false)
            {
                isInBuildMode = true;
            }

            // Then hide the mouse cursor
            if (Application.isFocused)
            { _Mouse_Cursor.Hide_Mouse_Curser(); }

            // Then initialize the settings panels
            Initialize_Default_Game_Settings_Panels();

        }
        /// <summary>
        /// Ignores all keys and clicks while the application window is not focused, so input meant
        /// for another window does not toggle menus.
        /// </summary>
        private void Update()
        {
            if (Application.isFocused)
                Handle_Ui_User_KeyBoard_Input();
        } 
        #endregion

        #region [---METHODS---]
        /// <summary>
        /// Called once per frame from Update. A click outside the UI is handled first, then the
        /// cursor is matched to the list, then each hotkey is checked in turn; an Escape that
        /// closes a menu returns at once, so C, I, the brackets and O are ignored on that frame.
        /// </summary>
        public void Handle_Ui_User_KeyBoard_Input()
        {
            // Close all menus when clicking outside the Ui
            if (EventSystem.current.IsPointerOverGameObject() == false)
            {
                // Only a left-button release while at least one menu is open closes them all;
                // clicks over UI elements never reach here.
                if (ActiveUiElements.Count > 0 && Input.GetMouseButtonUp(0))
                {
                    _Mouse_Cursor.Hide_Mouse_Curser();
                    Diable_All_Menu();
                    ActiveUiElements.Clear();
                }
            }
            // Show mouse curse
            if (ActiveUiElements.Count > 0 && !Cursor.visible) { _Mouse_Cursor.ShowMouseCursor(); }
            // With no menus listed the cursor is hidden on every frame, and the line above shows
            // it again once a menu is added while it is still hidden.
            if (ActiveUiElements.Count <= 0) { _Mouse_Cursor.Hide_Mouse_Curser(); }

            // process keyboard input
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (ActiveUiElements.Count > 0)
                {

                    // Escape closes only the most recently opened menu. The loop finds the last
                    // entry by IndexOf + 1 == Count, which is exact because names are unique; with
                    // [Inventory_Menu, Feat_Menu] the Feat_Menu entry is closed and removed,
                    // leaving [Inventory_Menu]. Each case returns straight after RemoveAt, so the
                    // loop never continues over a changed list.
                    foreach (string activeUiItem in ActiveUiElements)
                    {
                        if (ActiveUiElements.IndexOf(activeUiItem) + 1 == ActiveUiElements.Count)
                        {
                            switch (activeUiItem)
                            {
                                case "Main_Menu_Home_Page":
                                    _Main_Menu_Panel.onClick_Back_Button();
                                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(activeUiItem));
                                    // Only the main menu case hides the cursor directly; for the
                                    // others the Count <= 0 check on the next frame hides it once
                                    // the list is empty.
                                    if (ActiveUiElements.Count == 0)
                                    {
                                        _Mouse_Cursor.Hide_Mouse_Curser();
                                    }
                                    return;
                                case "Character_Inspector_Menu":
                                    _Character_Inspector_Menu_Ui_Panel.onClick_Back_Button();
                                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(activeUiItem));
                                    return;
                                case "Feat_Menu":
                                    _Feat_Menu_Panel.onClick_Back_Button();
                                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(activeUiItem));
                                    return;
                                case "Abilities_Menu":
                                    _Abilities_Menu_Ui_Panel.onClick_Back_Button();
                                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(activeUiItem));
                                    return;
                                case "Inventory_Menu":
                                    _Inventory_Ui_Panel.onClick_Back_Button();
                                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(activeUiItem));
                                    return;
                                case "DungeonMaster_Menu":
                                    _DungeonMaster_Menu_Ui_Panel.onClick_Back_Button();
                                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(activeUiItem));
                                    return;
                                case "Settings":
                                    _Settings_Menu_Panel.onClick_Back_Button();
                                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(activeUiItem));
                                    return;
                            }
                            // Reached only when the last entry matches no case; it stops the loop
                            // without closing anything.
                            break;
                        }

                    }
                }
                else
                {
                    // With nothing open, Escape opens the main menu instead, lists it and shows
                    // the cursor at once rather than waiting for the next frame.
                    if (!ActiveUiElements.Contains(MenuNames.Main_Menu_Home_Page.ToString()))
                    {
                        if (ActiveUiElements.Count == 0)
                        {
                            ActiveUiElements.Add(MenuNames.Main_Menu_Home_Page.ToString());
                            _Main_Menu_Panel.onClick_Escape_Button();
                            _Mouse_Cursor.ShowMouseCursor();
                        }
                    }
                }
            }

            // Character menu
            if (Input.GetKeyDown(KeyCode.C))
            {
                // C toggles the character inspector: opening goes through the panel's
                // escape-button handler and closing through its back-button handler, with the list
                // updated to match.
                if (!ActiveUiElements.Contains(MenuNames.Character_Inspector_Menu.ToString()))
                {
                    ActiveUiElements.Add(MenuNames.Character_Inspector_Menu.ToString());
                    _Character_Inspector_Menu_Ui_Panel.onClick_Escape_Button();
                }
                else
                {
                    _Character_Inspector_Menu_Ui_Panel.onClick_Back_Button();
                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(MenuNames.Character_Inspector_Menu.ToString()));
                }
            }

            // Inventory menu
            if (Input.GetKeyDown(KeyCode.I))
            {
                if (!ActiveUiElements.Contains(MenuNames.Inventory_Menu.ToString()))
                {
                    ActiveUiElements.Add(MenuNames.Inventory_Menu.ToString());
                    _Inventory_Ui_Panel.onClick_Escape_Button();
                }
                else
                {
                    _Inventory_Ui_Panel.onClick_Escape_Button();
                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(MenuNames.Inventory_Menu.ToString()));
                }
            }

            // Feat Menu
            if (Input.GetKeyDown(KeyCode.LeftBracket) && !Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
            {
                // The bracket keys act only while neither Shift key is held, so Shift with [ or ]
                // toggles neither the feat nor the abilities menu.
                if (!ActiveUiElements.Contains(MenuNames.Feat_Menu.ToString()))
                {
                    ActiveUiElements.Add(MenuNames.Feat_Menu.ToString());
                    _Feat_Menu_Panel.onClick_Escape_Button();
                }
                else
                {
                    _Feat_Menu_Panel.onClick_Escape_Button();
                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(MenuNames.Feat_Menu.ToString()));
                }
            }

            // Abilities Menu
            if (Input.GetKeyDown(KeyCode.RightBracket) && !Input.GetKey(KeyCode.LeftShift) && !Input.GetKey(KeyCode.RightShift))
            {
                if (!ActiveUiElements.Contains(MenuNames.Abilities_Menu.ToString()))
                {
                    ActiveUiElements.Add(MenuNames.Abilities_Menu.ToString());
                    _Abilities_Menu_Ui_Panel.onClick_Escape_Button();
                }
                else
                {
                    _Abilities_Menu_Ui_Panel.onClick_Escape_Button();
                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(MenuNames.Abilities_Menu.ToString()));
                }
            }

            // Dm Menu
            if (Input.GetKeyDown(KeyCode.O))
            {
                if (!ActiveUiElements.Contains(MenuNames.DungeonMaster_Menu.ToString()))
                {
                    ActiveUiElements.Add(MenuNames.DungeonMaster_Menu.ToString());
                    _DungeonMaster_Menu_Ui_Panel.onClick_Escape_Button();
                }
                else
                {
                    _DungeonMaster_Menu_Ui_Panel.onClick_Escape_Button();
                    ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(MenuNames.DungeonMaster_Menu.ToString()));
                }
            }
        }

        #region [---USER_INTERFACE_DRAGGING_METHODS/UI---]
        // Ui Dragging
        public void Drag_Main_Menu_Home_Page(BaseEventData data)
        {
            // Each drag method only forwards the event data to its panel's onMouseDrag; taking
            // BaseEventData lets them be chosen as EventTrigger callbacks in the inspector.
            _Main_Menu_Panel.onMouseDrag(data);
        }
        public void Drag_Character_Inspector_Menu(BaseEventData data)
        {
            _Character_Inspector_Menu_Ui_Panel.onMouseDrag(data);
        }
        public void Drag_FeatMenu(BaseEventData data)
        {
            _Feat_Menu_Panel.onMouseDrag(data);
        }
        public void Drag_Abilities_Menu(BaseEventData data)
        {
            _Abilities_Menu_Ui_Panel.onMouseDrag(data);
        }
        public void Drag_Inventory_Menu(BaseEventData data)
        {
            _Inventory_Ui_Panel.onMouseDrag(data);
        }
        public void Drag_DungeonMaster_Menu(BaseEventData data)
        {
            _DungeonMaster_Menu_Ui_Panel.onMouseDrag(data);
        }
        public void Drag_Settings_Menu(BaseEventData data)
        {
            _Settings_Menu_Panel.onMouseDrag(data);
        }

        #endregion

        #region [---GAME_SETTINGS_PANEL_METHODS---]
        /// <summary>
        /// Called from Start. Creates default GameSettings when none exist, hooks each settings
        /// control to its panel handler and fills the resolution dropdown; a second call would add
        /// every listener again and append every resolution again.
        /// </summary>
        public void Initialize_Default_Game_Settings_Panels()
        {
            // Init the basic settings object
            if (_Settings_Menu_Panel.gameSettings == null) { _Settings_Menu_Panel.gameSettings = new GameSettings(); }

            // The lambdas drop the control's new value and call parameterless handlers on the
            // panel.
            _Settings_Menu_Panel.fullscreenToggle.onValueChanged.AddListener((bool a) => { _Settings_Menu_Panel.OnFullScreenToggle(); });
            _Settings_Menu_Panel.resolutionDropdown.onValueChanged.AddListener((int a) => { _Settings_Menu_Panel.OnResolutionChange(); });
            _Settings_Menu_Panel.textureQualityDropdown.onValueChanged.AddListener((int a) => { _Settings_Menu_Panel.OnTextureQualityChange(); });
            _Settings_Menu_Panel.antialiasingDropdown.onValueChanged.AddListener((int a) => { _Settings_Menu_Panel.OnAntialiasingChange(); });
            _Settings_Menu_Panel.vSyncDropdown.onValueChanged.AddListener((int a) => { _Settings_Menu_Panel.OnVSyncChange(); });
            _Settings_Menu_Panel.musicVolumeSlider.onValueChanged.AddListener((float a) => { _Settings_Menu_Panel.OnMusicVolumeChange(); });

            _Settings_Menu_Panel.resolutions = Screen.resolutions;

            // Each resolution the display reports becomes an option labelled by
            // Resolution.ToString(), appended after any options already in the dropdown, so
            // dropdown indexes match the resolutions array only if the dropdown starts empty.
            foreach (Resolution resolution in _Settings_Menu_Panel.resolutions)
            { _Settings_Menu_Panel.resolutionDropdown.options.Add(new TMP_Dropdown.OptionData(resolution.ToString())); }
        } 
        #endregion

         #region [---BUTTON_METHODS---]
        /// <summary>
        /// Toggle for a button's OnClick using the same add-or-remove pattern as the hotkeys, so
        /// Escape later closes settings when it is the last menu opened.
        /// </summary>
        public void Open_Settings_Menu()
        {
            if (!ActiveUiElements.Contains(MenuNames.Settings.ToString()))
            {
                ActiveUiElements.Add(MenuNames.Settings.ToString());
                _Settings_Menu_Panel.onClick_Escape_Button();
            }
            else
            {
                _Settings_Menu_Panel.onClick_Back_Button();
                ActiveUiElements.RemoveAt(ActiveUiElements.IndexOf(MenuNames.Settings.ToString()));
            }
        }
        /// <summary>
        /// Only hides panels; it leaves ActiveUiElements as it is, so a caller must clear the list
        /// too.
        /// </summary>
        public void Diable_All_Menu()
        {
            _Main_Menu_Panel.onClick_Back_Button();
            _Character_Inspector_Menu_Ui_Panel.onClick_Back_Button();
            _Feat_Menu_Panel.onClick_Back_Button();
            _Abilities_Menu_Ui_Panel.onClick_Back_Button();
            _Inventory_Ui_Panel.onClick_Back_Button();
            _Settings_Menu_Panel.onClick_Back_Button();
            _DungeonMaster_Menu_Ui_Panel.onClick_Back_Button();
        }
        public void Quit_Application()
        {
            // Application.Quit has no effect when running in the editor.
            Application.Quit();
        }
        #endregion
        #endregion
    }
}
