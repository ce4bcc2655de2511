/*
 * Leaves its own rect in place during a drag. On drag start it spawns a DraggingIndicator from the
 * prefab, sized like sourceImage's rect (or its own) and showing sourceImage's sprite, then moves
 * that indicator with the pointer until the drag ends or is cancelled, when it is destroyed. The
 * last computed indicatorPosition is exposed through the main camera as a world vector or a
 * LongPosition.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class DraggableUILauncher : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	bool hasDraggingTouch = false;

	int pointerId;

	RectTransform canvasTransform;

	[SerializeField]
	Transform sourceImageParent;

	[SerializeField]
	Image sourceImage;

	Vector3 initialOffset;

	/// <summary>
	/// Last pointer-derived indicator position, updated even when no indicator exists so the
	/// position getters still have a value.
	/// </summary>
	Vector3 indicatorPosition;

	[SerializeField]
	DraggingIndicator draggingIndicatorPrefab;

	DraggingIndicator draggingIndicator;

	public bool draggingEnabled = true;

	Canvas m_Canvas;

	public DraggerEvent onDraggingBegan = new DraggerEvent();
	public DraggerEvent onDrag = new DraggerEvent();
	public DraggerEvent onDraggingEnded = new DraggerEvent();

	Canvas canvas
	{
		get
		{
			// Searched for under the hierarchy root and cached; a null result is searched for
			// again on the next read.
			if (m_Canvas == null)
			{
				m_Canvas = transform.root.GetComponentInChildren<Canvas>();

			}

			return m_Canvas;		

		}
	}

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

	void Awake()
	{
		rectTransform = transform as RectTransform;
		originalSiblingIndex = rectTransform.GetSiblingIndex();
	}


	public void OnBeginDrag(PointerEventData eventData)
	{
		if(!draggingEnabled)
		{
			return;
		}


		pointerId = eventData.pointerId;
		hasDraggingTouch = true;

		canvasTransform = canvas.transform as RectTransform;

		// initial coordinates in world space
		Vector3 posInWorldSpace;

		// get world space coordinates of the initial touch position
		RectTransform r;

		if(sourceImage != null)
		{
			r = sourceImage.GetComponent<RectTransform>();
		}
		else
		{
			r = GetComponent<RectTransform>();
		}

		// If the pointer cannot be projected onto the canvas plane, the offset from the previous
		// drag is kept.
		if (RectTransformUtility.ScreenPointToWorldPointInRectangle (canvasTransform, eventData.position, eventData.pressEventCamera, out posInWorldSpace))
		{
			// store the offset of our RectTransform to the current touch position
			initialOffset = r.position - posInWorldSpace;
		}

		originalSiblingIndex = rectTransform.GetSiblingIndex ();

		// spawn a dragging indicator element
		if(draggingIndicatorPrefab != null)
		{
			draggingIndicator = Instantiate(draggingIndicatorPrefab) ;

			if(sourceImageParent != null)
			{
				// worldPositionStays false keeps the indicator's prefab-local layout in the new
				// parent, and making it the last sibling draws it above the other children.
				draggingIndicator.rectTransform.SetParent(sourceImageParent ,  false);
			}
			else
			{
				draggingIndicator.rectTransform.SetParent(canvas.transform, false);
			}

			draggingIndicator.rectTransform.SetAsLastSibling ();

			if(sourceImage != null)
			{
				draggingIndicator.SetSprite(sourceImage.sprite);
			}

			var rect = r.rect;

			// The indicator is not positioned here; it first moves on the next drag event.
			draggingIndicator.SetSize(new Vector2(rect.width, rect.height));
		}

		onDraggingBegan.Invoke(this);
	}

	public void OnDrag(PointerEventData eventData)
	{
		if(!draggingEnabled || !hasDraggingTouch)
		{
			return;
		}
		
		if (eventData.pointerId == pointerId)
		{
			SetDraggedPosition(eventData);
		}

		onDrag.Invoke(this);
	}

	// set the position of our RectTransform
	private void SetDraggedPosition(PointerEventData eventData)
	{
		// The pointer is projected onto the indicator's own rect plane; when there is no indicator
		// or the projection fails, indicatorPosition falls back to the raw screen position plus
		// the offset.
		Vector3 posInWorldSpace;

		// get world space coordinates of the current touch position
		if(draggingIndicator != null && RectTransformUtility.ScreenPointToWorldPointInRectangle (draggingIndicator.rectTransform, eventData.position, eventData.pressEventCamera, out posInWorldSpace))
		{
			indicatorPosition = posInWorldSpace + initialOffset;

			draggingIndicator.rectTransform.position = indicatorPosition;
			draggingIndicator.rectTransform.rotation = canvasTransform.rotation;
		}
		else
		{
			indicatorPosition = (Vector3)eventData.position + initialOffset;
		}

	}

	public void OnEndDrag (PointerEventData eventData)
	{
		if(!draggingEnabled || !hasDraggingTouch)
		{
			return;
		}

		if(draggingIndicator != null)
		{
			Destroy(draggingIndicator.gameObject);
		}

		onDraggingEnded.Invoke(this);



	}

	public void CancelDragging(bool useActions = false)
	{
		
		// remove dragging indicator
		if(draggingIndicator != null)
		{
			Destroy(draggingIndicator.gameObject);
		}

		hasDraggingTouch = false;


		if(useActions)
		{
			onDraggingEnded.Invoke(this);
		}
	}

	public void RestoreSiblingIndex()
	{
		rectTransform.SetSiblingIndex(originalSiblingIndex);
	}

	public Vector3 GetDraggingWorldPositionVector()
	{
		// ScreenToWorldPoint reads the z of indicatorPosition as the distance in front of the
		// camera.
		return Camera.main.ScreenToWorldPoint(indicatorPosition);
	}
	
	public snake.gameconfig.LongPosition GetDraggingWorldPosition()
	{
		var posWV3 = Camera.main.ScreenToWorldPoint(indicatorPosition);
		// The z of the world point is dropped before the LongPosition is built.
		var pos = new snake.gameconfig.LongPosition((Vector2)posWV3);
		return pos;
	}

	public void RemoveAllListeners()
	{
		// UnityEvent.RemoveAllListeners drops only listeners added from code; those set up in the
		// Inspector stay.
		onDraggingBegan.RemoveAllListeners();
		onDrag.RemoveAllListeners();
		onDraggingEnded.RemoveAllListeners();
	}

	// cancel dragging whenever the app focus changes
	// (after an IAP or something)
	void OnApplicationFocus(bool focus)
	{
		// Raises no end event, so listeners are not told about this cancel.
		CancelDragging();
	}

	[System.Serializable]
	public class DraggerEvent : UnityEvent<Component>
	{
	
	}
}
