/*
 * Spawns an object from Pool at this transform, choosing once in Awake whether spawned objects
 * also get a forward force.
 */
using UnityEngine;

public class OPexit : MonoBehaviour {

	public OPbase Pool;
	
	public bool AddForce;
	public float Force;
	
	//strategy
	private OPexitSpawnState _ST;

	private void Awake () {
		
		if(AddForce) {
			_ST = new OPexitSpawnDefaultForceOn(this);
		}
		else {
			_ST = new OPexitSpawnDefaultForceOff(this);
		}
	}
	
	//public
	public void Spawn() {
		_ST.Spawn();
	}
}
