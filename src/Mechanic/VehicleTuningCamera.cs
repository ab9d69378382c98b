using UnityEngine;

namespace Mechanic
{
    /// <summary>
    /// The test-drive camera; once told to follow, it keeps FollowDistance behind and FollowHeight
    /// above its target.
    /// </summary>
    public class VehicleTuningCamera : MonoBehaviour
    {
        public float MouseSpeed;
        public float MouseScrollSpeed;
        public float MinDistance;
        public float MaxDistance;
        public float FollowDistance;
        public float FollowHeight;

        private Transform target;
        private bool follow;

        public void ChangeMainTarget(Transform target)
        {
            this.target = target;
        }

        public void DoFollowCamera()
        {
            follow = true;
        }

        private void LateUpdate()
        {
            if (follow)
                transform.position = target.position - target.forward * FollowDistance + Vector3.up * FollowHeight;
        }
    }
}
