/*
 * Attaches a spell view to a hero's view with the given size and direction, after working out how
 * the owning player relates to the player being spectated.
 */
using snake.gameconfig;

public class AddSpellViewToHero : ActionEvent
{
    private string viewPrefab;
    private string spellTemplateId;
    private int heroId;
    private int width;
    private int height;
    private int mappedPlayerId;
    private Direction direction;

    /// <summary>
    /// direction defaults to North when the caller does not supply one.
    /// </summary>
    public AddSpellViewToHero(string viewPrefab, string spellTemplateId, int heroId, int mappedPlayerId, int width, int height, Direction direction = Direction.North)
    {
        this.viewPrefab = viewPrefab;
        this.spellTemplateId = spellTemplateId;
        this.heroId = heroId;
        this.mappedPlayerId = mappedPlayerId;
        this.width = width;
        this.height = height;
        this.direction = direction;
    }

    public override void DoView()
    {
        // The relation is computed when the event plays, from the current teams and the spectated
        // player, so it matches whoever is being watched at that moment.
        ViewPlayerRelation viewPlayerRelation = actionEventServiceRepository.viewCreatingService.GetViewPlayerRelation(battleModel.battle.progress.teams, mappedPlayerId, battleView.spectatingMappedPlayerId);
        actionEventServiceRepository.battleViewService.AddSpellViewToHeroView(battleView, viewPlayerRelation, heroId, spellTemplateId, viewPrefab, width, height, direction);
    }
}
