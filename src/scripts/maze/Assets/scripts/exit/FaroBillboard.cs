/*
 * Detaches from any parent, then each frame follows Target and turns so its forward points
 * straight up while its up axis leans toward the player.
 */
using UnityEngine;

public class FaroBillboard : MonoBehaviour {
	public Transform Target;

	private Transform PlayerTransform;
	
	private void Awake() {
		
		if(transform.parent != null) {
			transform.parent = null;
		}
		PlayerTransform = GameObject.Find("player").transform;
	}
	private void Update() {
		
		gameObject.transform.position = Target.position;
		
		gameObject.transform.LookAt(gameObject.transform.position + Vector3.up, PlayerTransform.position - gameObject.transform.position);
	}
}
