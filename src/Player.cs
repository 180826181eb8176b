/*
 * Moves the player with the Vertical and Horizontal axes along the camera's forward and right, and
 * sums mouse motion into pitch and yaw that aim a camera kept on the player's position each frame.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	private GameObject cameraRef;

	//coordinates
	private float xTranslation;
	private float zTranslation;
	private float xRotation;
	private float yRotation;
	
	//materials
	private Vector3 matRotation;
	private Vector3 vectorDirection;
	
	public float Speed = 3f;
	
	private void Awake () {
		
		cameraRef = GameObject.Find("camera");
	}
	private void Update () {

		zTranslation = Input.GetAxis("Vertical") * Speed * Time.deltaTime;
		xTranslation = Input.GetAxis("Horizontal") * Speed * Time.deltaTime;
		
		xRotation += Input.GetAxis("Mouse Y");
		yRotation += Input.GetAxis("Mouse X");
		
		// Pitch is clamped to plus or minus 80 degrees so the view cannot flip over the vertical.
		if(xRotation > 80) {
			xRotation = 80;
		}
		if(xRotation < -80) {
			xRotation = -80;
		}
		
		//move player
		gameObject.transform.Translate(cameraRef.transform.forward * zTranslation + cameraRef.transform.right * xTranslation);
		
		cameraRef.transform.position = gameObject.transform.position;
		
		//rotate camera
		matRotation = gameObject.transform.rotation.eulerAngles;
		matRotation.x = -xRotation;
		matRotation.y = yRotation;
		
		// Resetting to identity first makes Rotate apply the summed angles absolutely instead of
		// adding them to last frame's rotation.
		cameraRef.transform.rotation = Quaternion.identity;
		
		cameraRef.transform.Rotate(matRotation);
	}
	
	private void FixedUpdate () {
		
	}
}
