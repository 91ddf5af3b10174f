// Stand-in for the engine's player loop, the host's part: runs a frame over the live objects, takes the
// keys that the next frame reports, and reports trigger contacts. Clear empties the scene, for tests.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<Component> components = new List<Component>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static void Press(string key) { Input.down.Add(key); }

        public static void Release(string key) { Input.up.Add(key); }

        public static void Clear()
        {
            components.Clear();
            touching.Clear();
            Input.down.Clear();
            Input.up.Clear();
        }

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds;
            // Start comes once, before the first Update; behaviours added by a Start are started in the same pass.
            for (int i = 0; i < components.Count; i++)
                if (components[i] is MonoBehaviour b && Live(b) && !b.started)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                if (Live(b) && b.started)
                    Call(b, "Update");
            Contacts();
            Input.down.Clear();
            Input.up.Clear();
        }

        static bool Live(Behaviour b) => b.enabled && b.gameObject.activeInHierarchy;

        // Messages are found by name, as the engine does.
        static void Call(Component c, string message, params object[] args) =>
            c.GetType().GetMethod(message, args.Select(a => a.GetType()).ToArray())?.Invoke(c, args);

        // A trigger contact begins when two enabled colliders start to overlap, one a trigger and one of the objects with a Rigidbody.
        static void Contacts()
        {
            List<Collider> live = components.OfType<Collider>().Where(c => c.enabled && c.gameObject.activeInHierarchy).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger) || !Overlap(a, b)
                        || a.GetComponent(typeof(Rigidbody)) == null && b.GetComponent(typeof(Rigidbody)) == null)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    Send(a, b);
                    Send(b, a);
                }
            touching = now;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.Centre - b.Centre, e = a.Extents + b.Extents;
            return Math.Abs(d.x) <= e.x && Math.Abs(d.y) <= e.y && Math.Abs(d.z) <= e.z;
        }

        static void Send(Collider to, Collider other)
        {
            foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList())
                Call(b, "OnTriggerEnter", other);
        }
    }
}
