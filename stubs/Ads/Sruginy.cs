// Stand-in for the ad and purchase service: the ad breaks are printed, and Restore asks the store
// stand-in, which answers that nothing was bought.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Sruginy : MonoBehaviour
{
	public static Sruginy instance;

	void Awake()
	{
		instance = this;
	}

	public void StartGame() { Console.WriteLine("[Ad break] game start"); }
	public void StartTutorial() { Console.WriteLine("[Ad break] tutorial start"); }
	public void GameEnd() { Console.WriteLine("[Ad break] game end"); }
	public void BackToMenu() { Console.WriteLine("[Ad break] back to menu"); }

	/// <summary>Sets "NOADS" only when the store says that it was bought.</summary>
	public void Restore()
	{
		List<string> bought = Store.RestorePurchases();
		Console.WriteLine("[Store] restored: " + (bought.Count == 0 ? "nothing" : string.Join(", ", bought)));
		if (bought.Contains("NOADS"))
		{
			PlayerPrefs.SetInt("NOADS", 1);
		}
	}
}

/// <summary>The store: nothing was bought. Only a test's own call may change its answer.</summary>
public static class Store
{
	internal static readonly List<string> purchases = new List<string>();

	public static List<string> RestorePurchases() { return new List<string>(purchases); }
}
