/*
 * Scrolls this object's main texture sideways by scrollSpeed texture widths per second, rewriting
 * its offset every frame.
 */
using UnityEngine;

[System.Serializable]
public class virajanimasyon : MonoBehaviour
{
	
	public float scrollSpeed = 0.5f;
	public Renderer rend;
	public virtual void Start() 
	{
		rend = GetComponent<Renderer>();
	}
	public virtual void Update() 
	{
		float offset = Time.time * scrollSpeed;
		rend.material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
	}
}
