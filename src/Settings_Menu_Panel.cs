/*
 * Each handler reads one control, writes the value into gameSettings, and applies it to the
 * screen, quality or audio settings. The handlers share only gameSettings, which has to reference
 * an object before any of them runs.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace IxvaVo
{
    /// <summary>
    /// The settings menu: each handler reads its own control, keeps the value in gameSettings and
    /// applies it.
    /// </summary>
    public class Settings_Menu_Panel : Menu_Ui_Panel
    {
        #region [---REF---]
        public GameSettings gameSettings;
        public Toggle fullscreenToggle;
        public TMP_Dropdown resolutionDropdown;
        public TMP_Dropdown textureQualityDropdown;
        public TMP_Dropdown antialiasingDropdown;
        public TMP_Dropdown vSyncDropdown;
        public Slider musicVolumeSlider;
        public Resolution[] resolutions;
        #endregion

        #region [---GAME_SETTINGS_METHODS---]
        public void OnFullScreenToggle()
        {
            Screen.fullScreen = gameSettings.fullscreen = fullscreenToggle.isOn;
        }
        public void OnResolutionChange()
        {
            gameSettings.resolutionIndex = resolutionDropdown.value;
            // The dropdown index is also the index into resolutions, so that array has to be at
            // least as long as the dropdown's options.
            Resolution resolution = resolutions[resolutionDropdown.value];
            // Keeps whatever full-screen state is current, so changing the resolution never
            // toggles full screen.
            Screen.SetResolution(resolution.width, resolution.height, Screen.fullScreen);
        }
        public void OnTextureQualityChange()
        {
            // The index is used as the mipmap limit: 0 gives full textures, and 1 halves them.
            QualitySettings.globalTextureMipmapLimit = gameSettings.textureQuality = textureQualityDropdown.value;
        }
        /// <summary>
        /// Option N stands for 2^N samples; the first option turns antialiasing off.
        /// </summary>
        public void OnAntialiasingChange()
        {
            // Worked values: index 0 gives 0, 1 gives 1 << 1 = 2, 2 gives 4, and 3 gives 8.
            QualitySettings.antiAliasing = gameSettings.antialiasing =
                antialiasingDropdown.value == 0 ? 0 : 1 << antialiasingDropdown.value;
        }
        public void OnVSyncChange()
        {
            // The index is the vSync count: 0 turns it off, and 2 syncs to every second frame.
            QualitySettings.vSyncCount = gameSettings.vSync = vSyncDropdown.value;
        }
        public void OnMusicVolumeChange()
        {
            AudioListener.volume = gameSettings.musicVolume = musicVolumeSlider.value;
        }
        #endregion
    }
}
