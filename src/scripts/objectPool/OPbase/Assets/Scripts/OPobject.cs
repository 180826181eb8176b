/*
 * Marks a pooled object, holds its pool and picks in Awake the strategies that Enter and Exit run.
 * ExtendendEnterTipe 1 resets a timer and 2 a distance counter; any other value, or ExtendEnter
 * false, gives an Enter that does nothing, and every Exit choice does nothing.
 */
using UnityEngine;

public class OPobject : MonoBehaviour {
	//init
	public bool ExtendEnter;
	public int ExtendendEnterTipe;

	public bool ExtendExit;
	public int ExtendedExitTipe;
	
	//exposed for pool start
	[HideInInspector]
	public OPbase _scriptPool;
	
	//internal
	private OPobjectEnter _ENS;
	private OPobjectExit _EXS;

	
	/// <summary>
	/// Clones of the inactive sample run Awake only when first activated, after the pool has set
	/// these flags.
	/// </summary>
	void Awake () {
		if(!ExtendEnter) {
			_ENS = new OPobjectEnterDefault(this);
		}
		else {
			switch(ExtendendEnterTipe) {
				//on base timer
				case 1:	
					_ENS = new OPobjectEnterTime(this);
					break;
				
				//on base distance
				case 2:
					_ENS = new OPobjectEnterDistance(this);
					break;
					
				default:
					_ENS = new OPobjectEnterDefault(this);
					break;
			}
		}
		if(!ExtendExit) {
			_EXS = new OPobjectExitDefault(this);
		}
		else {
			switch(ExtendedExitTipe) {
				default:
					_EXS = new OPobjectExitDefault(this);
					break;
			}
		}
	}
	
	//public
	public void Enter() {
		_ENS.Enter();
	}
	public void Exit() {
		_EXS.Exit();
	}
}
