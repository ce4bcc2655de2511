using UnityEngine;
using System.Collections.Generic;
using common;
using snake.gameconfig;


/// <summary>
/// Greedy style algorithm that merges the cells of an entity's occupancy grid into larger boxes.
/// </summary>
public class Greedy
{

    /// <summary>
    /// Positions and bounds are in units where 1000 is one grid cell.
    /// </summary>
    public class GreedyBox
    {
        public LongPosition position;
        public LongPosition bounds;
        public int playerId;
    }

    public Greedy()
    {

    }

    public List<T> BreakDownExtendedElements<T>(List<T> elements, int width, int height) where T : GreedyElement, new()
    {
        List<T> finalElements = new List<T>();

        foreach (T element in elements)
        {
            // Bounds are split into 1000-sized cells; a bound of 2500 gives 2 cells, since the
            // remainder is dropped by integer division.
            for (long i = 0; i < element.GetBounds().x / 1000; ++i)
            {
                for (long j = 0; j < element.GetBounds().y / 1000; ++j)
                {
                    T nElement = new T();
                    nElement.SetEditorPointType(element.GetEditorPointType());
                    nElement.SetPosition(new LongPosition(element.GetPosition().x + i * 1000, element.GetPosition().y + j * 1000));
                    nElement.SetBounds(new LongPosition(1000, 1000));
                    nElement.SetPlayerId(element.GetPlayerId());
                    finalElements.Add(nElement);
                }
            }
        }

        return finalElements;
    }

    /// <summary>
    /// From a list of entities with position and occupancy, generate a grid dictionary mapping centered entities to their
    /// effective bounding.
    /// </summary>
    /// <returns>The grid from elements.</returns>
    /// <param name="elements">Elements.</param>
    /// <param name="width">Width.</param>
    /// <param name="height">Height.</param>
    public Dictionary<LongPosition, GreedyBox> MakeGridFromElements<T>(List<T> elements, int width, int height) where T : GreedyElement
    {
        Dictionary<LongPosition, GreedyBox> grid = new Dictionary<LongPosition, GreedyBox>();
        foreach (T element in elements)
        {
            LongPosition pos = ConvertToGreedySpace(element.GetPosition(), width, height);

            GreedyBox b = new GreedyBox();
            b.position = pos;
            b.bounds = new LongPosition(1000, 1000);
            b.playerId = element.GetPlayerId();
			
            grid.Add(pos, b);
        }
        return grid;
    }

    /// <summary>
    /// Converts from map space to the greedification algorithm's space
    /// </summary>
    /// <returns>The to greedy space.</returns>
    /// <param name="pos">Position.</param>
    /// <param name="width">Width.</param>
    /// <param name="height">Height.</param>
    public LongPosition ConvertToGreedySpace(LongPosition pos, int width, int height)
    {
        // Shifts map coordinates, centred on zero, to a grid starting at zero. Example: width 10
        // gives offset 5*1000-500 = 4500, so x = -4500 becomes 0. Odd widths lose half a cell in
        // width / 2.
        long x = pos.x + width / 2 * 1000 - 500;
        long y = pos.y + height / 2 * 1000 - 500;
        LongPosition greedyPos = new LongPosition(x, y);
        return greedyPos;
    }

    /// <summary>
    /// Converts from greedified space back to the map's real space
    /// </summary>
    /// <returns>The from greedy space.</returns>
    /// <param name="greedyPos">Greedy position.</param>
    /// <param name="width">Width.</param>
    /// <param name="height">Height.</param>
    public LongPosition ConvertFromGreedySpace(LongPosition greedyPos, int width, int height)
    {
        // Exact inverse of ConvertToGreedySpace for the same width and height.
        long x = greedyPos.x - width / 2 * 1000 + 500;
        long y = greedyPos.y - height / 2 * 1000 + 500;
        LongPosition pos = new LongPosition(x, y);
        return pos;
    }

    /// <summary>
    /// From a map of the provided occupancy entities, this will return a list of element containers composing
    /// the courses and effective bounds of the elements
    /// </summary>
    /// <param name="grid">Grid.</param>
    public List<GreedyBox> Greedify(Dictionary<LongPosition, GreedyBox> grid, int width, int height)
    {
        // Consumes the grid: every merged cell is removed, so the caller's dictionary is left
        // empty of the covered cells.
        List<GreedyBox> boxes = new List<GreedyBox>();

        // Scans rows bottom to top and columns left to right, so each box starts at its
        // lowest-left free cell.
        for (int i = 0; i < height * 1000; i += 1000)
        {
            for (int j = 0; j < width * 1000; j += 1000)
            {
                LongPosition pos = new LongPosition(j, i);
                if (grid.ContainsKey(pos))
                {
                    GreedyBox bx = grid[pos];
                    boxes.Add(bx);
                    grid.Remove(pos);

                    List<LongPosition> trashPositions = new List<LongPosition>();


                    int mB = j;
                    int nB = i;
                    int nW = 1000;
                    // First grows right along the starting row until a gap; nW is the final width
                    // used for every later row.
                    for (int w = 1000; w < width * 1000; w += 1000)
                    {
                        LongPosition next = new LongPosition(mB + w, nB);
                        if (grid.ContainsKey(next))
                        {
                            nW += 1000;
                            // This mutates the GreedyBox stored in the grid, and playerId is not
                            // compared, so cells of different players can merge.
                            bx.bounds.x += 1000;
                            trashPositions.Add(next);
                        }
                        else
                        {
                            break;
                        }
                    }
                    ClearTrash(grid, trashPositions);


                    bool hitWall = false;
                    for (int h = 1000; h < height * 1000; h += 1000)
                    {
                        if (hitWall)
                        {
                            break;
                        }

                        bool completedRow = true;

                        // A row is added only when all nW cells above are present; partial rows
                        // stay for later boxes.
                        for (int w = 0; w < nW; w += 1000)
                        {
                            LongPosition next = new LongPosition(mB + w, nB + h);

                            if (!grid.ContainsKey(next))
                            {
                                // Positions found before the gap remain in trashPositions and are
                                // removed together with the next full row.
                                completedRow = false;
                                break;
                            }
                            else
                            {
                                trashPositions.Add(next);
                            }
                        }

                        if (completedRow)
                        {
                            bx.bounds.y += 1000;
                            ClearTrash(grid, trashPositions);
                        }
                        else
                        {
                            hitWall = true;
                            continue;
                        }
                    }
                }
            }
        }

        return boxes;
    }

    private void ClearTrash(Dictionary<LongPosition, GreedyBox> grid, List<LongPosition> trashPositions)
    {
        foreach (LongPosition pos in trashPositions)
        {
            grid.Remove(pos);
        }
        trashPositions.Clear();
    }
}
