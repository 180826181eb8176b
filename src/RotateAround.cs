/*
 * Spins its object every frame around the vertical axis through the world origin, at the object's
 * own height.
 */
using UnityEngine;

public class RotateAround : MonoBehaviour {
	private Vector3 point;
	
	public float Speed = 2f;

	private void Awake()
	{
		point = Vector3.zero;
		point.y = gameObject.transform.position.y;
	}

	private void Update () {
		gameObject.transform.RotateAround(point, Vector3.up, Speed * Time.deltaTime);
	}	
}
