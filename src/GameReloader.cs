/*
 * Handles the events that stop normal play: server maintenance, an optional or mandatory app
 * update, and a general reload. The maintenance and reload paths close the UI, set the local
 * player's player and playerId to null, and then call Reloading, which starts a fresh login
 * sequence. The reloading and displayingUnderMaintenance flags stop repeated calls from stacking
 * popups or reloads while one is pending.
 */
using System;

public class GameReloader
{
    private GlobalContext globalContext;
    private bool reloading;
    private bool displayingUnderMaintenance;
    private EnvBuildConfig buildConfig;
    public GameReloader(GlobalContext globalContext)
    {
        this.globalContext = globalContext;
        this.buildConfig = globalContext.buildConfig;
    }

    public void UnderMaintenance()
    {
        // Maintenance notices that arrive while the popup is showing are ignored.
        if (!displayingUnderMaintenance)
        {
            displayingUnderMaintenance = true;
            var rootUI = globalContext.GetRootUI();
            rootUI.CloseAll();
            UserProfile player = globalContext.GetLocalPlayer();
            // Player data is cleared at once, before the user answers the popup.
            player.player = null;
            player.playerId = null;
            var localisation = globalContext.localisationRepository;
            string body = localisation.GetTranslation("Message_MaintenanceDialog");
            string title = localisation.GetTranslation("Title_MaintenanceDialog");
            string ok = localisation.GetTranslation("OK_MaintenanceDialog");
            var popup = new MNPopup(title, body);
            // OK and dismissing both clear the flag and reload, so every way out of this popup
            // leads to a reload.
            popup.AddAction(ok, () =>
            {
                displayingUnderMaintenance = false;
                Reloading(player);
            });
            popup.AddDismissListener(() =>
            {
                displayingUnderMaintenance = false;
                Reloading(player);
            });
            popup.Show();
        }
    }

    /// <summary>
    /// Optional update: the player stays loaded. OK opens the store page, using the Apple link on
    /// iPhone and the Android link elsewhere, then reloads; Cancel and dismissing do nothing.
    /// </summary>
    public void NewVersionPopup(gateway.proto.VersionInfoTO version)
    {
        var player = globalContext.GetLocalPlayer();
        Action upgrade = () =>
        {
            UnityEngine.Application.OpenURL(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer ? version.appleUpgradeUrl : version.androidUpgradeUrl);
            Reloading(player);
        };
        var body = globalContext.localisationRepository.GetTranslation("Message_ForceUpgradeDialog");
        // The translated message is a format string that receives latestVersion as argument 0.
        body = string.Format(body, version.latestVersion);
        var popup = new MNPopup(globalContext.localisationRepository.GetTranslation("Title_ForceUpgradeDialog"), body);
        popup.AddAction(globalContext.localisationRepository.GetTranslation("OK_ForceUpgradeDialog"), () => upgrade());
        popup.AddAction(globalContext.localisationRepository.GetTranslation("Cancel_ForceUpgradeDialog"), () => { });
        popup.AddDismissListener(() => { });
        popup.Show();
    }

    /// <summary>
    /// Mandatory update: the UI is closed and the player cleared, and both OK and dismissing only
    /// open the store page; nothing here calls Reloading.
    /// </summary>
    public void ForceUpgrade(gateway.proto.VersionInfoTO version)
    {
        var rootUI = globalContext.GetRootUI();
        rootUI.CloseAll();
        var player = globalContext.GetLocalPlayer();
        player.player = null;
        player.playerId = null;
        Action forceUpgrade = () =>
        {
            UnityEngine.Application.OpenURL(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.IPhonePlayer ? version.appleUpgradeUrl : version.androidUpgradeUrl);
        };
        var body = globalContext.localisationRepository.GetTranslation("Message_ForceUpgradeDialog");
        body = string.Format(body, version.latestVersion);
        var popup = new MNPopup(globalContext.localisationRepository.GetTranslation("Title_ForceUpgradeDialog"), body);
        popup.AddAction(globalContext.localisationRepository.GetTranslation("OK_ForceUpgradeDialog"), () => forceUpgrade());
        popup.AddDismissListener(() => forceUpgrade());
        popup.Show();
    }

    public void ReloadGame(string message, bool closeAllDialogs)
    {
        // The flag stays set until Reloading runs, so a call made while the confirmation popup is
        // waiting is ignored.
        if (!reloading)
        {
            reloading = true;
            // With a message, the reload waits for OK on a confirmation popup; with null, it
            // happens at once.
            if (message != null)
            {
                var title = globalContext.localisationRepository.GetTranslation("Title_ReloadGame");
                var confirmationPopup = globalContext.GetRootUI().ShowConfirmationPopup();
                confirmationPopup.InitOKMessage(title, message, () =>
                {
                    TriggerReloadGame(closeAllDialogs);
                }, globalContext.localisationRepository.GetTranslation("OK_ReloadGame"));
            }
            else
            {
                TriggerReloadGame(closeAllDialogs);
            }
        }
    }

    void TriggerReloadGame(bool closeAllDialogs)
    {
        var player = globalContext.GetLocalPlayer();
        var rootUI = globalContext.GetRootUI();
        // With false, open dialogs stay, but the battle session is ended either way.
        if (closeAllDialogs)
        {
            rootUI.CloseAll();
        }
        // A battle under way (its HUDs closed) is left: it would go on ticking on the player dropped here.
        globalContext.GetGameContainer().EndCurrentBattleSession(true);
        player.player = null;
        player.playerId = null;
        Reloading(player);
    }

    /// <summary>
    /// Chooses the login path. A dev build whose stored username is exactly "mock" logs in offline
    /// through MockLoginSequence. Every other case, including no stored name, goes online and
    /// reloads the player through NetLoginSequence. The reloading flag is cleared as soon as the
    /// sequence call returns.
    /// </summary>
    private void Reloading(UserProfile localPlayer)
    {
        if (buildConfig.devMode)
        {
            string username = UnityEngine.PlayerPrefs.GetString("username");
            if (username != "mock")
            {
                localPlayer.isOnline = true;
                NetLoginSequence netLoginSequence = new NetLoginSequence();
                netLoginSequence.InitDependencies(globalContext);
                netLoginSequence.ReloadPlayer(null);
                this.reloading = false;
            }
            else
            {
                localPlayer.isOnline = false;
                MockLoginSequence mockLoginSequence = new MockLoginSequence();
                mockLoginSequence.InitDependencies(globalContext);
                mockLoginSequence.Login(username);
                this.reloading = false;
            }
        }
        else
        {
            localPlayer.isOnline = true;
            NetLoginSequence netLoginSequence = new NetLoginSequence();
            netLoginSequence.InitDependencies(globalContext);
            netLoginSequence.ReloadPlayer(null);
            this.reloading = false;
        }
    }
}
