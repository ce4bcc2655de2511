// Stand-in for the AppsFlyer Unity plugin (the static AppsFlyer class of the old API). It keeps
// the settings it is given and sends nothing: no install or event is ever tracked.
using System.Collections.Generic;

public static class AppsFlyer
{
    private static string devKey;
    private static string customerUserId;
    private static bool isDebug;
    private static string appId;

    public static void setAppsFlyerKey(string key)
    {
        devKey = key;
    }

    public static void setCustomerUserID(string id)
    {
        customerUserId = id;
    }

    public static void setIsDebug(bool shouldEnable)
    {
        isDebug = shouldEnable;
    }

    public static void setAppID(string id)
    {
        appId = id;
    }

    public static void init(string key, string callbackObject)
    {
        devKey = key;
    }

    public static void trackRichEvent(string eventName, Dictionary<string, string> eventValues)
    {
    }
}
