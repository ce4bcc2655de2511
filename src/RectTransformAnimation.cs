/// <summary>
/// Named keyframed clips (position, scale, rotation) of a RectTransform, played one at a time
/// (SimpleTransformAnimationAsset does the work).
/// </summary>
public class RectTransformAnimation : SimpleTransformAnimationAsset
{
}
