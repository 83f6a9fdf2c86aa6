/*
 * Spawns global users from the shared prefab and records each in GameWorld's users dictionary by
 * id. Start creates the device user, online with the LoginClient's name, id and saved body
 * location, or offline at spawnPoint, and online also subscribes Tcp_Listener to the TCP
 * component. Spawn_User messages then bring in other users, reusing pooled objects when any are
 * queued, and Disconnect_GlobalUser messages put them back into the pool. SpawnGlobalUser places,
 * names and registers each object before calling its _Start.
 */
using Dratelin_Network;
using Dratelin_Network.Utility;
using UnityEngine;
using static GameWorld;

namespace IxvaVo
{
    public class User_Spawner_Handler : MonoBehaviour 
    {
        #region [---REF---]
        // Setup
        private GameWorldObjectsDataBase gameWorldObjectsDataBase;
        // Readonly
        public Transform spawnPoint;
        /// <summary>
        /// Set once in Start; SpawnGlobalUser uses it to pick the device user and as the
        /// isConnected value.
        /// </summary>
        [ReadOnly_Utility] public bool isOnline = false;
        #endregion

        #region [---MONOVII---]  
        private void Start()
        {
            // Needs a SpawnManager whose OnEnable has already run, which holds for objects loaded
            // with the scene because Unity runs their OnEnable before any Start.
            gameWorldObjectsDataBase = SpawnManager._Script.GameObjectsDataBaseTemplate;
            if (gameWorldObjectsDataBase.globalUserPrefab != null)
            {
                // The device user's object is created up front and handed to SpawnGlobalUser,
                // which destroys it if its id is already in the dictionary.
                GameObject device_user = Instantiate(gameWorldObjectsDataBase.globalUserPrefab);

                // Online means a LoginClient exists and its unique id is not empty; anything else,
                // including no LoginClient at all, falls to offline mode.
                if (LoginClient._Script != null && LoginClient._Script.CurrentUser_UniqueID != string.Empty)
                {
                    isOnline = true;
                    // Subscribed before the device user is spawned; Spawn_User messages for other
                    // users arrive through this handler.
                    Dratelin_Net._Script.tcpComponent.OnDratelinNetworkMessageReceived += Tcp_Listener;

                    SpawnGlobalUser
                        (LoginClient._Script.CurrentUser_NAME,
                    LoginClient._Script.CurrentUser_UniqueID,
                    LoginClient._Script._Entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.position,
                    LoginClient._Script._Entity.IdentityData.Character.GameWorld_Location.BODY_LOCATION.rotation, device_user);
                }
                else
                {
                    // Offline Mode
                    isOnline = false;
                    Vector3Template pos = new Vector3Template();
                    pos.x = spawnPoint.position.x;
                    pos.y = spawnPoint.position.y;
                    pos.z = spawnPoint.position.z;

                    Vector3Template rot = new Vector3Template();
                    rot.x = spawnPoint.eulerAngles.x;
                    rot.y = spawnPoint.eulerAngles.y;
                    rot.z = spawnPoint.eulerAngles.z;

                    SpawnGlobalUser("Offline_Player", SpawnManager._Script.offlinePlayerID, pos, rot, device_user);
                }
            }
            else
            {
                Debug.LogError("Cant Find the objec to spawn: The Spawnable Objects - Container scriptable-object Isnt Available");
            }
        }
        #endregion

