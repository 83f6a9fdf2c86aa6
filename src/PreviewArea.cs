/*
 * Deactivates its own GameObject whenever it is enabled with DisableSelf ticked; with the flag
 * off, enabling does nothing.
 */
using UnityEngine;

namespace IxvaVo
{
    public class PreviewArea : MonoBehaviour
    {
        #region [---MONOVII---]
        public bool DisableSelf;
        void OnEnable()
        {
            if (DisableSelf == false)
            {
                return;
            }
            else
            {
                gameObject.SetActive(false);
            }
        }
        #endregion
    }
}
