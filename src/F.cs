/*
 * Converts screen fractions into pixel positions for OnGUI layout.
 */
using UnityEngine;

[System.Serializable]
public class F : MonoBehaviour
{
    public static Vector2 NormalViewPos(Vector2 pos)
	{
		return new Vector2(pos.x * Screen.width, pos.y * Screen.height);
	}

}
