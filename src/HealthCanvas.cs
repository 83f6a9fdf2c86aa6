/*
 * A behaviour with no fields or messages, so the engine calls nothing on it.
 */
using UnityEngine;

namespace IxvaVo
{
    public class HealthCanvas : MonoBehaviour { }
}
