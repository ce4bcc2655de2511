/// <summary>
/// Tutorial hints the tutorial HUD can show.
/// </summary>
public enum TutorialAdditionalInfo
{
	UIHandSwipeRight,
	UIHandSwipeLeft,
	UIHandSwipeUp,
	UIHandSwipeDown
}
