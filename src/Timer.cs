/*
 * Measures game time elapsed since the last RestartTimer call, using Time.time. Before any
 * restart, BeginingTime is 0, so the timer counts from startup.
 */
using UnityEngine;

public class Timer
{
	private float BeginingTime;
	
	public void RestartTimer ()
	{
		BeginingTime = Time.time;
	}
	
	public float GetTimer ()
	{
		return Time.time - BeginingTime;
	}
	
	public bool TimerExcededTime (float value) 
	{
		// Strictly greater than: if elapsed time exactly equals value, this returns false.
		if (Time.time - BeginingTime > value) 
		{
			return true;
		}
		return false;
	}
	
}