        #region [---METHODS---]  
        /// <summary>
        /// Acts on two message names and ignores every other one. Values are read from the payload
        /// by fixed keys, with position and rotation nested under Entity_BODY_LOCATION.
        /// </summary>
        public void Tcp_Listener(string event_name, DratelinNetEvent_TCP e)
        {
            if (event_name == "Spawn_User")
            {
                string Name = e.data()["Entity_USER_ACCOUNT_NAME"].str;
                string ID = e.data()["Entity_id"].str;

                Vector3Template position = new Vector3Template();
                position.x = e.data()["Entity_BODY_LOCATION"]["POSITION"]["x"].f;
                position.y = e.data()["Entity_BODY_LOCATION"]["POSITION"]["y"].f;
                position.z = e.data()["Entity_BODY_LOCATION"]["POSITION"]["z"].f;

                Vector3Template rotation = new Vector3Template();
                rotation.x = e.data()["Entity_BODY_LOCATION"]["ROTATION"]["x"].f;
                rotation.y = e.data()["Entity_BODY_LOCATION"]["ROTATION"]["y"].f;
                rotation.z = e.data()["Entity_BODY_LOCATION"]["ROTATION"]["z"].f;

                GameObject gl;

                // A pooled object is detached from this handler and reactivated before use; only
                // an empty pool instantiates a new one, and either object is destroyed by
                // SpawnGlobalUser if the id is already known.
                if (SpawnManager._Script.GameObjectsDataBaseTemplate.globalUserPrefab_SpawnPool.Count > 0)
                {
                    gl = SpawnManager._Script.GameObjectsDataBaseTemplate.globalUserPrefab_SpawnPool.Dequeue();
                    gl.transform.SetParent(null);
                    gl.SetActive(true);
                }
                else
                {
                    gl = Instantiate(gameWorldObjectsDataBase.globalUserPrefab);
                }

                SpawnGlobalUser(Name, ID, position, rotation, gl);
            }
            else if (event_name == "Disconnect_GlobalUser")
            {
                // Nothing happens for an id that is not in the dictionary or whose user is already
                // marked disconnected.
                if (GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary
                    .ContainsKey(e.data()["Entity_id"].str))
                {
                    if (GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary[e.data()["Entity_id"].str].thisGlobalUser
                        .isConnected == true)
                    {
                        GlobalUser thisUser =
                        GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary[e.data()["Entity_id"].str].thisGlobalUser;

                        thisUser.isConnected = false;
                        thisUser.isSpawn_Completed = false;
                        // The entry is removed, so the same id coming back is spawned again.
                        GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary.Remove(e.data()["Entity_id"].str);
                        // The object goes into the pool parented under this handler, with network
                        // updates stopped, ID and NAME blanked and itself deactivated, which is
                        // the state Spawn_User undoes when it dequeues it.
                        SpawnManager._Script.GameObjectsDataBaseTemplate.globalUserPrefab_SpawnPool.Enqueue(thisUser.gameObject);
                        thisUser.transform.SetParent(transform);

                        thisUser._Entity._Network_Listener.stopUpdating = true;
                        thisUser._Entity.IdentityData.ID = "";
                        thisUser._Entity.IdentityData.NAME = "";
                        thisUser.gameObject.SetActive(false);
                        print(string.Format(e.data()["Entity_id"].str + "Disconnected"));
                    }
                }
            }
        }

        /// <summary>
        /// Returns early when no GameWorld exists; the object passed in is then neither used nor
        /// destroyed.
        /// </summary>
        private void SpawnGlobalUser(string Name, string ID, Vector3Template position, Vector3Template rotation, GameObject obj)
        {
            if (GameWorld._Script == null)
            {
                return;
            }
            // An id that is already recorded returns at once, and the object passed in is destroyed
            // unused.
            if (GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary.ContainsKey(ID))
            {
                Destroy(obj);
                return;
            }

            // These checks only log an error; the method carries on either way.
            if (gameWorldObjectsDataBase.globalUserPrefab == null)
            {
                Debug.LogError("GlobalPlayer_Prefab is missing from objects database template");
            }
            if (obj.GetComponent<GlobalUser>() == null ||
            obj.GetComponent<Entity>() == null)
            {
                Debug.LogError("GlobalPlayer_Prefab is missing scripts, there could be more scripts missing");
            }

            obj.transform.SetPositionAndRotation(new Vector3(position.x, position.y, position.z), Quaternion.Euler(rotation.x, rotation.y, rotation.z));
            obj.name = Name;

            GlobalUser thisGlobalUser = obj.GetComponent<GlobalUser>();
            thisGlobalUser._Entity = thisGlobalUser.GetComponent<Entity>();

            // Offline, every spawned user counts as the device user.
            if ((isOnline == true && ID == LoginClient._Script.CurrentUser_UniqueID) ||
            isOnline == false)
            {
                // If Online, and The Id Equal To Device User Telling Us Its Us
                // If Offline Telling Us Its us The Device User
                thisGlobalUser.isDeviceUser = true;
            }
            // Without a LoginClient neither the identity copy nor isConnected is set here; offline
            // with a LoginClient present, isConnected becomes false.
            if (LoginClient._Script != null)
            {
                if (thisGlobalUser.isDeviceUser == true)
                {
                    thisGlobalUser._Entity.IdentityData = LoginClient._Script._Entity.IdentityData;
                }

                thisGlobalUser.isConnected = isOnline;
            }

            // For the device user these writes go into the IdentityData just taken from
            // LoginClient.
            thisGlobalUser._Entity.IdentityData.ID = ID;
            thisGlobalUser._Entity.IdentityData.NAME = Name;

            if (thisGlobalUser._Entity.thisGlobalUser == null)
            {
                thisGlobalUser._Entity.thisGlobalUser = thisGlobalUser;
            }

            // Add cannot meet a duplicate key, because the ContainsKey check above already
            // returned for a known id.
            GameWorld._Script.DataBase.GameWorld_UsersEntities_Dictionary.Add(ID, thisGlobalUser._Entity);

            thisGlobalUser._Start();
        }
        #endregion
    }
}
