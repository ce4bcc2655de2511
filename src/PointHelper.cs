/*
 * Integer grid math on LongPosition: recording turning points only when the direction changes,
 * stepping a position along one of four axis directions, flipping a direction, and measuring
 * distance as the magnitude of the difference vector.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.model;

/// <summary>
/// Helper routines for point calculations
/// </summary>
public static class PointHelper
{
    public static void AddTurningPoint(LongPosition newPosition, Direction direction, List<TurningPoint> existingPoints)
    {
        // A point is added only when the direction differs from the last recorded one, so the list
        // holds changes of direction; an empty list always takes its first point.
        if (existingPoints.Count > 0 && existingPoints[existingPoints.Count - 1].direction == direction)
        {
            return;
        }

        // The position is cloned, so later in-place moves of newPosition do not alter the stored
        // turning point.
        var turnPoint = new TurningPoint { position = newPosition.Clone(), direction = direction };
        existingPoints.Add(turnPoint);
    }

    /// <summary>
    /// Moves position based on direction and speed
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="facing"></param>
    /// <param name="speed"></param>
    public static void MovePosition(LongPosition pos, Direction facing, int speed)
    {
        // Mutates pos in place: North adds to y and East adds to x, so (0,0) moving East at speed
        // 3 becomes (3,0). A direction outside the four cases leaves pos unchanged.
        var longSpeed = (long)speed;
        switch (facing)
        {
            case Direction.North:
                pos.y += longSpeed;
                break;
            case Direction.South:
                pos.y -= longSpeed;
                break;
            case Direction.West:
                pos.x -= longSpeed;
                break;
            case Direction.East:
                pos.x += longSpeed;
                break;
        }
    }

    public static Direction OppositeDirection(Direction facing)
    {
        switch (facing)
        {
            case Direction.North:
                return Direction.South;
            case Direction.South:
                return Direction.North;
            case Direction.West:
                return Direction.East;
            case Direction.East:
                return Direction.West;
        }
        // Any value other than the four compass directions falls through to East.
        return Direction.East;
    }

    public static long GetLongDistance(LongPosition fromP, LongPosition toP)
    {
        // The difference vector runs from fromP to toP, and its magnitude is returned as the
        // distance.
        LongPosition dif = toP - fromP;
        long magn = dif.Magnitude();
        return magn;
    }
}
