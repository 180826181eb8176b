/*
 * Exit strategy base for pooled objects; its one implementation does nothing.
 */
using UnityEngine;

public abstract class OPobjectExit {
	
	public OPobject script;

	public abstract void Exit();
}

public class OPobjectExitDefault : OPobjectExit{
	
	public OPobjectExitDefault(OPobject scr) {
		script = scr;
	}
	
	public override void Exit () {
		
	}
}
