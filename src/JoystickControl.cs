/*
 * Turns one pointer's press, drag and release into a virtual joystick that steers in four
 * directions and can ask for a dash. A press claims one pointer id and places the joystick at the
 * press point. Each drag picks a direction through the base class and sets targets on three
 * smoothed values: pad position, ring centre and indicator angle. A single coroutine then eases
 * the visuals toward those targets each frame until they settle or the touch ends. A release frees
 * the pointer, hides the joystick and stamps the time that CanDash compares against.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using snake.gameconfig;

public class JoystickControl : ControlSystem
{
    [SerializeField]
    private Image joystickPadImage;
    [SerializeField]
    private RectTransform joystickAreaImage;
    [SerializeField]
    private RectTransform directionIndicator;

    [SerializeField]
    private SmoothedVector2 smoothedPadPosition = new SmoothedVector2(0.1f, Vector2.zero);
    [SerializeField]
    private SmoothedAngle smoothedDirectionAngle = new SmoothedAngle(0.1f, 90);
    [SerializeField]
    private SmoothedVector2 joystickCenter = new SmoothedVector2(0.1f);

    public bool centerOnTouch = true;

    private RootUI rootUI;

    /// <summary>
    /// Id of the pointer that owns the joystick; it only counts while hasTouch is true, so drags
    /// and releases from other pointers are ignored.
    /// </summary>
    private int touchId = -10;
    private bool hasTouch = false;
    /// <summary>
    /// Starting at -1 keeps CanDash false until the first release, since Time.time + 1 is never
    /// under 0.5.
    /// </summary>
    private float lastDragEndTime = -1f;

    /// <summary>
    /// Null means no smoothing loop is running; SetScreenPositionPadIcon checks it so only one loop
    /// runs at a time.
    /// </summary>
    private Coroutine positionUpdateRoutine;

    /// <summary>
    /// Half the larger side of the area in local units; it is multiplied by the root UI's x scale
    /// wherever a screen-space radius is needed.
    /// </summary>
    private float joystickRadius;

    private void Awake()
    {
        // Example: a 200×160 area gives a radius of 100, and OnPointerDown later resizes the area
        // to a 200×200 square.
        joystickRadius = Mathf.Max(joystickAreaImage.sizeDelta.x, joystickAreaImage.sizeDelta.y) / 2f;
    
        // rootUI is assigned only in InitDependencies, which repeats this placement when it
        // arrives after Awake.
        if (rootUI != null)
        {
            // Rests the pad one scaled radius above the ring centre, which matches the indicator's
            // 0° (up) angle set next.
            this.smoothedPadPosition.UpdateWithoutSmoothing((Vector2)(joystickAreaImage.position + Vector3.up * joystickRadius * rootUI.transform.localScale.x));
        }
        this.smoothedDirectionAngle.UpdateWithoutSmoothing(0);
        joystickPadImage.transform.position = (Vector3)this.smoothedPadPosition.smoothedValue;
        directionIndicator.rotation = Quaternion.Euler(0, 0, this.smoothedDirectionAngle.smoothedValue);
        this.ToggleJoystickVisibility(false);
    }

    protected override void AddListeners()
    {
        this.AddEventTriggerDelegate(EventTriggerType.PointerDown, this.OnPointerDown);
        this.AddEventTriggerDelegate(EventTriggerType.PointerUp, this.OnPointerUp);
        this.AddEventTriggerDelegate(EventTriggerType.Drag, this.OnDrag);
    }

    public override void InitDependencies(GlobalContext globalContext)
    {
        this.rootUI = globalContext.GetRootUI();
        if (this.rootUI != null)
        {
            this.smoothedPadPosition.UpdateWithoutSmoothing((Vector2)(joystickAreaImage.position + Vector3.up * joystickRadius * rootUI.transform.localScale.x));
            joystickPadImage.transform.position = (Vector3)this.smoothedPadPosition.smoothedValue;
        }
    }

    private void ToggleJoystickVisibility(bool shouldShow)
    {
        this.joystickPadImage.enabled = shouldShow;
        this.joystickAreaImage.gameObject.SetActive(shouldShow);
        this.directionIndicator.gameObject.SetActive(shouldShow);
    }

    private Vector2 ClampPadPositionWithinRange(Vector2 screenPosition)
    {
        // Clamping is done in screen space, so the local radius is scaled by the root UI.
        float radius = this.joystickRadius * this.rootUI.transform.localScale.x;
        // The offset is measured from the press point but re-applied around the area's fixed
        // position, so the pad mirrors the finger's distance from the press, capped at the radius.
        Vector2 joystickRalativePosition = screenPosition - joystickCenter.rawValue;
        joystickRalativePosition = Vector2.ClampMagnitude(joystickRalativePosition, radius);
        Vector2 clampedScreenPosition = (Vector2)joystickAreaImage.position + joystickRalativePosition;
        return clampedScreenPosition;
    }

    private void SetScreenPositionPadIcon(Vector2 screenPosition)
    {
        // With centerOnTouch the pad follows the finger and the ring centre is pulled so it stays
        // within one radius of the pad; otherwise the ring stays put and the pad is clamped inside
        // it.
        if (this.centerOnTouch)
        {
            this.smoothedPadPosition.UpdateValue(screenPosition);
            float joystickPadRadius2D = this.joystickRadius * this.rootUI.transform.localScale.x;
            // Example: radius 100, centre (0,0), finger (250,0): the centre-minus-pad offset
            // (−250,0) clamps to (−100,0), so the new centre target is (150,0) and the ring trails
            // the finger.
            Vector2 joystickRalativePosition = Vector2.ClampMagnitude((joystickCenter.smoothedValue - smoothedPadPosition.rawValue), joystickPadRadius2D);
            this.joystickCenter.UpdateValue(smoothedPadPosition.rawValue + joystickRalativePosition);
            this.joystickAreaImage.position = joystickCenter.smoothedValue;
        }
        else
        {
            var clampedScreenPosition = ClampPadPositionWithinRange(screenPosition);
            smoothedPadPosition.UpdateValue(clampedScreenPosition);
        }
        // With centerOnTouch the raw centre was just moved, so the angle is measured from the
        // dragged ring and not from the press point.
        Vector2 joystickVector = screenPosition - joystickCenter.rawValue;
        // The angle from up is positive counter-clockwise: up 0, left +90, down ±180, right −90.
        float joystickAngle = Vector2.SignedAngle(Vector2.up, joystickVector.normalized);
        float directionAngle = 0f;
        // Snaps to a quarter turn. Edge cases: +45 gives 90 and +135 gives 180, while −45 and −135
        // both fall to 270.
        if (joystickAngle < 45 && joystickAngle > -45)
        {
            directionAngle = 0;
        }
        else if (joystickAngle >= 45 && joystickAngle < 135)
        {
            directionAngle = 90;
        }
        else if (joystickAngle >= 135 || joystickAngle < -135)
        {
            directionAngle = 180;
        }
        else
        {
            directionAngle = 270;
        }

        this.smoothedDirectionAngle.UpdateValue(directionAngle);
        // A loop that is already running picks up the new targets, so a second one is never
        // started.
        if (positionUpdateRoutine == null)
        {
            this.positionUpdateRoutine = this.StartCoroutine(this.SmoothPadPosition());
        }
    }

    protected void OnPointerDown(PointerEventData data)
    {
        if (!this.hasTouch)
        {
            this.touchId = data.pointerId;
            this.hasTouch = true;
            // The centre snaps without easing, so angle and dash checks in this gesture start from
            // the press point.
            joystickCenter.UpdateWithoutSmoothing(data.pressPosition);
            ToggleJoystickVisibility(true);
            this.joystickAreaImage.sizeDelta = Vector2.one * (this.joystickRadius * 2f);
            if (this.centerOnTouch)
            {
                // Keeps the pad's previous offset from the ring, capped at one scaled radius, and
                // moves both to the press point, so the pad does not jump relative to the ring.
                var vectorToCenter = (smoothedPadPosition.rawValue - (Vector2)joystickAreaImage.position);
                vectorToCenter = Vector2.ClampMagnitude(vectorToCenter, this.joystickRadius * this.rootUI.transform.localScale.x);
                smoothedPadPosition.UpdateWithoutSmoothing(data.pressPosition + vectorToCenter);
                this.joystickAreaImage.position = joystickCenter.rawValue;
                this.joystickPadImage.transform.position = smoothedPadPosition.rawValue;
            }
            this.directionIndicator.position = this.joystickAreaImage.position;
            if (this.onTouchBegan != null)
                this.onTouchBegan(data.position);
        }
    }

    protected void OnDrag(PointerEventData data)
    {
        if(this.hasTouch && data.pointerId == this.touchId) 
        {
            // Steering reads the raw centre before SetScreenPositionPadIcon moves it; swapping
            // these calls would measure from a centre already dragged toward the finger.
            Direction turningDirection = this.GetDirection(data.position, joystickCenter.rawValue);
            this.MoveInDirection(turningDirection, this.CanDash(turningDirection, data.position - joystickCenter.rawValue));
            this.SetScreenPositionPadIcon(data.position);
        }
    }

    protected void OnPointerUp(PointerEventData data)
    {
        if(this.hasTouch && data.pointerId == this.touchId)
        {
            this.hasTouch = false;
            ToggleJoystickVisibility(false);
            // A new drag within 0.5 s of this time may dash.
            this.lastDragEndTime = Time.time;
            if (this.onTouchEnded != null)
                this.onTouchEnded(data.position);
        }
    }

    protected virtual bool CanDash(Direction turningDirection, Vector2 swipeDirection)
    {
        // A dash needs three things: a drag within 0.5 s of the last release, the same direction
        // as previousDirection, and more than 30 screen units along that direction's axis.
        // Example: East again 0.3 s after release with an x offset of 45 dashes; with an x offset
        // of 20 it does not.
        bool isSwipingQuicklyAfterDragOnJoystick = Time.time - this.lastDragEndTime < 0.5f;
        bool isSwipingInTheSameDirection = turningDirection == this.previousDirection;
        return isSwipingQuicklyAfterDragOnJoystick && isSwipingInTheSameDirection &&
            (((turningDirection == Direction.East || turningDirection == Direction.West) && Mathf.Abs(swipeDirection.x) > 30) ||
            ((turningDirection == Direction.North || turningDirection == Direction.South) && Mathf.Abs(swipeDirection.y) > 30));
    }

    private IEnumerator SmoothPadPosition()
    {
        // Ends when all three values settle or the touch ends; after a release the hidden visuals
        // stay where the easing left them.
        while (this.hasTouch && (this.smoothedPadPosition.smoothingInProgress || this.smoothedDirectionAngle.smoothingInProgress || this.joystickCenter.smoothingInProgress))
        {
            this.joystickCenter.UpdateSmoothing();
            this.smoothedPadPosition.UpdateSmoothing();
            this.smoothedDirectionAngle.UpdateSmoothing();
            this.joystickPadImage.transform.position = this.smoothedPadPosition.smoothedValue;
            this.directionIndicator.rotation = Quaternion.Euler(0, 0, this.smoothedDirectionAngle.smoothedValue);
            if (this.centerOnTouch)
            {
                this.joystickAreaImage.position = this.joystickCenter.smoothedValue;
            }
            yield return null;
        }
        // Clearing the handle lets the next drag start a fresh loop.
        this.positionUpdateRoutine = null;
    }
}
