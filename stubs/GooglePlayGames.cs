// Stand-in for the Play Games sign-in and leaderboard service (GooglePlayGames): one local player,
// signed in at once, and the best score of each leaderboard kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform, ILocalUser
	{
		static PlayGamesClientConfiguration configuration;
		static PlayGamesPlatform instance;
		public static bool DebugLogEnabled;
		readonly Dictionary<string, long> best = new Dictionary<string, long>();
		bool authenticated;

		public static void InitializeInstance(PlayGamesClientConfiguration config)
		{
			configuration = config;
		}

		public static PlayGamesPlatform Activate()
		{
			instance = instance ?? new PlayGamesPlatform();
			Social.Active = instance;
			return instance;
		}

		public ILocalUser localUser => this;

		public void Authenticate(Action<bool> callback)
		{
			authenticated = configuration != null;
			callback(authenticated);
		}

		// Only a signed-in player's score is taken.
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (authenticated && (!best.TryGetValue(board, out long old) || score > old))
			{
				best[board] = score;
			}
			callback(authenticated);
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("Leaderboards: " + (best.Count == 0 ? "no scores yet" : string.Join(", ", best.Select(board => board.Key + " best " + board.Value))));
		}
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public Builder RequireGooglePlus()
			{
				return this;
			}

			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	// The scripts only name this namespace in a using; a referenced namespace needs one type.
	static class Empty
	{
	}
}
