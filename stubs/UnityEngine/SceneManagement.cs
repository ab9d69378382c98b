// Stand-in for Unity's scene loading; Unity is not on these machines and scene files are not
// written, so each scene is code registered under its name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<KeyValuePair<string, LoadSceneMode>> pending = new List<KeyValuePair<string, LoadSceneMode>>();
        static readonly List<AsyncOperation> operations = new List<AsyncOperation>();

        public static void Register(string sceneName, Action build) { scenes[sceneName] = build; }

        /// <summary>
        /// The scene is built at the next frame; a Single load first destroys every object not
        /// kept by DontDestroyOnLoad.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            pending.Add(new KeyValuePair<string, LoadSceneMode>(sceneName, mode));
            operations.Add(new AsyncOperation());
            return operations[operations.Count - 1];
        }

        internal static void CompleteLoads(bool run = true)
        {
            var loads = pending.ToArray();
            var done = operations.ToArray();
            pending.Clear();
            operations.Clear();
            for (int i = 0; run && i < loads.Length; i++) {
                if (loads[i].Value == LoadSceneMode.Single)
                    Host.DestroyScene();
                scenes[loads[i].Key]();
                done[i].isDone = true;
            }
        }
    }
}
