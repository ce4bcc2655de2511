/// <summary>
/// A spell's view on a hero ends.
/// </summary>
public class RemoveSpellViewFromHero : ActionEvent
{
    private readonly int heroId;
    private readonly string spellTemplateId;

    public RemoveSpellViewFromHero(int heroId, string spellTemplateId)
    {
        this.heroId = heroId;
        this.spellTemplateId = spellTemplateId;
    }

    /// <summary>
    /// Asks the battle view service to drop the view of this spell template from this hero's view;
    /// both ids come from the constructor.
    /// </summary>
    public override void DoView()
    {
        actionEventServiceRepository.battleViewService.DeleteSpellViewFromHeroView(battleView, heroId, spellTemplateId);
    }
}
