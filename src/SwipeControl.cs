/*
 * Turns one-finger swipes into movement: the first pointer down sets the swipe centre, each drag
 * past a threshold moves in the swipe direction, and pointer up frees the control for the next
 * touch. A dash is allowed when a new swipe repeats the previous direction within 0.5 s of the
 * last release and goes far enough along its axis.
 */
using UnityEngine;
using UnityEngine.UI;
using snake.model;
using UnityEngine.EventSystems;
using snake.gameconfig;

public class SwipeControl: ControlSystem
{
    //Dependencies
    private FlagsService flagsService;
    private RootUI rootUI;

    private int touchId = -10;
    private bool hasTouch = false;
    private float lastDragEndTime = -1;
    private Vector2 swipeCenter = Vector2.zero;

    private Coroutine positionUpdateRoutine;

    public override void InitDependencies(GlobalContext globalContext)
    {
        rootUI = globalContext.GetRootUI();
    }

    protected override void AddListeners()
    {
        AddEventTriggerDelegate(EventTriggerType.PointerDown, OnPointerDown);
        AddEventTriggerDelegate(EventTriggerType.PointerUp, OnPointerUp);
        AddEventTriggerDelegate(EventTriggerType.Drag, OnDrag);
    }

    protected void OnPointerDown(PointerEventData data)
    {
        // Only one pointer is tracked; other pointers are ignored until this one is lifted.
        if (!hasTouch)
        {
            touchId = data.pointerId;
            hasTouch = true;
            swipeCenter = data.position;

            if (onTouchBegan != null) onTouchBegan(data.position);
        }
    }

    protected void OnDrag(PointerEventData data)
    {
        if (hasTouch && data.pointerId == touchId)
        {
            // Displacement is measured from the pointer-down point, which drags do not move.
            Vector2 displacement = data.position - swipeCenter;
            if (CanMove(displacement))
            {
                Direction direction = GetDirection(data.position, swipeCenter);
                MoveInDirection(direction, CanDash(direction, displacement));
            }

        }
    }

    protected void OnPointerUp(PointerEventData data)
    {
        if (hasTouch && data.pointerId == touchId)
        {
            hasTouch = false;
            lastDragEndTime = Time.time;
            if (onTouchEnded != null) onTouchEnded(data.position);
        }
    }

    protected bool CanMove(Vector2 swipeDirection)
    {
        // A drag of 15 px on x and 25 px on y passes, since either axis reaching 20 is enough.
        return Mathf.Abs(swipeDirection.x) >= 20f || Mathf.Abs(swipeDirection.y) >= 20f;
    }

    protected virtual bool CanDash(Direction turningDirection, Vector2 swipeDirection)
    {
        // lastDragEndTime starts at -1, so the first touch can never dash: Time.time plus 1 is
        // never below 0.5.
        bool dragging = Time.time - lastDragEndTime < 0.5f;
        bool sameDirection = turningDirection == previousDirection;

        if (dragging && sameDirection)
        {
            // Example: previous direction East, last release 0.3 s ago and a drag of x = 35 gives
            // a dash; x = 25 moves without one.
            return (turningDirection == Direction.East || turningDirection == Direction.West) && Mathf.Abs(swipeDirection.x) > 30f ||
                    (turningDirection == Direction.North || turningDirection == Direction.South) && Mathf.Abs(swipeDirection.y) > 30f;
        }
        else return false;
    }
}
