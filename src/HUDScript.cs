using UnityEngine;

/// <summary>
/// Shows the target's speed; ControlScript turns the HUD on, sets target and calls Start.
/// </summary>
[System.Serializable]
public class HUDScript : MonoBehaviour
{
	public Transform target;

	private Rigidbody targetBody;

	public virtual void Start()
	{
		if (target)
			targetBody = (Rigidbody)target.GetComponent(typeof(Rigidbody));
	}

	public virtual void OnGUI()
	{
		if (!targetBody)
			return;
		// Velocity is in metres per second.
		float speed = targetBody.velocity.magnitude * (ControlScript.metricUnits ? 3.6f : 2.237f);
		GUI.Label(new Rect(F.NormalViewPos(new Vector2(0.85f, 0.9f)).x, F.NormalViewPos(new Vector2(0.85f, 0.9f)).y, 150, 30), speed.ToString("0") + (ControlScript.metricUnits ? " km/h" : " mph"));
	}
}
