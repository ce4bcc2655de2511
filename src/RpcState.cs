/// <summary>
/// The flag RpcStateUpdateListener turns into a call on its next Update.
/// </summary>
public enum RpcState
{
    Normal,
    Connected,
    LeaveBattle
}
