/// <summary>
/// Marks the components that play named animation clips (transform clips, sprite clips).
/// </summary>
public interface IAnimationSystem
{
}
