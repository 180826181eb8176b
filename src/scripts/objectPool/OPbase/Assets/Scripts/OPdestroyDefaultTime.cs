/*
 * Counts elapsed time and returns its object to its pool once TimeToDestroy is exceeded.
 */
using UnityEngine;

public class OPdestroyDefaultTime : MonoBehaviour {

	public float TimeToDestroy;
	public float Timer;

	private void Update () {
		Timer += Time.deltaTime;
		
		if(Timer > TimeToDestroy) {
			gameObject.GetComponent<OPobject>()._scriptPool.Remove(gameObject);
		}
	}
}
