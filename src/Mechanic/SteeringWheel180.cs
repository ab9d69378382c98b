using UnityEngine;
using UnityEngine.UI;
using Common.GameUI;

namespace Mechanic
{
    /// <summary>
    /// A steering wheel turned by dragging across its area, at most 180 degrees either way.
    /// </summary>
    public class SteeringWheel180
    {
        public AnimatedRepeatButton steeringWheelArea;
        public Image steeringWheelImage;

        /// <summary>
        /// Turns the wheel image to the drag and gives the steering, from -1 (full left) to 1 (full
        /// right).
        /// </summary>
        public float Steer()
        {
            float angle = Mathf.Clamp(steeringWheelArea.dragDistance, -180, 180);
            steeringWheelImage.transform.localRotation = Quaternion.Euler(0, 0, -angle);
            return angle / 180;
        }
    }
}
