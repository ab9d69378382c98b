// Stand-in for the Unity player loop (not part of Unity's API): a host program or test drives the
// frames with Host.Frame and starts afresh with Host.Reset.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> live = new List<GameObject>();
        internal static List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();

        /// <summary>
        /// Advances the time, completes pending scene loads, runs Start, Update and LateUpdate,
        /// then the Destroy calls that are due.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            Time.Advance(deltaTime);
            SceneManager.CompleteLoads();
            var behaviours = live.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour m in behaviours)
                if (Runs(m) && !m.started) {
                    m.started = true;
                    m.Call("Start");
                }
            // Unity's player loop also calls FixedUpdate; this stub calls only Start, Update and
            // LateUpdate, in object and component order.
            foreach (string method in new[] { "Update", "LateUpdate" })
                foreach (MonoBehaviour m in behaviours)
                    if (Runs(m) && m.started)
                        m.Call(method);
            var due = destroyQueue.Where(d => d.Value <= Time.time).ToList();
            destroyQueue.RemoveAll(due.Contains);
            foreach (var d in due)
                Kill(d.Key);
        }

        /// <summary>
        /// Drops every object, the saved prefs and the time.
        /// </summary>
        public static void Reset()
        {
            foreach (GameObject g in live.ToList())
                Mark(g);
            live.Clear();
            destroyQueue.Clear();
            SceneManager.CompleteLoads(false);
            PlayerPrefs.DeleteAll();
            Time.Reset();
        }

        /// <summary>
        /// Makes the object a prefab: an asset outside the scene, with no lifecycle calls.
        /// </summary>
        public static GameObject Asset(GameObject go)
        {
            MarkAsset(go);
            return go;
        }

        internal static void MarkAsset(GameObject go)
        {
            go.isAsset = true;
            live.Remove(go);
            foreach (Transform child in go.transform.children)
                MarkAsset(child.gameObject);
        }

        static bool Runs(MonoBehaviour m)
        {
            return m && m.enabled && m.gameObject.activeInHierarchy;
        }

        internal static void Switch(GameObject go, bool on)
        {
            foreach (MonoBehaviour m in go.components.OfType<MonoBehaviour>().ToList())
                if (on)
                    m.Wake();
                else
                    m.Sleep();
            foreach (Transform child in go.transform.children.ToList())
                if (child.gameObject.activeSelf)
                    Switch(child.gameObject, on);
        }

        /// <summary>
        /// Unity also calls OnDestroy on each destroyed behaviour; this stub only runs OnDisable,
        /// through Sleep, before flagging the object as destroyed.
        /// </summary>
        internal static void Kill(Object o)
        {
            if (!o)
                return;
            var go = o as GameObject;
            if (go == null) {
                if (o is Component c) {
                    if (c.gameObject.activeInHierarchy && c is MonoBehaviour m)
                        m.Sleep();
                    c.gameObject.components.Remove(c);
                }
                o.destroyed = true;
                return;
            }
            if (go.activeInHierarchy)
                Switch(go, false);
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
            Mark(go);
        }

        static void Mark(GameObject go)
        {
            go.destroyed = true;
            live.Remove(go);
            foreach (Component c in go.components)
                c.destroyed = true;
            foreach (Transform child in go.transform.children)
                Mark(child.gameObject);
        }

        internal static void DestroyScene()
        {
            foreach (GameObject g in live.Where(g => g.transform.parent == null && !g.keep).ToList())
                Kill(g);
        }
    }
}
