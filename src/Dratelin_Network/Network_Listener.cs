using UnityEngine;

namespace Dratelin_Network
{
    /// <summary>
    /// The user's link to the network; stopUpdating holds it while the user waits in the pool.
    /// </summary>
    public class Network_Listener : MonoBehaviour
    {
        public bool stopUpdating;
    }
}
