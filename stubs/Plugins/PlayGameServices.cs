// Stand-in for the Prime31 Google Play Games plug-in (sign-in and leaderboards). It signs the
// machine's user in at once and keeps the best score per board; no server is reached.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Prime31
{
	public enum GPGLeaderboardTimeScope { AllTime }

	public class GPGScore
	{
		public string displayName;
		public int rank;
	}

	public static class GPGManager
	{
		public static event Action<string> authenticationSucceededEvent;
		public static event Action<GPGScore> loadCurrentPlayerLeaderboardScoreSucceededEvent;

		internal static void Authenticated(string player) { authenticationSucceededEvent?.Invoke(player); }
		internal static void ScoreLoaded(GPGScore score) { loadCurrentPlayerLeaderboardScoreSucceededEvent?.Invoke(score); }
	}

	public static class PlayGameServices
	{
		static readonly Dictionary<string, long> best = new Dictionary<string, long>();
		static bool signedIn;
		static string Player { get { return Environment.UserName; } }

		public static void init(string clientId, bool requestAppStateScope, bool fetchMetadataAfterAuthentication, bool pauseUnityWhileShowingFullScreenViews) { }
		public static bool isSignedIn() { return signedIn; }

		public static void authenticate()
		{
			signedIn = true;
			Debug.Log("signed in as " + Player);
			GPGManager.Authenticated(Player);
		}

		public static void signOut()
		{
			signedIn = false;
			Debug.Log("signed out");
		}

		public static void submitScore(string leaderboardId, long score)
		{
			if (!best.TryGetValue(leaderboardId, out var old) || score > old) best[leaderboardId] = score;
		}

		/// <summary>The player's own entry; the player is the board's only one: rank 1 once a score is kept, else 0.</summary>
		public static void loadCurrentPlayerLeaderboardScore(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial)
		{
			GPGManager.ScoreLoaded(new GPGScore { displayName = Player, rank = best.ContainsKey(leaderboardId) ? 1 : 0 });
		}

		public static void showLeaderboard(string leaderboardId)
		{
			Debug.Log("leaderboard " + leaderboardId + ": " + (best.TryGetValue(leaderboardId, out var score) ? "1. " + Player + " " + score : "no scores"));
		}
	}

	public static class Utils
	{
		public static void logObject(object obj)
		{
			var parts = new List<string>();
			foreach (var field in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				parts.Add(field.Name + ": " + field.GetValue(obj));
			Debug.Log(obj.GetType().Name + " { " + string.Join(", ", parts) + " }");
		}
	}
}
