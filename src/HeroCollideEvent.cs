/// <summary>
/// Shows a hero collision by killing both heroes' views through the battle view service, the
/// attacker first and then the defender, each with its own snake id. No DoNext call is made here.
/// </summary>
public class HeroCollideEvent : ActionEvent
{
    private int attackerId;
    private int attackerSnakeId;
    private int defenderId;
    private int defenderSnakeId;

    public HeroCollideEvent(int attackerId, int attackerSnakeId, int defenderId, int defenderSnakeId)
    {
        this.attackerId = attackerId;
        this.attackerSnakeId = attackerSnakeId;
        this.defenderId = defenderId;
        this.defenderSnakeId = defenderSnakeId;
    }

    public override void DoView()
    {
        //just kill both
        var viewService = actionEventServiceRepository.battleViewService;
        viewService.KillHero(battleModel, battleView, this.attackerId, this.attackerSnakeId);
        viewService.KillHero(battleModel, battleView, this.defenderId, this.defenderSnakeId);
    }
}
