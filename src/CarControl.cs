using UnityEngine;

/// <summary>
/// Drives the car from the touch controls: ileriGit's statics and the wheel (direksiyon) on
/// "GlobalControl". Where there is no wheel, as in the garage, the car just stands.
/// </summary>
[System.Serializable]
public class CarControl : MonoBehaviour
{
	/// <summary>
	/// Speed gained per second at full throttle, in metres per second.
	/// </summary>
	public float acceleration = 8;

	/// <summary>
	/// Speed lost per second while the brake is held.
	/// </summary>
	public float brakeDeceleration = 15;

	/// <summary>
	/// Degrees turned per metre driven with the wheel at its full angle.
	/// </summary>
	public float turnPerMetre = 4;

	private Rigidbody body;

	private VehicleParent vehicleParent;

	private direksiyon wheel;

	public virtual void Start()
	{
		body = (Rigidbody)GetComponent(typeof(Rigidbody));
		vehicleParent = (VehicleParent)GetComponent(typeof(VehicleParent));
		GameObject globalControl = GameObject.Find("GlobalControl");
		if (globalControl)
			wheel = (direksiyon)globalControl.GetComponent(typeof(direksiyon));
	}

	public virtual void FixedUpdate()
	{
		if (!wheel)
			return;
		float step = Time.fixedDeltaTime;
		Vector3 facing = transform.rotation * Vector3.forward;
		float speed = Vector3.Dot(body.velocity, facing);

		// The brake overrides the throttle and slows the car to a stop.
		if (ileriGit.frenBasildiMi)
			speed = speed > 0 ? Mathf.Max(0, speed - brakeDeceleration * step) : Mathf.Min(0, speed + brakeDeceleration * step);
		else
			speed += ileriGit.deger * acceleration * (ileriGit.nosBasildiMi ? 1 + vehicleParent.boostPower : 1) * step;

		// A positive wheel angle turns left.
		float turn = -wheel.EgimiAl() / wheel.maksimumDonusAcisi * turnPerMetre * speed * step;
		transform.rotation = transform.rotation * Quaternion.Euler(0, turn, 0);
		body.velocity = transform.rotation * Vector3.forward * speed;
		body.MovePosition(transform.position + body.velocity * step);
	}
}
