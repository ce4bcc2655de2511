/*
 * Wraps a QuadTree of Collidable items for spatial lookups over the battle area. Search areas are
 * given as bounding boxes or bounding circles, converted to a Rectangle or Circle and passed to
 * the tree. There are three kinds of query: collect every candidate into a list, return the first
 * one a predicate accepts, or run a handler over each candidate with a context. This class has no
 * remove method; Collidable.DestroyFromCollision detaches an item from its parent nodes.
 */
using System.Collections.Generic;
using common;
using snake.model;

public class CollisionRepository
{
    private QuadTree<Collidable> quadtree;
    private int defaultCapacity;

    public CollisionRepository(Rectangle battleArea, int maxObjectsBeforeSplitting, int maxLevelsOfDepth,
       int defaultCapacity)
    {
        quadtree = new QuadTree<Collidable>(0, battleArea, maxObjectsBeforeSplitting, maxLevelsOfDepth,
            defaultCapacity);

        this.defaultCapacity = defaultCapacity;
    }

    public void AddCollidableObject(Collidable collidableObject)
    {
        quadtree.Insert(collidableObject);
    }

    public List<Collidable> FindCollisions(BoundingBoxTO areaToSearch)
    {
        // Each call returns a new list presized to defaultCapacity; the overloads that take a list
        // instead let a caller reuse one list across queries.
        List<Collidable> foundObjects = new List<Collidable>(defaultCapacity);
        Rectangle toSearchRect = areaToSearch.toRectangle();
        quadtree.Retrieve(toSearchRect, foundObjects);
        return foundObjects;
    }

    /// <summary>
    /// Returns whatever RetrieveFirst yields for the items in the rectangle that the predicate
    /// accepts.
    /// </summary>
    public Collidable FindFirstCollision(BoundingBoxTO areaToSearch, QuadTreePredicate<Collidable> predicate)
    {
        Rectangle toSearchRect = areaToSearch.toRectangle();
        return quadtree.RetrieveFirst(toSearchRect, predicate);
    }

    public List<Collidable> FindCollisions(BoundingCircleTO areaToSearch)
    {
        List<Collidable> foundObjects = new List<Collidable>(defaultCapacity);
        Circle circleToSearchRect = areaToSearch.ToCircle();
        quadtree.Retrieve(circleToSearchRect, foundObjects);
        return foundObjects;
    }

    public Collidable FindFirstCollision(BoundingCircleTO areaToSearch, QuadTreePredicate<Collidable> predicate)
    {
        Circle circleToSearchRect = areaToSearch.ToCircle();
        return quadtree.RetrieveFirst(circleToSearchRect, predicate);
    }

    public void FindCollisions(BoundingBoxTO areaToSearch, List<Collidable> foundObjects)
    {
        Rectangle toSearchRect = areaToSearch.toRectangle();
        quadtree.Retrieve(toSearchRect, foundObjects);
    }

    public void FindCollisions(BoundingCircleTO areaToSearch, List<Collidable> foundObjects)
    {
        Circle circleToSearchRect = areaToSearch.ToCircle();
        quadtree.Retrieve(circleToSearchRect, foundObjects);
    }

    /// <summary>
    /// Runs handler over the items the tree finds in the area and passes context along, without
    /// building a result list.
    /// </summary>
    public void ProcessCollisions(BoundingBoxTO areaToSearch, QuadTreeItemHandler<Collidable> handler, QuadTreeHandlerContext<Collidable> context)
    {
        Rectangle toSearchRect = areaToSearch.toRectangle();
        quadtree.Process(toSearchRect, handler, context);
    }

    public void ProcessCollisions(BoundingCircleTO areaToSearch, QuadTreeItemHandler<Collidable> handler, QuadTreeHandlerContext<Collidable> context)
    {
        Circle circleToSearchRect = areaToSearch.ToCircle();
        quadtree.Process(circleToSearchRect, handler, context);
    }

    /// <summary>
    /// Logs the tree's total item count at debug level.
    /// </summary>
    public void PrintSize()
    {
        FPLogger.Debug("Quadtree size: " + quadtree.TotalItemCount());
    }
}
