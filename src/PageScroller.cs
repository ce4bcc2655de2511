using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The swipe input of MainDialog: a horizontal drag moves the page strip, and when it ends
/// MainDialog snaps to the nearest page. Disabled (or with page scrolling off) it ignores drags.
/// </summary>
public class PageScroller : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
	public bool pageScrollingEnabled = true;

	[SerializeField]
	private RectTransform content;

	private MainDialog mainDialog;
	private bool dragging;

	private void Awake()
	{
		mainDialog = GetComponentInParent<MainDialog>();
	}

	public void OnBeginDrag(PointerEventData eventData)
	{
		if (!pageScrollingEnabled)
		{
			return;
		}
		dragging = true;
		mainDialog.StartDrag();
	}

	public void OnDrag(PointerEventData eventData)
	{
		if (!dragging)
		{
			return;
		}
		content.anchoredPosition = new Vector2(content.anchoredPosition.x + eventData.delta.x, content.anchoredPosition.y);
	}

	public void OnEndDrag(PointerEventData eventData)
	{
		if (!dragging)
		{
			return;
		}
		dragging = false;
		mainDialog.EndDrag();
	}
}
