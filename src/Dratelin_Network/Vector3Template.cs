using System;

namespace Dratelin_Network
{
    /// <summary>
    /// A position or Euler rotation as the network sends it.
    /// </summary>
    [Serializable]
    public class Vector3Template
    {
        public float x;
        public float y;
        public float z;
    }
}
