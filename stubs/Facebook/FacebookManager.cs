// Stand-in for the Facebook SDK: a local login, friends read from the file that FACEBOOK_FRIENDS
// names (a "name,score" line each), and a leaderboard of them and the player; no network.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace Facebook
{
	public class Profile
	{
		public string name;
	}

	public class LeaderboardEntry
	{
		public string name;
		public int score;
		public int rank;
		public bool isPlayer;
	}

	public class FacebookManager
	{
		public static readonly FacebookManager Instance = new FacebookManager();

		public bool LoggedIn { get { return PlayerPrefs.GetInt("FacebookLoggedIn") == 1; } }

		public void Login (string permissions, Action onSuccess, Action<string> onFailure)
		{
			PlayerPrefs.SetInt("FacebookLoggedIn", 1);
			Debug.Log("Facebook: logged in for " + permissions);
			onSuccess();
		}

		public void RequestFriends (Action<List<Profile>> onSuccess, Action<string> onFailure)
		{
			List<LeaderboardEntry> friends = readFriends(onFailure);
			if (friends != null)
				onSuccess(friends.ConvertAll(friend => new Profile { name = friend.name }));
		}

		public void PostScore (int score, Action onSuccess, Action<string> onFailure)
		{
			if (!LoggedIn)
			{
				onFailure("not logged in");
				return;
			}
			PlayerPrefs.SetInt("FacebookScore", score);
			onSuccess();
		}

		/// <summary>
		/// The friends and the player, best first, ranked from 1, kept through PreferenceManager.
		/// </summary>
		public void RequestScores (Action<List<LeaderboardEntry>> onSuccess, Action<string> onFailure)
		{
			List<LeaderboardEntry> entries = readFriends(onFailure);
			if (entries == null)
				return;
			entries.Add(new LeaderboardEntry { name = "You", score = PlayerPrefs.GetInt("FacebookScore"), isPlayer = true });
			entries.Sort((a, b) => b.score.CompareTo(a.score));
			PreferenceManager.setLeaderboardInfo(string.Join("\n", entries.ConvertAll(entry => entry.name + "," + entry.score + "," + entry.isPlayer)));
			onSuccess(getFriendsDatafromPrefernces());
		}

		public List<LeaderboardEntry> getFriendsDatafromPrefernces ()
		{
			var entries = new List<LeaderboardEntry>();
			foreach (string line in PreferenceManager.getLeaderboardInfo().Split('\n'))
			{
				string[] fields = line.Split(',');
				entries.Add(new LeaderboardEntry { name = fields[0], score = int.Parse(fields[1]), rank = entries.Count + 1, isPlayer = bool.Parse(fields[2]) });
			}
			return entries;
		}

		private List<LeaderboardEntry> readFriends (Action<string> onFailure)
		{
			if (!LoggedIn)
			{
				onFailure("not logged in");
				return null;
			}
			var friends = new List<LeaderboardEntry>();
			string path = Environment.GetEnvironmentVariable("FACEBOOK_FRIENDS");
			try
			{
				foreach (string line in string.IsNullOrEmpty(path) ? new string[0] : File.ReadAllLines(path))
				{
					int comma = line.LastIndexOf(',');
					friends.Add(new LeaderboardEntry { name = line.Substring(0, comma), score = int.Parse(line.Substring(comma + 1)) });
				}
			}
			catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is FormatException || e is ArgumentException)
			{
				onFailure("friends can't be read: " + e.Message);
				return null;
			}
			return friends;
		}
	}
}
