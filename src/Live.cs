using UnityEngine;

public class Live : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void LoseAnimation()
	{
		rigidbody.useGravity = true;	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins one degree per frame, so the speed depends on frame rate.
		transform.Rotate(Vector3.up);
	}
}
