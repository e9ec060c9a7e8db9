// Stand-in for the vehicle physics kit: it keeps which of the listed vehicles is current and
// drivable, and the steering and throttle that touch controls hand it. No vehicle physics.
using UnityEngine;

namespace EVP
{
	public class VehicleManager : MonoBehaviour
	{
		public GameObject[] vehicles;
		public int currentVehicle;

		/// <summary>
		/// The index of the vehicle that can be driven, or -1 when none can.
		/// </summary>
		public int drivableVehicle = -1;

		public void SelectVehicle(int index)
		{
			currentVehicle = index;
			drivableVehicle = index;
		}

		public void DisableAll()
		{
			drivableVehicle = -1;
		}

		public GameObject getCar()
		{
			return vehicles[currentVehicle];
		}
	}

	public class VehicleStandardInput : MonoBehaviour
	{
		public float steering;
		public float throttle;

		public void hookSteeringAxis(float value)
		{
			steering = value;
		}

		public void hookAccelrateAxis(float value)
		{
			throttle = value;
		}
	}
}
