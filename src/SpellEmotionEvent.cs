/// <summary>
/// A player cast a spell; the HUD shows the hero and the spell.
/// </summary>
public class SpellEmotionEvent : ActionEvent
{
    private readonly string heroTemplateId;
    private readonly string spellTemplateId;
    private readonly int mappedPlayerId;

    public SpellEmotionEvent(string heroTemplateId, string spellTemplateId, int mappedPlayerId)
    {
        this.heroTemplateId = heroTemplateId;
        this.spellTemplateId = spellTemplateId;
        this.mappedPlayerId = mappedPlayerId;
    }

    public override void DoView()
    {
        if (battleSession.GetBattleHud() != null && IsSameTeamWithSpectatingMappedPlayer(mappedPlayerId))
        {
            battleSession.GetBattleHud().ShowSpellEmotion(heroTemplateId, spellTemplateId);
        }
    }
}
