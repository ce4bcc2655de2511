/*
 * Makes a mystery box whose whole effect happens on collision. It rolls whether one of its slots
 * becomes a bad item, draws the remaining items from the template's normal pool, and resolves each
 * drawn item against the colliding snake at once. A bomb template becomes an activated bomb at the
 * snake leader's position, with damage scaled to the leader's health, when a leader exists. Any
 * other template is created and its own collision handling is applied to the same snake. The rest
 * is per-subtype protobuf plumbing (copying, equality, hashing, merging, reading) with no fields
 * beyond those of ItemTO.
 */
using System;
using snake.gameconfig;
using snake.gameconfig.items;
using snake.model.action;
using protobuf;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pb = global::Google.Protobuf;

namespace snake.model.items
{
    public class MysteryBoxItemTO : ItemTO, IMessage<MysteryBoxItemTO>, IEquatable<MysteryBoxItemTO>, IDeepCloneable<MysteryBoxItemTO>
    {
        public MysteryBoxItemTO()
        {
        }

        /// <summary>
        /// Copy constructor behind both clone methods. Position is copied through Cloner.Clone,
        /// while the immutable strings are shared.
        /// </summary>
        public MysteryBoxItemTO(MysteryBoxItemTO other) : this()
        {
            id = other.id;
            templateId = other.templateId;
            position = other.position != null ? Cloner.Clone(other.position) : null;
            isInvisible = other.isInvisible;
            ngItemId = other.ngItemId;
            spawnPointName = other.spawnPointName;
        }

        /// <summary>
        /// Empty: a mystery box has no activation-time or trigger-time effect of its own.
        /// </summary>
        protected override void ActivateItem(BattleProcessContext context)
        {
        }

        protected override void ApplyItemAction(BattleProcessContext context)
        {
        }

        public override void HandleItemCollision(BattleProcessContext context, SnakeTO snake)
        {
            BattleConfigHandler battleConfigHandler = context.GetBattleConfigHandler();

            // The as cast yields null for a missing template or a template of another type, and
            // either case ends the collision with no effect.
            MysteryBoxItem mysteryBoxItem = battleConfigHandler.config.GetItemTemplate(templateId) as MysteryBoxItem;
            if (mysteryBoxItem == null)
            {
                return;
            }

            // Every random draw comes from the shared generator and is recorded against progress.
            // The order of draws here (this roll, then each normal pick, then the bad pick)
            // therefore decides which value each step receives.
            int isGetBadItem = context.repositoryFactory.randomNumberGenerator.GetInRangeWithRecord(context.progress, 0, 5);

            int g10ItemLength = mysteryBoxItem.numOfItems;
            // A roll of 0 gives one slot to a bad item. For example, numOfItems 3 with a roll of 0
            // yields two normal draws plus one bad draw; any other roll yields three normal draws.
            if (isGetBadItem == 0)
            {
                g10ItemLength -= 1;
            }

            int normalItemPoolSize = mysteryBoxItem.itemIds.Count;
            int badItemSize = mysteryBoxItem.badItemIds.Count;
            for (int i = 0; i < g10ItemLength; ++i)
            {
                int itemIndex = context.repositoryFactory.randomNumberGenerator.GetInRangeWithRecord(context.progress, 0, normalItemPoolSize);
                // An index at or beyond the pool size places nothing for that slot, so that draw
                // is simply lost.
                if (itemIndex < normalItemPoolSize)
                {
                    PlaceAndProcessItem(context, battleConfigHandler, snake, mysteryBoxItem.itemIds[itemIndex]);
                }
            }

            if (isGetBadItem == 0)
            {
                // The bad item is drawn only after all normal items have been placed, under the
                // same bounds check.
                int badItemIndex = context.repositoryFactory.randomNumberGenerator.GetInRangeWithRecord(context.progress, 0, badItemSize);
                if (badItemIndex < badItemSize)
                {
                    PlaceAndProcessItem(context, battleConfigHandler, snake, mysteryBoxItem.badItemIds[badItemIndex]);
                }
            }
        }

