using UnityEngine;

namespace Common
{
    /// <summary>
    /// The scene's live instance of T, made on a new object when the scene has none.
    /// </summary>
    public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        public static T get
        {
            get
            {
                T instance = FindObjectOfType<T>();
                return instance ? instance : new GameObject(typeof(T).Name).AddComponent<T>();
            }
        }
    }
}
