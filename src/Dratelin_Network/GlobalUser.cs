using IxvaVo;
using UnityEngine;

namespace Dratelin_Network
{
    /// <summary>
    /// A user in the world: the device's own, or another player's.
    /// </summary>
    public class GlobalUser : MonoBehaviour
    {
        #region [---REF---]
        public bool isConnected;
        public bool isSpawn_Completed;
        public bool isDeviceUser;
        public Entity _Entity;
        #endregion

        #region [---METHODS---]
        /// <summary>
        /// Called last by the spawner: completes the spawn, lets the network listener update again
        /// and places the user under its container.
        /// </summary>
        public void _Start()
        {
            isSpawn_Completed = true;
            _Entity._Network_Listener.stopUpdating = false;
            Network_Container_Spawner containers = Network_Container_Spawner._Script;
            transform.SetParent(isDeviceUser ? containers.DeviceUserContainer.transform : containers.GlobalUserContainer.transform);
        }
        #endregion
    }
}
