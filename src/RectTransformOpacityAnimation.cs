/// <summary>
/// Keyframed clips of a RectTransform for elements that show and fade (e.g. AnimatedNumber);
/// SimpleTransformAnimationAsset does the work.
/// </summary>
public class RectTransformOpacityAnimation : SimpleTransformAnimationAsset
{
}
