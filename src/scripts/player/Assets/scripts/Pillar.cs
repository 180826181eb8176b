/*
 * Component with empty Start and Update, so attaching it adds no behaviour.
 */
using UnityEngine;

public class Pillar : MonoBehaviour {

	private void Start () {
		
	}
	private void Update () {
		
	}
}
