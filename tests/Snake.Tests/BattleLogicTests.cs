using System.Collections.Generic;
using System.Linq;
using common;
using snake.gameconfig;
using snake.model;
using Xunit;

/// <summary>
/// The collision geometry the battle rests on: the NG quadtree behind NGCollisionRepository, the
/// legacy QuadTree, line and circle tests, and rotation through DegreeUtils.
/// </summary>
public class BattleLogicTests
{
    private class Item : NGQuadTreeItem
    {
        private readonly string id;

        public Item(string id, long x, long y, long width, long height)
        {
            this.id = id;
            bound = new Rectangle(x, y, width, height);
        }

        public override string GetNGItemId()
        {
            return id;
        }
    }

    private class LegacyItem : QuadTreeItem<LegacyItem>
    {
        public readonly string id;

        public LegacyItem(string id, long x, long y)
        {
            this.id = id;
            bound = new Rectangle(x, y, 100, 100);
        }
    }

    private class Destroyer : NGQuadTreeItemHandler<List<string>>
    {
        public NGCollisionRepository repository;

        /// <summary>
        /// Records the item; "a" destroys "b" and "c"; "stop" stops the walk.
        /// </summary>
        public bool ApplyFoundItem(List<string> seen, NGQuadTreeItem item)
        {
            seen.Add(item.GetNGItemId());
            if (item.GetNGItemId() == "a")
            {
                repository.DestroyItem("b");
                repository.DestroyItem("c");
            }
            return item.GetNGItemId() != "stop";
        }
    }

    private class AcceptId : QuadTreePredicate<LegacyItem>
    {
        public bool IsElementValid(QuadTreeItem<LegacyItem> item)
        {
            return ((LegacyItem)item).id == "wanted";
        }
    }

    private static NGCollisionRepository GridRepository()
    {
        // Capacity 2 and depth 4: sixteen spread items split the tree; the one on the centre
        // lines stays in the root.
        var repository = new NGCollisionRepository(new Rectangle(0, 0, 10000, 10000), 2, 4);
        for (int i = 0; i < 4; i++)
        {
            for (int j = 0; j < 4; j++)
            {
                repository.AddCollidableObject(new Item(i + "-" + j, i * 2500 + 100, j * 2500 + 100, 200, 200));
            }
        }
        repository.AddCollidableObject(new Item("centre", 4900, 4900, 200, 200));
        return repository;
    }

    private static List<string> Ids(List<NGQuadTreeItem> items)
    {
        return items.Select(i => i.GetNGItemId()).OrderBy(s => s).ToList();
    }

    [Fact]
    public void NGTreeFindsExactlyTheItemsMeetingAnAreaAfterSplitting()
    {
        var repository = GridRepository();
        Assert.Equal(17, repository.QuadTreeItemCount());

        // A box over the lower-left quarter's far corner and the centre item.
        Assert.Equal(new List<string> { "1-1", "centre" }, Ids(repository.FindCollisions(new BoundingBoxTO(2500, 2500, 2600, 2600))));
        // A circle round 3-3 that reaches no neighbour.
        Assert.Equal(new List<string> { "3-3" }, Ids(repository.FindCollisions(new BoundingCircleTO(new LongPosition(7600, 7600), 500))));
        // Touching an edge only is no collision.
        Assert.Empty(repository.FindCollisions(new BoundingBoxTO(300, 300, 100, 100)));
    }

    [Fact]
    public void DestroyedItemsLeaveTreeAndMapAndProcessingSkipsThem()
    {
        var repository = new NGCollisionRepository(new Rectangle(0, 0, 10000, 10000), 2, 4);
        foreach (string id in new[] { "a", "b", "c" })
        {
            repository.AddCollidableObject(new Item(id, 1000, 1000, 100, 100));
        }
        repository.AddCollidableObject(new Item("stop", 1000, 1000, 100, 100));
        repository.AddCollidableObject(new Item("after", 1000, 1000, 100, 100));
        Assert.Throws<CollisionItemExistException>(() => repository.AddCollidableObject(new Item("a", 0, 0, 1, 1)));

        var seen = new List<string>();
        repository.ProcessCollisions(new Rectangle(900, 900, 300, 300), new Destroyer { repository = repository }, seen);

        // "a" destroyed "b" and "c" before their turn; "stop" ended the walk before "after".
        Assert.Equal(new List<string> { "a", "stop" }, seen);
        Assert.Equal(3, repository.Count());
        Assert.Equal(3, repository.QuadTreeItemCount());
        Assert.Equal(new List<string> { "a", "after", "stop" }, Ids(repository.FindCollisions(new BoundingBoxTO(900, 900, 300, 300))));
    }

    [Fact]
    public void LegacyTreeRetrievesFirstValidAndForgetsDestroyedItems()
    {
        var tree = new QuadTree<LegacyItem>(0, new Rectangle(0, 0, 10000, 10000), 1, 5, 10);
        var other = new LegacyItem("other", 200, 200);
        var wanted = new LegacyItem("wanted", 250, 250);
        tree.Insert(other);
        tree.Insert(wanted);
        tree.Insert(new LegacyItem("far", 9000, 9000));

        Assert.Same(wanted, tree.RetrieveFirst(new Circle(300, 300, 200), new AcceptId()));
        wanted.DestroyFromCollision();
        Assert.Null(tree.RetrieveFirst(new Circle(300, 300, 200), new AcceptId()));
        Assert.Equal(2, tree.TotalItemCount());
    }

    [Fact]
    public void LinesAwayFromTheOriginMeetRectanglesTheyCross()
    {
        var rectangle = new Rectangle(10000, 10000, 1000, 1000);
        // Steep diagonal through the middle; vertical through the middle; a line passing by.
        Assert.True(rectangle.Intersects(new Line(10400, 9000, 10600, 12000)));
        Assert.True(rectangle.Intersects(new Line(10500, 9000, 10500, 12000)));
        Assert.False(rectangle.Intersects(new Line(9000, 10000, 10100, 12000)));
    }

    [Fact]
    public void RotationTurnsByWholeDegreesEitherWay()
    {
        var east = new LongPosition(1000, 0);
        Assert.Equal(new LongPosition(0, 1000), east.Rotate(90));
        Assert.Equal(new LongPosition(0, -1000), east.Rotate(-90));
        Assert.Equal(new LongPosition(-1000, 0), east.Rotate(540));
    }
}
