/*
 * Scrolls a ScrollRect's content by setting its anchored y, either animated through the
 * SmoothedFloat currentHeight or at once. SnapToElement measures a target's top and bottom against
 * the frame's edges, all divided by the root canvas scale factor. It scrolls only when the target
 * comes within paddingBottom of the bottom edge or within paddingTop of the top edge.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AutoScroller : MonoBehaviour
{
	public ScrollRect		scrollRect;
	public SmoothedFloat	currentHeight		= new SmoothedFloat(0.1f);
	public float			paddingTop			= 60.0f;
	public float			paddingBottom		= 250.0f;

	RectTransform			frame;
	float					frameTop;
	float					frameBottom;
	Canvas					_rootCanvas;
	
	/// <summary>
	/// Found from the scroll rect's nearest parent canvas and cached; while none is found it stays
	/// null and the search repeats on each read.
	/// </summary>
	public Canvas rootCanvas
	{
		get
		{
			if (_rootCanvas == null)
			{
				var c = scrollRect.GetComponentInParent<Canvas>();

				if (c != null)
				{
					_rootCanvas = c.rootCanvas;
				}
			}

			return _rootCanvas;
		}
	}
	
	void UpdateExtents()
	{
		frame = scrollRect.GetComponent<RectTransform>();

		var frameCorners = new Vector3[4];

		frame.GetWorldCorners(frameCorners);

		frameTop = frameCorners[1].y / rootCanvas.scaleFactor;
		frameBottom	= frameCorners[0].y / rootCanvas.scaleFactor;
	}

	public void ScrollToTop()
	{
		// With the content pivot at 1 this gives 0, and with pivot 0 it gives minus the content
		// height; for a height of 1000 and pivot 0.5 it gives -500.
		var height = Mathf.Lerp(-scrollRect.content.sizeDelta.y, 0.0f, scrollRect.content.pivot.y);

		StartCoroutine(ScrollToPosition(height));
	}

	public void ScrollToBottom()
	{
		var height = Mathf.Lerp(0.0f, scrollRect.content.sizeDelta.y, scrollRect.content.pivot.y);

		StartCoroutine(ScrollToPosition(height));
	}

	public void SnapToElement(RectTransform target, bool immediate = false)
	{
		UpdateExtents();
		Canvas.ForceUpdateCanvases();

		var targetCorners = new Vector3[4];

		target.GetWorldCorners(targetCorners);

		// height of the target
		var targetTop		= targetCorners[1].y/ rootCanvas.scaleFactor;
		var targetBottom	= targetCorners[0].y/ rootCanvas.scaleFactor;
		

		// check bottom limit
		if (targetBottom < (frameBottom + paddingBottom))
		{
			// Example: frameBottom 100, paddingBottom 250 and targetBottom 200 give a delta of
			// 150, so the content moves up 150 and the target ends 250 above the frame's bottom.
			// When both limits are hit, this bottom check wins.
			var delta = frameBottom + paddingBottom - targetBottom;

			var height = scrollRect.content.anchoredPosition.y + delta;
			
			if (immediate)
			{
				SnapToPositionImmediate(height);
			}
			else
			{
				StartCoroutine(ScrollToPosition(height));
			}
		}
		// check for top limit
		else if (targetTop > (frameTop - paddingTop))
		{
			// Example: frameTop 1000, paddingTop 60 and targetTop 980 give a delta of 40, so the
			// content moves down 40.
			var delta = paddingTop - (frameTop-targetTop);

			var height = scrollRect.content.anchoredPosition.y - delta;
			
			if (immediate)
			{
				SnapToPositionImmediate(height);
			}
			else
			{
				StartCoroutine(ScrollToPosition(height));
			}
		}
	}

	IEnumerator ScrollToPosition(float targetHeight)
	{
		var previousPosition = scrollRect.content.anchoredPosition;

		currentHeight.UpdateWithoutSmoothing(previousPosition.y);
		currentHeight.UpdateValue(targetHeight);
		
		// The position check ends the animation as soon as anything else moves the content between
		// frames, such as a user drag or the scroll rect itself.
		while (currentHeight.smoothingInProgress && previousPosition == scrollRect.content.anchoredPosition)
		{
			currentHeight.UpdateSmoothing();

			scrollRect.content.anchoredPosition = new Vector2(previousPosition.x, currentHeight.smoothedValue);

			previousPosition = scrollRect.content.anchoredPosition;

			yield return null;
		}

		// handle the case where the limit (top/bottom) was reached
		// but the value did not reach the target
		if (scrollRect.content.anchoredPosition == previousPosition)
		{
			scrollRect.content.anchoredPosition = new Vector2(previousPosition.x, targetHeight);
		}
	}

	void SnapToPositionImmediate(float targetHeight)
	{
		scrollRect.content.anchoredPosition = new Vector2(scrollRect.content.anchoredPosition.x, targetHeight);
	}
}
