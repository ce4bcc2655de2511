/*
 * Shows a countdown and then an end message through the battle HUD's message displayer, using one
 * coroutine that each start or stop call cancels first. StartTimeUpCountDown counts down from
 * three and then stays open. StartMatchOver flags the HUD, shows the match-over text at once,
 * waits, then closes and opens the result dialog.
 */
using System.Collections;
using UnityEngine;

public class MatchOverTransitionDialog : BattleUIDialog {
    private BattleHud battleHud;
    private BattleView battleView;
    private BattleUIService battleUIService;
    private BattleTimeMultiplier battleTimeMultiplier;
    private LocalisationRepository localisationRepository;
    private Coroutine timerRoutine;

    [SerializeField]
    private float timeUpDisplayTime = 2f;

    public override void InitDependencies(BattleContext battleContext) {
        battleHud = battleContext.battleHud;
        battleView = battleContext.battleView;
        battleUIService = battleContext.battleUIService;
        battleTimeMultiplier = battleContext.battleTimeMultiplier;
        localisationRepository = battleContext.globalContext.localisationRepository;
    }

    public void StartMatchOver() {
        // Cancels a running countdown so two coroutines never write to the displayer at once.
        if (timerRoutine != null) {
            StopCoroutine(timerRoutine);
            timerRoutine = null;
        }

        battleHud.showingMatchOverDialog = true;

        // Zero makes the loop run once, showing the end message with no wait.
        int secondsToCount = 0;

        timerRoutine = StartCoroutine(TimeUpRoutine(secondsToCount, battleTimeMultiplier, localisationRepository.GetTranslation("MatchOver_TimeUpDialog"), true));
    }

    public void StartTimeUpCountDown() {
        if (timerRoutine != null) {
            StopCoroutine(timerRoutine);
            timerRoutine = null;
        }

        int secondsToCount = 3;

        timerRoutine = StartCoroutine(TimeUpRoutine(secondsToCount, battleTimeMultiplier, localisationRepository.GetTranslation("TimeUp_TimeUpDialog"), false));
    }

    public void StopTimeUpCountDown() {
        if(timerRoutine != null) {
            StopCoroutine(timerRoutine);
            timerRoutine = null;
            // The message is hidden only if a countdown was running, but the dialog closes either
            // way.
            battleHud.messageDisplayer.HideMessage();
        }
        
        Close();
    }

    private void SwitchToBattleResult() {
        Close();
        battleUIService.ShowResultDialog();
    }

    private IEnumerator TimeUpRoutine(int secondsToCount, BattleTimeMultiplier battleTimeMultiplier, string endMessage, bool showBattleResultAfter) {

        // Inclusive down to zero: for 3 it shows "3", "2", "1", then endMessage.
        for (int counter = secondsToCount; counter >= 0; counter--) {
            //ShowTimeMessage
            if (counter > 0) {
                battleHud.messageDisplayer.ShowMessage(counter.ToString(), 3f);
            }
            else {
                battleHud.messageDisplayer.ShowMessage(endMessage, 3f);
            }

            float waitTime = 1f * battleTimeMultiplier.GetTimeMultiplier();
            // There is no wait after the final message, and a multiplier of zero or less skips
            // every wait.
            if (waitTime > 0 && counter > 0) {
                yield return new WaitForSeconds(waitTime);
            }
        }
        if (showBattleResultAfter) {
            yield return new WaitForSeconds(timeUpDisplayTime);

            SwitchToBattleResult();
        }
    }


    public override string GetDialogID() {
        return "MatchOverTransitionDialog";
    }

    public override bool IsCloseByDestroy() {
        return true;
    }
}
