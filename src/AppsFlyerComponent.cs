/*
 * Sets up the AppsFlyer SDK for one player: the key, the player id as customer id, debug logging
 * in dev mode, and the app's bundle identifier.
 */
using UnityEngine;

public class AppsFlyerComponent : MonoBehaviour {
    private const string APPSFLYER_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";

    public void Init (bool devMode, string playerId) {

        AppsFlyer.setAppsFlyerKey (APPSFLYER_DEV_KEY);

        AppsFlyer.setCustomerUserID (playerId);

        if (devMode) {
            AppsFlyer.setIsDebug (true);
        }
        AppsFlyer.setAppID (Application.identifier);

        AppsFlyer.init (APPSFLYER_DEV_KEY, "AppsFlyerTrackerCallbacks");
    }
}
