/// <summary>
/// Named keyframed clips for one RectTransform, played one at a time (SimpleTransformAnimationAsset
/// does the work).
/// </summary>
public class SimpleTransformAnimation : SimpleTransformAnimationAsset
{
}
