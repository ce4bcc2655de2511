/// <summary>
/// Pool of single sprites handed to UIHelper; the UI takes its sprites from the sprite sheets
/// (SpritesheetPool), so nothing is asked of it yet.
/// </summary>
public class SpritePool
{
}
