/*
 * Turns item templates into item records for the game progress and serializes the templates in
 * protobuf wire format. To create an item, a template calls its subtype's CreateItemTO, stamps the
 * record with a new id from the progress and its own template id, and then either registers it in
 * progress items at once or schedules it to appear at activationTick. Either path then schedules a
 * destroy action when disappearAfterTicks is positive. For serialization, the base class writes
 * and sizes the shared fields 1 to 9, while each subtype writes its own fields from 101 up and
 * reads every field back in a single loop. CalculateTotalPolySize sizes a wrapped form that adds a
 * type number and the length-prefixed subtype bytes to the shared fields.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using protobuf;
using snake.model;
using snake.model.action;
using snake.model.items;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace snake.gameconfig.items
{
  /// <summary>
  /// Base for every item template. It holds the fields all item kinds share and the creation and
  /// scheduling logic, and leaves the concrete item record and the extra wire fields to subtypes.
  /// </summary>
  public abstract class ItemTemplate : protobuf.IPolyMessage, Google.Protobuf.IMessage
  {
    /// <summary>
    /// Copied into each created item's templateId and written as field 1 when non-null.
    /// </summary>
    public string id;
		/// <summary>
		/// Absolute tick at which a scheduled item appears, and the base from which its
		/// disappearance is counted.
		/// </summary>
		public int activationTick;
      public int collisionRadius;
      public string itemViewPrefab;
      /// <summary>
      /// Lifetime in ticks; zero or a negative value means no destroy action is ever scheduled.
      /// </summary>
      public int disappearAfterTicks;
      public string eatItemVFX;
        
		/// <summary>
		/// Subtype hook that returns a fresh record of the matching item kind; CreateSingleItemTO
		/// fills in id and templateId afterwards.
		/// </summary>
		protected abstract ItemTO CreateItemTO(CreateItemContext context);

    /// <summary>
    /// Builds an item that is not put into progress items here but handed to the action pool to
    /// appear at activationTick. A null position keeps whatever CreateItemTO set; otherwise the
    /// item gets position.Clone() rather than the caller's reference.
    /// </summary>
    public ItemTO CreateScheduledItemTO(CreateItemContext context, LongPosition position) {
      var itemTO = this.CreateSingleItemTO(context);
      if (position != null) {
        itemTO.position = position.Clone();
      }
      this.AddScheduleItemToProgress(context, itemTO); // make item active in the state
      this.AddItemDestroyScheduledAction(context, itemTO, isScheduledItem:true);
      return itemTO;
    }

    /// <summary>
    /// Builds an item that is live at once: it goes into progress items under its new id, and its
    /// lifetime is counted from the current tick.
    /// </summary>
    public ItemTO CreateItemInProgressTO(CreateItemContext context)
    {
      var itemTO = this.CreateSingleItemTO(context);
      context.GetProgress().items.Add(itemTO.id, itemTO);
      this.AddItemDestroyScheduledAction(context, itemTO, isScheduledItem:false);
      return itemTO;
    }

    /// <summary>
    /// Creates and stamps an item without registering or scheduling it; both public create methods
    /// start here. Each call draws another id from the progress.
    /// </summary>
    public ItemTO CreateSingleItemTO(CreateItemContext context)
		{
			var itemTO = this.CreateItemTO(context);
			itemTO.id = context.GetProgress().NextItemId();
			itemTO.templateId = this.id;
			return itemTO;
    }

    /// <summary>
    /// Schedules removal of the item by id. The start tick depends on how the item entered the
    /// game, so the two create paths pass different flags.
    /// </summary>
    private void AddItemDestroyScheduledAction(CreateItemContext context, ItemTO item, bool isScheduledItem) {
      if (this.disappearAfterTicks <= 0) {
        return;
      }
        var destroyItemAction = new DestroyItemActionTO { itemId = item.id };
        if (isScheduledItem) {
          // A scheduled item exists only from activationTick, so its lifetime counts from there:
          // activationTick 100 and disappearAfterTicks 30 give tick 130.
          var disappearingTick = this.activationTick + this.disappearAfterTicks;
          context.GetActionPoolRepository().AddScheduleAction(context.GetProgress(), destroyItemAction, disappearingTick);
        }
        else {
          // An immediate item counts from the current tick: tickNum 40 and disappearAfterTicks 30
          // give tick 70.
          var disappearingTick = context.GetProgress().tickNum + this.disappearAfterTicks;
          context.GetActionPoolRepository().AddScheduleAction(context.GetProgress(), destroyItemAction, disappearingTick);
        }
    }

    private void AddScheduleItemToProgress(CreateItemContext context, ItemTO item) {
      // The action carries the whole item record; nothing is added to progress items by this
      // method.
      var scheduledAction = new ScheduledItemActionTO { itemTO = item };
      context.GetActionPoolRepository().AddScheduleAction(context.GetProgress(), scheduledAction, this.activationTick);
    }
    /** POLYMORPHISM and MESSAGE METHODS BELOW **/

    public static ItemTemplate UnknownInstance(int polyTypeNumber, byte[] data)
    {
      // Stands in for a template whose type number matches no known subtype, keeping the raw bytes
      // and number so GetInheritanceType can still report it.
      return new _UnknownItemTemplate { _inheritanceType = polyTypeNumber, _inheritanceBytes = data };
    }

    /// <summary>
    /// Sets a shared field by wire field number from an already decoded value. Numbers outside the
    /// shared set, such as 101, return false and leave the object unchanged. The value must have
    /// the field's exact type, or the cast throws.
    /// </summary>
    public bool SetAbstractMessageField(int fieldNumber, object value) {
      switch (fieldNumber) {
            default:
                return false;
          case 1:
            this.id = (string) value;
            break;

          case 3:
            this.activationTick = (int) value;
            break;

          case 5:
            this.collisionRadius = (int) value;
            break;

          case 7:
            this.itemViewPrefab = (string) value;
            break;

          case 8:
            this.disappearAfterTicks = (int) value;
            break;

          case 9:
            this.eatItemVFX = (string) value;
            break;
      }
      return true;
    }

    #region Message interface

    public abstract void ReadFrom(CodedInputStream input);

    /// <summary>
    /// Shared fields go first and subtype fields follow; readers switch on each tag, so order does
    /// not matter to ReadFrom.
    /// </summary>
    public void WriteTo(CodedOutputStream output) {
      this.WriteAbstractMessageTo(output);
      this.WriteSubMessageTo(output);
    }

    public void WriteAbstractMessageTo(CodedOutputStream output) {
			// Default values (null strings, zero ints) are left out. CalculateAbstractMessageSize
			// must test exactly the same conditions, or the size will not match the bytes written.
			if (this.id != null) {
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(this.id);
			}
			if (this.activationTick != 0) {
				output.WriteTag(3, WireFormat.WireType.Varint);
				output.WriteInt32(this.activationTick);
			}
      if (this.collisionRadius != 0) {
        output.WriteTag(5, WireFormat.WireType.Varint);
        output.WriteInt32(this.collisionRadius);
      }
			if (this.itemViewPrefab != null) {
				output.WriteTag(7, WireFormat.WireType.LengthDelimited);
				output.WriteString(this.itemViewPrefab);
			}
			if (this.disappearAfterTicks != 0) {
				output.WriteTag(8, WireFormat.WireType.Varint);
				output.WriteInt32(this.disappearAfterTicks);
			}
			if (this.eatItemVFX != null) {
				output.WriteTag(9, WireFormat.WireType.LengthDelimited);
				output.WriteString(this.eatItemVFX);
			}
    }

    public abstract void WriteSubMessageTo(CodedOutputStream output);

    /// <summary>
    /// Must equal the byte count WriteTo produces, because callers use it to size length prefixes
    /// and buffers.
    /// </summary>
    public int CalculateSize() {
      return this.CalculateAbstractMessageSize() + this.CalculateSubMessageSize();
    }

    /// <summary>
    /// Follows WriteAbstractMessageTo condition by condition; for example, id "box" adds 1 tag
    /// byte, 1 length byte and 3 characters, for 5 bytes.
    /// </summary>
    public int CalculateAbstractMessageSize() {
      int size = 0;
			if (this.id != null) {
				size += CodedOutputStream.ComputeTagSize(1);
				size += CodedOutputStream.ComputeStringSize(this.id);
			}
			if (this.activationTick != 0) {
				size += CodedOutputStream.ComputeTagSize(3);
				size += CodedOutputStream.ComputeInt32Size(this.activationTick);
			}
      if (this.collisionRadius != 0) {
        size += CodedOutputStream.ComputeTagSize(5);
        size += CodedOutputStream.ComputeInt32Size(this.collisionRadius);
      }
			if (this.itemViewPrefab != null) {
				size += CodedOutputStream.ComputeTagSize(7);
				size += CodedOutputStream.ComputeStringSize(this.itemViewPrefab);
			}
			if (this.disappearAfterTicks != 0) {
				size += CodedOutputStream.ComputeTagSize(8);
				size += CodedOutputStream.ComputeInt32Size(this.disappearAfterTicks);
			}
			if (this.eatItemVFX != null) {
				size += CodedOutputStream.ComputeTagSize(9);
				size += CodedOutputStream.ComputeStringSize(this.eatItemVFX);
			}
      return size;
    }

    public abstract int CalculateSubMessageSize();

    #endregion

    #region Polymorphism support

    public int GetInheritanceType() {
      var unknownThis = this as _UnknownItemTemplate;
      // Unknown instances report the number they were created with; known subtypes are looked up
      // by runtime type in PolymorphismRegistry.
      return unknownThis != null ? unknownThis._inheritanceType : PolymorphismRegistry.GetInstance().GetPolymorphism(this.GetType()).id.typeNumber;
    }

    /// <summary>
    /// Sizes the polymorphic form: the type number under tag 999999, the subtype bytes as a
    /// length-delimited field under tag 999998, then the shared fields unwrapped. A field number
    /// this large takes a 4-byte tag, since 999999 shifted left by 3 needs 23 bits.
    /// </summary>
    public virtual int CalculateTotalPolySize() {
      int polySize = 0;
      int polyTypeNumber = this.GetInheritanceType();
      polySize += CodedOutputStream.ComputeTagSize(999999);
      polySize += CodedOutputStream.ComputeInt32Size(polyTypeNumber);
      polySize += CodedOutputStream.ComputeTagSize(999998);
      var size = this.CalculateSubMessageSize();
      // Length prefix plus payload, as for any length-delimited field; for example, a 10-byte
      // sub-message adds 11.
      polySize += CodedOutputStream.ComputeInt32Size(size) + size;
      polySize += CalculateAbstractMessageSize();
      return polySize;
    }
    #endregion

    /// <summary>
    /// Lets callers copy a template without knowing its subtype; each subtype returns a new
    /// instance through its copy constructor.
    /// </summary>
    public abstract object CloneMessage();
  }

  #region Subtypes

  /// <summary>
  /// Template for mystery-box items. It adds two string lists as repeated fields 101 and 102 and
  /// numOfItems as field 103.
  /// </summary>
  public class MysteryBoxItem : ItemTemplate, Google.Protobuf.IMessage<MysteryBoxItem>, Google.Protobuf.IMessage, IEquatable<MysteryBoxItem>, Google.Protobuf.IDeepCloneable<MysteryBoxItem> {
    public int numOfItems;
    public List<string> itemIds = new List<string>();
    public List<string> badItemIds = new List<string>();

     public MysteryBoxItem() {
    }

    public MysteryBoxItem(MysteryBoxItem other) : this() {
        this.id = other.id;
			this.activationTick = other.activationTick;
        this.collisionRadius = other.collisionRadius;
        this.itemViewPrefab = other.itemViewPrefab;
        this.disappearAfterTicks = other.disappearAfterTicks;
        this.eatItemVFX = other.eatItemVFX;
      // The lists go through Cloner.CloneImmutables rather than plain assignment; every other
      // field is copied directly.
      this.itemIds = Cloner.CloneImmutables(other.itemIds);
      this.badItemIds = Cloner.CloneImmutables(other.badItemIds);
      this.numOfItems = other.numOfItems;
    }

    protected override ItemTO CreateItemTO(CreateItemContext context) {
			return new MysteryBoxItemTO();
    }

    public MysteryBoxItem Clone() {
        return new MysteryBoxItem(this);
    }

    public override object CloneMessage()
    {
      return new MysteryBoxItem(this);
    }

    public override bool Equals(object other) {
      // The as-cast yields null for any other type, so Equals returns false for anything that is
      // not a MysteryBoxItem.
      return this.Equals(other as MysteryBoxItem);
    }

    public bool Equals(MysteryBoxItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
        // Compares every shared and subtype field; strings and lists are compared through
        // Comparator.
        if (!Comparator.Equals(this.id, other.id)) return false;
			if (this.activationTick != other.activationTick) return false;
        if (this.collisionRadius != other.collisionRadius) return false;
        if (!Comparator.Equals(this.itemViewPrefab, other.itemViewPrefab)) return false;
        if (this.disappearAfterTicks != other.disappearAfterTicks) return false;
        if (!Comparator.Equals(this.eatItemVFX, other.eatItemVFX)) return false;
        if (!Comparator.Equals(this.itemIds, other.itemIds)) return false;
        if (!Comparator.Equals(this.badItemIds, other.badItemIds)) return false;
        if (this.numOfItems != other.numOfItems) return false;
        return true;
    }

    public override int GetHashCode() {
      // Starts at 1 and XORs in each non-default field, so defaulted fields leave the hash
      // unchanged. Each list contributes its own GetHashCode.
      int hash = 1;
      if (this.id != null && this.id.Length != 0) hash ^= this.id.GetHashCode();
			if (this.activationTick != 0) hash ^= this.activationTick.GetHashCode();
        if (this.collisionRadius != 0) hash ^= this.collisionRadius.GetHashCode();
        if (this.itemViewPrefab != null && this.itemViewPrefab.Length != 0) hash ^= this.itemViewPrefab.GetHashCode();
        if (this.disappearAfterTicks != 0) hash ^= this.disappearAfterTicks.GetHashCode();
        if (this.eatItemVFX != null && this.eatItemVFX.Length != 0) hash ^= this.eatItemVFX.GetHashCode();
      hash ^= this.itemIds.GetHashCode();
      hash ^= this.badItemIds.GetHashCode();
      if (this.numOfItems != 0) hash ^= this.numOfItems.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Unpacked repeated strings: each element is written as its own length-delimited entry under
    /// tag 101, or under 102 for badItemIds.
    /// </summary>
    public static FieldMeta<string> itemIdsMeta = new FieldMeta<string>(isPacked: false, fieldNumber: 101, wireType: WireFormat.WireType.LengthDelimited, codec: new StringMessageCodec());
    public static FieldMeta<string> badItemIdsMeta = new FieldMeta<string>(isPacked: false, fieldNumber: 102, wireType: WireFormat.WireType.LengthDelimited, codec: new StringMessageCodec());

    /// <summary>
    /// Writes only the subtype fields; WriteTo writes the shared ones first.
    /// </summary>
    public override void WriteSubMessageTo(CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, itemIdsMeta, itemIds);
      protobuf.FieldCodec.WriteTo(output, badItemIdsMeta, badItemIds);
      if (this.numOfItems != 0) {
        output.WriteTag(103, WireFormat.WireType.Varint);
        output.WriteInt32(this.numOfItems);
      }
    }

	public override int CalculateSubMessageSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(itemIdsMeta, itemIds);
      size += protobuf.FieldCodec.CalculateSize(badItemIdsMeta, badItemIds);
      if (this.numOfItems != 0) {
        size += CodedOutputStream.ComputeTagSize(103);
        size += CodedOutputStream.ComputeInt32Size(this.numOfItems);
      }
      return size;
    }

    /// <summary>
    /// Scalars and strings are overwritten from other even when other holds defaults, while the
    /// lists are appended. Merging the same box twice therefore doubles both lists.
    /// </summary>
    public void MergeFrom(MysteryBoxItem other) {
      if (other == null) {
        return;
      }
	    this.id = other.id;
      this.activationTick = other.activationTick;
        this.collisionRadius = other.collisionRadius;
        this.itemViewPrefab = other.itemViewPrefab;
        this.disappearAfterTicks = other.disappearAfterTicks;
        this.eatItemVFX = other.eatItemVFX;
      this.itemIds.AddRange(other.itemIds);
      this.badItemIds.AddRange(other.badItemIds);
      this.numOfItems = other.numOfItems;
    }

    /// <summary>
    /// Reads until ReadTag returns 0 at the end of input. The lists are not cleared first, so
    /// reading into a non-empty instance extends them, one string per 101 or 102 entry.
    /// </summary>
    public override void ReadFrom(CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Unknown field numbers, including another subtype's fields, are skipped rather than
            // failing the read.
            input.SkipLastField();
            break;
			case 1:
            this.id = input.ReadString();
            break;
          case 3:
            this.activationTick = input.ReadInt32();
            break;
          case 5:
            this.collisionRadius = input.ReadInt32();
            break;
          case 7:
            this.itemViewPrefab = input.ReadString();
            break;
          case 8:
            this.disappearAfterTicks = input.ReadInt32();
            break;
          case 9:
            this.eatItemVFX = input.ReadString();
            break;
          case 101:
            protobuf.FieldCodec.ReadInto(input, itemIdsMeta, (v) => { this.itemIds.Add(v); });
            break;
          case 102:
            protobuf.FieldCodec.ReadInto(input, badItemIdsMeta, (v) => { this.badItemIds.Add(v); });
            break;
          case 103:
            this.numOfItems = input.ReadInt32();
            break;
        }
      }
    }
  }

  /// <summary>
  /// Template for shield items, adding durationTicks as field 101. Numbers from 101 up belong to
  /// each subtype, so 101 means durationTicks here but itemIds in MysteryBoxItem.
  /// </summary>
  public class ShieldItem : ItemTemplate, Google.Protobuf.IMessage<ShieldItem>, Google.Protobuf.IMessage, IEquatable<ShieldItem>, Google.Protobuf.IDeepCloneable<ShieldItem> {
    public int durationTicks;

     public ShieldItem() {
    }

    /// <summary>
    /// Copies every shared field and durationTicks, so the copy equals the source under Equals.
    /// </summary>
    public ShieldItem(ShieldItem other) : this() {
        this.id = other.id;
			this.activationTick = other.activationTick;
        this.collisionRadius = other.collisionRadius;
        this.itemViewPrefab = other.itemViewPrefab;
        this.disappearAfterTicks = other.disappearAfterTicks;
        this.eatItemVFX = other.eatItemVFX;
      this.durationTicks = other.durationTicks;
    }

    protected override ItemTO CreateItemTO(CreateItemContext context) {
			return new ShieldItemTO();
    }

    public ShieldItem Clone() {
        return new ShieldItem(this);
    }

    public override object CloneMessage()
    {
      return new ShieldItem(this);
    }

    public override bool Equals(object other) {
      return this.Equals(other as ShieldItem);
    }

    /// <summary>
    /// Same field-by-field comparison as MysteryBoxItem, with durationTicks as the only subtype
    /// field.
    /// </summary>
    public bool Equals(ShieldItem other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
        if (!Comparator.Equals(this.id, other.id)) return false;
			if (this.activationTick != other.activationTick) return false;
        if (this.collisionRadius != other.collisionRadius) return false;
        if (!Comparator.Equals(this.itemViewPrefab, other.itemViewPrefab)) return false;
        if (this.disappearAfterTicks != other.disappearAfterTicks) return false;
        if (!Comparator.Equals(this.eatItemVFX, other.eatItemVFX)) return false;
        if (this.durationTicks != other.durationTicks) return false;
        return true;
    }

    public override int GetHashCode() {
      // XORs in non-default fields starting from 1, matching the scheme used by MysteryBoxItem.
      int hash = 1;
      if (this.id != null && this.id.Length != 0) hash ^= this.id.GetHashCode();
			if (this.activationTick != 0) hash ^= this.activationTick.GetHashCode();
        if (this.collisionRadius != 0) hash ^= this.collisionRadius.GetHashCode();
        if (this.itemViewPrefab != null && this.itemViewPrefab.Length != 0) hash ^= this.itemViewPrefab.GetHashCode();
        if (this.disappearAfterTicks != 0) hash ^= this.disappearAfterTicks.GetHashCode();
        if (this.eatItemVFX != null && this.eatItemVFX.Length != 0) hash ^= this.eatItemVFX.GetHashCode();
      if (this.durationTicks != 0) hash ^= this.durationTicks.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(CodedOutputStream output) {
      // A zero duration is omitted, in which case CalculateSubMessageSize returns 0 and only
      // shared fields are written.
      if (this.durationTicks != 0) {
        output.WriteTag(101, WireFormat.WireType.Varint);
        output.WriteInt32(this.durationTicks);
      }
    }

	public override int CalculateSubMessageSize() {
      int size = 0;
      if (this.durationTicks != 0) {
        size += CodedOutputStream.ComputeTagSize(101);
        size += CodedOutputStream.ComputeInt32Size(this.durationTicks);
      }
      return size;
    }

    /// <summary>
    /// ShieldItem has no lists, so a merge overwrites every field and leaves this instance equal to
    /// other.
    /// </summary>
    public void MergeFrom(ShieldItem other) {
      if (other == null) {
        return;
      }
	    this.id = other.id;
      this.activationTick = other.activationTick;
        this.collisionRadius = other.collisionRadius;
        this.itemViewPrefab = other.itemViewPrefab;
        this.disappearAfterTicks = other.disappearAfterTicks;
        this.eatItemVFX = other.eatItemVFX;
      this.durationTicks = other.durationTicks;
    }

    /// <summary>
    /// Same loop as MysteryBoxItem: it reads until tag 0, skips unknown numbers, and a repeated
    /// field number keeps the last value read.
    /// </summary>
    public override void ReadFrom(CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
			case 1:
            this.id = input.ReadString();
            break;
          case 3:
            this.activationTick = input.ReadInt32();
            break;
          case 5:
            this.collisionRadius = input.ReadInt32();
            break;
          case 7:
            this.itemViewPrefab = input.ReadString();
            break;
          case 8:
            this.disappearAfterTicks = input.ReadInt32();
            break;
          case 9:
            this.eatItemVFX = input.ReadString();
            break;
          case 101:
            this.durationTicks = input.ReadInt32();
            break;
        }
      }
    }
  }

  #endregion
}
