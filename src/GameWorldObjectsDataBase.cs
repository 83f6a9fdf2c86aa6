/*
 * Holds prefab references for the spawnable objects and one runtime pool of reused global-user
 * objects, as a ScriptableObject asset shared across scenes. SpawnManager exposes the asset, and
 * User_Spawner_Handler instantiates globalUserPrefab from it and moves objects in and out of
 * globalUserPrefab_SpawnPool as users connect and disconnect.
 */
using Dratelin_Network;
using System.Collections.Generic;
using UnityEngine;
using static GameWorld;

namespace IxvaVo
{
    /// <summary>
    /// Adds an entry to the Assets &gt; Create menu so the asset can be made in the editor; the
    /// prefab fields are then set on that asset in the inspector.
    /// </summary>
    [CreateAssetMenu(fileName = "GameWorldSpawnableObjectsDataBase", menuName = "SpawnableObjects/GameWorldObjectDataBase")]
    public class GameWorldObjectsDataBase : ScriptableObject
    {
        #region [---SPAWNABLE-GAME-OBJECTS-POOL/PREFABS---]

        #region [---OBJECTS---]
        public GameObject NetworkCamera;
        public GameObject globalUserPrefab;
        #endregion


        #region [---ASTRAL_HOUND---]
        [Header("Astral Hound"), Space(10f)]
        public GameObject AstrialHound_Prefab;

        #endregion

        #region [---ASTRAL_PROJECTIONS---]
        [Header("Astral Projections"), Space(10f)]
        public GameObject Humanoid_Astral_Projection;
        public GameObject Non_Humanoid_Astral_Projection;
        #endregion

        #region [---RACES---]
        #region [---DRAGON_BORN---]
        [Header("Races"), Space(10f)]
        [Header("Dragon Born Race"), Space(10f)]
        public GameObject Male_DragonBorn_Prefab;
        public GameObject Female_DragonBorn_Prefab;
        #endregion

        #region [---ELF---]
        [Header("Elf Race"), Space(10f)]
        public GameObject Male_Elf_Prefab;
        public GameObject Female_Elf_Prefab;
        #endregion

        #region [---GNOME---]
        [Header("Gnome Race"), Space(10f)]
        public GameObject Male_Gnome_Prefab;
        public GameObject Female_Gnome_Prefab;
        #endregion

        #region [---HALF_ORC---]
        [Header("Half_Orc Race"), Space(10f)]
        public GameObject Male_Half_Orc_Prefab;
        public GameObject Female_Half_Orc_Prefab;
        #endregion
         
        #region [---HUMAN---]
        [Header("Human Race"), Space(10f)]
        public GameObject Male_Human_Prefab;
        public GameObject Female_Human_Prefab;
        #endregion

        #region [---TIEFLING---]
        [Header("Tiefling Tiefling"), Space(10f)]
        public GameObject Male_Tiefling_Prefab;
        public GameObject Female_Tiefling_Prefab;
        #endregion
        #endregion

        #region [---QUEUES/POOLS---]
        /// <summary>
        /// Unity does not serialize a Queue, so the pool is neither shown in the inspector nor
        /// saved with the asset; it lives only in memory, starting empty, while the asset is
        /// loaded.
        /// </summary>
        public Queue<GameObject> globalUserPrefab_SpawnPool = new Queue<GameObject>();

        #endregion
        #endregion
    }
}
