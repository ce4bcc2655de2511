/*
 * Chooses a new destination for the snake. It tries every direction except its current facing, in
 * random order, and moves the snake's position template.distance units that way. The first target
 * is accepted if its small box hits nothing in the three collision repositories and overlaps no
 * tower or base. The snake service is then asked for a path there. The rest of the class clones,
 * compares, merges and reads or writes the behaviour as a protobuf message, with template at field
 * 100 and firstTime read from field 1.
 */
using System;
using System.Collections.Generic;
using common;
using Google.Protobuf;
using snake.gameconfig;
using snake.gameconfig.behaviours;
using UnityEngine;

namespace snake.model
{
    public class MoveAwayActionTO : BehaviourTO, IMessage<MoveAwayActionTO>
    {
        public MoveAwayActionTemplate template;
        
        public MoveAwayActionTO()
        {
        }

        /// <summary>
        /// Copy constructor behind Clone and CloneMessage. firstTime is copied directly, the
        /// template is passed through Cloner.Clone, and a null template stays null.
        /// </summary>
        public MoveAwayActionTO(MoveAwayActionTO other) : this()
        {
            firstTime = other.firstTime;
            if(other.template != null)
            {
                template = protobuf.Cloner.Clone(other.template);
            }
            else
            {
                template = null;
            }
        }

        /// <summary>
        /// Returns Success as soon as one direction gives a free target that UpdateCurrentSnakePath
        /// accepts. Each rejected direction is dropped, so each remaining direction is tried at
        /// most once, and Failure comes back when none are left.
        /// </summary>
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            SnakeTO snake = context.snake;
            // Starts from every value of the Direction enum. Removing the current facing means the
            // snake never picks the way it is already heading.
            List<Direction> directions = new List<Direction>((Direction[])Enum.GetValues(typeof(Direction)));
            directions.Remove(snake.facing);

            while (directions.Count > 0)
            {
                // Draws an index between 0 and the shrinking list count, passing progress each
                // time. Every rejected direction therefore costs one more random draw.
                Direction chosenDirection = PickRandomDirection(directions, context.battleProcessContext.repositoryFactory.randomNumberGenerator, context.battleProcessContext.progress);
                // The position is cloned because FindPositionInDirection shifts its argument in
                // place. Without the clone the snake's own position would move. Example: at (1000,
                // 2000) with distance 3000 and East chosen, the target is (4000, 2000).
                LongPosition targetPosition =  FindPositionInDirection(snake.snakePosition.Clone(), chosenDirection, template.distance);

                // The candidate is tested as a box of size 250 around the target, not as a single
                // point.
                BoundingBoxTO boundingBox = new BoundingBoxTO(targetPosition, 250L);
                QuadTreePredicate<Collidable> staticCollidablePredicate = context.battleProcessContext.repositoryFactory.firstCollidablePredicate;
                NGQuadTreePredicate movableCollidablePredicate = context.battleProcessContext.repositoryFactory.firstNGCollidablePredicate;
                NGQuadTreePredicate nonMovableCollidablePredicate = context.battleProcessContext.repositoryFactory.firstNonItemNGCollidablePredicate;

                NGQuadTreeItem movableNGQuadTreeItem = context.battleProcessContext.attackBlockingCollisionRepository.FindFirstCollision(boundingBox, movableCollidablePredicate);
                NGQuadTreeItem nonMovableNGQuadTreeItem = context.battleProcessContext.nonMovableCollisionRepository.FindFirstCollision(boundingBox, nonMovableCollidablePredicate);
                Collidable staticCollidable = context.battleProcessContext.tickConstants.staticCollisionRepository.FindFirstCollision(boundingBox, staticCollidablePredicate);

                // Starts true only when all three queries found nothing. It is then narrowed by
                // the tower and base checks below.
                bool staticCollidablePredicateFound = movableNGQuadTreeItem == null && nonMovableNGQuadTreeItem == null && staticCollidable == null;
                if (staticCollidablePredicateFound)
                {
                    // Towers and bases use the same helper. An overlap with either rejects this
                    // direction before any path request is made.
                    staticCollidablePredicateFound = CheckIfTowerIsReachable(context, boundingBox, context.battleProcessContext.progress.towers);
                    if (staticCollidablePredicateFound)
                    {
                        staticCollidablePredicateFound = CheckIfTowerIsReachable(context, boundingBox, context.battleProcessContext.progress.bases);
                        if (staticCollidablePredicateFound)
                        {
                            // Only a target that passes every check reaches the snake service. If
                            // the service still refuses the path, the loop goes on with the other
                            // directions.
                            bool updatedPath = context.battleProcessContext.repositoryFactory.snakeService.UpdateCurrentSnakePath(context.battleProcessContext, context.snake, targetPosition);

                            if (updatedPath)
                            {
                                return BehaviourReturnCode.Success;
                            }
                        }
                    }
                }

                // Runs on every path through the body that did not return, which is what
                // guarantees the loop ends.
                directions.Remove(chosenDirection);
            }

