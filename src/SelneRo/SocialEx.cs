/*
 * Connects Unity's Social API to a registered Lua table. Each request goes through Social, and
 * each completion callback logs and, when a table is registered, calls that table's function of
 * the same name with the table itself as first argument followed by the result. Authenticate
 * records success in game_center_state, and score and progress reports are skipped unless it is
 * true; the load requests do not check it. is_logining blocks a second Authenticate while one is
 * pending.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using LuaInterface;
namespace SelneRo
{
public class SocialEx : MonoBehaviour {

    /// <summary>
    /// Until a table is registered, results are only logged or dropped.
    /// </summary>
    public void RegisterLuaObj(LuaTable obj)
    {
        lua_obj = obj;
    }

    LuaTable lua_obj;
    public bool game_center_state = false;
    // Use this for initialization
    void Start()
    {
    }

    public bool is_logining = false;
    public void Authenticate()
    {
        if (!is_logining)
        {
            is_logining = true;
            // is_logining is cleared only in AuthenticatedResult, so if that callback never
            // arrives, later Authenticate calls do nothing.
            Social.localUser.Authenticate(AuthenticatedResult);
        }
    }

    public void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }

    public void ShowLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }

    public UnityEngine.SocialPlatforms.Impl.LocalUser GetlocalUser()
    {
        // The explicit cast throws InvalidCastException if the platform's localUser is of another
        // type.
        return (UnityEngine.SocialPlatforms.Impl.LocalUser)Social.localUser;
    }

    public void AuthenticatedResult(bool success)
    {
        game_center_state = success;
        is_logining = false;
        Debug.Log("*** HandleAuthenticated: success = " + success);
        Debug.Log("AuthenticatedResult:"+success);
        if (lua_obj != null)
        {
            // Passing lua_obj first gives the Lua function the table as its first argument, as
            // with a colon call.
            lua_obj.RawGetFunc("AuthenticatedResult").Call(lua_obj, success);
        }
    }

    public void ReportGameCenterScore(long score,string board)
    {
        if (game_center_state)
        {
            // When not authenticated, nothing is sent and no callback fires, so Lua gets no result
            // at all.
            Social.ReportScore(score, board, GameCenterScoreResult);
        }
    }

    public void GameCenterScoreResult(bool success)
    {
        Debug.Log("*** GameCenterScoreResult: success = " + success);
        if (lua_obj != null)
        {
            lua_obj.RawGetFunc("GameCenterScoreResult").Call(lua_obj, success);
        }
    }

    public void ReportGameCenterProgress(string achievementID,double progress)
    {
        if (game_center_state)
        {
            Social.ReportProgress(achievementID, progress, ProgressReportedResult);
        }
    }

    void ProgressReportedResult(bool success)
    {
        Debug.Log("*** ProgressReportedResult: success = " + success);
        if (lua_obj != null)
        {
            lua_obj.RawGetFunc("ProgressReportedResult").Call(lua_obj, success);
        }
    }



    public void LoadAchievementDescriptions()
    {
        Social.LoadAchievementDescriptions(LoadAchievementDescriptionsResult);
    }
    public void LoadAchievementDescriptionsResult(IAchievementDescription[] desc)
    {
        if (lua_obj != null)
        {
            lua_obj.RawGetFunc("LoadAchievementDescriptionsResult").Call(lua_obj, desc);
        }
    }

    public void LoadAchievements()
    {

        Social.LoadAchievements(LoadAchievementsResult);
    }
    public void LoadAchievementsResult(IAchievement[] achievements)
    {
        if (lua_obj != null)
        {
            lua_obj.RawGetFunc("LoadAchievementsResult").Call(lua_obj, achievements);
        }
    }

    public void LoadScores(string leaderboardID)
    {
        Social.LoadScores(leaderboardID, LoadScoresResult);
    }
    public void LoadScoresResult(IScore[] iscore)
    {
        if (lua_obj != null)
        {
            lua_obj.RawGetFunc("LoadScoresResult").Call(lua_obj, iscore);
        }
    }

    public void LoadUsers(string[] userIDs)
    {
        Social.LoadUsers(userIDs, LoadUsersResult);
    }
    public void LoadUsersResult(IUserProfile[] iuser)
    {
        if (lua_obj != null)
        {
            lua_obj.RawGetFunc("LoadUsersResult").Call(lua_obj, iuser);
        }
    }
}
}