        private void PlaceAndProcessItem(BattleProcessContext context, BattleConfigHandler battleConfigHandler, SnakeTO snake, string itemId)
        {
            ItemTemplate templateItem = context.GetBattleConfigHandler().config.GetItemTemplate(itemId);
            // A bomb needs a snake leader: without one the drawn bomb is dropped, and with one it
            // is created in progress and activated rather than applied directly.
            if (templateItem is BombermanBombItemTemplate)
            {
                HeroTO heroTO = snake.GetSnakeLeader();

                if (heroTO != null)
                {
                    HeroLevelTemplate heroLevelTemplate = battleConfigHandler.config.GetHeroLevelTemplate(heroTO.templateId, heroTO.heroLevel);

                    BombermanBombItemTO itemTO = templateItem.CreateItemInProgressTO(context) as BombermanBombItemTO;

                    itemTO.position = heroTO.position;
                    // Damage is the template ratio taken as a percentage of the leader level's
                    // health; for example, a ratio of 40 with health 500 gives 200.
                    itemTO.damage = ((BombermanBombItemTemplate)templateItem).defaultHpDamageRatio * heroLevelTemplate.health / 100;
                    // Activate queues the activated event and registers the bomb's collidable if
                    // its template has a collision radius.
                    itemTO.Activate(context);
                }
            }
            else
            {
                // A non-bomb item is created and its collision handling is run immediately against
                // the snake that opened the box.
                ItemTO itemTO = templateItem.CreateSingleItemTO(context);
                itemTO.HandleItemCollision(context, snake);
            }
        }

        public MysteryBoxItemTO Clone()
        {
            return new MysteryBoxItemTO(this);
        }

        public override object CloneMessage()
        {
            return new MysteryBoxItemTO(this);
        }

        #region Equals
        public bool Equals(MysteryBoxItemTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (id != other.id) return false;
            if (!Comparator.Equals(templateId, other.templateId)) return false;
            if (!Comparator.Equals(position, other.position)) return false;
            if (isInvisible != other.isInvisible) return false;
            if (!Comparator.Equals(ngItemId, other.ngItemId)) return false;
            if (!Comparator.Equals(spawnPointName, other.spawnPointName)) return false;
            return true;
        }

        public override bool Equals(object other)
        {
            return Equals(other as MysteryBoxItemTO);
        }
        #endregion

        #region Get the Hash
        /// <summary>
        /// XORs the hashes of fields holding non-default values onto a seed of 1; zero, false, null
        /// and empty strings contribute nothing.
        /// </summary>
        public override int GetHashCode()
        {
            int hash = 1;
            if (id != 0) hash ^= id.GetHashCode();
            if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
            if (position != null) hash ^= position.GetHashCode();
            if (isInvisible != false) hash ^= isInvisible.GetHashCode();
            if (ngItemId != null && ngItemId.Length != 0) hash ^= ngItemId.GetHashCode();
            if (spawnPointName != null && spawnPointName.Length != 0) hash ^= spawnPointName.GetHashCode();
            return hash;
        }
        #endregion

        #region Serialize
        /// <summary>
        /// There are no subtype fields, so nothing follows the shared fields and the sub-message
        /// size is 0.
        /// </summary>
        public override void WriteSubMessageTo(pb::CodedOutputStream output)
        {
        }
        #endregion

        #region Calculate size
        public override int CalculateSubMessageSize()
        {
            int size = 0;

            return size;
        }
        #endregion

        #region Merge
        /// <summary>
        /// Scalars and strings are overwritten even when the other's value is a default, while
        /// position is merged field by field into an existing or new LongPosition.
        /// </summary>
        public void MergeFrom(MysteryBoxItemTO other)
        {
            if (other == null)
            {
                return;
            }

            id = other.id;

            templateId = other.templateId;

            if (other.position != null)
            {
                if (position == null)
                {
                    position = new global::snake.gameconfig.LongPosition();
                }
                position.MergeFrom(other.position);
            }


            isInvisible = other.isInvisible;

            ngItemId = other.ngItemId;

            spawnPointName = other.spawnPointName;

        }
        #endregion

        #region MergeFrom
        public override void ReadFrom(pb::CodedInputStream input)
        {
            uint tag;
            // Reads until ReadTag returns 0 at the end of the input. Unrecognised field numbers
            // are skipped rather than failing, and a repeated field 4 merges into the existing
            // position.
            while ((tag = input.ReadTag()) != 0)
            {
                switch (pb::WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 1:
                        {
                            id = input.ReadInt32();
                            break;
                        }
                    case 3:
                        {
                            templateId = input.ReadString();
                            break;
                        }
                    case 4:
                        {
                            if (position == null)
                            {
                                position = new global::snake.gameconfig.LongPosition();
                            }
                            input.ReadMessage(position);
                            break;
                        }

                    case 6:
                        {
                            isInvisible = input.ReadBool();
                            break;
                        }

                    case 7:
                        {
                            ngItemId = input.ReadString();
                            break;
                        }

                    case 8:
                        {
                            spawnPointName = input.ReadString();
                            break;
                        }


                }
            }
        }
        #endregion

    }
}