            return BehaviourReturnCode.Failure;
        }

        /// <summary>
        /// Returns false as soon as the box intersects any hero's box, sized by that hero's
        /// template boundingRadius. An empty list yields true.
        /// </summary>
        private bool CheckIfTowerIsReachable(BehaviourContext context, BoundingBoxTO boundingBox, List<HeroTO> towers)
        {
            foreach (HeroTO tower in towers)
            {
                HeroTemplate template = context.battleProcessContext.GetBattleConfigHandler().config.HeroById(tower.templateId);
                BoundingBoxTO towerBoundingBox = new BoundingBoxTO(tower.position, template.boundingRadius);
                if (boundingBox.Intersects(towerBoundingBox))
                {
                    return false;
                }
            }

            return true;
        }

        private Direction PickRandomDirection(List<Direction> directions, RandomNumberGenerator random, BattleOngoingTO progress)
        {
            return directions[random.GetInRangeWithRecord(progress, 0, directions.Count)];
        }

        /// <summary>
        /// Mutates and returns the same position object. It shifts y for North/South and x for
        /// East/West by distance, and leaves any other Direction value unchanged.
        /// </summary>
        private LongPosition FindPositionInDirection(LongPosition position, Direction direction, int distance)
        {
            switch (direction)
            {
                case Direction.North:
                    position.y += distance;
                    return position;
                case Direction.South:
                    position.y -= distance;
                    return position;
                case Direction.East:
                    position.x += distance;
                    return position;
                case Direction.West:
                    position.x -= distance;
                    return position;
                default:
                    return position;
            }
        }

        public MoveAwayActionTO Clone()
        {
            return new MoveAwayActionTO(this);
        }

        public override object CloneMessage()
        {
            return new MoveAwayActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as MoveAwayActionTO);
        }

        public bool Equals(MoveAwayActionTO other)
        {
            if(ReferenceEquals(other, null))
            {
                return false;
            }
            if(ReferenceEquals(other, this))
            {
                return true;
            }
            if(this.firstTime != other.firstTime) return false;
            if(!protobuf.Comparator.Equals(template, other.template)) return false;
            return true;
        }

        public override int GetHashCode()
        {
            var hash = 1;
            if(firstTime == false) hash ^= firstTime.GetHashCode();
            if(template != null) hash ^= template.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes only template, as length-delimited field 100, and writes nothing when template is
        /// null.
        /// </summary>
        public override void WriteSubMessageTo(CodedOutputStream output)
        {
            if(template != null)
            {
                output.WriteTag(100, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(template);
            }
        }

        /// <summary>
        /// Must match WriteSubMessageTo. Field 100 needs a two-byte tag, since 100 shifted left by
        /// three is 800, above the one-byte varint limit of 127. The length-prefixed template size
        /// is added to that.
        /// </summary>
        public override int CalculateSubMessageSize()
        {
            var size = 0;
            if(template != null)
            {
                size += CodedOutputStream.ComputeTagSize(100) + CodedOutputStream.ComputeMessageSize(template);
            }
            return size;
        }

        /// <summary>
        /// firstTime is always overwritten, while a non-null template is merged into the existing
        /// or a fresh template. A null other changes nothing.
        /// </summary>
        public void MergeFrom(MoveAwayActionTO other)
        {
            if(other == null)
            {
                return;
            }

            firstTime = other.firstTime;

            if(other.template != null)
            {
                if(template == null)
                {
                    template = new MoveAwayActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        /// <summary>
        /// Reads until the tag is 0. Field 1 sets firstTime, field 100 merges into template
        /// (created if null), and any other field is skipped rather than stopping the parse.
        /// </summary>
        public override void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while((tag = input.ReadTag()) != 0)
            {
                switch(WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;

                    case 1:
                        firstTime = input.ReadBool();
                        break;
                    case 100:
                        {
                            if(template == null)
                            {
                                template = new MoveAwayActionTemplate();
                            }
                            input.ReadMessage(template);
                            break;
                        }
                }
            }
        }

    }
}
