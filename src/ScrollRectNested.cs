/*
 * A ScrollRect that hands drags it cannot scroll to the scroll handlers above it. OnBeginDrag uses
 * the first drag delta to decide whether the gesture goes to the parents. routeToParent keeps that
 * choice through OnDrag and OnEndDrag, and OnEndDrag clears it. The targets are the components on
 * parentScroll when it is set, otherwise every ancestor's components. Potential-drag
 * initialisation always goes to those targets and then to this rect as well.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

public class ScrollRectNested : ScrollRect
{
    [Header("Additional Fields")]
    [SerializeField]
    private Transform parentScroll;

    private bool routeToParent = false;

    /// <summary>
    /// Walks from the direct parent up to the root and calls the action on every component of each
    /// ancestor that implements T, so several nested scroll views can all receive one event.
    /// </summary>
    private void DoForParents<T>(Action<T> action)
        where T : IEventSystemHandler
    {
        Transform parent = transform.parent;
        while (parent != null)
        {
            foreach (var component in parent.GetComponents<Component>())
            {
                if (component is T)
                    action((T)(IEventSystemHandler)component);
            }
            parent = parent.parent;
        }
    }

    private void DoJustForParentScroll<T>(Action<T> action)
        where T : IEventSystemHandler
    {
        if (parentScroll != null)
            foreach (var component in parentScroll.GetComponents<Component>())
            {
                if (component is T)
                    action((T)(IEventSystemHandler)component);
            }
    }

    public override void OnInitializePotentialDrag(PointerEventData eventData)
    {
        if (parentScroll == null)
            DoForParents<IInitializePotentialDragHandler>((parent) => { parent.OnInitializePotentialDrag(eventData); });
        else
            DoJustForParentScroll<IInitializePotentialDragHandler>((parentComponent) => { parentComponent.OnInitializePotentialDrag(eventData); });

        base.OnInitializePotentialDrag(eventData);

    }


    public override void OnBeginDrag(PointerEventData eventData)
    {
        // Routing happens only along an axis this rect does not scroll, and only when the delta
        // favours that axis: with horizontal off, a delta of (5, 2) gives 5 > 2 and goes to the
        // parents. Equal components stay with this rect.
        if (!this.horizontal && Math.Abs(eventData.delta.x) > Math.Abs(eventData.delta.y))
            routeToParent = true;
        else if (!this.vertical && Math.Abs(eventData.delta.x) < Math.Abs(eventData.delta.y))
            routeToParent = true;
        else
            routeToParent = false;


        if (routeToParent)
        {
            if (parentScroll == null)
                DoForParents<IBeginDragHandler>((parent) => { parent.OnBeginDrag(eventData); });
            else
                DoJustForParentScroll<IBeginDragHandler>((parentComponent) => { parentComponent.OnBeginDrag(eventData); });
        }
        else
            base.OnBeginDrag(eventData);
    }


    public override void OnDrag(PointerEventData eventData)
    {

        if (routeToParent)
        {
            if (parentScroll == null)
                DoForParents<IDragHandler>((parent) => { parent.OnDrag(eventData); });
            else
                DoJustForParentScroll<IDragHandler>((parentComponent) => { parentComponent.OnDrag(eventData); });
        }
        else
            base.OnDrag(eventData);
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        if (routeToParent)
        {
            if (parentScroll == null)
                DoForParents<IEndDragHandler>((parent) => { parent.OnEndDrag(eventData); });
            else
                DoJustForParentScroll<IEndDragHandler>((parentComponent) => { parentComponent.OnEndDrag(eventData); });
        }
        else
            base.OnEndDrag(eventData);
        routeToParent = false;
    }

    public void SetParentScroll(Transform parentScroll)
    {
        this.parentScroll = parentScroll;
    }


} // class ScrollRectNested
