using UnityEngine;

/// <summary>
/// The settings on each car that ControlScript sets when it spawns the car.
/// </summary>
[System.Serializable]
public class VehicleParent : MonoBehaviour
{
	public bool autoShift = true;

	/// <summary>
	/// 0 to 4, as the garage's Boost Type button counts.
	/// </summary>
	public int boostType = 0;

	public float boostBurnRate = 1;

	/// <summary>
	/// Extra drive while nitro is held: 1 doubles it.
	/// </summary>
	public float boostPower = 0.5f;
}
