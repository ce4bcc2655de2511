/*
 * When the local player's snake is dead, switches the spectated player to the owner of the first
 * alive player snake; otherwise nothing changes.
 */
using snake.model;

public class FollowTargetEvent : ActionEvent
{
    private int killedByMappedPlayerId;

    public FollowTargetEvent(int killedByMappedPlayerId)
    {
        this.killedByMappedPlayerId = killedByMappedPlayerId;
    }
    
    public override void DoView()
    {
        var snake = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(battleModel.localMappedPlayerId);
        if (snake.IsDead())
        {
            // With no alive player snake, the spectated player stays as it was.
            var mostRecentMapKillingSnake = battleModel.battle.progress.GetFirstAlivePlayerSnake();
            if (mostRecentMapKillingSnake != null)
            {
                battleView.UpdateSpectatingMappedPlayerId(mostRecentMapKillingSnake.mappedPlayerId);
            }
        }
    }
}
