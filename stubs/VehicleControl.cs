// Stand-in for the vehicle-physics asset's car controller: only the speed unit and gearbox settings
// and the skid sound that the game's scripts use.
using UnityEngine;

public class VehicleControl : MonoBehaviour
{
	public static bool mphSpeed;
	public AudioSource skidSound;

	public class CarSetting
	{
		public static bool automatic;
	}

	public void PlaySkidSound()
	{
		skidSound.Play();
	}
}
