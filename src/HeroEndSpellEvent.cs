/*
 * Plays the end-spell animation on the hero that holds a given spell in a player's snake. The
 * snake is found by mapped player id, and the first hero whose spell template id equals spellId is
 * used. Unlike HeroCastSpellEvent, every path here reaches DoNext.
 */
using snake.model;

public class HeroEndSpellEvent : ActionEvent
{
    private string spellId;
    private int mappedPlayerId;

    public HeroEndSpellEvent(string spellId, int mappedPlayerId)
    {
        this.spellId = spellId;
        this.mappedPlayerId = mappedPlayerId;
    }

    public override void DoView()
    {
        int heroId = -1;
        bool doesExist = false;
        SnakeTO snakeTO = this.battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(this.mappedPlayerId);
        // No snake, or no matching hero, skips the animation and moves to the next event.
        if (snakeTO == null)
        {
            this.DoNext();
            return;
        }

        // The loop condition and the break both stop at the first match, so a later hero with the
        // same spell is ignored.
        for (int i = 0; i < snakeTO.heroes.Count && !doesExist; i++)
        {
            var hero = snakeTO.heroes[i];
            if (this.spellId == hero.spellTemplateId)
            {
                heroId = hero.heroId;
                doesExist = true;
                break;
            }
        }

        if (doesExist)
        {
            HeroPlayEndSpellAnimation(heroId);
        }
        else
        {
            this.DoNext();
        }
    }

    private void HeroPlayEndSpellAnimation(int heroId)
    {
        // A missing hero view skips the animation, but DoNext is still called.
        var hero3DView = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, heroId);
        if (hero3DView != null)
        {
            hero3DView.EndSpell();
        }

        this.DoNext();
    }
}
