/*
 * Registers the first Zone1Manager to wake in _Script; any later one stays in the scene with its
 * component disabled. currentQuestID is not written within this class.
 */
using Dratelin_Network.Utility;
using UnityEngine;

namespace IxvaVo
{
    public class Zone1Manager : MonoBehaviour
    {
        #region [---REF---]
        public static Zone1Manager _Script;

        [ReadOnly_Utility] public string currentQuestID;

        #endregion

        #region [---MONOVII---]

        private void Awake()
        {
            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != null && _Script != this)
            {
                enabled = false;
            }
        }

        void Update()
        {

        } 
        #endregion
    }
}
