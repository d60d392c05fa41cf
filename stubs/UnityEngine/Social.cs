// Stand-in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms and .Impl): a local in-memory platform standing in for Game Center.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.Impl;

namespace UnityEngine
{
    public static class Social
    {
        private static ISocialPlatform active;

        /// <summary>
        /// When no platform has been set, this always falls back to Local; Unity instead picks the
        /// platform's own implementation, such as Game Center on Apple platforms, and uses Local
        /// elsewhere.
        /// </summary>
        public static ISocialPlatform Active
        {
            get
            {
                if (active == null)
                {
                    active = new Local();
                }
                return active;
            }
            set { active = value; }
        }

        public static ILocalUser localUser { get { return Active.localUser; } }

        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback) { Active.LoadUsers(userIDs, callback); }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }

        public static void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback) { Active.LoadAchievementDescriptions(callback); }

        public static void LoadAchievements(Action<IAchievement[]> callback) { Active.LoadAchievements(callback); }

        public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }

        public static void LoadScores(string leaderboardID, Action<IScore[]> callback) { Active.LoadScores(leaderboardID, callback); }

        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }

        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public enum UserState { Online, OnlineAndAway, OnlineAndBusy, Offline, Playing }

    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
        bool isFriend { get; }
        UserState state { get; }
        Texture2D image { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        void Authenticate(Action<bool, string> callback);
        void LoadFriends(Action<bool> callback);
        IUserProfile[] friends { get; }
        bool authenticated { get; }
        bool underage { get; }
    }

    public interface IAchievement
    {
        string id { get; set; }
        double percentCompleted { get; set; }
    }

    public interface IAchievementDescription
    {
        string id { get; set; }
    }

    public interface IScore
    {
        string leaderboardID { get; set; }
        long value { get; set; }
        string userID { get; }
        int rank { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        IScore[] scores { get; }
        bool loading { get; }
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback);
        void ReportProgress(string achievementID, double progress, Action<bool> callback);
        void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback);
        void LoadAchievements(Action<IAchievement[]> callback);
        IAchievement CreateAchievement();
        void ReportScore(long score, string board, Action<bool> callback);
        void LoadScores(string leaderboardID, Action<IScore[]> callback);
        ILeaderboard CreateLeaderboard();
        void ShowAchievementsUI();
        void ShowLeaderboardUI();
        void Authenticate(ILocalUser user, Action<bool> callback);
        void Authenticate(ILocalUser user, Action<bool, string> callback);
        void LoadFriends(ILocalUser user, Action<bool> callback);
        void LoadScores(ILeaderboard board, Action<bool> callback);
        bool GetLoading(ILeaderboard board);
    }

    /// <summary>
    /// The local platform: one local player on this device, signed in on request; it keeps the
    /// reported scores and achievement progress in memory and answers the Load calls from them.
    /// Every answer comes at once; there are no windows to show.
    /// </summary>
    public class Local : ISocialPlatform
    {
        private readonly LocalUser user = new LocalUser();
        private readonly List<Score> scores = new List<Score>();
        private readonly Dictionary<string, Achievement> achievements = new Dictionary<string, Achievement>();

        public ILocalUser localUser { get { return user; } }

        public void Authenticate(ILocalUser user, Action<bool> callback)
        {
            Authenticate(user, (success, error) => callback(success));
        }

        /// <summary>
        /// The first sign-in gives the player a new random 32-hex-digit id and the operating
        /// system's account name, and later calls keep them; Unity's Local gives a fixed
        /// placeholder name and id instead.
        /// </summary>
        public void Authenticate(ILocalUser user, Action<bool, string> callback)
        {
            LocalUser local = (LocalUser)user;
            if (string.IsNullOrEmpty(local.id))
            {
                local.SetUserID(Guid.NewGuid().ToString("N"));
                local.SetUserName(Environment.UserName);
            }
            local.SetState(UserState.Online);
            local.SetAuthenticated(true);
            callback(true, null);
        }

        public void LoadFriends(ILocalUser user, Action<bool> callback)
        {
            callback(true);
        }

        public void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            callback(Array.IndexOf(userIDs, user.id) >= 0 ? new IUserProfile[] { user } : new IUserProfile[0]);
        }

        /// <summary>
        /// Here any ID is accepted and stored, and no sign-in is needed; Unity's Local requires
        /// authentication and an ID among its own descriptions, and reports false otherwise.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Achievement achievement;
            if (!achievements.TryGetValue(achievementID, out achievement))
            {
                achievement = new Achievement(achievementID, 0);
                achievements.Add(achievementID, achievement);
            }
            achievement.percentCompleted = progress;
            callback(true);
        }

        /// <summary>
        /// The descriptions are built only from achievements reported so far, so there are none
        /// before the first report; Unity's Local answers with descriptions it sets up itself.
        /// </summary>
        public void LoadAchievementDescriptions(Action<IAchievementDescription[]> callback)
        {
            var descriptions = new List<IAchievementDescription>();
            foreach (string id in achievements.Keys)
            {
                descriptions.Add(new AchievementDescription(id));
            }
            callback(descriptions.ToArray());
        }

        public void LoadAchievements(Action<IAchievement[]> callback)
        {
            callback(new List<IAchievement>(achievements.Values).ToArray());
        }

        public IAchievement CreateAchievement()
        {
            return new Achievement();
        }

        /// <summary>
        /// The score is stored under any board name, with the player's id, which is null before
        /// sign-in; Unity's Local requires sign-in and a known leaderboard, and reports false
        /// otherwise.
        /// </summary>
        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores.Add(new Score(board, score, user.id));
            callback(true);
        }

        public void LoadScores(string leaderboardID, Action<IScore[]> callback)
        {
            callback(Ranked(scores, leaderboardID).ToArray());
        }

        /// <summary>The scores of one board, best first, ranked (also Google Play Games' leaderboards).</summary>
        internal static List<Score> Ranked(List<Score> scores, string leaderboardID)
        {
            List<Score> board = scores.FindAll(s => s.leaderboardID == leaderboardID);
            board.Sort((a, b) => b.value.CompareTo(a.value));
            for (int i = 0; i < board.Count; i++)
            {
                board[i].rank = i + 1;
            }
            return board;
        }

        public void LoadScores(ILeaderboard board, Action<bool> callback)
        {
            LoadScores(board.id, found =>
            {
                ((Leaderboard)board).SetScores(found);
                callback(true);
            });
        }

        public ILeaderboard CreateLeaderboard()
        {
            return new Leaderboard();
        }

        public bool GetLoading(ILeaderboard board)
        {
            return board.loading;
        }

        public void ShowAchievementsUI()
        {
        }

        public void ShowLeaderboardUI()
        {
        }
    }
}

