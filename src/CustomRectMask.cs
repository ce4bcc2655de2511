/*
 * Clips the IClippable components on this same GameObject by targetMask, another RectMask2D, and
 * the masks found for it, rather than by this object's own hierarchy. Awake hooks targetMask's
 * size changes to OnTargetMaskChanged, which flags a rebuild and toggles this component off and
 * on. PerformClipping rebuilds the target and clipper lists when flagged, intersects the clipper
 * rects, pushes a changed rect to every target and culls.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Set all clippable sub objects to clip by targetMask.
/// Customized RectMask2D to support mask scrollRect and this may happen rect clipping child in runtime.
/// </summary>
public class CustomRectMask : RectMask2D, IClipper
{
	[SerializeField]
	private RectMask2D targetMask;

	private List<IClippable> clippableObjects = new List<IClippable>();

	[NonSerialized]
	private HashSet<IClippable> m_ClipTargets = new HashSet<IClippable>();
	[NonSerialized]
	private List<RectMask2D> m_Clippers = new List<RectMask2D>();
	[NonSerialized]
	private RectTransform m_RectTransform;
	[NonSerialized]
	private bool m_ShouldRecalculateClipRects;
	[NonSerialized]
	private Rect m_LastClipRectCanvasSpace;
	[NonSerialized]
	private bool m_LastValidClipRect;
	[NonSerialized]
	private bool m_ForceClip;

    protected CustomRectMask()
    {}

	public RectTransform rectTransform
	{
		get
		{
			return m_RectTransform ?? (m_RectTransform = GetComponent<RectTransform>());
		}
	}

	protected override void Awake()
	{
		base.Awake();

		if(targetMask != null)
		{
			// The trigger component is added to targetMask when it is missing, so that its
			// RectTransform size changes can reach this mask.
			UIBehaviourEventTrigger eventTrigger = targetMask.gameObject.GetComponent<UIBehaviourEventTrigger>();

			if(eventTrigger == null)
			{
				eventTrigger = targetMask.gameObject.AddComponent<UIBehaviourEventTrigger>();
			}
			eventTrigger.onRectTransformDimensionsChange.AddListener(OnTargetMaskChanged);
		}

		// DelayedStart is started from both Awake and Start, so OnTargetMaskChanged runs at the
		// end of the frame after each.
		StartCoroutine(DelayedStart());
	}

	protected override void Start ()
	{
		base.Start();

		StartCoroutine(DelayedStart());
	}

	IEnumerator DelayedStart()
	{
		yield return new WaitForEndOfFrame();

		OnTargetMaskChanged();
	}

	protected override void OnEnable()
	{
		base.OnEnable();

		m_ShouldRecalculateClipRects = true;
		ClipperRegistry.Register(this);
		MaskUtilities.Notify2DMaskStateChanged(this);

		RecalculateClipTargets();
	}

	protected override void OnDisable()
	{
		base.OnDisable();

		m_ClipTargets.Clear();
		m_Clippers.Clear();

		ClipperRegistry.Unregister(this);
		MaskUtilities.Notify2DMaskStateChanged(this);

		RecalculateClipTargets();
	}

	public override bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera)
	{
		// While inactive, every point passes. Otherwise, only points inside this object's own rect
		// pass.
		if(isActiveAndEnabled == false)
			return true;
		else
			return RectTransformUtility.RectangleContainsScreenPoint(rectTransform, sp, eventCamera);
	}

	public override void PerformClipping()
	{
		if(targetMask == null)
		{
			return;
		}

		if (m_ShouldRecalculateClipRects)
		{
			RecalculateClipTargets();
			// This fills m_Clippers with the masks found for targetMask. targetMask is added to
			// the list only while this component is enabled.
			MaskUtilities.GetRectMasksForClip(targetMask, m_Clippers);

			if(enabled)
			{
				m_Clippers.Add(targetMask);
			}

			m_ShouldRecalculateClipRects = false;
		}

		var validRect = true;
		// The clip rect is the intersection of the clippers' rects. validRect comes back false
		// when they do not overlap.
		var clipRect = Clipping.FindCullAndClipWorldRect(m_Clippers, out validRect);
		var clipRectChanged = clipRect != m_LastClipRectCanvasSpace;

		// Targets get a new rect only when it moved, or after AddClippable or RemoveClippable set
		// m_ForceClip.
		if (clipRectChanged || m_ForceClip)
		{
			foreach (var clipTarget in m_ClipTargets)
			{
				clipTarget.SetClipRect(clipRect, validRect);
			}

			m_LastClipRectCanvasSpace = clipRect;
			m_LastValidClipRect = validRect;
		}

		foreach (var clipTarget in m_ClipTargets)
		{
			var maskable = clipTarget as MaskableGraphic;

			// Non-maskable targets are culled on every call, because they have no canvas renderer
			// to report a move.
			if (clipRectChanged || maskable == null || maskable.canvasRenderer.hasMoved)
			{
				clipTarget.Cull(m_LastClipRectCanvasSpace, m_LastValidClipRect);
			}
		}
	}

	public void AddClippable(IClippable clippable)
	{
		if (clippable == null)
		{
			return;
		}

		m_ShouldRecalculateClipRects = true;
		if (!m_ClipTargets.Contains(clippable))
		{
			m_ClipTargets.Add(clippable);
		}

		m_ForceClip = true;
	}

	public void RemoveClippable(IClippable clippable)
	{
		if (clippable == null)
		{
			return;
		}

		m_ShouldRecalculateClipRects = true;

		// An empty rect marked invalid clears the clipping this mask had applied before the target
		// is dropped.
		clippable.SetClipRect(new Rect(), false);
		m_ClipTargets.Remove(clippable);

		m_ForceClip = true;
	}

	public void OnTargetMaskChanged()
	{
		m_ShouldRecalculateClipRects = true;
		OnRectTransformDimensionsChange();

		// Toggling enabled runs OnDisable and then OnEnable. That unregisters and re-registers
		// with ClipperRegistry and gathers the targets again.
		this.enabled = false;
		this.enabled= true;
	}

	protected override void OnTransformParentChanged()
	{
		m_ShouldRecalculateClipRects = true;
		base.OnTransformParentChanged();
	}

	protected override void OnCanvasHierarchyChanged()
	{
		m_ShouldRecalculateClipRects = true;
		base.OnCanvasHierarchyChanged();
	}

	protected void RecalculateClipTargets()
	{
		for(int i = 0; i < clippableObjects.Count; i++)
		{
			RemoveClippable(clippableObjects[i]);
		}
		clippableObjects.Clear();

		// Only components on this GameObject are gathered, and only while enabled, so the call
		// from OnDisable just removes the previous targets.
		if(enabled)
		{
			Component[] monoBehavors = GetComponents<Component>();
			for(int i = 0; i < monoBehavors.Length; i++)
			{
				IClippable clippObject = monoBehavors[i] as IClippable;
				
				if(clippObject != null)
				{
					clippableObjects.Add(clippObject);
					AddClippable(clippObject);
				}
			}
		}
	}
}
