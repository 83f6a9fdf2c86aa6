/*
 * Keeps the first enabled SpawnManager in _Script, through which User_Spawner_Handler reads the
 * objects database asset and the offline player id.
 */
using Dratelin_Network.Utility;
using UnityEngine;

namespace IxvaVo
{
    [DisallowMultipleComponent]
    public class SpawnManager : MonoBehaviour
    {
        #region [---REF---] 
        public GameWorldObjectsDataBase GameObjectsDataBaseTemplate;
        public static SpawnManager _Script;
        /// <summary>
        /// Used as the user id, and so as the key in the users dictionary, when
        /// User_Spawner_Handler spawns in offline mode.
        /// </summary>
        [ReadOnly_Utility] public string offlinePlayerID = "TestID123432324421";
        #endregion

        #region [---MONOVII---] 
        void OnEnable()
        {
            // A second instance destroys its whole GameObject.
            if (_Script == null)
            {
                _Script = this;
            }
            else if (_Script != this)
            {
                Debug.Log("Destroying SpawnManager, theres one in the scene");
                Destroy(gameObject);
            }
        }
        #endregion
    }
}
