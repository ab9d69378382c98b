using UnityEngine;

namespace Common.Utils
{
    public static class TimeScaleHelper
    {
        /// <summary>
        /// The game time's speed: 0 freezes it, 1 is normal.
        /// </summary>
        public static float value
        {
            get { return Time.timeScale; }
            set { Time.timeScale = value; }
        }
    }
}
