/*
 * Gives battle items a fixed lifecycle and serializes them as polymorphic protobuf messages.
 * Activate announces the item, registers a non-movable collidable when its template has a positive
 * collision radius, then runs the subtype's ActivateItem hook. TriggerItem runs the subtype action
 * and then EndItem, which removes that collidable, drops the item from progress and announces
 * removal. Subclasses supply collision handling and their own fields; this class writes and sizes
 * the shared fields 1, 3, 4, 6, 7 and 8 ahead of them, and finds the subtype number through
 * PolymorphismRegistry or an _UnknownItemTO.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.gameconfig.items;
using snake.model.action;
using snake.model.items;
using protobuf;
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;

namespace snake.model.items
{
    public abstract class ItemTO : IPolyMessage, IMessage
    {
        public int id;
        public string templateId;
        public LongPosition position;
        public bool isInvisible;
        /// <summary>
        /// Key of this item's entry in the non-movable collision repository. It stays null unless
        /// InitItemCollision registered one, and EndItem only destroys a collidable when it is set.
        /// </summary>
        public string ngItemId;
        public string spawnPointName;

        public abstract void HandleItemCollision(BattleProcessContext context, SnakeTO snake);

        protected abstract void ActivateItem(BattleProcessContext context);

        protected abstract void ApplyItemAction(BattleProcessContext context);

        public abstract void ReadFrom(CodedInputStream input);

        public abstract void WriteSubMessageTo(CodedOutputStream output);

        public abstract int CalculateSubMessageSize();

        public abstract object CloneMessage();

        protected ItemTO()
        {
        }

        public void Activate(BattleProcessContext context)
        {
            // The activated event is queued before collision setup and the subtype hook, so it
            // comes ahead of any event those later steps add.
            context.actionEvents.Enqueue(new ItemActivatedEvent(this));

            InitItemCollision(context);

            ActivateItem(context);
        }

        public void TriggerItem(BattleProcessContext context)
        {
            // The subtype action runs before EndItem, while the item's collidable and progress
            // entry still exist.
            ApplyItemAction(context);
            EndItem(context);
        }

        private void InitItemCollision(BattleProcessContext context)
        {
            ItemTemplate itemTemplate = context.repositoryFactory.battleConfigHandler.config.GetItemTemplate(templateId);
            // An item whose template is missing, or has a radius of zero or less, gets no
            // collidable, and ngItemId is left unchanged.
            if (itemTemplate != null && itemTemplate.collisionRadius > 0)
            {
                NGCollidable ngCollidable = new ItemNGCollidable(id, templateId, position, itemTemplate.collisionRadius);

                // The returned key is kept so EndItem can later destroy this same collidable.
                ngItemId = ngCollidable.GetNGItemId();

                context.nonMovableCollisionRepository.AddCollidableObject(ngCollidable);
            }
        }

        public void EndItem(BattleProcessContext context)
        {
            // remove collision obj
            if (ngItemId != null)
            {
                context.nonMovableCollisionRepository.DestroyItem(ngItemId);
            }

            // remove record
            if (context.progress.items.ContainsKey(id))
            {
                context.progress.items.Remove(id);
            }

            // send event
            context.actionEvents.Enqueue(new RemoveItemEvent(id));
        }

        /// <summary>
        /// Wraps a poly type number and its raw bytes in an _UnknownItemTO, so GetInheritanceType
        /// reports that stored number instead of consulting the registry.
        /// </summary>
        public static ItemTO UnknownInstance(int polyTypeNumber, byte[] data)
        {
            ItemTO result = new _UnknownItemTO
            {
                _inheritanceType = polyTypeNumber,
                _inheritanceBytes = data
            };
            return result;
        }

        public bool SetAbstractMessageField(int fieldNumber, object value)
        {
            // Assigns a shared field by its protobuf field number and returns true, or returns
            // false for any number this class does not own, such as 2, 5 or a subtype field. The
            // value must be boxed as the exact field type; for example, a boxed long for field 1
            // throws InvalidCastException.
            switch (fieldNumber)
            {
                default:
                    return false;
                case 1:
                    id = (int)value;
                    return true;
                case 3:
                    templateId = (string)value;
                    return true;
                case 4:
                    position = (LongPosition)value;
                    return true;
                case 6:
                    isInvisible = (bool)value;
                    return true;
                case 7:
                    ngItemId = (string)value;
                    return true;
                case 8:
                    spawnPointName = (string)value;
                    return true;
            }
        }

        public void WriteTo(CodedOutputStream output)
        {
            // Shared fields go first and the subtype's fields follow in the same flat message,
            // which is why CalculateSize simply adds the two sizes.
            WriteAbstractMessageTo(output);
            WriteSubMessageTo(output);
        }

        public void WriteAbstractMessageTo(CodedOutputStream output)
        {
            // Zero, null and false fields are not written, so a reader leaves them at their
            // defaults.
            if (id != 0)
            {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteInt32(id);
            }
            if (templateId != null)
            {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(templateId);
            }
            if (position != null)
            {
                output.WriteTag(4, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(position);
            }
            if (isInvisible)
            {
                output.WriteTag(6, WireFormat.WireType.Varint);
                output.WriteBool(isInvisible);
            }
            if (ngItemId != null)
            {
                output.WriteTag(7, WireFormat.WireType.LengthDelimited);
                output.WriteString(ngItemId);
            }
            if (spawnPointName != null)
            {
                output.WriteTag(8, WireFormat.WireType.LengthDelimited);
                output.WriteString(spawnPointName);
            }
        }

        public int CalculateSize()
        {
            return CalculateAbstractMessageSize() + CalculateSubMessageSize();
        }

        public int CalculateAbstractMessageSize()
        {
            int size = 0;
            if (id != 0)
            {
                size += CodedOutputStream.ComputeTagSize(1) + CodedOutputStream.ComputeInt32Size(id);
            }
            if (templateId != null)
            {
                size += CodedOutputStream.ComputeTagSize(3) + CodedOutputStream.ComputeStringSize(templateId);
            }
            if (position != null)
            {
                size += CodedOutputStream.ComputeTagSize(4) + CodedOutputStream.ComputeMessageSize(position);
            }
            if (isInvisible)
            {
                size += CodedOutputStream.ComputeTagSize(6) + CodedOutputStream.ComputeBoolSize(isInvisible);
            }
            if (ngItemId != null)
            {
                size += CodedOutputStream.ComputeTagSize(7) + CodedOutputStream.ComputeStringSize(ngItemId);
            }
            if (spawnPointName != null)
            {
                size += CodedOutputStream.ComputeTagSize(8) + CodedOutputStream.ComputeStringSize(spawnPointName);
            }
            return size;
        }

        public int GetInheritanceType()
        {
            _UnknownItemTO unknownItem = this as _UnknownItemTO;
            if (unknownItem != null)
            {
                return unknownItem._inheritanceType;
            }
            // Any other instance is identified by the type number registered for its runtime
            // class.
            return PolymorphismRegistry.GetInstance().GetPolymorphism(GetType()).id.typeNumber;
        }

        /// <summary>
        /// Sizes the polymorphic envelope: a varint type number under tag 999999, then the
        /// subtype's fields as a length-delimited block under tag 999998, then the shared fields
        /// unwrapped. For a ShieldItemTO with durationTicks 30, the sub-message is 3 bytes, so the
        /// block adds 4 tag bytes, 1 length byte and those 3 bytes, 8 in all.
        /// </summary>
        public virtual int CalculateTotalPolySize()
        {
            int size = 0;
            int inheritanceType = GetInheritanceType();
            size += CodedOutputStream.ComputeTagSize(999999) + CodedOutputStream.ComputeInt32Size(inheritanceType);
            size += CodedOutputStream.ComputeTagSize(999998);
            int subMessageSize = CalculateSubMessageSize();
            size += CodedOutputStream.ComputeInt32Size(subMessageSize) + subMessageSize;
            size += CalculateAbstractMessageSize();
            return size;
        }
    }
}
