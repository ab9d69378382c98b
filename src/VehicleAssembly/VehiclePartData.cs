/*
 * A serializable class with one public field, partName.
 */
using System;

namespace VehicleAssembly
{
    [Serializable]
    public class VehiclePartData
    {
        public string partName;
    }
}
