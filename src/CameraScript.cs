using UnityEngine;

/// <summary>
/// Follows target from behind and above; ControlScript sets target and calls Start again after a
/// spawn.
/// </summary>
[System.Serializable]
public class CameraScript : MonoBehaviour
{
	public Transform target;

	public float distance = 6;

	public float height = 3;

	public virtual void Start()
	{
		if (target)
			Follow();
	}

	public virtual void Update()
	{
		if (target)
			Follow();
	}

	void Follow()
	{
		transform.position = target.position - target.rotation * Vector3.forward * distance + Vector3.up * height;
		transform.rotation = target.rotation;
	}
}
