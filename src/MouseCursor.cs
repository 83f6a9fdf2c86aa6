using UnityEngine;

namespace IxvaVo
{
    /// <summary>
    /// Shows the cursor while a menu is open and hides it while the player looks around.
    /// </summary>
    public class MouseCursor : MonoBehaviour
    {
        #region [---METHODS---]
        /// <summary>
        /// Hides the cursor and locks it to the window.
        /// </summary>
        public void Hide_Mouse_Curser()
        {
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
        }
        /// <summary>
        /// Shows the cursor and frees it.
        /// </summary>
        public void ShowMouseCursor()
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
        }
        #endregion
    }
}
