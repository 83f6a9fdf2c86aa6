using UnityEngine;
using UnityEngine.EventSystems;

namespace IxvaVo
{
    /// <summary>
    /// A menu panel that UiManager opens, closes and drags; the panel is this component's GameObject.
    /// </summary>
    public class Menu_Ui_Panel : MonoBehaviour
    {
        #region [---BUTTON_METHODS---]
        /// <summary>
        /// Shows the panel when it is hidden and hides it when it is shown.
        /// </summary>
        public void onClick_Escape_Button()
        {
            gameObject.SetActive(!gameObject.activeSelf);
        }
        public void onClick_Back_Button()
        {
            gameObject.SetActive(false);
        }
        /// <summary>
        /// Moves the panel by the pointer's movement since the last drag event.
        /// </summary>
        public void onMouseDrag(BaseEventData data)
        {
            transform.position += ((PointerEventData)data).delta;
        }
        #endregion
    }
}
