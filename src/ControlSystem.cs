/*
 * Base class for touch control schemes. Subclasses supply InitDependencies and AddListeners, and
 * AddListeners is called from Start, so listeners are attached when the object first becomes
 * active. Helpers register pointer events on the serialized EventTrigger, turn a drag into one of
 * four directions, and report moves through onDirectionInput.
 */
using snake.game.model;
using snake.gameconfig;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class ControlSystem : MonoBehaviour {

    public System.Action<Vector2> onTouchBegan;
    public System.Action<Direction, bool> onDirectionInput;
    public System.Action<Vector2> onTouchEnded;

    protected Direction previousDirection;

    [SerializeField]
    private EventTrigger eventTrigger;

    /// <summary>
    /// BattleHud registers each control under this type and shows the one matching the player's
    /// setting.
    /// </summary>
    public ControlType controlType;

    public abstract void InitDependencies(GlobalContext globalContext);
    protected abstract void AddListeners();

    protected virtual void Start() {
        AddListeners();
    }

    protected void AddEventTriggerDelegate(EventTriggerType eventTriggerType, System.Action<PointerEventData> action) {
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventTriggerType;
        // The event data is cast with as, so a handler gets null for any event that is not pointer
        // data.
        entry.callback.AddListener((data) => { action(data as PointerEventData); });
        eventTrigger.triggers.Add(entry);
    }

    protected virtual void MoveInDirection(Direction moveDirection, bool dash) {
        if (onDirectionInput != null) {
            onDirectionInput(moveDirection, dash);
        }
        // The previous direction is updated only after handlers have run, so during the callback
        // it still holds the earlier move.
        previousDirection = moveDirection;
    }

    protected Direction GetDirection(Vector2 destination, Vector2 origin) {
        Vector2 heading = destination - origin;
        // SignedAngle is measured from the heading to up, so a heading to the right gives +90
        // (East) and straight down gives 180 (South).
        float angle = Vector2.SignedAngle(heading, Vector2.up);

        Direction newDirection;
        // Exactly 45 or 135 degrees falls to the sign test, so a diagonal such as (1,1) gives East
        // and (-1,1) gives West.
        if (Mathf.Abs(angle) < 45) {
            newDirection = Direction.North;
        } else if (Mathf.Abs(angle) > 135) {
            newDirection = Direction.South;
        }
        else if (angle > 0) {
            newDirection = Direction.East;
        } else {
            newDirection = Direction.West;
        }
        return newDirection;
    }

    protected Vector2 ConvertDirectionToVector(Direction direction) {
        Vector2 vector = Vector2.zero;
        switch(direction) {
            case Direction.East:
                return Vector2.right;
            case Direction.North:
                return Vector2.up;
            case Direction.South:
                return -Vector2.up;
            case Direction.West:
                return -Vector2.right;
        }
        // Any direction other than the four listed returns the zero vector.
        return vector;
    }
}
