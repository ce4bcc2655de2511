/*
 * Ends active spells when their caster's snake dies and enqueues the view events that show or hide
 * a spell's cast area on a hero. The cast-area methods only enqueue add and remove events and
 * change no battle state.
 */
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using snake.model.spells;
using System.Collections.Generic;

public class SpellService {
    private BattleConfigHandler battleConfigHandler;

    public SpellService(BattleConfigHandler battleConfigHandler) {
        this.battleConfigHandler = battleConfigHandler;
    }

    #region endBattle
    /// <summary>
    /// Builds a new list in the original order, keeping every spell cast by other snakes plus this
    /// snake's spells whose ShouldRemoveSpellOnOwnerKilled is false. It then replaces
    /// progress.activeSpells, so anything holding the old list still sees the old contents.
    /// </summary>
    public void EndKilledSnakeSpells(BattleProcessContext battleProcessContext, SnakeTO snakeTO) {
        List<SpellTO> activeSpells = new List<SpellTO>();
        for (int i = 0; i < battleProcessContext.progress.activeSpells.Count; i++) {
            SpellTO activeSpell = battleProcessContext.progress.activeSpells[i];

            if (activeSpell.spellCasterSnakeId != snakeTO.snakeId) {
                //dont care if its a different snake
                activeSpells.Add(activeSpell);
                continue;
            }
            if (!activeSpell.ShouldRemoveSpellOnOwnerKilled(battleProcessContext)) {
                activeSpells.Add(activeSpell);
                continue;
            }
            //don't add to the list to end it
        }
        battleProcessContext.progress.activeSpells = activeSpells;
    }
    #endregion

    #region CastArea
    public void AddSpellCastArea(HeroTO heroTO, SpellTemplate spellTemplate, Queue<ActionEvent> actionEvents, string castAreaViewPrefab) {
        // Both sizes use integer division by 1000, so 3500 becomes 3 and anything below 1000
        // becomes 0.
        int width = spellTemplate.affectAreaWidth / 1000;
        int height = spellTemplate.affectAreaHeight / 1000;
        actionEvents.Enqueue(new AddSpellViewToHero(castAreaViewPrefab, spellTemplate.id, heroTO.heroId, heroTO.mappedPlayerId, width, height, Direction.North));

    }

    public void RemoveSpellCastArea(int heroId, string spellTemplateId, Queue<ActionEvent> actionEvents) {
        actionEvents.Enqueue(new RemoveSpellViewFromHero(heroId, spellTemplateId));
    }
    #endregion
}
