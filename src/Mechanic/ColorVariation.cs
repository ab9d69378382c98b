/*
 * A serializable holder for one color, which Misc.ApplyColorToVehicle sets on a vehicle's
 * renderers.
 */
using System;
using UnityEngine;

namespace Mechanic
{
    [Serializable]
    public class ColorVariation
    {
        public Color color;
    }
}