namespace UnityEngine.SocialPlatforms.Impl
{
    public class UserProfile : IUserProfile
    {
        /// <summary>
        /// Here the name and id stay null, and the state is Online because that is the enum's first
        /// value; Unity's UserProfile starts with a placeholder name and id and the Offline state.
        /// </summary>
        public UserProfile()
        {
        }

        public UserProfile(string name, string id, bool friend) : this(name, id, friend, UserState.Offline, null)
        {
        }

        public UserProfile(string name, string id, bool friend, UserState state, Texture2D image)
        {
            userName = name;
            this.id = id;
            isFriend = friend;
            this.state = state;
            this.image = image;
        }

        public override string ToString()
        {
            return userName + " (" + id + ", " + state + ")";
        }

        public void SetUserName(string name) { userName = name; }
        public void SetUserID(string id) { this.id = id; }
        public void SetImage(Texture2D image) { this.image = image; }
        public void SetIsFriend(bool value) { isFriend = value; }
        public void SetState(UserState state) { this.state = state; }

        public string userName { get; private set; }
        public string id { get; private set; }
        public bool isFriend { get; private set; }
        public UserState state { get; private set; }
        public Texture2D image { get; private set; }
    }

    public class LocalUser : UserProfile, ILocalUser
    {
        public LocalUser()
        {
            friends = new IUserProfile[0];
        }

        public void Authenticate(Action<bool> callback)
        {
            Social.Active.Authenticate(this, callback);
        }

        public void Authenticate(Action<bool, string> callback)
        {
            Social.Active.Authenticate(this, callback);
        }

        public void LoadFriends(Action<bool> callback)
        {
            Social.Active.LoadFriends(this, callback);
        }

        public void SetFriends(IUserProfile[] friends) { this.friends = friends; }
        public void SetAuthenticated(bool value) { authenticated = value; }
        public void SetUnderage(bool value) { underage = value; }

        public IUserProfile[] friends { get; private set; }
        public bool authenticated { get; private set; }
        public bool underage { get; private set; }
    }

    public class Achievement : IAchievement
    {
        public Achievement()
        {
        }

        public Achievement(string id, double percentCompleted)
        {
            this.id = id;
            this.percentCompleted = percentCompleted;
        }

        public string id { get; set; }
        public double percentCompleted { get; set; }
    }

    public class AchievementDescription : IAchievementDescription
    {
        public AchievementDescription(string id)
        {
            this.id = id;
        }

        public string id { get; set; }
    }

    public class Score : IScore
    {
        public Score(string leaderboardID, long value, string userID)
        {
            this.leaderboardID = leaderboardID;
            this.value = value;
            this.userID = userID;
        }

        public string leaderboardID { get; set; }
        public long value { get; set; }
        public string userID { get; private set; }
        public int rank { get; set; }
    }

    public class Leaderboard : ILeaderboard
    {
        public Leaderboard()
        {
            scores = new IScore[0];
        }

        public void SetScores(IScore[] scores) { this.scores = scores; }

        public string id { get; set; }
        public IScore[] scores { get; private set; }
        public bool loading { get { return false; } }
    }
}
