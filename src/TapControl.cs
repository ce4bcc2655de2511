/*
 * Turns taps into moves: the tap's direction from the screen centre picks the move and plays that
 * direction's arrow animation, and a tap repeating the previous direction asks for a dash.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using snake.gameconfig;

public class TapControl: ControlSystem
{
    [Space]
    [SerializeField]
    SimpleTransformAnimationAsset upAnimation;
    [SerializeField]
    SimpleTransformAnimationAsset downAnimation;
    [SerializeField]
    SimpleTransformAnimationAsset leftAnimation;
    [SerializeField]
    SimpleTransformAnimationAsset rightAnimation;
    const string arrowAnimName = "TapArrowAppear";

    private int touchId = -10;
    private bool hasTouch = false;

    protected override void AddListeners()
    {
        AddEventTriggerDelegate(EventTriggerType.PointerClick, OnPointerClick);
    }

    public override void InitDependencies(GlobalContext globalContext)
    {
    }

    protected void OnPointerClick(PointerEventData data)
    {
        // Clicks that end a drag are skipped, so swipes do not also count as taps.
        if (!data.dragging)
        {
            // Direction is taken relative to the centre of the screen.
            Direction direction = GetDirection(data.position, new Vector2(Screen.width/2f, Screen.height/2f));
            switch (direction)
            {
                case Direction.North:
                    upAnimation.Play(arrowAnimName);
                    break;
                case Direction.South:
                    downAnimation.Play(arrowAnimName);
                    break;
                case Direction.East:
                    rightAnimation.Play(arrowAnimName);
                    break;
                case Direction.West:
                    leftAnimation.Play(arrowAnimName);
                    break;
            }
            // Two taps on the same side in a row request a dash on the second.
            MoveInDirection(direction, direction == previousDirection);
        }
    }
}
