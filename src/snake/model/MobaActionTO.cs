/*
 * Behaviour for a snake near enemy structures. Behave builds an attacking area around the snake's
 * first hero and queries the heroes collision repository for items in it. If any tower collidable
 * found maps to a live structure of a player outside the snake's team, leader movement is switched
 * off through ToggleLeaderMovement; otherwise it is switched on. When the context flags a static
 * collision, Behave also queues a turn in a random direction and clears the flag. It always
 * succeeds. The remaining members clone, compare, merge and (de)serialise firstTime and the
 * template as field 100.
 */
using System.Collections.Generic;
using common;
using snake.gameconfig;
using snake.gameconfig.behaviours;
using snake.gameconfig.spells;

namespace snake.model
{
    public class MobaActionTO : BehaviourTO, Google.Protobuf.IMessage<MobaActionTO>, System.IEquatable<MobaActionTO>, Google.Protobuf.IDeepCloneable<MobaActionTO>
    {
        public MobaNpcActionTemplate template; // @gen.list.object
        
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            // Uses heroes[0], so the snake must have at least one hero when this runs.
            BoundingBoxTO boundingBoxTO = context.battleProcessContext.repositoryFactory.attackingAreaService.GenerateAttackingAreas(context.snake.heroes[0]);
            bool moveToTarget = true;
            
            
            // A fresh result list is filled on each call.
            List<NGQuadTreeItem> foundResults = new List<NGQuadTreeItem>();
            context.battleProcessContext.heroesCollisionRepository.FindCollisions(boundingBoxTO, foundResults);
            foreach (NGQuadTreeItem t in foundResults)
            {
                // Only tower collidables matter; other items in the area are ignored.
                if (t is TowerNGCollidable towerNGCollidable)
                {
                    // The collidable supplies only an id, so the structure is resolved against the
                    // current bases and towers.
                    HeroTO enemyTower = context.battleProcessContext.repositoryFactory.snakeService.GetTowerById(
                        towerNGCollidable.GetHeroId(),
                        context.battleProcessContext.progress.bases,
                        context.battleProcessContext.progress.towers);

                    // Missing structures, the snake's own structures and those with hp at or below
                    // 0 do not stop the snake.
                    if (enemyTower == null
                        || enemyTower.mappedPlayerId == context.snake.mappedPlayerId
                        || enemyTower.hp <= 0)
                    {
                        continue;
                    }
                    if (
                        !context.battleProcessContext.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(
                            context.battleProcessContext.progress.teams,
                            context.snake.mappedPlayerId,
                            enemyTower.mappedPlayerId)
                        )
                    {
                        // One enemy structure is enough, so the scan ends here.
                        moveToTarget = false;
                        break;
                    }
                }
            }

            // Called on every run with the fresh flag, so it receives true again once no enemy
            // structure is found in the area.
            context.battleProcessContext.repositoryFactory.snakeService.ToggleLeaderMovement(context.snake,
                moveToTarget);
            
            if (context.isCollidedStatic)
            {
                var randomDir = context.battleProcessContext.repositoryFactory.directionService.GetRandomDirectionFromCurrent(context.snake.facing, context.battleProcessContext.repositoryFactory.randomNumberGenerator, context.battleProcessContext);
            
                // The flag is cleared before the turn is added, so each static collision produces
                // a single random turn.
                context.isCollidedStatic = false;
                context.battleProcessContext.repositoryFactory.snakeService.AddTurningPoint(context.snake, randomDir);
            }
            
            
            return BehaviourReturnCode.Success;
        }

        public MobaActionTO()
        {
        }

        /// <summary>
        /// Copy constructor for Clone and CloneMessage; it deep-clones the template through
        /// protobuf.Cloner and keeps null as null.
        /// </summary>
        public MobaActionTO(MobaActionTO other) : this()
        {
            firstTime = other.firstTime;
            if (other.template != null)
            {
                template = protobuf.Cloner.Clone(other.template);
            }
            else
            {
                template = null;
            }
        }


        public MobaActionTO Clone()
        {
            return new MobaActionTO(this);
        }

        public override object CloneMessage()
        {
            return new MobaActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as MobaActionTO);
        }

        /// <summary>
        /// firstTime and template must both match, with the template compared through
        /// protobuf.Comparator; null is never equal.
        /// </summary>
        public bool Equals(MobaActionTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (firstTime != other.firstTime)
            {
                return false;
            }

            if (!protobuf.Comparator.Equals(template, other.template))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            if (firstTime == false) hash ^= firstTime.GetHashCode();
            if (template != null) hash ^= template.GetHashCode();
            return hash;
        }

        public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output)
        {
            if (template != null)
            {
                // 162 and 6 encode the tag for field 100 with the length-delimited wire type, as
                // read in ReadFrom; CalculateSubMessageSize counts these 2 bytes.
                output.WriteRawTag(162, 6);
                output.WriteMessage(template);
            }

        }

        public override int CalculateSubMessageSize()
        {
            int size = 0;
            if (template != null)
            {
                size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(template);
            }

            return size;
        }

        /// <summary>
        /// Null is ignored. firstTime is taken from other, and a present template is merged into
        /// ours, which is created first if null.
        /// </summary>
        public void MergeFrom(MobaActionTO other)
        {
            if (other == null)
            {
                return;
            }

            firstTime = other.firstTime;
            if (other.template != null)
            {
                if (template == null)
                {
                    template = new snake.gameconfig.behaviours.MobaNpcActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            // Reads to tag 0, skips unknown fields, and merges field 100 into any existing
            // template.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                    {
                        input.SkipLastField();
                        break;
                    }
                    case 1:
                    {
                        firstTime = input.ReadBool();
                        break;
                    }
                    case 100:
                    {
                        if (template == null)
                        {
                            template = new snake.gameconfig.behaviours.MobaNpcActionTemplate();
                        }

                        input.ReadMessage(template);
                        break;
                    }
                }
            }
        }
    }
}
