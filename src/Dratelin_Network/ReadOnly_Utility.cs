using UnityEngine;

namespace Dratelin_Network.Utility
{
    /// <summary>
    /// Marks a field that the Inspector shows but does not let anyone edit.
    /// </summary>
    public class ReadOnly_Utility : PropertyAttribute { }
}
