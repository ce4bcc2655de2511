/*
 * Shows a spell that is waiting to take effect: its icon plus a radial fill that runs from empty
 * to full over the spell's delay. When the tween is killed, including DOTween's default kill after
 * completion, the fill is reset and the object destroys itself. InitDependencies must come before
 * Init, which uses the helper to set the icon.
 */
using DG.Tweening;
using snake.gameconfig.spells;
using snake.model.events;
using UnityEngine;
using UnityEngine.UI;

public class DeployingSpell : MonoBehaviour {

    private UIHelper uiHelper;
    [SerializeField]
    private Image icon;
    [SerializeField]
    private Image progress;

    public void InitDependencies(UIHelper uiHelper) {
        this.uiHelper = uiHelper;
    }

    public void Init(BattleModel battleModel, SpellTemplate spellTemplate, int delayTicks) {
        uiHelper.SetSpellIcon(spellTemplate, icon);

        DeploySpell(battleModel, delayTicks);
    }

    private void DeploySpell(BattleModel battleModel, int delayTicks) {
        // Converts ticks to seconds; for example 30 ticks at a 50 ms interval gives 1500 / 1000 =
        // 1.5 seconds.
        float duration = delayTicks * battleModel.tickConstants.tickIntervalMs / 1000f;
        float origin = 0f, destination = 1f;

        progress.fillAmount = origin;
        DOTween.To(() => {
            return progress.fillAmount;
        }, newValue => {
            progress.fillAmount = newValue;
        }, destination, duration)
            .OnKill(() => {
                progress.fillAmount = origin;
                Destroy(gameObject);
            });
    }
}
