/*
 * Places the exit and its Faro object at a given position, and calls the manager's NextLevel when
 * a collider on layer 8 enters its trigger.
 */
using UnityEngine;

public class Exit : MonoBehaviour {
	private Manager scriptManager;
	
	public GameObject Faro;

	private void Awake() {
		
		scriptManager = GameObject.Find("manager").GetComponent<Manager>();
	}
	public void Move(Vector3 position) {

		gameObject.transform.position = position;
		
		Faro.gameObject.transform.position = position;
	}
	private void OnTriggerEnter(Collider other) {
		
		if(other.collider.gameObject.layer == 8) {
			scriptManager.NextLevel();
		}
	}
}
