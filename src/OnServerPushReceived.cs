using snake.proto;

/// <summary>
/// Receives the battle server's pushes (BattleRpcService.OnRpcResponded).
/// </summary>
public delegate void OnServerPushReceived(int responseId, BattleRpcResponse response);
