using UnityEngine;

/// <summary>
/// A fixed-size pool of Number clones of Sample, handed out round-robin; optional time or distance
/// rules send clones back.
/// </summary>
public class OPbase : MonoBehaviour {
	//init
	public GameObject Sample;
	public int Number;
	
	public string Name = "N/D";
	
	public bool RecallBaseOnTime;
	public float RecallTime = 1f;

	public bool RecallBaseOnDistance;
	public float RecallDistance = 1f;
	
	//internal
	private OPbaseGetState _GS;
	
	[HideInInspector]
	public GameObject[] _ArrayObjects;
	
	[HideInInspector]
	public int _iCounter;
	
	[HideInInspector]
	public Vector3 _returnVector = new Vector3(-9999f, -9999f, -9999f);

	private void Awake () {
		// At least one clone, so the round-robin modulo never divides by zero.
		if(Number <= 0) {
			Number = 1;
		}
		
		_ArrayObjects = new GameObject[Number];
		
		//force the object to be OPobject
		GenerationgOPObjectScript();
		
		//naming
		string tmpName = CheckName();
		
		//disable sample
		Sample.SetActive(false);
		
		//spawn, create etc.
		if(!RecallBaseOnTime && !RecallBaseOnDistance) {
			// Sample is inactive, so the clones are too, and their OPobject Awake waits until the
			// first Get; the Extend fields set below are therefore read in time.
			for(int i = 0; i < Number; i++) {
				GameObject tmpClone = (GameObject)Instantiate(Sample, transform.position, Quaternion.identity);
				
				tmpClone.name = tmpName;
				
				_ArrayObjects[i] = tmpClone;
				
				tmpClone.GetComponent<OPobject>()._scriptPool = this;
				
				tmpClone.SetActive(false);
			}
		}
		else if(RecallBaseOnTime) {
			// Time takes priority when both recall options are set.
			for(int i = 0; i < Number; i++) {
				GameObject tmpClone = (GameObject)Instantiate(Sample, transform.position, Quaternion.identity);
				
				tmpClone.name = tmpName;
				
				_ArrayObjects[i] = tmpClone;
				
				OPobject tmpScript = tmpClone.GetComponent<OPobject>();
				tmpScript._scriptPool = this;
				
				// Types 1 and 2 match the time and distance cases in OPobject.
				tmpScript.ExtendEnter = true;
				tmpScript.ExtendendEnterTipe = 1;
				
				tmpClone.SetActive(false);
				tmpClone.AddComponent<OPdestroyDefaultTime>();
				tmpClone.GetComponent<OPdestroyDefaultTime>().TimeToDestroy = RecallTime;
			}
		}
		else if(RecallBaseOnDistance) {
			for(int i = 0; i < Number; i++) {
				GameObject tmpClone = (GameObject)Instantiate(Sample, transform.position, Quaternion.identity);
				
				tmpClone.name = tmpName;
				
				_ArrayObjects[i] = tmpClone;
				
				OPobject tmpScript = tmpClone.GetComponent<OPobject>();
				tmpScript._scriptPool = this;
				
				tmpScript.ExtendEnter = true;
				tmpScript.ExtendendEnterTipe = 2;
				
				tmpClone.SetActive(false);
				tmpClone.AddComponent<OPdestroyDefaultDistance>();
				tmpClone.GetComponent<OPdestroyDefaultDistance>().DistanceToDestroy = RecallDistance;
			}
		}
		
		//assing script for get
		//check if null (no rigidbody attached)
		if(Sample.rigidbody != null) {
			// Only a moving, non-kinematic body needs its velocity cleared on reuse.
			if(!Sample.rigidbody.isKinematic) {
				_GS = new OPbaseGetDefaultRigOn(this);
			}
			else {
				_GS = new OPbaseGetDefaultRigOff(this);
			}
		}
		else {
			_GS = new OPbaseGetDefaultRigOff(this);
		}
	}
	
	//exported functions
	public GameObject Get() {
		//create the object
		GameObject go = _GS.Get();
		
		//activate extended OPbehavious or scripts
		go.GetComponent<OPobject>().Enter();
		
		return go;
	}
	/// <summary>
	/// Position is set before Enter, so the distance rule starts measuring from the new spot.
	/// </summary>
	public GameObject Get(Vector3 pos) {
		//create the object
		GameObject go = _GS.Get();
		
		//Location
		go.transform.position = pos;
		
		//activate extended OPbehavious or scripts
		go.GetComponent<OPobject>().Enter();
		
		return go;
	}
	public GameObject Get(Vector3 pos, Quaternion rot) {
		//create the object
		GameObject go = _GS.Get();
		
		//Location
		go.transform.position = pos;
		go.transform.rotation = rot;
		
		//activate extended OPbehavious or scripts
		go.GetComponent<OPobject>().Enter();
		
		return go;
	}
	/// <summary>
	/// Parks the object far away before deactivating it.
	/// </summary>
	public void Remove(GameObject obj) {
		//deactivate extended OPbehavious or scripts
		obj.GetComponent<OPobject>().Exit();
		
		//reset position
		obj.transform.position = _returnVector;
		
		//deactivate
		obj.SetActive(false);
	}
	public void RemoveAll() {
		// Only active clones are touched, so objects already returned skip Exit.
		for(int i = 0; i < Number; i++) {
			GameObject go = _ArrayObjects[i];
			
			//check if its running
			if(go.activeSelf) {
				//deactivate extended OPbehavious or scripts
				go.GetComponent<OPobject>().Exit();
				
				//reset position
				go.transform.position = _returnVector;
		
				//deactivate
				go.SetActive(false);
			}
		}
	}
	
	//name check to define name
	private string CheckName() {
		// The default N/D means clones are named after Sample.
		if(!Name.Equals("N/D")) {
			return Name;
		}
		else {
			return "(clone)" + Sample.name;
		}
	}
	
	//update script OPobject in sample game objects
	private void GenerationgOPObjectScript() {
		OPobject OPS = Sample.GetComponent<OPobject>();
		
		if(OPS == null) {
			Sample.AddComponent<OPobject>();
		}
	}
	
	//dont need this if(above) is functioning
	private void ErrorCheckOnSample() {
		//check null reference on script at start
		OPobject OPS = Sample.GetComponent<OPobject>();
		
		if(OPS == null) {
			Debug.LogWarning("Missing script OPobject on Sample");
		}
	}
}
