// Stand-in for the Google Play Games plug-in for Unity (GooglePlayGames, GooglePlayGames.BasicApi): a local sign-in service that keeps achievements, increments and scores.
using System;
using System.Collections.Generic;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace GooglePlayGames.BasicApi
{
    public enum LeaderboardStart { TopScores = 1 }

    public enum LeaderboardCollection { Public = 1 }

    public enum LeaderboardTimeSpan { AllTime = 3 }

    /// <summary>Where the pop-ups show, as Android's Gravity values.</summary>
    public enum Gravity { TOP = 48 }

    public enum CommonStatusCodes { Success = 0, SignInRequired = 4 }

    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }

    public class PlayerStats
    {
        public int NumberOfSessions { get; internal set; }
        public int DaysSinceLastPlayed { get; internal set; }
    }

    /// <summary>Where the next page of a leaderboard starts.</summary>
    public class ScorePageToken
    {
        internal readonly string leaderboardId;
        internal readonly int index;

        internal ScorePageToken(string leaderboardId, int index)
        {
            this.leaderboardId = leaderboardId;
            this.index = index;
        }
    }

    public class LeaderboardScoreData
    {
        public string Id { get; internal set; }
        public bool Valid { get; internal set; }
        public ulong ApproximateCount { get; internal set; }
        public IScore[] Scores { get; internal set; }
        public ScorePageToken NextPageToken { get; internal set; }
    }
}

namespace GooglePlayGames
{
    /// <summary>
    /// The local Play Games service: one player on this device, signed in on request, this being
    /// the player's one session. Every score report is kept as its own leaderboard row, and each
    /// answer comes at once.
    /// </summary>
    public class PlayGamesPlatform
    {
        private static PlayGamesPlatform instance;

        public static PlayGamesPlatform Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayGamesPlatform();
                }
                return instance;
            }
        }

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        private bool signed_in;
        private string user_id;
        private DateTime last_played;
        private readonly Dictionary<string, double> progress = new Dictionary<string, double>();
        private readonly Dictionary<string, int> steps = new Dictionary<string, int>();
        private readonly List<Score> scores = new List<Score>();

        public Gravity popupGravity { get; private set; }

        public void Authenticate(Action<bool, string> callback)
        {
            if (!signed_in)
            {
                user_id = Guid.NewGuid().ToString("N");
                signed_in = true;
                last_played = DateTime.Now;
            }
            callback(true, null);
        }

        public string GetUserId()
        {
            return signed_in ? user_id : string.Empty;
        }

        public string GetUserDisplayName()
        {
            return signed_in ? Environment.UserName : string.Empty;
        }

        public void GetPlayerStats(Action<CommonStatusCodes, PlayerStats> callback)
        {
            if (!signed_in)
            {
                callback(CommonStatusCodes.SignInRequired, null);
                return;
            }
            callback(CommonStatusCodes.Success, new PlayerStats { NumberOfSessions = 1, DaysSinceLastPlayed = (DateTime.Now - last_played).Days });
        }

        public void SetGravityForPopups(Gravity gravity)
        {
            popupGravity = gravity;
        }

        /// <summary>Keeps the achievement's progress (percent); only a signed-in player can report.</summary>
        public void ReportProgress(string achievementID, double percent, Action<bool> callback)
        {
            if (signed_in)
            {
                progress[achievementID] = percent;
            }
            callback(signed_in);
        }

        /// <summary>Adds the steps to an incremental achievement; only a signed-in player can report.</summary>
        public void IncrementAchievement(string achievementID, int stepsToIncrement, Action<bool> callback)
        {
            if (signed_in)
            {
                int done;
                steps.TryGetValue(achievementID, out done);
                steps[achievementID] = done + stepsToIncrement;
            }
            callback(signed_in);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            if (signed_in)
            {
                scores.Add(new Score(board, score, user_id));
            }
            callback(signed_in);
        }

        public void ShowAchievementsUI()
        {
        }

        public void ShowLeaderboardUI(string leaderboardId)
        {
        }

        /// <summary>
        /// The first page of a leaderboard, best first. The one player holds every row, so a
        /// player-centred page starts at the top as well, and every row is in each collection and
        /// time span.
        /// </summary>
        public void LoadScores(string leaderboardId, LeaderboardStart start, int rowCount, LeaderboardCollection collection,
            LeaderboardTimeSpan timeSpan, Action<LeaderboardScoreData> callback)
        {
            callback(Page(new ScorePageToken(leaderboardId, 0), rowCount));
        }

        public void LoadMoreScores(ScorePageToken token, int rowCount, Action<LeaderboardScoreData> callback)
        {
            callback(Page(token, rowCount));
        }

        private LeaderboardScoreData Page(ScorePageToken token, int rowCount)
        {
            if (!signed_in || token == null)
            {
                return new LeaderboardScoreData { Id = token == null ? null : token.leaderboardId, Scores = new IScore[0] };
            }
            List<Score> board = Local.Ranked(scores, token.leaderboardId);
            int count = Math.Max(0, Math.Min(rowCount, board.Count - token.index));
            int next = token.index + count;
            return new LeaderboardScoreData
            {
                Id = token.leaderboardId,
                Valid = true,
                ApproximateCount = (ulong)board.Count,
                Scores = board.GetRange(token.index, count).ToArray(),
                NextPageToken = next < board.Count ? new ScorePageToken(token.leaderboardId, next) : null,
            };
        }
    }
}
