using System;
using System.Text.Json;
using UnityEngine;

namespace Dratelin_Network
{
    /// <summary>
    /// The game's network connection. The game server is not part of this project: whoever runs the
    /// game hands tcpComponent the lines that the server sends.
    /// </summary>
    public class Dratelin_Net : MonoBehaviour
    {
        #region [---REF---]
        public static Dratelin_Net _Script;
        public Dratelin_TCP tcpComponent = new Dratelin_TCP();
        #endregion

        #region [---MONOVII---]
        void Awake()
        {
            _Script = this;
        }
        #endregion
    }

    /// <summary>
    /// Raises OnDratelinNetworkMessageReceived for each line the server sends, "EVENT_NAME {json}".
    /// </summary>
    public class Dratelin_TCP
    {
        public event Action<string, DratelinNetEvent_TCP> OnDratelinNetworkMessageReceived;

        public void Receive_Line(string line)
        {
            int space = line.IndexOf(' ');
            OnDratelinNetworkMessageReceived?.Invoke(line.Substring(0, space), new DratelinNetEvent_TCP(line.Substring(space + 1)));
        }
    }

    /// <summary>
    /// A message's JSON; data() gives it.
    /// </summary>
    public class DratelinNetEvent_TCP
    {
        readonly JsonElement json;
        public DratelinNetEvent_TCP(string json) { this.json = JsonSerializer.Deserialize<JsonElement>(json); }
        public Net_Data data() => new Net_Data(json);
    }

    /// <summary>
    /// A JSON value, indexed by key, read as text (str) or as a number (f).
    /// </summary>
    public readonly struct Net_Data
    {
        readonly JsonElement value;
        public Net_Data(JsonElement value) { this.value = value; }
        public Net_Data this[string key] => new Net_Data(value.GetProperty(key));
        public string str => value.GetString();
        public float f => value.GetSingle();
    }
}
