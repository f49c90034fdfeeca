// Stand-in for EVP, the vehicle physics package: the camera, input and vehicle components that
// GameplayScript joins. The vehicles are not driven or simulated here.
using UnityEngine;

namespace EVP
{
	public class VehicleController : MonoBehaviour { }

	public class VehicleCameraController : MonoBehaviour
	{
		public Transform target;
	}

	public class VehicleStandardInput : MonoBehaviour
	{
		public VehicleController target;
	}
}
