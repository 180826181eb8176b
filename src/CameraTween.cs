/*
 * Moves the camera three ways: Rotate orbits it around the vertical axis through the world origin
 * at its starting height, StartLerp sets a target pose that Update eases toward each frame, and
 * ResetToStart restores the pose recorded in Awake. Callers poll the public isLerping flag to
 * learn when a glide has ended.
 */
using UnityEngine;

public class CameraTween : MonoBehaviour {
	private Vector3 point;
	
	//aux
	[HideInInspector]
	public bool isLerping;
	private Vector3 lerpPosition;
	private Quaternion lerpRotation;
	
	//init
	private Vector3 startPosition;
	private Quaternion startRotation;
	
	//exposed to inspector
	public float SpeedRotation = 20f;
	public float SpeedLerp = 2f;

	private void Awake() {
		
		startPosition = gameObject.transform.position;
		startRotation = gameObject.transform.rotation;
		
		point = Vector3.zero;
		point.y = gameObject.transform.position.y;
	}
	private void Update() {
		
		if(isLerping){
			gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, lerpPosition, SpeedLerp * Time.deltaTime);
			gameObject.transform.rotation = Quaternion.Lerp(gameObject.transform.rotation, lerpRotation, SpeedLerp * Time.deltaTime);
			
			// Each frame covers a fraction SpeedLerp*deltaTime of the remaining gap, so the target
			// is only approached; within 0.1 units position and rotation snap exactly and the
			// glide ends.
			if(Vector3.Distance(gameObject.transform.position, lerpPosition) < 0.1f){
				isLerping = false;
				
				gameObject.transform.position = lerpPosition;
				gameObject.transform.rotation = lerpRotation;
			}
		}
	}
	public void Rotate() {
		gameObject.transform.RotateAround(point, Vector3.up, SpeedRotation * Time.deltaTime);
	}
	public void StartLerp(Vector3 pos, Quaternion rot){
		isLerping = true;
		
		lerpPosition = pos;
		lerpRotation = rot;
	}
	public void ResetToStart() {
		gameObject.transform.position = startPosition;
		gameObject.transform.rotation = startRotation;
	}
}
