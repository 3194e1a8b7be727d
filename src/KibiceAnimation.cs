/*
 * Cycles a list of materials across crowd renderers on a timer, and on request briefly speeds the
 * cycle up and then slows it back down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class KibiceAnimation : MonoBehaviour {

	public static KibiceAnimation instance;
	
	public List<Renderer> Publicznosc;
	public List<Material> Frames;
	
	public float FrameDelay;
	
	private float StartingFrameDelay;
	
	
	private int frame = 0;
	
	float timer;
	
	// Use this for initialization
	void Start () {
		instance = this;
		StartingFrameDelay = FrameDelay;
		
		timer = Time.time;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if(timer + FrameDelay < Time.time)
		{
			NextFrame();	
		}
		
		
		
	}
	
	public void GolaAnimation()
	{
		StartCoroutine(GoalAnimationCoroutine());
	}
	
	/// <summary>
	/// Lowers FrameDelay by a hundredth of its starting value each frame until it is under a
	/// quarter of that value, then raises it back and finally resets it exactly. With a start of
	/// 0.2, the way down takes about 76 frames.
	/// </summary>
	IEnumerator GoalAnimationCoroutine(){
		
		while(FrameDelay >= StartingFrameDelay/4)
		{
			FrameDelay -= StartingFrameDelay/100;	
			yield return 0;
		}
		
		while(FrameDelay <= StartingFrameDelay)
		{
			FrameDelay += StartingFrameDelay/100;	
			yield return 0;
		}
		
		FrameDelay = StartingFrameDelay;
	}
	
	void NextFrame()
	{
		frame ++;
		timer = Time.time;
		
		frame = frame % Frames.Count;
		
		foreach(Renderer rend in Publicznosc)
		{
			if(rend.isVisible)
				rend.sharedMaterial = Frames[frame];
		}
	}
}
