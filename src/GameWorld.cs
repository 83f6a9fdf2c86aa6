using Dratelin_Network;
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the world's data for the zone: every user spawned in it, by id.
/// </summary>
public class GameWorld : MonoBehaviour
{
    #region [---REF---]
    public static GameWorld _Script;
    public GameWorld_DataBase DataBase = new GameWorld_DataBase();

    [Serializable]
    public class GameWorld_DataBase
    {
        public Dictionary<string, Entity> GameWorld_UsersEntities_Dictionary = new Dictionary<string, Entity>();
    }
    #endregion

    #region [---MONOVII---]
    void Awake()
    {
        _Script = this;
    }
    #endregion
}
