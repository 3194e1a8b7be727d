using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("ButtonCreator/TouchObserver")]
public class TouchObserver : MonoBehaviour {
	private static TouchObserver instance;
	
	private int allowedLayer;
	private Camera mainCamera;
	private Ray ray;
	private RaycastHit[] rayHits;
	
	private Dictionary<int, Collider> connectedColliders = new Dictionary<int, Collider>();
	
	//status of the touches
	private TouchInfo[] touches = new TouchInfo[10];
	
	//In editor we can emulate the mouse click for quick testing
	public bool emulateMouse = false;
	
	//public properties
	public static TouchObserver Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType(typeof(TouchObserver)) as TouchObserver;
				if (instance == null) {
					Debug.LogError("[TouchObserver] not found.");
					return null;
				}
			}
			return instance;
		}
	}

	public int AllowedLayer {
		get { return allowedLayer; }
	}
	
	//Initialization
	void Awake () {
		mainCamera = Camera.main;
		
		// Mouse emulation only runs in the editor, even if the flag is set in a build.
		emulateMouse = emulateMouse && Application.isEditor;
		// Touchable buttons must sit on this layer; Random.Range with ints excludes the upper
		// bound, giving 24 to 31.
		allowedLayer = Random.Range(24, 32);		//A random unused layer between 24-31 is selected (WARINING: Heavy modification on layers may cause some issues.)
		
		//Instantiate the touches
		for (int count = 0; count < 10; ++count)
			touches[count] = new TouchInfo(count);
	}

	void Update () {
		//Check Touches
		foreach(Touch itr in Input.touches) {
			//When a touch appears
			if( itr.phase == TouchPhase.Began )
				SendTouchSignals(itr);

			//When a touch is finished or cancelled
			if( itr.phase == TouchPhase.Ended || itr.phase == TouchPhase.Canceled )
				TouchFinished(itr);
		}
		
		//For the editor
		if (emulateMouse) {
			if(Input.GetMouseButtonDown(0))
				SendTouchSignals(Input.mousePosition, 0);
			if (Input.GetMouseButtonUp(0))
				TouchFinished(Input.mousePosition, 0);
		}
	}
	
	//Sends a touch signal to the object clicked
	void SendTouchSignals(Touch source) {
		//Get raycast
		ray = mainCamera.ScreenPointToRay(source.position);
		
		//If Collider is detected
		if (Physics.Raycast(ray)) {
			// Raycast first checks for any hit, then RaycastAll collects every collider so the
			// front one can be picked.
			rayHits = Physics.RaycastAll(ray);
			RaycastHit closestHit = this.FindClosestRayHit();
			
			//If the detected object is touchable
			if (closestHit.collider.gameObject.layer == allowedLayer) {
				// Dictionary.Add throws if the same finger id is already held, for example when no
				// Ended or Canceled phase arrived for it.
				connectedColliders.Add(source.fingerId, closestHit.collider);
				
				//Look for a free touch and activate it
				int touchID = this.FindAvailableTouch();
				if(touchID >= 0) {
					touches[touchID].SetInfo(closestHit.collider, mainCamera.ScreenToWorldPoint(source.position));
					closestHit.collider.GetComponent<ButtonObserver>().OnTouchDown(touches[touchID]);
				}
			}
		}
	}
	//Sends a release signal to the object pressed
	void TouchFinished(Touch source) {
		//If there is a connected collider with that fingerID
		if (connectedColliders.ContainsKey(source.fingerId)) {
			// The slot is found by collider among the active ones, so two fingers on the same
			// button free one slot each.
			int touchID = FindTouch(connectedColliders[source.fingerId]);
			if(touchID >= 0) {
				touches[touchID].SetInfo(connectedColliders[source.fingerId], mainCamera.ScreenToWorldPoint(source.position));
				connectedColliders[source.fingerId].GetComponent<ButtonObserver>().OnTouchUp(touches[touchID]);
				// Frees the slot; the collider reference is left in place, but FindTouch skips
				// inactive slots.
				touches[touchID].active = false;
			}
			
			// Removed even when no slot was found, so the finger id can be reused.
			connectedColliders.Remove(source.fingerId);
		}
	}
	
	//Emulate with mouse for Editor
	void SendTouchSignals(Vector2 mousePosition, int buttonNumber) {
		ray = mainCamera.ScreenPointToRay(mousePosition);
		if(Physics.Raycast(ray)) {
			rayHits = Physics.RaycastAll(ray);
			RaycastHit closestHit = this.FindClosestRayHit();
			
			if(closestHit.collider.gameObject.layer == allowedLayer) {
				connectedColliders.Add(buttonNumber, closestHit.collider);
				
				int touchID = this.FindAvailableTouch();
				if(touchID >= 0) {
					touches[touchID].SetInfo(closestHit.collider, mainCamera.ScreenToWorldPoint(mousePosition));
					closestHit.collider.GetComponent<ButtonObserver>().OnTouchDown(touches[touchID]);
				}
			}
		}
	}
	void TouchFinished(Vector2 mousePosition, int buttonNumber) {
		if (connectedColliders.ContainsKey(buttonNumber)) {
			int touchID = FindTouch(connectedColliders[buttonNumber]);
			if(touchID >= 0) {
				touches[touchID].SetInfo(connectedColliders[buttonNumber], mainCamera.ScreenToWorldPoint(mousePosition));
				connectedColliders[buttonNumber].GetComponent<ButtonObserver>().OnTouchUp(touches[touchID]);
				touches[touchID].active = false;
			}
			
			connectedColliders.Remove(buttonNumber);
		}
	}
	
	//---------------------For detecting button that is on top of the others-------------------
	RaycastHit FindClosestRayHit() {
		RaycastHit closestHit = rayHits[0];
		foreach (RaycastHit itr in rayHits) {
			if (itr.collider.transform.position.z < closestHit.collider.transform.position.z)
				closestHit = itr;
		}
		
		return closestHit;
	}
	
	//-----------------------------------------------------------------------------------------
	
	int FindAvailableTouch() {
		for(int count=0; count<10; ++count) {
			if(!touches[count].active)
				return count;
		}
		return -1;
	}
	int FindTouch(Collider col) {
		for(int count=0; count < 10; ++count)
			if(touches[count].active && touches[count].touchCollider == col)
				return count;
		return -1;
	}
	
}

/// <summary>
/// One touch slot; systemTouchID is the slot index, not the platform finger id.
/// </summary>
public class TouchInfo {
	public bool active;

	public int systemTouchID;
	public Collider touchCollider;
	public Vector3 position;

	public TouchInfo(int touchID) {
		active = false;
		systemTouchID = touchID;
	}
	
	public void SetInfo(Collider hitCollider, Vector3 pos) {
		active = true;
		touchCollider = hitCollider;
		position = pos;
		// Depth is taken from the button, not from the screen-to-world conversion, so the position
		// lies on the button's plane.
		position.z = hitCollider.transform.position.z;
	}
}
