using UnityEngine;
using VehicleAssembly;

namespace Mechanic
{
    /// <summary>
    /// The customer's car under repair.
    /// </summary>
    public class Vehicle : MonoBehaviour
    {
        public VehiclePartData[] brokenParts;
    }
}
