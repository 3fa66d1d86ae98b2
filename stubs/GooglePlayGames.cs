// Stand-in for the Google Play Games sign-in, leaderboard and achievement service: it signs the
// local user in at once, records what is reported and logs what its screens would show.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser {
		private bool signedIn;
		private readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		private readonly Dictionary<string, double> achievements = new Dictionary<string, double>();

		public static PlayGamesPlatform Activate() {
			PlayGamesPlatform platform = new PlayGamesPlatform();
			Social.Active = platform;
			return platform;
		}

		public ILocalUser localUser { get { return this; } }
		public bool authenticated { get { return signedIn; } }

		public void Authenticate(Action<bool> callback) {
			signedIn = true;
			Debug.Log("[Play Games] signed in");
			callback(true);
		}

		/// <summary>
		/// The leaderboard keeps each player's best score.
		/// </summary>
		public void ReportScore(long score, string board, Action<bool> callback) {
			long best;
			if(signedIn && (!scores.TryGetValue(board, out best) || score > best)) {
				scores[board] = score;
			}
			callback(signedIn);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback) {
			if(signedIn) {
				achievements[achievementID] = progress;
			}
			callback(signedIn);
		}

		public void ShowLeaderboardUI(string board) {
			long best;
			Debug.Log("[Play Games] leaderboard " + board + ": " + (scores.TryGetValue(board, out best) ? best.ToString() : "no score"));
		}

		public void ShowAchievementsUI() {
			List<string> shown = new List<string>();
			foreach(KeyValuePair<string, double> a in achievements) {
				shown.Add(a.Key + " " + a.Value + "%");
			}
			Debug.Log("[Play Games] achievements: " + (shown.Count > 0 ? string.Join(", ", shown) : "none"));
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer {
	public class Invitation {
	}

	public class TurnBasedMatch {
	}
}
