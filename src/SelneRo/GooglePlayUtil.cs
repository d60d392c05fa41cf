/*
 * Wraps Google Play Games calls for the scripts: init, login, player stats, achievements and
 * leaderboards. Most answers arrive later in callbacks from PlayGamesPlatform. Each is packed into
 * a string-keyed dictionary and sent with SDK.Instance.CallLuaFunc under the name of the method
 * that asked. Flags make Init run once and keep a second Login from starting while one is pending.
 * Login and Start call Init first; the other methods use PlayGamesPlatform.Instance directly.
 */
using System.Collections.Generic;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

namespace SelneRo
{
    /// <summary>
    /// Bridges Google Play Games to the scripts. Each result goes to Lua through
    /// SDK.Instance.CallLuaFunc under the name of the member that asked for it.
    /// </summary>
    public class GooglePlayUtil
    {
        /// <summary>
        /// This is set after InitializeInstance returns, and from then on Init does nothing.
        /// </summary>
        public bool is_init_google_play = false;
        public bool google_play_initing = false;
        public bool google_play_logining = false;

        public void Start()
        {
            Init();
        }

        public void Init()
        {
            if (is_init_google_play || google_play_initing)
            {
                return;
            }
            // The flag is true only while InitializeInstance runs, so it only blocks a nested Init
            // made during that call.
            google_play_initing = true;
            PlayGamesPlatform.InitializeInstance(new PlayGamesClientConfiguration.Builder().Build());
            google_play_initing = false;
            is_init_google_play = true;
        }

        public void Login()
        {
            // A second request waits for the first one's answer.
            if (google_play_logining)
            {
                return;
            }
            // Init makes sure the platform instance is set up before Authenticate; after the first
            // time it returns at once.
            Init();
            google_play_logining = true;
            PlayGamesPlatform.Instance.Authenticate((success, error) =>
            {
                // The flag is cleared in the callback before Lua is called, so Lua may start a new
                // Login from its handler.
                google_play_logining = false;
                var dic = new Dictionary<string, object>();
                dic.Add("success", success);
                // The id and name are read even when success is false, so Lua should check success
                // first.
                dic.Add("id", PlayGamesPlatform.Instance.GetUserId());
                dic.Add("name", PlayGamesPlatform.Instance.GetUserDisplayName());
                SDK.Instance.CallLuaFunc("Login", dic);
            });
        }

        public void GetPlayerStatistics()
        {
            PlayGamesPlatform.Instance.GetPlayerStats((status, stats) =>
            {
                var dic = new Dictionary<string, object>();
                dic.Add("success", status == CommonStatusCodes.Success);
                // With null stats only "success" is sent, so Lua must treat the two counts as
                // possibly absent.
                if (stats != null)
                {
                    dic.Add("number_of_sessions", stats.NumberOfSessions);
                    dic.Add("days_since_last_played", stats.DaysSinceLastPlayed);
                }
                SDK.Instance.CallLuaFunc("GetPlayerStatistics", dic);
            });
        }

        public void SetPopupGravity(int gravity)
        {
            // The int from Lua is cast to Gravity without a check.
            PlayGamesPlatform.Instance.SetGravityForPopups((Gravity)gravity);
        }

        public void UnlockingAchievement(string id, float progress)
        {
            // The answer goes to Lua as the id plus success under "UnlockingAchievement".
            PlayGamesPlatform.Instance.ReportProgress(id, progress, success => SendResult("UnlockingAchievement", id, success));
        }

        public void IncrementingAchievement(string id, int steps)
        {
            PlayGamesPlatform.Instance.IncrementAchievement(id, steps, success => SendResult("IncrementingAchievement", id, success));
        }

        public void ScoreToLeaderboard(int score, string leaderboard_id)
        {
            PlayGamesPlatform.Instance.ReportScore(score, leaderboard_id, success => SendResult("ScoreToLeaderboard", leaderboard_id, success));
        }

        public void ShowAchievementsUI()
        {
            PlayGamesPlatform.Instance.ShowAchievementsUI();
        }

        public void ShowLeaderboardUI()
        {
            // This overload passes null as the leaderboard id, unlike the one below.
            PlayGamesPlatform.Instance.ShowLeaderboardUI(null);
        }

        public void ShowLeaderboardUI(string leaderboard_id)
        {
            PlayGamesPlatform.Instance.ShowLeaderboardUI(leaderboard_id);
        }

        /// <summary>The first page of the all-time public leaderboard, top scores first.</summary>
        public void GetLeaderboardData(string leaderboard_id)
        {
            // Loads 25 rows.
            GetLeaderboardData(leaderboard_id, (int)LeaderboardStart.TopScores, 25, (int)LeaderboardCollection.Public, (int)LeaderboardTimeSpan.AllTime);
        }

        public void GetLeaderboardData(string leaderboard_id, int start, int row_count, int collection, int time_span)
        {
            // The ints from Lua are cast directly to the platform's enums, so Lua must pass their
            // numeric values.
            PlayGamesPlatform.Instance.LoadScores(leaderboard_id, (LeaderboardStart)start, row_count, (LeaderboardCollection)collection,
                (LeaderboardTimeSpan)time_span, data => SendLeaderboardData("GetLeaderboardData", data));
        }

        /// <summary>The page after the one whose token Lua got with the last leaderboard data.</summary>
        public void GetNextPage(object token, int row_count)
        {
            // The token must be the object Lua received after the table from a previous
            // SendLeaderboardData; anything else makes this cast throw InvalidCastException.
            PlayGamesPlatform.Instance.LoadMoreScores((ScorePageToken)token, row_count, data => SendLeaderboardData("GetNextPage", data));
        }

        private void SendResult(string func_name, string id, bool success)
        {
            var dic = new Dictionary<string, object>();
            dic.Add("id", id);
            dic.Add("success", success);
            SDK.Instance.CallLuaFunc(func_name, dic);
        }

        /// <summary>
        /// Sends a page of scores keyed by rank ("score_3", "user_3") and, after the table, the token
        /// of the next page (nil on the last page).
        /// </summary>
        private void SendLeaderboardData(string func_name, LeaderboardScoreData data)
        {
            var dic = new Dictionary<string, object>();
            // A null Id is sent as an empty string.
            dic.Add("id", data.Id ?? string.Empty);
            dic.Add("valid", data.Valid);
            dic.Add("count", data.ApproximateCount);
            foreach (IScore score in data.Scores)
            {
                // Keys carry the rank, so rank 3 gives "score_3" and "user_3". Dictionary.Add
                // throws on a repeated key, so ranks on one page must differ.
                dic.Add("score_" + score.rank, score.value);
                dic.Add("user_" + score.rank, score.userID);
            }
            // The token travels as a separate argument after the table, ready to be passed back to
            // GetNextPage.
            SDK.Instance.CallLuaFunc(func_name, dic, data.NextPageToken);
        }
    }
}
