/*
 * Plays the cast-spell animation on the first hero in the snake whose spell template id matches
 * spellId. With a null snake or no matching hero it returns without calling DoNext. DoNext is
 * reached only through HeroPlayCastSpellAnimation, which calls it even when the hero has no view.
 */
using snake.model;

public class HeroCastSpellEvent : ActionEvent
{
    private string spellId;
    private SnakeTO snake;

    public HeroCastSpellEvent(string spellId, SnakeTO snake)
    {
        this.spellId = spellId;
        this.snake = snake;
    }

    public override void DoView()
    {
        // -1 means no hero was found, and heroId is used only after doesExist becomes true.
        int heroId = -1;
        bool doesExist = false;
        if (this.snake == null)
        {
            return;
        }
        for (int i = 0; i < this.snake.heroes.Count && !doesExist; i++)
        {
            var hero = this.snake.heroes[i];
            if (hero.spellTemplateId == this.spellId)
            {
                heroId = hero.heroId;
                doesExist = true;
                break;
            }
        }

        if (doesExist)
        {
            HeroPlayCastSpellAnimation(heroId);
        }
    }

    private void HeroPlayCastSpellAnimation(int heroId)
    {
        var hero3DView = actionEventServiceRepository.battleViewService.GetHero3DViewById(battleView, heroId);
        if (hero3DView != null)
        {
            hero3DView.CastSpell();
        }

        this.DoNext();
    }
}
