/*
 * Fills one kill-notice bar with localised, truncated names and drives an animator bool to show
 * and hide it. The bar is anchored on the left when the victim is the local player or an ally, and
 * on the right otherwise. ShowSnakeKilled starts a timer coroutine whose handle doubles as the
 * visibility flag. Disappear, called by that timer or from outside, clears the handle.
 * InitDependencies must run before ShowSnakeKilled, since it supplies the battle model,
 * localisation and colour setters.
 */
using System.Collections;
using UnityEngine;

public class KillReporter : MonoBehaviour
{
    [SerializeField]
    private GameObject allyAttackBg;

    [SerializeField]
    private GameObject enemyAttackBg;

    [SerializeField]
    private TMPro.TextMeshProUGUI attackerText;

    [SerializeField]
    private TMPro.TextMeshProUGUI defeatedPlayerText;

    [SerializeField]
    private TeamColorSetter defeatedTeamColorSetter;

    [SerializeField]
    private TeamColorSetter attackingTeamColorSetter;

    [SerializeField]
    private Animator animator;

    private BattleContext battleContext;
    private BattleView battleView;

    private UIHelper uiHelper;
    private LocalisationRepository localisationRepository;
    private GameConfigHandler gameConfigHandler;

    /// <summary>
    /// A 14-character name is cut to its first 10 characters.
    /// </summary>
    private const int maxPlayerNameLength = 10;

    /// <summary>
    /// Seconds a notice stays before DisappearAfterDelay hides it.
    /// </summary>
    public float timeToShow = 1.0f;

    private RectTransform thisTransform;

    private Coroutine waitingToDisappearRoutine;

    public bool isVisible
    {
        get
        {
            // Visible means a hide is still pending, not that the animator has finished.
            return this.waitingToDisappearRoutine != null;
        }
    }

    private void Awake()
    {
        this.thisTransform = this.GetComponent<RectTransform>();
    }

    public void InitDependencies(BattleContext battleContext)
    {
        this.battleContext = battleContext;
        this.battleView = battleContext.battleView;
        this.uiHelper = battleContext.globalContext.uiHelper;
        this.localisationRepository = battleContext.globalContext.localisationRepository;
        this.gameConfigHandler = battleContext.globalContext.gameConfigHandler;
        this.defeatedTeamColorSetter.InitDependencies(battleContext.battleModel, battleContext.battleRepositoryFactory.battleInitSettingsHelper);
        this.attackingTeamColorSetter.InitDependencies(battleContext.battleModel, battleContext.battleRepositoryFactory.battleInitSettingsHelper);
    }

    public void ShowSnakeKilled(int attackingPlayerMappedId, int killedPlayerMappedId)
    {
        var attackingPlayer = battleContext.battleModel.battle.initSettings.GetPlayer(attackingPlayerMappedId);
        var killedPlayer = battleContext.battleModel.battle.initSettings.GetPlayer(killedPlayerMappedId);
        // A missing or unnamed victim leaves the bar untouched and starts no timer, so isVisible
        // stays false.
        if (killedPlayer == null || string.IsNullOrEmpty(killedPlayer.playerName))
            return;
        // Both translations serve as format strings with the player name as argument zero.
        string isDefeatedText = localisationRepository.GetTranslation("IsDefeated_KillReporter");
        string killRelationText = this.localisationRepository.GetTranslation("KilledBy_KillReporter");
        string killedPlayerName = killedPlayer.playerName.Substring(0, Mathf.Min(maxPlayerNameLength, killedPlayer.playerName.Length));
        this.defeatedPlayerText.text = string.Format(isDefeatedText, killedPlayerName);
        // An empty attacker name is still shown; only a missing attacker or a null name hides the
        // attacker line.
        if (attackingPlayer != null && attackingPlayer.playerName != null)
        {
            string attackingPlayerName = attackingPlayer.playerName.Substring(0, Mathf.Min(maxPlayerNameLength, attackingPlayer.playerName.Length));
            this.attackerText.text = string.Format(killRelationText, attackingPlayerName);
            this.attackerText.gameObject.SetActive(true);
        }
        else
        {
            this.attackerText.gameObject.SetActive(false);
        }

        // The team colour setters get opposite flags, so the victim and the attacker are coloured
        // as different sides.
        if (this.battleContext.battleRepositoryFactory.battleInitSettingsHelper.IsLocalPlayerOrAlly(this.battleContext.battleModel, killedPlayerMappedId))
        {
            this.PlaceKilledInfoOn(true);
            this.defeatedTeamColorSetter.SetColors(true);
            this.attackingTeamColorSetter.SetColors(false);
        }
        else
        {
            this.PlaceKilledInfoOn(false);
            this.defeatedTeamColorSetter.SetColors(false);
            this.attackingTeamColorSetter.SetColors(true);
        }
        this.animator.SetBool("visible", true);
        this.waitingToDisappearRoutine = this.StartCoroutine(this.DisappearAfterDelay());
    }

    private void PlaceKilledInfoOn(bool isLeft)
    {
        this.enemyAttackBg.SetActive(!isLeft);
        this.allyAttackBg.SetActive(isLeft);

        // Putting the pivot and both x anchors at 0 or 1 pins the bar to the left or right edge of
        // its parent while leaving its vertical layout as it was.
        float anchorPos = isLeft ? 0f : 1f;
        this.thisTransform.pivot = new Vector2(anchorPos, this.thisTransform.pivot.y);
        this.thisTransform.anchorMin = new Vector2(anchorPos, this.thisTransform.anchorMin.y);
        this.thisTransform.anchorMax = new Vector2(anchorPos, this.thisTransform.anchorMax.y);
    }

    public void Disappear()
    {
        this.animator.SetBool("visible", false);
        // Clearing the handle frees this bar for the display queue; the timer coroutine itself is
        // not stopped here.
        this.waitingToDisappearRoutine = null;
    }

    private IEnumerator DisappearAfterDelay()
    {
        yield return new WaitForSeconds(this.timeToShow);
        this.Disappear();
    }
}
