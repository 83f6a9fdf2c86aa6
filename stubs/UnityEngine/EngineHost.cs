// Stand-in for the Unity engine's player loop (no part of Unity's own API): it holds the scene's
// objects and runs its frames, with each frame's input set by whoever plays the host.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public static class EngineHost
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        /// <summary>Destroys every object of the scene, as loading another scene does.</summary>
        public static void New_Scene() => objects.ToList().ForEach(Object.Destroy);

        /// <summary>
        /// One frame: Start on each running behaviour that has not started, then the frame's events
        /// (clicks on the UI, network messages), then Update on each started one.
        /// </summary>
        public static void Frame(IEnumerable<KeyCode> keysDown, bool leftMouseUp, bool pointerOverUi, Action events = null)
        {
            Input.keysDown = new HashSet<KeyCode>(keysDown);
            Input.leftMouseUp = leftMouseUp;
            EventSystem.pointerOverUi = pointerOverUi;
            foreach (Behaviour behaviour in Running())
            {
                if (!behaviour.started && behaviour.isActiveAndEnabled) { behaviour.started = true; behaviour.Send("Start"); }
            }
            events?.Invoke();
            foreach (Behaviour behaviour in Running())
            {
                if (behaviour.started && behaviour.isActiveAndEnabled) { behaviour.Send("Update"); }
            }
        }

        static List<Behaviour> Running() =>
            objects.SelectMany(gameObject => gameObject.components).OfType<Behaviour>().Where(behaviour => behaviour.isActiveAndEnabled).ToList();
    }
}
