using System;

namespace IxvaVo
{
    /// <summary>
    /// The values chosen in the settings menu.
    /// </summary>
    [Serializable]
    public class GameSettings
    {
        public bool fullscreen;
        public int resolutionIndex;
        public int textureQuality;
        public int antialiasing;
        public int vSync;
        public float musicVolume;
    }
}
