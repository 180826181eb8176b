/*
 * Two spawn strategies for OPexit: both take an object from the pool at the spawner's position and
 * rotation, and the force variant also pushes it along the spawner's forward by Force, which needs
 * a Rigidbody on the object.
 */
using UnityEngine;

public abstract class OPexitSpawnState {
	
	public OPexit script;

	public abstract void Spawn();
}

public class OPexitSpawnDefaultForceOff : OPexitSpawnState {
	
	public OPexitSpawnDefaultForceOff(OPexit scr) {
		script = scr;
	}
	
	public override void Spawn() {
		script.Pool.Get(script.gameObject.transform.position, script.gameObject.transform.rotation);
	}
}

public class OPexitSpawnDefaultForceOn : OPexitSpawnState {
	
	public OPexitSpawnDefaultForceOn(OPexit scr) {
		script = scr;
	}
	
	public override void Spawn() {
		GameObject go = script.Pool.Get(script.gameObject.transform.position, script.gameObject.transform.rotation);
		
		go.rigidbody.AddForce(script.transform.forward * script.Force);
	}
}
