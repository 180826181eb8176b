using UnityEngine;

/// <summary>
/// Picks the next pool slot; the rigidbody variants differ only in clearing velocity.
/// </summary>
public abstract class OPbaseGetState {

	public OPbase script;

	public abstract GameObject Get();
}

public class OPbaseGetDefaultRigOff : OPbaseGetState {

	public OPbaseGetDefaultRigOff(OPbase scr) {
		script = scr;
	}
	/// <summary>
	/// Slots are handed out in order whether or not they were returned; with Number 3: 0, 1, 2, 0.
	/// </summary>
	public override GameObject Get() {
		//get the object
		GameObject go = script._ArrayObjects[script._iCounter % script.Number];
		
		//activate it so it can run its scripts
		go.SetActive(true);
		
		script._iCounter++;
		
		return go;
	}
}

public class OPbaseGetDefaultRigOn : OPbaseGetState {
	
	public OPbaseGetDefaultRigOn(OPbase scr) {
		script = scr;
	}
	public override GameObject Get() {
		//get the object
		GameObject go = script._ArrayObjects[script._iCounter % script.Number];
		
		//activate it so it can run its scripts
		go.SetActive(true);
		
		//kill remaining inerts
		go.rigidbody.velocity = Vector3.zero;
		go.rigidbody.angularVelocity = Vector3.zero;
		
		script._iCounter++;
		
		return go;
	}
}
