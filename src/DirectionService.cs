/*
 * Stateless four-way direction arithmetic. It rotates and reverses directions, picks random ones,
 * converts them to unit positions, classifies offsets, and measures distance along one axis. Ties
 * and unlisted enum values fall to fixed defaults. Random picks draw from the battle's recording
 * generator, so they depend on the progress passed in.
 */
using System;
using snake.gameconfig;

public class DirectionService
{
    public Direction GetClockwiseDirectionFromCurrent(Direction current)
    {
		// West and any unlisted value wrap to North.
		Direction dir = Direction.North;
		if (current == Direction.North)
		{
			dir = Direction.East;
		}
		else if (current == Direction.East)
		{
			dir = Direction.South;
		}
		else if (current == Direction.South)
		{
			dir = Direction.West;
		}
		return dir;
    }

    public Direction GetRandomDirectionFromCurrent(Direction current, RandomNumberGenerator randomGenerator, BattleProcessContext context)
    {
        Direction dir = current;
        // Redraws until the pick differs from current. Every draw, including redraws, goes through
        // GetInRangeWithRecord on progress.
        while (dir == current)
        {
            int random = randomGenerator.GetInRangeWithRecord(context.progress, 0, 4);
            if (random == 0)
            {
                dir = Direction.East;
            }
            else if (random == 1)
            {
                dir = Direction.South;
            }
            else if (random == 2)
            {
                dir = Direction.West;
            }
            else
            {
                // Any draw other than 0, 1 or 2 maps to North.
                dir = Direction.North;
            }
        }

        return dir;
    }

    public Direction GetOppositeDirectionFromCurrent(Direction current)
    {
		if (current == Direction.East)
		{
			return Direction.West;
		}
		else if (current == Direction.West)
		{
			return Direction.East;
		}
		else if (current == Direction.South)
		{
			return Direction.North;
		}

        // North and any unlisted value fall through to South.
        return Direction.South;
    }

    public LongPosition ConvertDirectionToPosition(Direction direction)
    {
        // Unlisted directions yield LongPosition.Zero().
        LongPosition position = LongPosition.Zero();
        switch (direction)
        {
            case Direction.North:
                position = LongPosition.Up();
                break;
            case Direction.South:
                position = LongPosition.Down();
                break;
            case Direction.West:
                position = LongPosition.Left();
                break;
            case Direction.East:
                position = LongPosition.Right();
                break;
        }

        return position;
    }

    public Direction GetDirectionOfAimPosition(LongPosition position)
    {
        Direction direction = Direction.North;

        // Checks run in order, so ties go to the vertical axis: (3,3) is North, (-3,-3) is South,
        // and (0,0) is North. East or West wins only when |x| strictly exceeds |y|, e.g. (5,2) is
        // East.
        if (position.y >= 0 && position.y >= Math.Abs(position.x))
        {
            direction = Direction.North;
        }
        else if (position.y < 0 && Math.Abs(position.y) >= Math.Abs(position.x))
        {
            direction = Direction.South;
        }
        else if (position.x > 0 && position.x >= Math.Abs(position.y))
        {
            direction = Direction.East;
        }
        else if (position.x < 0 && Math.Abs(position.x) >= Math.Abs(position.y))
        {
            direction = Direction.West;
        }

        return direction;
    }

    public string GetDirectionString(Direction direction)
    {
        switch (direction)
        {
            case Direction.North:
                return "north";
            case Direction.South:
                return "south";
            case Direction.West:
                return "west";
            case Direction.East:
                return "east";
        }

        // Unlisted values give an empty string.
        return String.Empty;
    }

    public Direction GetDirection(LongPosition from, LongPosition to)
    {
        long xDiff = to.x - from.x;
        long yDiff = to.y - from.y;
        // Horizontal only when |dx| is strictly larger. From (0,0) to (4,-4) is a tie, so the
        // vertical rule gives South; identical points also give South.
        if (Math.Abs(xDiff) > Math.Abs(yDiff))
        {
            return GetHorizontalDirection(from.x, to.x);
        }
        else
        {
            return GetVerticalDirection(from.y, to.y);
        }
    }

    public Direction GetPerpendicularDirectionToPoint(LongPosition from, LongPosition to, Direction direction)
    {
        // For East or West movement, the answer is North or South toward the target's y; for any
        // other direction it is East or West toward the target's x.
        if (direction == Direction.East || direction == Direction.West)
        {
            return GetVerticalDirection(from.y, to.y);
        }

        return GetHorizontalDirection(from.x, to.x);
    }

    public Direction GetHorizontalDirection(long fromX, long toX) {
        // Equal x values give West.
        if (fromX < toX) {
            return Direction.East;
        } else
        {
            return Direction.West;
        }
    }

    public Direction GetVerticalDirection(long fromY, long toY) {
        if (fromY < toY) {
            return Direction.North;
        } else // if yDiff == 0 result is always south (decision)
        {
            return Direction.South;
        }
    }

    public long GetDirectionDistance(LongPosition from, LongPosition to, Direction direction)
    {
        // Only the axis of the direction counts. North, South and any unlisted value measure along
        // y, e.g. (0,0) to (3,5) is 5 for North.
        if (direction == Direction.East || direction == Direction.West)
        {
            return Math.Abs(to.x - from.x);
        }
        else
        {
            return Math.Abs(to.y - from.y);
        }
    }
}
