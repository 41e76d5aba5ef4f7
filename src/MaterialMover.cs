/*
 * Scrolls the renderer's main texture vertically, with the offset equal to elapsed game time times
 * scrollSpeed.
 */
using UnityEngine;

public class MaterialMover : MonoBehaviour {
	public Renderer rend;
	public float scrollSpeed = 0.5f;
	void Start(){
		rend = GetComponent<Renderer>();
	}
	
	void Update() {
	 	float offset = Time.time * scrollSpeed;
	 	rend.material.SetTextureOffset ("_MainTex", new Vector2(0, offset));
	}
}
