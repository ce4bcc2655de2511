/*
 * Keeps NG collidables both in an NGQuadTree and in a dictionary keyed by each item's NG id, so
 * items can be found by area or removed by id. The tree gets this repository as its listener and
 * reports removals through OnRemovedItem, which keeps the dictionary in step with the tree. Area
 * queries follow the same pattern as CollisionRepository: list results, first predicate match, or
 * a handler run with a typed context. Clear empties both stores together.
 */
using System.Collections.Generic;
using common;
using snake.model;

public class NGCollisionRepository : NGTreeListener
{
    private Dictionary<string, NGQuadTreeItem> collidables = new Dictionary<string, NGQuadTreeItem>();
    private NGQuadTree quadtree;
    private int defaultCapacity;

    public NGCollisionRepository(Rectangle battleArea, int defaultCapacity, int maxLevelsOfDepth)
    {
        quadtree = new NGQuadTree(0, battleArea, this, maxLevelsOfDepth,
            defaultCapacity);

        this.defaultCapacity = defaultCapacity;
    }

    public void AddCollidableObject(NGQuadTreeItem collidableObject)
    {
        string itemId = collidableObject.GetNGItemId();
        // Ids must be unique across all items. A duplicate throws before anything is inserted,
        // which leaves both stores unchanged.
        if(collidables.ContainsKey(itemId))
        {
            throw new CollisionItemExistException(string.Format("NG Collidable id {0} exists", itemId));
        }
        collidables[itemId] = collidableObject;

        quadtree.Insert(collidableObject);
    }

    /// <summary>
    /// An unknown id is ignored. Otherwise the item removes itself from the tree, and that removal
    /// is expected to reach OnRemovedItem and drop the id; if the id is still present afterwards,
    /// this throws.
    /// </summary>
    public void DestroyItem(string ngItemId)
    {
        if(!collidables.ContainsKey(ngItemId))
        {
            return;
        }

        collidables[ngItemId].DestroyFromCollision();

        if(collidables.ContainsKey(ngItemId))
        {
            throw new CollisionItemExistException(string.Format("The removed collidable id {0} still exists", ngItemId));
        }
    }

    public NGQuadTreeItem FindFirstCollision(BoundingBoxTO areaToSearch, NGQuadTreePredicate predicate)
    {
        Rectangle toSearchRect = areaToSearch.toRectangle();
        return quadtree.RetrieveFirst(toSearchRect, predicate);
    }

    public List<NGQuadTreeItem> FindCollisions(BoundingBoxTO areaToSearch)
    {
        List<NGQuadTreeItem> foundObjects = new List<NGQuadTreeItem>(defaultCapacity);
        Rectangle toSearchRect = areaToSearch.toRectangle();
        quadtree.Retrieve(toSearchRect, foundObjects);
        return foundObjects;
    }

    public NGQuadTreeItem FindFirstCollision(BoundingCircleTO areaToSearch, NGQuadTreePredicate predicate)
    {
        Circle circleToSearchRect = areaToSearch.ToCircle();
        return quadtree.RetrieveFirst(circleToSearchRect, predicate);
    }

    public List<NGQuadTreeItem> FindCollisions(BoundingCircleTO areaToSearch)
    {
        List<NGQuadTreeItem> foundObjects = new List<NGQuadTreeItem>(defaultCapacity);
        Circle circleToSearchRect = areaToSearch.ToCircle();
        quadtree.Retrieve(circleToSearchRect, foundObjects);
        return foundObjects;
    }

    public void FindCollisions(BoundingBoxTO areaToSearch, List<NGQuadTreeItem> foundObjects)
    {
        Rectangle toSearchRect = areaToSearch.toRectangle();
        quadtree.Retrieve(toSearchRect, foundObjects);
    }

    public void FindCollisions(BoundingCircleTO areaToSearch, List<NGQuadTreeItem> foundObjects)
    {
        Circle circleToSearchRect = areaToSearch.ToCircle();
        quadtree.Retrieve(circleToSearchRect, foundObjects);
    }

    public void ProcessCollisions<T>(BoundingBoxTO areaToSearch, NGQuadTreeItemHandler<T> handler, T context)
    {
        Rectangle toSearchRect = areaToSearch.toRectangle();
        quadtree.Process<T>(toSearchRect, handler, context);
    }

    public void ProcessCollisions<T>(BoundingCircleTO areaToSearch, NGQuadTreeItemHandler<T> handler, T context)
    {
        Circle circleToSearchRect = areaToSearch.ToCircle();
        quadtree.Process<T>(circleToSearchRect, handler, context);
    }

    /// <summary>
    /// Passes any Shape straight to the tree without conversion.
    /// </summary>
    public void ProcessCollisions<T>(Shape areaToSearch, NGQuadTreeItemHandler<T> handler, T context)
    {
        quadtree.Process<T>(areaToSearch, handler, context);
    }

    /// <summary>
    /// Called by the tree when an item leaves it; an id that is already gone is ignored.
    /// </summary>
    public void OnRemovedItem(NGQuadTreeItem item)
    {
        string itemId = item.GetNGItemId();
        if (collidables.ContainsKey(itemId))
        {
            collidables.Remove(itemId);
        }
    }

    public void Clear()
    {
        collidables.Clear();
        quadtree.Clear();
    }

    /// <summary>
    /// Counts dictionary entries, while QuadTreeItemCount asks the tree, so comparing the two shows
    /// whether they have drifted apart.
    /// </summary>
    public int Count()
    {
        return collidables.Count;
    }

    public int QuadTreeItemCount()
    {
        return quadtree.TotalItemCount();
    }

    public void PrintSize()
    {
        FPLogger.Debug("Quadtree size: " + quadtree.TotalItemCount() + ", items: " + collidables.Count);
    }

}
