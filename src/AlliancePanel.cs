/*
 * Shows the player's alliance screen inside a dialog: it either locks the screen until a set map
 * level is cleared or switches between three tabs, Find, Create/Update and My Alliance. InitPanel
 * loads the local player and the localisation source, and every later method reads them, so it
 * must run first. UpdateAllianceTabs works out from the player's alliance state which tabs are
 * visible and which one opens, and it is also passed as the refresh callback to the content
 * panels. Each tab's content is built from a prefab the first time it opens and is then kept, so
 * later tab switches only show or hide it.
 */
using System;
using snake.game.model;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class AlliancePanel : UIDialogCanvasPanel
{
    /// <summary>
    /// Set in InitPanel; UpdateAllianceTabs and InitPanel read tab labels from it.
    /// </summary>
    private LocalisationRepository localisationRepository;

    [Header("Locking/unlocking Alliance")] [SerializeField]
    private GameObject contentPanel;
    [SerializeField] private GameObject lockPadPanel;
    [SerializeField] private TextMeshProUGUI unlockNoteText;

    [Header("Tab prefabs")] 
    [SerializeField] private GameObject findAlliancePrefab;
    [SerializeField] private GameObject myAlliancePrefab;
    [SerializeField] private GameObject createAlliancePrefab;

    [Header("Tabs")] [SerializeField] private ToggleButtonGroup tabGroup;
    [SerializeField] private ToggleButton btnFindAlliance;
    [SerializeField] private ToggleButton btnMyAlliance;
    [SerializeField] private ToggleButton btnCreateAlliance;

    private MonoBehaviour[] contentPanelGroup;

    /// <summary>
    /// The three content panels start null and are created on demand; a null check on each one
    /// means "not built yet".
    /// </summary>
    private FindAllianceContentPanel findAllianceContentPanel;
    private MyAllianceContentPanel myAllianceContentPanel;
    private CreateAllianceContentPanel createAllianceContentPanel;
    /// <summary>
    /// Cached in InitPanel and read again on each call, so alliance or role changes on the profile
    /// show up at the next UpdateAllianceTabs.
    /// </summary>
    private UserProfile localPlayer;
    protected override void InitPanel()
    {
        localPlayer = globalContext.GetLocalPlayer();
        localisationRepository = globalContext.localisationRepository;
        
        // The screen unlocks once the player's map tokens hold the token named in the tutorial
        // config; until then the tab UI is not wired up at all.
        if (!localPlayer.player.battleProgress.mapTokens.Contains(globalContext.gameConfigHandler.config.root
                .tutorialConfig.unlockAllianceByMapLevel))
        {
            tabGroup.gameObject.SetActive(false);
            lockPadPanel.gameObject.SetActive(true);
            string mapName = localisationRepository.GetMapLevelName(globalContext.gameConfigHandler.config.root
                .tutorialConfig.unlockAllianceByMapLevel);
            // The lock note always names the first entry of the difficulty list, upper-cased, next
            // to the map name.
            string difficultyString = localisationRepository.GetTranslation(UILabelConstants.Difficulties[0]).ToUpper();
            unlockNoteText.SetText(
                string.Format(
                    localisationRepository.GetTranslation("Alliance_PVP_Unlock_Note"),
                    mapName, difficultyString));
        }
        else
        {
            // Tab indexes 0, 1 and 2 are labelled Find, Create and My, but OnTabClicked matches
            // the clicked button by reference, not by index.
            tabGroup.onMemberChanged.AddListener(OnTabClicked);

            tabGroup.GetToggleButtonByIndex(0).SetAllLabels(localisationRepository.GetTranslation("FindAlliance_AlliancePanel"));
            tabGroup.GetToggleButtonByIndex(1).SetAllLabels(localisationRepository.GetTranslation("CreateAlliance_AlliancePanel"));
            tabGroup.GetToggleButtonByIndex(2).SetAllLabels(localisationRepository.GetTranslation("MyAlliance_AlliancePanel"));
            UpdateAllianceTabs();
        }
    }

    /// <summary>
    /// True only for a confirmed member whose role is Owner or Lord; a pending join request counts
    /// as not being in an alliance.
    /// </summary>
    private bool CanEditAlliance()
    {
        bool isInAlliance = localPlayer.player.playerAlliance != null &&
                            localPlayer.player.coreInfo.pendingJoinAllianceNotificationId == null;
        return isInAlliance &&
               (localPlayer.player.coreInfo.allianceRole == AllianceRole.Owner ||
                localPlayer.player.coreInfo.allianceRole == AllianceRole.Lord);
    }
    
    
    /// <summary>
    /// Example: a plain member gets My shown and Create hidden; an Owner gets My shown and Create
    /// relabelled "Update"; a player with no alliance gets Create labelled "Create" and My hidden.
    /// </summary>
    public void UpdateAllianceTabs()
    {
        bool isInAlliance = localPlayer.player.playerAlliance != null && 
 localPlayer.player.coreInfo.pendingJoinAllianceNotificationId == null;
        
        btnMyAlliance.gameObject.SetActive(isInAlliance);
        if (isInAlliance)
        {
            if (CanEditAlliance())
            {
                btnCreateAlliance.gameObject.SetActive(true);
                btnCreateAlliance.SetAllLabels(localisationRepository.GetTranslation("UpdateAlliance_AlliancePanel"));
            }
            else
            {
                btnCreateAlliance.gameObject.SetActive(false);
            }
        }
        else
        {
            btnCreateAlliance.gameObject.SetActive(true);
            btnCreateAlliance.SetAllLabels(localisationRepository.GetTranslation("CreateAlliance_AlliancePanel"));
        }

        //Clean all panels first
        if (myAllianceContentPanel != null)
        {
            myAllianceContentPanel.gameObject.SetActive(false);
        }

        if (findAllianceContentPanel != null)
        {
            findAllianceContentPanel.gameObject.SetActive(false);
        }

        if (createAllianceContentPanel != null)
        {
            createAllianceContentPanel.gameObject.SetActive(false);
        }

        // Members land on My Alliance and everyone else on Find; the group is told about the
        // chosen button so its selection state matches the content that is shown.
        if (isInAlliance)
        {
            OnMyAlliance();
            btnMyAlliance.Set(true, false);
            tabGroup.NotifyToggleOn(btnMyAlliance);
        }
        else
        {
            OnFindAlliance();
            btnFindAlliance.Set(true, false);
            tabGroup.NotifyToggleOn(btnFindAlliance);
        }
    }
    
    private void OnTabClicked(int tabIndex)
    {
        // An index out of range, or a button that matches none of the three serialized ones, is
        // ignored.
        if (tabIndex >= 0 && tabIndex < tabGroup.toggleCount)
        {
            ToggleButton selectedButton = tabGroup.GetToggleButtonByIndex(tabIndex);
            if (selectedButton == btnFindAlliance)
            {
                OnFindAlliance();
            }
            else
            {
                if (selectedButton == btnCreateAlliance)
                {
                    OnCreateAlliance();
                }
                else
                {
                    if (selectedButton == btnMyAlliance)
                    {
                        OnMyAlliance();
                    }
                }
            }
        }
    }

    private void OnFindAlliance()
    {
        if (findAllianceContentPanel == null)
        {
            findAllianceContentPanel = Instantiate(findAlliancePrefab).GetComponent<FindAllianceContentPanel>();
            // Passing false keeps the prefab's local layout relative to contentPanel rather than
            // its world position.
            findAllianceContentPanel.transform.SetParent(contentPanel.transform, false);
            findAllianceContentPanel.InitDependencies(globalContext);
            findAllianceContentPanel.openTabButton = btnFindAlliance;
            // Find is initialised only once, when it is built, with UpdateAllianceTabs as its
            // callback.
            findAllianceContentPanel.Init(UpdateAllianceTabs);
        }

        if (!findAllianceContentPanel.gameObject.activeSelf)
        {
            btnFindAlliance.isOn = true;
            findAllianceContentPanel.gameObject.SetActive(true);
        }
    }

    private void OnCreateAlliance()
    {
        if (createAllianceContentPanel == null)
        {
            createAllianceContentPanel = Instantiate(createAlliancePrefab).GetComponent<CreateAllianceContentPanel>();
            createAllianceContentPanel.transform.SetParent(contentPanel.transform, false);
            createAllianceContentPanel.InitDependencies(globalContext);
            createAllianceContentPanel.openTabButton = btnCreateAlliance;
        }

        if (!createAllianceContentPanel.gameObject.activeSelf)
        {
            btnCreateAlliance.isOn = true;
            createAllianceContentPanel.gameObject.SetActive(true);
        }
        
        // Unlike Find, Create is initialised on every open, so it switches between editing the
        // current alliance and creating a new one as the player's role changes.
        if (CanEditAlliance())
        {
            createAllianceContentPanel.InitUpdateAlliance(localPlayer.player.playerAlliance, OnNewAllianceCreated);
        }
        else
        {
            createAllianceContentPanel.Init(OnNewAllianceCreated);
        }
    }

    /// <summary>
    /// Rebuilds tab visibility from the player's new state, then brings My Alliance to the front.
    /// </summary>
    private void OnNewAllianceCreated()
    {
        UpdateAllianceTabs();
        OnMyAlliance();
    }
    
    private void OnMyAlliance()
    {
        if (myAllianceContentPanel == null)
        {
            myAllianceContentPanel = Instantiate(myAlliancePrefab).GetComponent<MyAllianceContentPanel>();
            myAllianceContentPanel.transform.SetParent(contentPanel.transform, false);
            myAllianceContentPanel.InitDependencies(globalContext);
            myAllianceContentPanel.openTabButton = btnMyAlliance;
        }


        if (!myAllianceContentPanel.gameObject.activeSelf)
        {
            btnMyAlliance.isOn = true;
            myAllianceContentPanel.gameObject.SetActive(true);
        }
        // Init runs on every open, not only when the panel is built, so its content is refreshed
        // each time the tab is shown.
        myAllianceContentPanel.Init(UpdateAllianceTabs);
            
    }

    /// <summary>
    /// Runs every frame, and the alliance view refreshes only while MainDialog shows its Clan panel
    /// and the My Alliance content is active.
    /// </summary>
    protected override void Update()
    {
        GameObject mainDialogObject = globalContext.GetRootUI().GetDialog("MainDialog");
        if (mainDialogObject != null && myAllianceContentPanel != null)
        {
            MainDialog mainDialog = mainDialogObject.GetComponent<MainDialog>();
            if (mainDialog.GetCurrentlySelectedPanel() == MainDialog.PanelType.Clan &&
                myAllianceContentPanel.gameObject.activeSelf)
            {
                myAllianceContentPanel.UpdateAlliance();
            }
        }
    }

    /// <summary>
    /// Passes the enabled state on to whichever content panels have been built; panels not yet
    /// built pick up no state here.
    /// </summary>
    public override void SetEnabled(bool isEnabled)
    {
        base.SetEnabled(isEnabled);
        if (findAllianceContentPanel != null)
        {
            findAllianceContentPanel.enabled = isEnabled;
        }
        
        if (createAllianceContentPanel != null)
        {
            createAllianceContentPanel.enabled = isEnabled;
        }

        // Unity's bool conversion on the component is false both for null and for a destroyed
        // object.
        if (myAllianceContentPanel)
        {
            myAllianceContentPanel.enabled = isEnabled;
        }
    }
}
