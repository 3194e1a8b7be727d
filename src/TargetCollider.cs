using UnityEngine;

public class TargetCollider : MonoBehaviour 
{
	void OnTriggerEnter(Collider other) 
	{
		// Relays a child collider's trigger to the parent Target so that it scores the hit.
		transform.parent.SendMessage("OnTriggerEnter", other);
    }
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
}
