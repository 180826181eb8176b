/*
 * Enter strategies for pooled objects: the default does nothing, the time one zeroes the timer,
 * and the distance one zeroes the traveled total and sets both stored positions to the current
 * one.
 */
using UnityEngine;

public abstract class OPobjectEnter {

	public OPobject script;

	public abstract void Enter();
}

public class OPobjectEnterDefault : OPobjectEnter{
	
	public OPobjectEnterDefault(OPobject scr) {
		script = scr;
	}
	
	public override void Enter () {
		
	}
}

public class OPobjectEnterTime : OPobjectEnter{

	public OPobjectEnterTime(OPobject scr) {
		script = scr;
	}
	
	public override void Enter () {
		
		script.GetComponent<OPdestroyDefaultTime>().Timer = 0f;
	}
}

public class OPobjectEnterDistance : OPobjectEnter{

	public OPobjectEnterDistance(OPobject scr) {
		script = scr;
	}
	
	public override void Enter () {
		
		OPdestroyDefaultDistance scriptDistance = script.GetComponent<OPdestroyDefaultDistance>();
		scriptDistance.TraveledDistance = 0f;
		// Setting oldPos here keeps the first Update from counting the jump from the object's
		// previous location.
		scriptDistance.oldPos = scriptDistance.newPos = script.transform.position;
	}
}
