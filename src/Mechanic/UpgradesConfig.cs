using UnityEngine;

namespace Mechanic
{
    public class UpgradesConfig : MonoBehaviour
    {
        /// <summary>
        /// In the order the shop sells them.
        /// </summary>
        public Tool[] Tools;
    }
}
