/*
 * Holds inspector values for the test world: vehicle pivot, mouse speeds, distance range and
 * follow distance and height.
 */
using UnityEngine;

namespace Mechanic
{
    public class TestWorldConfig : MonoBehaviour
    {
        public Transform vehiclePivot;
        public float MouseSpeed = 4.0f;
        public float MouseScrollSpeed = 2;
        public float MinDistance = 3;
        public float MaxDistance = 4;

        public float FollowDistance = 7;
        public float FollowHeight = 2;
    }
}
