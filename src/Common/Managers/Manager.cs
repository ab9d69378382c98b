using UnityEngine;

namespace Common.Managers
{
    public class Manager : MonoBehaviour
    {
        /// <summary>
        /// The scene's live manager of that type.
        /// </summary>
        public static T Get<T>() where T : Manager
        {
            return FindObjectOfType<T>();
        }
    }
}
