// Stand-in for the Gree sign-in and leaderboard SDK: Login signs a local player in without a
// server; scores and the dashboard are printed instead of being sent.
using System;
using System.Collections;

namespace Gree
{
	public class User
	{
		public string id;
		public string userName;
	}

	public class Leaderboard
	{
		public string id;
	}

	public static class Authorizer
	{
		internal static User signedIn;

		public static void Login(Action<User> onLogin)
		{
			signedIn = new User { id = "local-1", userName = "Player" };
			onLogin(signedIn);
		}

		public static bool IsAuthorized() { return signedIn != null; }

		/// <summary>Null until a player is signed in.</summary>
		public static string GetOAuthAccessToken() { return signedIn == null ? null : "token-" + signedIn.id; }
	}

	public static class Platform
	{
		public static User GetLocalUser() { return Authorizer.signedIn; }
	}

	public class Score
	{
		string leaderboardId;
		long score;

		public Score(string leaderboardId, long score)
		{
			this.leaderboardId = leaderboardId;
			this.score = score;
		}

		public void ReportScore(Action<bool> onDone)
		{
			Console.WriteLine("[Leaderboard] " + leaderboardId + ": " + score);
			onDone(true);
		}
	}

	public static class Dashboard
	{
		public static void Launch(Hashtable options)
		{
			Console.Write("[Dashboard]");
			foreach (DictionaryEntry e in options)
			{
				Console.Write(" " + e.Key + "=" + e.Value);
			}
			Console.WriteLine();
		}
	}
}
