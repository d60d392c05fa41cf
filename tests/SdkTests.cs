/*
 * Drives the game's SDK, in-app purchase, Game Center and Google Play wrappers from Lua scripts
 * run by TestLua, then checks what reached Lua, the log and the recorded Java calls. Most tests
 * register a Lua table, Receiver or Shop, whose callbacks print what they get, so each assertion
 * reads TestLua.Log. Received picks out the RecvFromSDK lines in the order they were logged.
 * Native messages are delivered with Send, by reflection, because nothing on the Java or iOS side
 * runs here. Each test begins with TestLua.Reset, and tests that change LocalStore.Approving or
 * the current culture set them back in finally blocks.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using SelneRo;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SocialPlatforms;
using Xunit;

/// <summary>
/// The SDK bridge, in-app purchase, Game Center and Google Play Games, run from Lua through the
/// wraps over the services' stand-ins.
/// </summary>
public class SdkTests
{
    // A Lua table registered with the SDK: every RecvFromSDK and CatchSDKError call is printed.
    const string Receiver = @"
sdk_obj = {}
function sdk_obj:RecvFromSDK(json, a, b) print('RecvFromSDK ' .. json .. ' ' .. tostring(a) .. ' ' .. tostring(b)) page = a end
function sdk_obj:CatchSDKError(json) print('CatchSDKError ' .. json) end
SelneRo.SDK.Instance:RegisterLuaObj(sdk_obj)
";

    // A message the engine (or a native plug-in through UnitySendMessage) would deliver.
    static void Send(object target, string message, params object[] args)
    {
        // Finds the method by name, public or not, and calls it on the instance, as a message sent
        // by name reaches a component. If no method has that name, GetMethod gives null and the
        // call throws, so a misspelt message fails the test rather than passing silently.
        target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(target, args);
    }

    static List<string> Received()
    {
        // Keeps only the receiver's lines, in logged order, so an assertion can compare the whole
        // sequence of calls that reached Lua.
        return TestLua.Log.FindAll(line => line.StartsWith("RecvFromSDK "));
    }

    [Fact]
    public void SdkStartSetsUpTheServices()
    {
        TestLua.Reset();
        var values = new Dictionary<string, string> { { "level", "12" } };
        // The first script only touches SDK.Instance so that the component exists. RunFrame then
        // runs its start, which sets up the services that the second script reads.
        TestLua.Run("sdk = SelneRo.SDK.Instance");
        StandIn.RunFrame();
        TestLua.Run(@"
local sdk = SelneRo.SDK.Instance
print('facebook ' .. tostring(SelneRo.SDK.IsFacebookInit()))
print('appsflyer ' .. sdk:GetAppsFlyerId())
print('google play ' .. tostring(sdk.google_play_util.is_init_google_play))
sdk:SetCollectIMEI(true)
sdk:AFTrackRichEvent('level_up', values)", ("values", values));

        SDK sdk = SDK.Instance;
        // After start, the test expects SocialEx to be added and the AppsFlyer callbacks object to
        // exist. It also expects the start line logged, Bugly configured with its handler on, Poly
        // and Kochava started, and the AppsFlyer app id set.
        Assert.NotNull(sdk.GetComponent<SocialEx>());
        Assert.True(GameObject.Find("AppsFlyerTrackerCallbacks") != null);
        Assert.True(TestLua.Logged("SDK----Start-----SDK"));
        Assert.Equal("YOUR_BUGLY_APP_ID", BuglyAgent.AppId);
        Assert.True(BuglyAgent.ExceptionHandlerEnabled);
        Assert.True(sdk.poly_util.started && sdk.kochava_util.started);
        Assert.Equal("YOUR_APP_ID", AppsFlyer.appId);
        // SetCollectIMEI(true), called from Lua, is expected to reach the AppsFlyer switch.
        Assert.True(AppsFlyer.collectIMEI);
        Assert.True(TestLua.Logged("facebook true"));
        Assert.True(TestLua.Logged("appsflyer " + AppsFlyer.getAppsFlyerId()));
        Assert.True(TestLua.Logged("google play true"));
        // The last tracked event must be the one from Lua, and Assert.Same requires the dictionary
        // passed in as a global to arrive as the very same instance.
        var tracked = AppsFlyer.trackedEvents[AppsFlyer.trackedEvents.Count - 1];
        Assert.Equal("level_up", tracked.Key);
        Assert.Same(values, tracked.Value);
    }

    [Fact]
    public void CallLuaAndCatchErrorReachTheRegisteredTable()
    {
        TestLua.Reset();
        TestLua.Run(Receiver + @"
SelneRo.SDK.Instance:CallLua('{""func_name"":""OnShare"",""param"":{}}')
SelneRo.SDK.Instance:CatchError('{""code"":3}')");
        // JPush's native side delivers these by name.
        Send(SDK.Instance, "OnOpenNotification", "{\"id\":5}");
        Send(SDK.Instance, "OnGetRegistrationId", "\"reg-1\"");

        // CallLua hands its JSON to RecvFromSDK unchanged. OnOpenNotification is expected to wrap
        // its raw JSON as param under the name OnReceiveJPush, and OnGetRegistrationId to wrap its
        // JSON string. Both extra arguments print nil because none of these calls pass any.
        Assert.Equal(new[]
        {
            "RecvFromSDK {\"func_name\":\"OnShare\",\"param\":{}} nil nil",
            "RecvFromSDK {\"func_name\":\"OnReceiveJPush\",\"param\":{\"id\":5}} nil nil",
            "RecvFromSDK {\"func_name\":\"OnGetRegistrationId\",\"param\":\"reg-1\"} nil nil",
        }, Received());
        // CatchError reaches the table's CatchSDKError with the JSON exactly as given.
        Assert.True(TestLua.Logged("CatchSDKError {\"code\":3}"));
    }

    [Fact]
    public void CallLuaFuncBuildsTheJsonOfItsDictionary()
    {
        TestLua.Reset();
        // Holds one value of each kind the JSON writer must handle: an int, a float, a bool, and a
        // string with quotes and a backslash.
        var dic = new Dictionary<string, object> { { "count", 3 }, { "rate", 1.5f }, { "first", true }, { "name", "\"big\" gem\\1" } };
        CultureInfo culture = CultureInfo.CurrentCulture;
        try
        {
            // A decimal-comma locale still writes JSON numbers with a point.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            TestLua.Run(Receiver + "SelneRo.SDK.Instance:CallLuaFunc('shop.OnBuy', dic, 'extra')", ("dic", dic));
        }
        finally
        {
            // The culture is process-wide, so it is put back even if the script throws; otherwise
            // later tests would format numbers with commas.
            CultureInfo.CurrentCulture = culture;
        }

        // Expected output: keys in insertion order, 1.5 written with a point under de-DE, true in
        // lower case, and each quote and backslash escaped with a backslash. The third argument
        // 'extra' arrives as RecvFromSDK's a.
        Assert.Equal(new[] { "RecvFromSDK {\"func_name\":\"shop.OnBuy\",\"param\":{\"count\":3,\"rate\":1.5,\"first\":true,\"name\":\"\\\"big\\\" gem\\\\1\"}} extra nil" }, Received());
    }

    [Fact]
    public void NotificationsGoToTheJavaNotificationManager()
    {
        TestLua.Reset();
        // The recorded call list is static, so it is emptied here to make the three calls below
        // its only entries, at indices 0 to 2.
        AndroidJavaObject.calls.Clear();
        TestLua.Run(@"
local sdk = SelneRo.SDK.Instance
sdk:SendNotification(7, 60, 'Energy', 'Full again', {r = 1, g = 0.5, b = 0, a = 1}, true, false, true, 'big')
sdk:SendRepeatingNotification(8, 10, 3600, 'Daily', 'Reward', {r = 0, g = 0, b = 1, a = 1}, false, true, false, '')
sdk:CleanNotification(7)");

        const string manager = "net.agasper.unitynotification.UnityNotificationManager";
        const string activity = "net.obbelia.shunwanshumeng.MainActivity";
        var calls = AndroidJavaObject.calls;
        Assert.Equal(3, calls.Count);
        Assert.All(calls, call => Assert.Equal(manager, call.className));
        Assert.Equal("SetNotification", calls[0].method);
        // The delay of 60 seconds becomes 60000L milliseconds and the body is sent twice. The
        // three boolean flags true, false, true arrive as 1, 0, 1, and the activity class name
        // closes the call.
        Assert.Equal(new object[] { 7, 60000L, "Energy", "Full again", "Full again", 1, 0, 1, "big", "app_icon", 16809984, 2, activity }, calls[0].args);
        Assert.Equal("SetRepeatingNotification", calls[1].method);
        // The repeating call sends 10 seconds as 10000L and the 3600-second interval as 3600000L.
        // Its flags false, true, false arrive as 0, 1, 0, and the empty string passes through as
        // "".
        Assert.Equal(new object[] { 8, 10000L, "Daily", "Reward", "Reward", 3600000L, 0, 1, 0, "", "app_icon", 256, activity }, calls[1].args);
        Assert.Equal("CancelNotification", calls[2].method);
        // CleanNotification cancels by the same id, 7, that SetNotification used.
        Assert.Equal(new object[] { 7 }, calls[2].args);
    }

    [Fact]
    public void JavaCallsRunThroughTheBridge()
    {
        TestLua.Reset();
        AndroidJavaObject.calls.Clear();
        TestLua.Run(@"
local sdk = SelneRo.SDK.Instance
sdk:CallMainActicity('Share', 'hi')
sdk:CallMainActicity('Rate')
sdk:CallJavaStaticFunc('com.game.Pay', 'Start', '{}')
sdk:CallJavaFunc('com.game.Bridge', 'instance', 'Open', '{""id"":1}')
print('android id ' .. tostring(sdk:GetAndroidID()))");
        bool services = SDK.Instance.CheckHaveGooglePlayServices();

        const string activity = "com.unity3d.player.UnityPlayer.currentActivity";
        // Each CallMainActicity reads currentActivity, posts through runOnUiThread, then calls the
        // method on the activity, while CallJavaStaticFunc is a single static call. CallJavaFunc
        // reads the static field named by its second argument and goes through runOnUiThread on
        // it. GetAndroidID asks the content resolver for a Settings$Secure string.
        Assert.Equal(new[]
        {
            "com.unity3d.player.UnityPlayer.currentActivity", activity + ".runOnUiThread", activity + ".Share",
            "com.unity3d.player.UnityPlayer.currentActivity", activity + ".runOnUiThread", activity + ".Rate",
            "com.game.Pay.Start",
            "com.game.Bridge.instance", "com.game.Bridge.instance.runOnUiThread", "com.game.Bridge.instance.Open",
            "com.unity3d.player.UnityPlayer.currentActivity", activity + ".getContentResolver", "android.provider.Settings$Secure.getString",
            "com.unity3d.player.UnityPlayer.currentActivity", activity + ".runOnUiThread", activity + ".HaveGooglePlayServices",
        }, AndroidJavaObject.calls.ConvertAll(call => call.className + "." + call.method));
        // Index 2 is the Share call, and the trailing 'hi' is forwarded as its only argument.
        Assert.Equal(new object[] { "hi" }, AndroidJavaObject.calls[2].args);
        // Index 9 is Open, with the JSON string as its only argument.
        Assert.Equal(new object[] { "{\"id\":1}" }, AndroidJavaObject.calls[9].args);
        // Index 12 is getString, whose second argument names the setting read.
        Assert.Equal("android_id", AndroidJavaObject.calls[12].args[1]);
        // The bridge answers defaults: no Android id, no Play services.
        Assert.True(TestLua.Logged("android id nil"));
        // CheckHaveGooglePlayServices uses the same activity path as CallMainActicity, which makes
        // up the last three recorded calls.
        Assert.False(services);
    }

    [Fact]
    public void IosNativeCallsReachThePlugIn()
    {
        TestLua.Reset();
        TestLua.Run(@"
print('battery ' .. SelneRo.SDK.GetIOSBatterPower() .. ' ' .. SelneRo.SDK.GetIOSBatteryState())
SelneRo.SDK.SetIOSClipboard('copied')
SelneRo.SDK.GetIOSClipboard()
SelneRo.SDK.GetUrlSchemeInfo()
SelneRo.SDK.CleanUrlSchemeInfo()
SelneRo.SDK.ForceToSpeaker()
SelneRo.SDK.FeedbackVibratorIOS()
SelneRo.SDK.FeedbackVibratorIOSMedium()
SelneRo.SDK.FeedbackVibratorIOSHeavy()
SelneRo.SDK.NativeIosShare('{""text"":""hi""}')
print('ios done')");

        // A device without a battery: level -1, state unknown (0).
        Assert.True(TestLua.Logged("battery -1.0 0"));
        // The calls after the battery line have no visible result, so reaching this print is what
        // shows that none of them raised.
        Assert.True(TestLua.Logged("ios done"));
    }

    [Fact]
    public void CollisionMessagesReachLuaWithTheTag()
    {
        TestLua.Reset();
        var rock = new GameObject("Rock");
        var callback = rock.AddComponent<CollisionCallBack>();
        callback.tag = "rock";
        // The frame runs after the tag is set and before the receiver table is registered.
        StandIn.RunFrame();
        TestLua.Run(Receiver);
        var collision = new Collision2D();
        var wall = new GameObject("Wall").AddComponent<Collider2D>();

        // Physics is not simulated, so the messages are sent as the engine sends them.
        Send(callback, "OnCollisionEnter2D", collision);
        Send(callback, "OnCollisionStay2D", collision);
        Send(callback, "OnCollisionExit2D", collision);
        // The trigger messages take the other object's Collider2D rather than a Collision2D.
        Send(callback, "OnTriggerEnter2D", wall);
        Send(callback, "OnTriggerStay2D", wall);
        Send(callback, "OnTriggerExit2D", wall);

        var received = Received();
        Assert.Equal(6, received.Count);
        string[] names = { "OnCollisionEnter2D", "OnCollisionStay2D", "OnCollisionExit2D", "OnTriggerEnter2D", "OnTriggerStay2D", "OnTriggerExit2D" };
        for (int i = 0; i < 6; i++)
        {
            // Each message is expected to reach Lua as physics. followed by the message name, with
            // the callback's tag in param.
            Assert.StartsWith("RecvFromSDK {\"func_name\":\"physics." + names[i] + "\",\"param\":{\"tag\":\"rock\"}} ", received[i]);
            // Neither trailing argument may print nil, so every physics message must fill both of
            // RecvFromSDK's a and b.
            Assert.DoesNotContain(" nil", received[i]);
        }
    }

    // The shop table and the IAP set-up every purchase test starts with.
    const string Shop = @"
shop = {}
function shop:OnInitialized(products) print('OnInitialized ' .. products.Length) end
function shop:OnInitializeFailed(reason) print('OnInitializeFailed ' .. tostring(reason)) end
function shop:ProcessPurchase(product) print('ProcessPurchase reached Lua') bought = product end
function shop:OnPurchaseFailed(product, reason) print('OnPurchaseFailed ' .. tostring(reason)) end
function shop:OnValidPurchase(valid, product) print('OnValidPurchase ' .. tostring(valid)) end
iap = SelneRo.IAP.New()
iap:RegisterLuaCallback(shop, shop.OnInitialized, shop.OnInitializeFailed, shop.ProcessPurchase, shop.OnPurchaseFailed, shop.OnValidPurchase)
";

    [Fact]
    public void PurchaseIsDeclinedByTheStore()
    {
        TestLua.Reset();
        TestLua.Run(Shop + @"
iap:AddProduct('gems_100')
iap:AddProduct('gems_500')
iap:AddProduct('gems_100')
iap:Init()
iap:Purchase('gems_500')");

        // gems_100 was added twice but counts once, so initialisation reports two products.
        Assert.True(TestLua.Logged("OnInitialized 2"));
        // Without LocalStore.Approving the store declines the purchase: Lua gets the failure
        // reason, and its ProcessPurchase is never called.
        Assert.True(TestLua.Logged("OnPurchaseFailed PaymentDeclined"));
        Assert.False(TestLua.Logged("ProcessPurchase reached Lua"));
    }

    [Fact]
    public void ApprovedPurchaseIsValidatedOnlyOnMobile()
    {
        TestLua.Reset();
        // Approving is static and shared by every test, so the finally block below switches it off
        // however the test ends.
        LocalStore.Approving = true;
        try
        {
            TestLua.Run(Shop + @"
iap:AddProduct('gems_100')
iap:Init()
iap:Purchase('gems_100')
iap:ConfirmPendingPurchase(bought)");
            Assert.True(TestLua.Logged("ProcessPurchase reached Lua"));
            // On the default platform an approved purchase still reports OnValidPurchase false.
            // ConfirmPendingPurchase takes the product that the shop's ProcessPurchase kept in the
            // global bought.
            Assert.True(TestLua.Logged("OnValidPurchase false"));

            TestLua.Reset();
            // With the platform set to Android, the receipt goes through validation, which logs
            // its contents and reports true.
            Application.platform = RuntimePlatform.Android;
            TestLua.Run(Shop + "iap:AddProduct('gems_100') iap:Init() iap:Purchase('gems_100')");
            Assert.True(TestLua.Logged("Receipt is valid. Contents:"));
            Assert.True(TestLua.Logged("OnValidPurchase true"));
        }
        finally
        {
            LocalStore.Approving = false;
        }
    }

    [Fact]
    public void ReceiptTheStoreDidNotApproveIsRefused()
    {
        TestLua.Reset();
        Application.platform = RuntimePlatform.Android;
        // The receipt is built here rather than issued by the store. It names the store, the
        // transaction and the product, but it is not a store receipt.
        var forged = new PurchaseEventArgs(new Product(new ProductDefinition("gems_100", ProductType.Consumable),
            "{\"Store\":\"GooglePlay\",\"TransactionID\":\"1234\",\"Payload\":\"gems_100\"}"));
        // ProcessPurchase is called directly with the made-up event, so no Purchase call comes
        // before it.
        TestLua.Run(Shop + "iap:AddProduct('gems_100') iap:Init() iap:ProcessPurchase(forged)", ("forged", forged));

        // The Lua callback runs even though validation then refuses the receipt and reports false.
        Assert.True(TestLua.Logged("ProcessPurchase reached Lua"));
        Assert.True(TestLua.Logged("Invalid receipt, not unlocking content"));
        Assert.True(TestLua.Logged("OnValidPurchase false"));
    }

    [Fact]
    public void InitWithoutProductsFails()
    {
        TestLua.Reset();
        TestLua.Run(Shop + "iap:Init()");

        // With no product added, Init reports NoProductsAvailable to OnInitializeFailed.
        Assert.True(TestLua.Logged("OnInitializeFailed NoProductsAvailable"));
    }

    [Fact]
    public void GameCenterResultsReachLua()
    {
        TestLua.Reset();
        // Social.Active is set to a Local platform so the reports and loads below have a platform
        // to answer them.
        Social.Active = new Local();
        TestLua.Run(@"
local gc = {}
function gc:AuthenticatedResult(ok) print('AuthenticatedResult ' .. tostring(ok)) end
function gc:GameCenterScoreResult(ok) print('GameCenterScoreResult ' .. tostring(ok)) end
function gc:ProgressReportedResult(ok) print('ProgressReportedResult ' .. tostring(ok)) end
function gc:LoadScoresResult(scores) print('LoadScoresResult ' .. scores.Length) end
function gc:LoadAchievementsResult(list) print('LoadAchievementsResult ' .. list.Length) end
social:RegisterLuaObj(gc)
social:ReportGameCenterScore(50, 'board')
social:Authenticate()
social:ReportGameCenterScore(120, 'board')
social:ReportGameCenterProgress('first_win', 100)
social:LoadScores('board')
social:LoadAchievements()
local user = social:GetlocalUser()
print('user ' .. tostring(user.authenticated) .. ' ' .. tostring(user.state) .. ' ' .. tostring(social.game_center_state))",
            ("social", SDK.Instance.GetComponent<SocialEx>()));

        // The score reported before Authenticate yields no result line: only one
        // GameCenterScoreResult appears, after AuthenticatedResult, and LoadScores finds one
        // score. The filter keeps only the result lines and the user line, in order.
        Assert.Equal(new[]
        {
            "AuthenticatedResult true", "GameCenterScoreResult true", "ProgressReportedResult true",
            "LoadScoresResult 1", "LoadAchievementsResult 1", "user true Online true",
        }, TestLua.Log.FindAll(line => line.Contains("Result ") || line.StartsWith("user ")));
    }

    [Fact]
    public void GooglePlayResultsReachLua()
    {
        TestLua.Reset();
        TestLua.Run(Receiver + @"
local gp = SelneRo.GooglePlayUtil.New()
gp:Init()
gp:ScoreToLeaderboard(10, 'board')
gp:GetPlayerStatistics()
gp:Login()
print('logining ' .. tostring(gp.google_play_logining) .. ' init ' .. tostring(gp.is_init_google_play))
gp:GetPlayerStatistics()
gp:SetPopupGravity(48)
gp:UnlockingAchievement('first_win', 100)
gp:IncrementingAchievement('collector', 3)
gp:ScoreToLeaderboard(300, 'board')
gp:ScoreToLeaderboard(100, 'board')
gp:ScoreToLeaderboard(200, 'board')
gp:GetLeaderboardData('board', 1, 2, 1, 3)
gp:GetNextPage(page, 2)
gp:GetLeaderboardData('other')");

        // Strips the prefix so expectations hold only the JSON and arguments. Entries 6 to 8 are
        // the three board scores, which are not checked one by one.
        var received = Received().ConvertAll(line => line.Substring("RecvFromSDK ".Length));
        string user = GooglePlayGames.PlayGamesPlatform.Instance.GetUserId();
        string row = ",\"user_{0}\":\"" + user + "\"";
        // Before Login, ScoreToLeaderboard and GetPlayerStatistics report success false. Login
        // reports the platform's user id and the OS user name, and after it the statistics and
        // achievement calls succeed.
        Assert.Equal(new[]
        {
            "{\"func_name\":\"ScoreToLeaderboard\",\"param\":{\"id\":\"board\",\"success\":false}} nil nil",
            "{\"func_name\":\"GetPlayerStatistics\",\"param\":{\"success\":false}} nil nil",
            "{\"func_name\":\"Login\",\"param\":{\"success\":true,\"id\":\"" + user + "\",\"name\":\"" + System.Environment.UserName + "\"}} nil nil",
            "{\"func_name\":\"GetPlayerStatistics\",\"param\":{\"success\":true,\"number_of_sessions\":1,\"days_since_last_played\":0}} nil nil",
            "{\"func_name\":\"UnlockingAchievement\",\"param\":{\"id\":\"first_win\",\"success\":true}} nil nil",
            "{\"func_name\":\"IncrementingAchievement\",\"param\":{\"id\":\"collector\",\"success\":true}} nil nil",
        }, received.GetRange(0, 6));
        // Right after Login, the logging-in flag is already cleared and the platform counts as
        // initialised.
        Assert.True(TestLua.Logged("logining false init true"));
        Assert.Equal(GooglePlayGames.BasicApi.Gravity.TOP, GooglePlayGames.PlayGamesPlatform.Instance.popupGravity);
        // Two rows of three, then the page token; the next page holds the last row and no token.
        Assert.Equal("{\"func_name\":\"GetLeaderboardData\",\"param\":{\"id\":\"board\",\"valid\":true,\"count\":3,\"score_1\":300"
            + string.Format(row, 1) + ",\"score_2\":200" + string.Format(row, 2) + "}} GooglePlayGames.BasicApi.ScorePageToken nil", received[9]);
        // The receiver stored GetLeaderboardData's page token, its a, in the global page, and
        // GetNextPage(page, 2) fetches the rest. Scores sent as 300, 100, 200 are ranked 300 and
        // 200 on the first page, then 100 as row 3 with no token left.
        Assert.Equal("{\"func_name\":\"GetNextPage\",\"param\":{\"id\":\"board\",\"valid\":true,\"count\":3,\"score_3\":100"
            + string.Format(row, 3) + "}} nil nil", received[10]);
        // A board with no scores still answers valid, with count 0 and no page token.
        Assert.Equal("{\"func_name\":\"GetLeaderboardData\",\"param\":{\"id\":\"other\",\"valid\":true,\"count\":0}} nil nil", received[11]);
    }
}
