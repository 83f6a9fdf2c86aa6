/*
 * Entity links a user's identity, its network listener and its GlobalUser. IdentityData nests the
 * character's body position and rotation as Vector3Template values. Every data class here is
 * [Serializable], so Instantiate deep-copies them and each copied user gets its own identity
 * rather than sharing the template's.
 */
using System;
using UnityEngine;

namespace Dratelin_Network
{
    /// <summary>
    /// A user's presence in the world: who it is, where it stands, and its network listener.
    /// </summary>
    public class Entity : MonoBehaviour
    {
        #region [---REF---]
        /// <summary>
        /// Created with the component, so it is never null on a new Entity. A copy gets its own
        /// deep copy of it.
        /// </summary>
        public IdentityData IdentityData = new IdentityData();
        public Network_Listener _Network_Listener;
        public GlobalUser thisGlobalUser;
        #endregion
    }

    [Serializable]
    public class IdentityData
    {
        public string ID;
        public string NAME;
        public Character_Data Character = new Character_Data();
    }

    [Serializable]
    public class Character_Data
    {
        public GameWorld_Location_Data GameWorld_Location = new GameWorld_Location_Data();
    }

    [Serializable]
    public class GameWorld_Location_Data
    {
        public Body_Location_Data BODY_LOCATION = new Body_Location_Data();
    }

    [Serializable]
    public class Body_Location_Data
    {
        public Vector3Template position = new Vector3Template();
        public Vector3Template rotation = new Vector3Template();
    }
}
