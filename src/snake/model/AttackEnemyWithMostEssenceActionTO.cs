/*
 * Sends a snake after the enemy snake that has collected the most loot. Behave calls FindPath,
 * which asks FindTargetSnake for a target; if one exists, the snake's path is set to that target's
 * current position through the snake service. Behave succeeds only when a target was found and the
 * path update returned true. The remaining members clone, compare, merge and (de)serialise
 * firstTime and the template, which is field 100.
 */
using common;
using snake.gameconfig;
using snake.gameconfig.behaviours;

namespace snake.model
{
    public class AttackEnemyWithMostEssenceActionTO : BehaviourTO, Google.Protobuf.IMessage<AttackEnemyWithMostEssenceActionTO>, System.IEquatable<AttackEnemyWithMostEssenceActionTO>, Google.Protobuf.IDeepCloneable<AttackEnemyWithMostEssenceActionTO>
    {
        public AttackEnemyWithMostEssenceActionTemplate template;

        /// <summary>
        /// Failure covers both cases, no eligible target and a rejected path update, without
        /// telling them apart.
        /// </summary>
        public override BehaviourReturnCode Behave(BehaviourContext context, ReActor reactor)
        {
            bool pathFound = FindPath(context);
            if (pathFound)
            {
                return BehaviourReturnCode.Success;
            }

            return BehaviourReturnCode.Failure;
        }

        private bool FindPath(BehaviourContext context)
        {
            var playerSnake = FindTargetSnake(context);
            if (playerSnake != null)
            {
                // The path ends at the target's position as of this tick, so following a target
                // that moves depends on this action running again.
                return context.battleProcessContext.repositoryFactory.snakeService.UpdateCurrentSnakePath(context.battleProcessContext, context.snake, playerSnake.snakePosition);
            }

            return false;
        }

        /// <summary>
        /// Returns the eligible snake with the highest lootCollected, or null. Because mostCargo
        /// starts at 0 and the comparison is strict, a snake with zero loot is never chosen, and on
        /// equal loot the earlier snake in progress.snakes wins. Example: loots 0, 5, 5 and 3
        /// select the second snake.
        /// </summary>
        private SnakeTO FindTargetSnake(BehaviourContext context)
        {
            var progress = context.battleProcessContext.progress;

            SnakeTO mostCargoTotalLootCollectedSnake = null;
            int mostCargo = 0;

            foreach (var otherSnake in progress.snakes)
            {
                // The hero count is tested before GetSnakeLeader, so the leader is only looked up
                // on snakes that have heroes. Null slots, the snake's own player and snakes with
                // invisible leaders are also excluded.
                if (otherSnake == null
                    || otherSnake.mappedPlayerId == context.snake.mappedPlayerId
                    || otherSnake.heroes.Count == 0
                    || otherSnake.GetSnakeLeader().IsInvisible())
                {
                    continue;
                }
                
                BattlePlayerOngoingTO enemyPlayerProgress =
                    context.battleProcessContext.progress.GetPlayerProgress(otherSnake.mappedPlayerId);
                
                var playersAreOnSameTeam = context.battleProcessContext.repositoryFactory.battleModelHelper.ArePlayersOnSameTeam(
                    progress.teams,
                    otherSnake.mappedPlayerId,
                    context.snake.mappedPlayerId);
                
                // Teammates are skipped, and so are snakes with no player progress unless they are
                // NPC or boss snakes.
                if (playersAreOnSameTeam || (enemyPlayerProgress == null && !otherSnake.isNpcSnake && !otherSnake.isBossSnake))
                {
                    continue;
                }
                
                if (mostCargo < otherSnake.lootCollected)
                {
                    mostCargo = otherSnake.lootCollected;
                    mostCargoTotalLootCollectedSnake = otherSnake;
                }
            }


            return mostCargoTotalLootCollectedSnake;
        }
        
        #region Auto Gen
        
        public AttackEnemyWithMostEssenceActionTO()
        {
        }

        /// <summary>
        /// Copy constructor behind Clone and CloneMessage; it deep-clones the template through
        /// protobuf.Cloner and keeps a null template null.
        /// </summary>
        public AttackEnemyWithMostEssenceActionTO(AttackEnemyWithMostEssenceActionTO other) : this()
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


        public AttackEnemyWithMostEssenceActionTO Clone()
        {
            return new AttackEnemyWithMostEssenceActionTO(this);
        }

        public override object CloneMessage()
        {
            return new AttackEnemyWithMostEssenceActionTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as AttackEnemyWithMostEssenceActionTO);
        }

        /// <summary>
        /// Equal when firstTime matches and the templates compare equal through
        /// protobuf.Comparator; null is never equal.
        /// </summary>
        public bool Equals(AttackEnemyWithMostEssenceActionTO other)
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
                // 162 and 6 encode tag 802, which is field 100 with the length-delimited wire
                // type. This matches case 100 in ReadFrom and the 2 tag bytes counted in
                // CalculateSubMessageSize.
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
        /// No-op for null. firstTime is copied unconditionally, and a non-null template is merged
        /// into this one, which is created first if absent.
        /// </summary>
        public void MergeFrom(AttackEnemyWithMostEssenceActionTO other)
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
                    template = new snake.gameconfig.behaviours.AttackEnemyWithMostEssenceActionTemplate();
                }

                template.MergeFrom(other.template);
            }
        }

        public override void ReadFrom(Google.Protobuf.CodedInputStream input)
        {
            uint tag;
            // Loops until ReadTag returns 0 at the end of input. Unknown fields are skipped, and
            // case 100 reads into any existing template, merging with it.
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
                            template = new snake.gameconfig.behaviours.AttackEnemyWithMostEssenceActionTemplate();
                        }

                        input.ReadMessage(template);
                        break;
                    }
                }
            }
        }
        
        #endregion
    }
}
