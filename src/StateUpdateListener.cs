/// <summary>
/// Base for listeners that act on latched state when their owner calls Update each frame.
/// </summary>
public abstract class StateUpdateListener
{
    public abstract void Update();
}
