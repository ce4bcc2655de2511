/*
 * Builds a minimap Texture2D from a MapTemplate using a grid keyed by cell position, with one cell
 * per 1000 map units. CreateMinimapTexture runs the steps in a fixed order. Every cell starts
 * solid and obstacle footprints are emptied. Each solid cell is then reclassified by which of its
 * eight neighbours are empty, spawn points and teleporters are stamped on top, and each cell
 * finally copies an 8x8 block from an atlas texture. All members are static, so no state is kept
 * between calls.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using snake.gameconfig;

public class MinimapCreator
{
    /// <summary>
    /// Each value names one piece in the atlas. Outer pieces go to solid cells with an empty side
    /// neighbour, Inner pieces to solid cells whose only empty neighbours are diagonal, and Middle
    /// to fully surrounded ones. Empty, SpawnPoint and Teleporter are drawn as they are.
    /// </summary>
    private enum TilePiece
    {
        Default,
        OuterTop, OuterRight, OuterBottom, OuterLeft,
        OuterTopRight, OuterTopLeft, OuterBottomRight, OuterBottomLeft,
        InnerTop, InnerRight, InnerBottom, InnerLeft,
        InnerTopRight, InnerTopLeft, InnerBottomRight, InnerBottomLeft,
        Middle, Single,
        Empty,
        SpawnPoint,
        Teleporter
    }

    /// <summary>
    /// Empty constructor; all work is done by the static methods.
    /// </summary>
    public MinimapCreator()
    {
    }

    /// <summary>
    /// Keep these steps in this order. Edges are derived from the emptied grid, and artifacts are
    /// stamped after edging so the edge pass does not overwrite them. GetEdgifiedGrid returns a new
    /// dictionary, which is why grid is reassigned.
    /// </summary>
    public static Texture2D CreateMinimapTexture(MapTemplate mapTemplate)
    {
        Dictionary<TilePiece, LongPosition> tilePieces = GetTilePieces();
        Dictionary<LongPosition, TilePiece> grid = CreateDefaultGridFromMap(mapTemplate);

        EmptyTilesFromObstaclesInGrid(grid, mapTemplate);

        grid = GetEdgifiedGrid(grid, tilePieces);

        AddArtifactsToGrid(grid, mapTemplate);

        return GetGridAsTexture(grid, tilePieces, mapTemplate);
    }

    /// <summary>
    /// Maps each piece to its atlas cell as (column, row) in 8-pixel tile units. Unity texture rows
    /// count from the bottom, so row 0 is the bottom strip of the atlas. Default shares Middle's
    /// cell (1,1).
    /// </summary>
    private static Dictionary<TilePiece, LongPosition> GetTilePieces()
    {
        Dictionary<TilePiece, LongPosition> pieces = new Dictionary<TilePiece, LongPosition>();

        pieces.Add(TilePiece.OuterBottomLeft, new LongPosition(0, 0));
        pieces.Add(TilePiece.OuterBottom, new LongPosition(1, 0));
        pieces.Add(TilePiece.OuterBottomRight, new LongPosition(2, 0));

        pieces.Add(TilePiece.OuterLeft, new LongPosition(0, 1));
        pieces.Add(TilePiece.Middle, new LongPosition(1, 1));
        pieces.Add(TilePiece.OuterRight, new LongPosition(2, 1));

        pieces.Add(TilePiece.OuterTopLeft, new LongPosition(0, 2));
        pieces.Add(TilePiece.OuterTop, new LongPosition(1, 2));
        pieces.Add(TilePiece.OuterTopRight, new LongPosition(2, 2));

        pieces.Add(TilePiece.InnerBottomLeft, new LongPosition(0, 3));
        pieces.Add(TilePiece.InnerBottom, new LongPosition(1, 3));
        pieces.Add(TilePiece.InnerBottomRight, new LongPosition(2, 3));

        pieces.Add(TilePiece.InnerLeft, new LongPosition(0, 4));
        pieces.Add(TilePiece.Empty, new LongPosition(1, 4));
        pieces.Add(TilePiece.InnerRight, new LongPosition(2, 4));

        pieces.Add(TilePiece.InnerTopLeft, new LongPosition(0, 5));
        pieces.Add(TilePiece.InnerTop, new LongPosition(1, 5));
        pieces.Add(TilePiece.InnerTopRight, new LongPosition(2, 5));

        pieces.Add(TilePiece.Single, new LongPosition(0, 6));
        pieces.Add(TilePiece.Default, new LongPosition(1, 1));
        pieces.Add(TilePiece.SpawnPoint, new LongPosition(2, 6));
        pieces.Add(TilePiece.Teleporter, new LongPosition(0, 7));

        return pieces;
    }

    /// <summary>
    /// Adds one Default cell per 1000 map units in each direction, with keys from (0,0) to
    /// (columns-1, rows-1). A 10000 by 6000 map gives 10 by 6 = 60 cells.
    /// </summary>
    private static Dictionary<LongPosition, TilePiece> CreateDefaultGridFromMap(MapTemplate mapTemplate)
    {
        Dictionary<LongPosition, TilePiece> grid = new Dictionary<LongPosition, TilePiece>();

        for (int y = 0; y < mapTemplate.height / 1000; y++)
        {
            for (int x = 0; x < mapTemplate.width / 1000; x++)
            {
                grid.Add(new LongPosition(x, y), TilePiece.Default);
            }
        }

        return grid;
    }

    private static void EmptyTilesFromObstaclesInGrid(Dictionary<LongPosition, TilePiece> grid, MapTemplate mapTemplate)
    {
        List<EditorPoint> obstacles = mapTemplate.GetObstacles();

        foreach (EditorPoint obstacle in obstacles)
        {
            // Map positions are centred on the origin, so adding half the map size shifts them to
            // start at 0 before dividing into cells. With width 10000, an obstacle at x = -2000
            // lands in column (-2000 + 5000) / 1000 = 3.
            LongPosition centeredPos = (obstacle.position + new LongPosition(mapTemplate.width, mapTemplate.height) / 2) / 1000;
            LongPosition bounds = ((obstacle.data as ObstacleEditorPointData).bounds) / 1000;

            // Bounds below 1000 divide to 0 and cut out nothing. Cells past the grid edge are
            // skipped.
            for (int ox = 0; ox < bounds.x; ox++)
            {
                for (int oy = 0; oy < bounds.y; oy++)
                {
                    // The centred cell is the lower-left corner of the footprint, which extends
                    // bounds.x cells right and bounds.y cells up.
                    LongPosition cell = new LongPosition(centeredPos.x + ox, centeredPos.y + oy);
                    if (grid.ContainsKey(cell))
                    {
                        grid[cell] = TilePiece.Empty;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Builds a new dictionary: Empty cells stay Empty, and every other cell gets exactly one edge,
    /// inner-corner or Middle piece. Neighbours are always read from the input grid, never from
    /// outGrid.
    /// </summary>
    private static Dictionary<LongPosition, TilePiece> GetEdgifiedGrid(Dictionary<LongPosition, TilePiece> grid, Dictionary<TilePiece, LongPosition> tilePieces)
    {
        Dictionary<LongPosition, TilePiece> outGrid = new Dictionary<LongPosition, TilePiece>();

        foreach (KeyValuePair<LongPosition, TilePiece> rawTile in grid)
        {
            LongPosition position = rawTile.Key;
            TilePiece currentPiece = rawTile.Value;
            TilePiece outPiece = TilePiece.Empty;

            if (currentPiece != TilePiece.Empty)
            {
                LongPosition top = new LongPosition(position.x, position.y + 1);
                LongPosition right = new LongPosition(position.x + 1, position.y);
                LongPosition bottom = new LongPosition(position.x, position.y - 1);
                LongPosition left = new LongPosition(position.x - 1, position.y);

                LongPosition topRight = new LongPosition(position.x + 1, position.y + 1);
                LongPosition topLeft = new LongPosition(position.x - 1, position.y + 1);
                LongPosition bottomRight = new LongPosition(position.x + 1, position.y - 1);
                LongPosition bottomLeft = new LongPosition(position.x - 1, position.y - 1);

                // Cells outside the grid count as not empty, so a solid cell at x = 0 with nothing
                // empty around it becomes Middle, not OuterLeft.
                bool emptyTop = grid.ContainsKey(top) && grid[top] == TilePiece.Empty;
                bool emptyRight = grid.ContainsKey(right) && grid[right] == TilePiece.Empty;
                bool emptyBottom = grid.ContainsKey(bottom) && grid[bottom] == TilePiece.Empty;
                bool emptyLeft = grid.ContainsKey(left) && grid[left] == TilePiece.Empty;

                bool emptyTopRight = grid.ContainsKey(topRight) && grid[topRight] == TilePiece.Empty;
                bool emptyTopLeft = grid.ContainsKey(topLeft) && grid[topLeft] == TilePiece.Empty;
                bool emptyBottomRight = grid.ContainsKey(bottomRight) && grid[bottomRight] == TilePiece.Empty;
                bool emptyBottomLeft = grid.ContainsKey(bottomLeft) && grid[bottomLeft] == TilePiece.Empty;

                // Only the first empty side in the order top, right, bottom, left is kept here;
                // the corner checks below may still replace it.
                if (emptyTop)
                {
                    outPiece = TilePiece.OuterTop;
                }
                else if (emptyRight)
                {
                    outPiece = TilePiece.OuterRight;
                }
                else if (emptyBottom)
                {
                    outPiece = TilePiece.OuterBottom;
                }
                else if (emptyLeft)
                {
                    outPiece = TilePiece.OuterLeft;
                }

                // With no empty side, an empty diagonal picks the Inner piece named for the
                // opposite corner, so an empty top-right neighbour gives InnerBottomLeft. The
                // first match in top-right, top-left, bottom-right, bottom-left order wins.
                if (!emptyTop && !emptyRight && !emptyBottom && !emptyLeft)
                {
                    if (emptyTopRight)
                    {
                        outPiece = TilePiece.InnerBottomLeft;
                    }
                    else if (emptyTopLeft)
                    {
                        outPiece = TilePiece.InnerBottomRight;
                    }
                    else if (emptyBottomRight)
                    {
                        outPiece = TilePiece.InnerTopLeft;
                    }
                    else if (emptyBottomLeft)
                    {
                        outPiece = TilePiece.InnerTopRight;
                    }
                    else
                    {
                        outPiece = TilePiece.Middle;
                    }
                }

                // A corner piece needs both sides and the diagonal between them empty. If top and
                // right are empty but top-right is solid, the cell stays OuterTop. These checks
                // are not exclusive, so a later match overrides an earlier one and top-left has
                // the last word.
                if (emptyTop && emptyRight && emptyTopRight)
                {
                    outPiece = TilePiece.OuterTopRight;
                }

                if (emptyRight && emptyBottom && emptyBottomRight)
                {
                    outPiece = TilePiece.OuterBottomRight;
                }

                if (emptyBottom && emptyLeft && emptyBottomLeft)
                {
                    outPiece = TilePiece.OuterBottomLeft;
                }

                if (emptyLeft && emptyTop && emptyTopLeft)
                {
                    outPiece = TilePiece.OuterTopLeft;
                }
            }

            outGrid.Add(position, outPiece);
        }

        return outGrid;
    }

    /// <summary>
    /// Runs after edging and overwrites whatever piece the edge pass gave each marked cell.
    /// </summary>
    private static void AddArtifactsToGrid(Dictionary<LongPosition, TilePiece> grid, MapTemplate mapTemplate)
    {
        List<EditorPoint> playerSpawnPoints = mapTemplate.GetPlayerSpawnPoints();
        List<EditorPoint> teleports = mapTemplate.GetTeleports();

        foreach (EditorPoint spawnPoint in playerSpawnPoints)
        {
            // Uses the same centring as obstacles. GetAdjustedLongPosition then moves the cell
            // down or left when the raw position sits on a positive multiple of 1000.
            LongPosition centeredPos = (spawnPoint.position + new LongPosition(mapTemplate.width, mapTemplate.height) / 2) / 1000;
            grid[GetAdjustedLongPosition(spawnPoint.position, centeredPos.x, centeredPos.y)] = TilePiece.SpawnPoint;
        }

        foreach (EditorPoint teleport in teleports)
        {
            LongPosition bounds = teleport.GetBounds() / 1000;
            LongPosition centeredPos = (teleport.position + new LongPosition(mapTemplate.width, mapTemplate.height) / 2) / 1000;
            // The exit is marked with the same shape as the entry and uses the entry's bounds.
            LongPosition centeredExitPos = ((teleport.data as TeleportEditorPointData).exitPosition + new LongPosition(mapTemplate.width, mapTemplate.height) / 2) / 1000;

            // Marks an L shape rather than a filled rectangle: bounds.x cells along the bottom row
            // and bounds.y cells up the left column, both starting at the corner cell. A 3 by 2
            // teleporter marks 4 cells, with the corner written twice.
            for (int ox = 0; ox < bounds.x; ox++)
            {
                grid[GetAdjustedLongPosition(teleport.position, centeredPos.x + ox, centeredPos.y)] = TilePiece.Teleporter;
                grid[GetAdjustedLongPosition(teleport.position, centeredExitPos.x + ox, centeredExitPos.y)] = TilePiece.Teleporter;
            }

            for (int oy = 0; oy < bounds.y; oy++)
            {
                grid[GetAdjustedLongPosition(teleport.position, centeredPos.x, centeredPos.y + oy)] = TilePiece.Teleporter;
                grid[GetAdjustedLongPosition(teleport.position, centeredExitPos.x, centeredExitPos.y + oy)] = TilePiece.Teleporter;
            }
        }
    }

    /// <summary>
    /// Pulls the cell back by one on each axis where the raw map coordinate is a positive exact
    /// multiple of 1000, so a point on a cell boundary goes to the cell below or to the left. With
    /// width 10000 and x = 3000, column (3000 + 5000) / 1000 = 8 becomes 7. Zero and negative
    /// coordinates are never shifted.
    /// </summary>
    private static LongPosition GetAdjustedLongPosition(LongPosition originalPos, long posX, long posY)
    {
        LongPosition adjustedPos = new LongPosition(posX, posY);

        if (originalPos.y % 1000 == 0 && originalPos.y > 0)
        {
            adjustedPos.y--;
        }

        if (originalPos.x % 1000 == 0 && originalPos.x > 0)
        {
            adjustedPos.x--;
        }

        return adjustedPos;
    }

    private static Texture2D GetGridAsTexture(Dictionary<LongPosition, TilePiece> grid, Dictionary<TilePiece, LongPosition> tilePieces, MapTemplate mapTemplate)
    {
        // Side length in pixels of one atlas piece and of one output cell; both atlas and output
        // offsets are scaled by it.
        int tilePieceSize = 8;

        // GetPixels below needs this atlas to be readable, meaning Read/Write must be enabled in
        // its import settings.
        Texture2D tilePiecesTexture = Resources.Load<Texture2D>("minimap-tex");
        // Allows 8 pixels per cell, so a 10 by 6 cell grid gives an 80 by 48 texture.
        Texture2D outTexture = new Texture2D(((int)(mapTemplate.width / 1000)) * tilePieceSize, ((int)(mapTemplate.height / 1000)) * tilePieceSize);
        outTexture.filterMode = FilterMode.Trilinear;
        outTexture.wrapMode = TextureWrapMode.Clamp;

        foreach (KeyValuePair<LongPosition, TilePiece> rawTile in grid)
        {
            LongPosition position = rawTile.Key;
            TilePiece currentPiece = rawTile.Value;
            LongPosition tilePiecePosition = tilePieces[currentPiece];

            int tileStartPixelX = ((int)tilePiecePosition.x) * tilePieceSize;
            int tileStartPixelY = ((int)tilePiecePosition.y) * tilePieceSize;

            // Copies the 8x8 block whose lower-left pixel is the piece's atlas cell times 8. For
            // example, Teleporter at (0,7) reads from pixel (0,56).
            Color[] colors = tilePiecesTexture.GetPixels(tileStartPixelX, tileStartPixelY, tilePieceSize, tilePieceSize);

            int outStartPxX = ((int)position.x) * tilePieceSize;
            int outStartPxY = ((int)position.y) * tilePieceSize;

            outTexture.SetPixels(outStartPxX, outStartPxY, tilePieceSize, tilePieceSize, colors);
        }

        // SetPixels only changes the CPU-side copy; Apply uploads it so the texture shows the new
        // pixels.
        outTexture.Apply();

        return outTexture;
    }

}
