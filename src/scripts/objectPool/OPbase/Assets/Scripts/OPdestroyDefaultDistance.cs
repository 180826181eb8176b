/*
 * Sums how far its object moves each frame and returns the object to its pool once the total
 * exceeds DistanceToDestroy.
 */
using UnityEngine;

public class OPdestroyDefaultDistance : MonoBehaviour {

	public float DistanceToDestroy;
	public float TraveledDistance;

	[HideInInspector]
	public Vector3 oldPos;
	
	[HideInInspector]
	public Vector3 newPos;

	private void Update () {
		newPos = transform.position;
		
		TraveledDistance += (newPos - oldPos).magnitude;
		
		if(TraveledDistance > DistanceToDestroy) {
			gameObject.GetComponent<OPobject>()._scriptPool.Remove(gameObject);
		}
		
		// Storing this frame's position means the next frame adds only its own movement.
		oldPos = newPos;
	}
}
