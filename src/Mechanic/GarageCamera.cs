/*
 * An empty serializable configuration type nested in GarageCamera.
 */
using System;

namespace Mechanic
{
    public class GarageCamera
    {
        [Serializable]
        public class GarageCameraConfig
        {
        }
    }
}
