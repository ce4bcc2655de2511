/*
 * Moves a UI rect with the pointer that started a drag, keeping the grab offset, and raises begin,
 * drag and end events carrying itself. Its anchored position and scale are recorded once in Awake,
 * while its parent and sibling index are recorded again at each drag start. RestoreTransform
 * animates back to these values and RestoreTransformImmediate jumps there, while SetPositionOffset
 * moves the rect to an offset from the recorded position. Both animations share positionRoutine,
 * so starting one stops the other.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.Events;


public class DraggableUIElement : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public DraggerEvent onDraggingBegan = new DraggerEvent();
	public DraggerEvent onDrag = new DraggerEvent();
	public DraggerEvent onDraggingEnded = new DraggerEvent();

	[SerializeField]
	float restorePositionTime = 0.1f;

	/// <summary>
	/// When set, this transform is moved and restored instead of the component's own.
	/// </summary>
	[SerializeField]
	RectTransform m_targetTransform;

	// is the user currently dragging us around?
	bool hasDraggingTouch = false;

	int pointerId;

	// the canvas this element is stored in
	RectTransform canvasTransform;

	Vector2 originalPosition;

	Vector3 originalScale;

	/// <summary>
	/// World-space gap between the rect and the pointer at drag start, added back during the drag
	/// so the rect keeps its grab point instead of centering on the pointer.
	/// </summary>
	Vector3 initialOffset;

	Coroutine positionRoutine;

	public bool draggingEnabled = true;

	public Canvas canvas
	{
		get;
		private set;
	}

	// RectTransform component
	public RectTransform rectTransform
	{
		get;
		private set;
	}

	public int originalSiblingIndex
	{
		get;
		private set;
	}

	public Transform originalParent
	{
		get;
		private set;
	}

	void Awake ()
	{
		if (m_targetTransform == null)
		{
			rectTransform = transform as RectTransform;
		}
		else
		{
			rectTransform = m_targetTransform;
		}

		originalPosition = rectTransform.anchoredPosition;
		originalScale = rectTransform.localScale;
		originalParent = rectTransform.parent;
		originalSiblingIndex = rectTransform.GetSiblingIndex ();
	} 


	void Start()
	{
		// Takes the first Canvas found under the hierarchy root, not necessarily the one nearest
		// this element.
		canvas = transform.root.GetComponentInChildren<Canvas>();

		if(canvas != null)
		{
			canvasTransform = canvas.transform as RectTransform;
		}
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if(!draggingEnabled)
		{
			return;
		}

		hasDraggingTouch = true;

		pointerId = eventData.pointerId;

		// Without a canvas the drag is marked as started, but the offset, original parent and
		// begin event are skipped.
		if(canvas == null)
		{
			return;
		}

		canvasTransform = canvas.transform as RectTransform;

		// initial coordinates in world space
		Vector3 posInWorldSpace;

		// get world space coordinates of the initial touch position
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle (canvasTransform, eventData.position, eventData.pressEventCamera, out posInWorldSpace))
		{
			// store the offset of our RectTransform to the current touch position
			initialOffset = rectTransform.position - posInWorldSpace;
		}

		originalParent = rectTransform.parent;
		originalSiblingIndex = rectTransform.GetSiblingIndex ();

		onDraggingBegan.Invoke(this);
	}

	public void OnDrag(PointerEventData eventData)
	{
		if(!draggingEnabled)
		{
			return;
		}

		if (eventData.pointerId == pointerId && hasDraggingTouch)
		{
			SetDraggedPosition(eventData);
		}

		// Raised whenever dragging is enabled, even for events from another pointer or when no
		// drag is under way.
		onDrag.Invoke(this);
	}

	// set the position of our RectTransform
	private void SetDraggedPosition(PointerEventData eventData)
	{
		Vector3 posInWorldSpace;

		// get world space coordinates of the current touch position
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle (canvasTransform, eventData.position, eventData.pressEventCamera, out posInWorldSpace))
		{
			rectTransform.position = posInWorldSpace + initialOffset;
			// Copying the canvas rotation keeps the rect aligned with the canvas.
			rectTransform.rotation = canvasTransform.rotation;
		}
	}

	public void OnEndDrag (PointerEventData eventData)
	{
		if(!draggingEnabled)
		{
			return;
		}

		hasDraggingTouch = false;

		onDraggingEnded.Invoke(this);
	}

	public void CancelDragging(bool instant, bool useActions = false)
	{
		hasDraggingTouch = false;

		if(instant)
		{
			RestoreTransformImmediate();
		}
		else
		{
			RestoreTransform();
		}

		if(useActions)
		{
			onDraggingEnded.Invoke(this);
		}
	}

	public void SetPositionOffset(Vector2 anchoredPositionOffset, bool instant = false)
	{
		// Offsets are relative to originalPosition, not the current position: with
		// originalPosition (0,0), an offset of (0,50) targets (0,50), and a repeated call with
		// (0,50) is ignored.
		if(anchoredPositionOffset == currentPositionOffset)
		{
			// don't do anything if we already have the same offset!
			return;
		}

		currentPositionOffset = anchoredPositionOffset;

		// stop position coroutine if set
		if(positionRoutine != null)
		{
			StopCoroutine(positionRoutine);
			positionRoutine = null;
		}

		if(instant)
		{
			rectTransform.anchoredPosition = originalPosition + anchoredPositionOffset;
		}
		else
		{
			positionRoutine = StartCoroutine( SetPositionOffsetRoutine(anchoredPositionOffset) );
		}
	}

	public void RestoreTransform()
	{
		if(positionRoutine != null)
		{
			StopCoroutine(positionRoutine);
			positionRoutine = null;
		}

		currentPositionOffset = Vector2.zero;

		// Reparenting with worldPositionStays true avoids a visible jump; the animation then runs
		// in the original parent's space.
		rectTransform.SetParent(originalParent, true);

		positionRoutine = StartCoroutine( RestoreTransformRoutine() );
	}

	public void RestoreTransformImmediate()
	{
		if(positionRoutine != null)
		{
			StopCoroutine(positionRoutine);
			positionRoutine = null;
		}

		rectTransform.SetParent(originalParent, true);

		rectTransform.anchoredPosition = originalPosition;
		rectTransform.localScale = originalScale;

		currentPositionOffset = Vector2.zero;

		RestoreSiblingIndex();
	}

	Vector2 currentPositionOffset;

	public void RestoreSiblingIndex()
	{
		rectTransform.SetSiblingIndex(originalSiblingIndex);
	}

	IEnumerator RestoreTransformRoutine()
	{
		float t = 0.0f;

		Vector2 startAnchorPos = rectTransform.anchoredPosition;
		Vector2 startScale = rectTransform.localScale;

		while(t < 1.0f)
		{
			// Each frame t grows by deltaTime over restorePositionTime; with 0.1 s at 60 frames
			// per second that is about 0.17, so the return takes about six frames. Lerp clamps t,
			// so the last step lands exactly on the stored values.
			t += Time.deltaTime/restorePositionTime;

			rectTransform.anchoredPosition = Vector2.Lerp(startAnchorPos, originalPosition, t);
			rectTransform.localScale = Vector3.Lerp(startScale, originalScale, t);

			yield return null;
		}

		// The sibling index is restored only when the animation finishes, so the rect keeps its
		// drag order until then.
		RestoreSiblingIndex();

		positionRoutine = null;
	}

	IEnumerator SetPositionOffsetRoutine(Vector2 anchoredPositionOffset)
	{
		float t = 0.0f;

		Vector2 startAnchorPos = rectTransform.anchoredPosition;

		while(t < 1.0f)
		{
			t += Time.deltaTime/restorePositionTime;

			rectTransform.anchoredPosition = Vector2.Lerp(startAnchorPos, originalPosition + anchoredPositionOffset, t);

			yield return null;
		}
	}

	public bool Overlaps(RectTransform otherTransform)
	{
		// The rectangles below take x and y from the bottom-left corner, width from the top-right
		// corner and height from the top-left corner. Rect.Overlaps uses strict comparisons, so
		// rectangles that only touch at an edge do not count.
		var corners = new Vector3[4];

		rectTransform.GetWorldCorners(corners);

		var otherCorners = new Vector3[4];

		otherTransform.GetWorldCorners(otherCorners);

		// get a bounding rectangle for this transform
		var thisRect = new Rect(corners[0].x, corners[0].y, corners[2].x - corners[0].x, corners[1].y - corners[0].y);

		// create a bounding rectangle for the other transform
		var otherRect = new Rect(otherCorners[0].x, otherCorners[0].y, otherCorners[2].x - otherCorners[0].x, otherCorners[1].y - otherCorners[0].y);

		// check if both rectangles overlap
		return thisRect.Overlaps(otherRect);
	}
	
	public bool Overlaps(DraggableUIElement other)
	{
		return Overlaps(other.rectTransform);
	}

	// cancel dragging whenever the app focus changes
	// (after an IAP or something)
	void OnApplicationFocus(bool focus)
	{
		// Runs on focus gain as well as loss, restores the transform at once and raises no end
		// event.
		CancelDragging(true);
	}

	/// <summary>
	/// Serializable so the events can be wired in the Inspector; listeners receive the dragged
	/// component.
	/// </summary>
	[System.Serializable]
	public class DraggerEvent : UnityEvent<Component>
	{
	
	}
}
