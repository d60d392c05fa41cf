// Stand-in for the AppsFlyer Unity plug-in (AppsFlyer, AppsFlyerTrackerCallbacks): keeps its settings and records each tracked event.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class AppsFlyer
{
    public static string devKey { get; private set; }
    public static string appId { get; private set; }
    public static bool collectIMEI { get; private set; }
    public static bool collectAndroidID { get; private set; }
    public static string callbackObject { get; private set; }

    /// <summary>Every tracked event, in order: its name and values.</summary>
    public static readonly List<KeyValuePair<string, Dictionary<string, string>>> trackedEvents = new List<KeyValuePair<string, Dictionary<string, string>>>();

    private static string appsFlyerId;

    public static void setAppsFlyerKey(string key)
    {
        devKey = key;
    }

    public static void setAppID(string id)
    {
        appId = id;
    }

    /// <summary>Starts tracking and makes this install's AppsFlyer id.</summary>
    public static void init(string key, string callbackObjectName)
    {
        devKey = key;
        callbackObject = callbackObjectName;
        appsFlyerId = DateTime.UtcNow.Ticks + "-" + Guid.NewGuid().ToString("N");
    }

    /// <summary>Conversion data go to the callback object; an install made here has none to send.</summary>
    public static void loadConversionData(string callbackObjectName)
    {
        callbackObject = callbackObjectName;
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
        trackedEvents.Add(new KeyValuePair<string, Dictionary<string, string>>(eventName, eventValues));
    }

    public static string getAppsFlyerId()
    {
        return appsFlyerId;
    }

    public static void setCollectIMEI(bool collect)
    {
        collectIMEI = collect;
    }

    public static void setCollectAndroidID(bool collect)
    {
        collectAndroidID = collect;
    }
}

/// <summary>The object AppsFlyer sends its callbacks to by name.</summary>
public class AppsFlyerTrackerCallbacks : MonoBehaviour
{
}
