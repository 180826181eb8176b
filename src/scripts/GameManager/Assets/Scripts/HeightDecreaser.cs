/*
 * Sinks its object by the manager's PillarHeight, easing toward that target each frame, then snaps
 * to it and removes only this component, leaving the object in place.
 */
using UnityEngine;

public class HeightDecreaser : MonoBehaviour {
	private Vector3 targetHeight;
	
	private float offset;
	
	private void Awake() {
		
		offset = GameObject.Find("manager").GetComponent<Manager>().PillarHeight;
		
		targetHeight = this.gameObject.transform.position + (-Vector3.up * offset);
	}
	private void Update () {
		
		this.gameObject.transform.position = Vector3.Lerp(this.gameObject.transform.position, targetHeight, 0.5f * Time.deltaTime);
		
		if(Vector3.Distance(this.gameObject.transform.position, targetHeight) < 0.02f) {
			this.gameObject.transform.position = targetHeight;
			
			Destroy(this);
		}
	}
}
