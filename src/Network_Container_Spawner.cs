/*
 * Builds an empty GameObject tree under this one, a NetworkContainers parent with two named child
 * containers, and keeps the first enabled instance in _Script.
 */
using UnityEngine;

namespace IxvaVo
{
    public class Network_Container_Spawner : MonoBehaviour
    {
        #region [---REF---]
        public static Network_Container_Spawner _Script;

        public GameObject NetworkContainers;
        public GameObject GlobalUserContainer;
        public GameObject NetworkCameraContainer;
        public GameObject DeviceUserContainer;
        #endregion

        #region [---MONOVII---]
        private void OnEnable()
        {
            if (_Script == null)
            {
                _Script = this;
            }
            else { enabled = false; }
        }
        /// <summary>
        /// Unity calls Awake before OnEnable, so a duplicate instance still builds its own
        /// containers before it disables itself; NetworkCameraContainer is not created here and
        /// keeps whatever the inspector gives it.
        /// </summary>
        private void Awake()
        {
            // Var for parent object
            NetworkContainers = new GameObject();
            NetworkContainers.transform.SetParent(transform);
            NetworkContainers.name = "NetworkContainers";
            // Var for Child objects
            GlobalUserContainer = new GameObject();
            GlobalUserContainer.transform.SetParent(NetworkContainers.transform);
            GlobalUserContainer.name = "Network_Global_Users_Container";

            DeviceUserContainer = new GameObject();
            DeviceUserContainer.transform.SetParent(NetworkContainers.transform);
            DeviceUserContainer.name = "DeviceUserContainer";
        }

        #endregion
    }
}
