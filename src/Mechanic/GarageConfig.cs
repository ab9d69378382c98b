/*
 * Holds scene data for one garage: the vehicle pivot and default distance, serialized privately
 * and exposed read-only, plus its camera config.
 */
using UnityEngine;

namespace Mechanic
{
	public class GarageConfig : MonoBehaviour 
	{
		[SerializeField]
		private Transform vehiclePivot;
		public Transform VehiclePivot
		{
			get { return vehiclePivot; }
		}

		[SerializeField]
		private float defaultDistance;
		public float DefaultDistance
		{
			get { return defaultDistance; }
		}
		
		public GarageCamera.GarageCameraConfig cameraConfig;
	}
}
