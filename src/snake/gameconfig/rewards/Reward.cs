/*
 * Defines reward messages that are read and written in protobuf wire format: an abstract Reward
 * base with a currency subtype, a gatcha subtype and a placeholder for subtypes whose type number
 * is not known. Each subtype writes and sizes only its own fields. The base class adds the
 * shared-field part, which is empty here, and CalculateTotalPolySize adds the framing of a type
 * number and a length-prefixed body. The creator classes return blank instances that ReadFrom can
 * then fill, and RewardFieldReader handles base-class fields, of which none exist. ApplyRewards
 * walks a list and lets each reward act on the player through the service.
 */
using System.Collections.Generic;
using protobuf;

namespace snake.gameconfig.rewards{
  /// <summary>
  /// Holds a reward whose subtype was not recognized, keeping its type number and raw body bytes so
  /// that WriteSubMessageTo can emit the bytes unchanged.
  /// </summary>
  public class _UnknownReward : global::snake.gameconfig.rewards.Reward, global::Google.Protobuf.IMessage<_UnknownReward>
  {
      /// <summary>
      /// Zero means no type number was recorded.
      /// </summary>
      public int _inheritanceType = 0;
      /// <summary>
      /// Raw body bytes, written back as they are; null means nothing is written and the size is 0.
      /// </summary>
      public byte[] _inheritanceBytes = null;
  
      public _UnknownReward() {
      }
      /// <summary>
      /// Assigns the array reference, so the copy and the source share the same byte array rather
      /// than separate contents.
      /// </summary>
      public _UnknownReward(_UnknownReward other) : this() {
  this._inheritanceType = other._inheritanceType;
  this._inheritanceBytes = other._inheritanceBytes;
      }
      
      public _UnknownReward Clone() {
          return new _UnknownReward(this);
      }

      /// <summary>
      /// Same result as Clone, typed as object for callers that only hold the Reward base.
      /// </summary>
      public override object CloneMessage()
      {
          return new _UnknownReward(this);
      }
  
  public override bool Equals(object other) {
      return Equals(other as _UnknownReward);
  }
  
  /// <summary>
  /// A null argument gives false and the same instance gives true; otherwise both the type number
  /// and the bytes, via protobuf.Comparator, must match.
  /// </summary>
  public bool Equals(_UnknownReward other) {
      if (object.ReferenceEquals(other, null)) {
          return false;
      }
      if (object.ReferenceEquals(other, this)) {
          return true;
      }
      if (this._inheritanceType != other._inheritanceType) return false;
if (!global::protobuf.Comparator.Equals(this._inheritanceBytes, other._inheritanceBytes)) return false;

      return true;
  }
  
  /// <summary>
  /// Starts at 1 and XORs in the hash of each non-default field, so an instance with every field at
  /// its default hashes to 1.
  /// </summary>
  public override int GetHashCode() {
      int result = 1;
      if (this._inheritanceType != 0) result ^= this._inheritanceType.GetHashCode();
if (this._inheritanceBytes != null) result ^= this._inheritanceBytes.GetHashCode();

      return result;
  }
  
  /// <summary>
  /// Emits the stored bytes with no tag or length of their own; the type number is not written here
  /// but reported through GetInheritanceType.
  /// </summary>
  public override void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output) {
      if (this._inheritanceBytes != null) {
          output.WriteRawBytes(this._inheritanceBytes);
      }
  }
  
  /// <summary>
  /// The size is exactly the byte count, matching WriteSubMessageTo, which adds no tag.
  /// </summary>
  public override int CalculateSubMessageSize() {
      int size = 0;
      if (this._inheritanceBytes != null) {
          size += this._inheritanceBytes.Length;
      }
      return size;
  }
  
      /// <summary>
      /// Overwrites both fields unconditionally, so a zero type or null bytes in other replace this
      /// instance's values; a null other leaves this instance unchanged.
      /// </summary>
      public void MergeFrom(_UnknownReward other) {
          if (other == null) {
              return;
          }
          this._inheritanceType = other._inheritanceType;
this._inheritanceBytes = other._inheritanceBytes;
      }
      
      /// <summary>
      /// Reads until ReadTag returns 0 at the end of input; a repeated field number keeps the last
      /// value read, and any other number is skipped.
      /// </summary>
      public override void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            int number = Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
            switch(number){
          default:{
              input.SkipLastField();
              break;
          }          case 999999:{
              this._inheritanceType = input.ReadInt32();
              break;
          }
          case 999998:{
              this._inheritanceBytes = input.ReadBytesArray();
              break;
          }
          }
          }
      }
      
    public override void ApplyReward(UserProfile localPlayer, PlayerBasicService playerBasicService)
    {
      
    }
  }

  public class _UnknownRewardCreator : InstanceCreator {
      public object NewInstance() {
          return new _UnknownReward();
      }
  }
  /// <summary>
  /// Carries a currency template id as field 1 (string) and an amount as field 2 (int32).
  /// </summary>
  public class CurrencyReward : global::snake.gameconfig.rewards.Reward, global::Google.Protobuf.IMessage<CurrencyReward>
  {
      public string currencyTemplateId = null;
      public int amount = 0;
  
      public CurrencyReward() {
      }
      public CurrencyReward(CurrencyReward other) : this() {
  this.currencyTemplateId = other.currencyTemplateId;
  this.amount = other.amount;
      }
      
      public CurrencyReward Clone() {
          return new CurrencyReward(this);
      }

      public override object CloneMessage()
      {
          return new CurrencyReward(this);
      }
  
  public override bool Equals(object other) {
      return Equals(other as CurrencyReward);
  }
  
  public bool Equals(CurrencyReward other) {
      if (object.ReferenceEquals(other, null)) {
          return false;
      }
      if (object.ReferenceEquals(other, this)) {
          return true;
      }
      if (!global::protobuf.Comparator.Equals(this.currencyTemplateId, other.currencyTemplateId)) return false;
if (this.amount != other.amount) return false;

      return true;
  }
  
  public override int GetHashCode() {
      int result = 1;
      // Null and empty ids both leave the result unchanged.
      if (this.currencyTemplateId != null && this.currencyTemplateId.Length > 0) result ^= this.currencyTemplateId.GetHashCode();
if (this.amount != 0) result ^= this.amount.GetHashCode();

      return result;
  }
  
  /// <summary>
  /// The id is written whenever it is non-null, even when empty, while an amount of 0 is skipped
  /// and reads back as the default 0 anyway.
  /// </summary>
  public override void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output) {
      if (this.currencyTemplateId != null) {
          output.WriteTag(1, global::Google.Protobuf.WireFormat.WireType.LengthDelimited);
          output.WriteString(this.currencyTemplateId);
      }
      if (this.amount != 0) {
          output.WriteTag(2, global::Google.Protobuf.WireFormat.WireType.Varint);
          output.WriteInt32(this.amount);
      }
  }
  
  /// <summary>
  /// Each tag costs 1 byte because field numbers 1 and 2 fit in one varint byte. For id "ab" and
  /// amount 5: 1 + (1 + 2) = 4, plus 1 + 1 = 2, for a total of 6.
  /// </summary>
  public override int CalculateSubMessageSize() {
      int size = 0;
      if (this.currencyTemplateId != null) {
          size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(this.currencyTemplateId);
      }
      if (this.amount != 0) {
          size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(this.amount);
      }

      return size;
  }
  
      public void MergeFrom(CurrencyReward other) {
          if (other == null) {
              return;
          }
          this.currencyTemplateId = other.currencyTemplateId;
this.amount = other.amount;
      }
      
      /// <summary>
      /// Fields absent from the input keep their current values, which on a new instance are a null
      /// id and an amount of 0.
      /// </summary>
      public override void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            int number = Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
            switch(number){
          default:{
              input.SkipLastField();
              break;
          }          case 1:{
              this.currencyTemplateId = input.ReadString();
              break;
          }
          case 2:{
              this.amount = input.ReadInt32();
              break;
          }
          }
          }
      }
      
    /// <summary>
    /// Builds a Currency model from this reward and passes it to TopupCurrency with the player's
    /// core info; a null localPlayer or player throws NullReferenceException before any top-up.
    /// </summary>
    public override void ApplyReward(UserProfile localPlayer, PlayerBasicService playerBasicService)
    {
      var currency = new snake.game.model.Currency();
      currency.amount = amount;
      currency.currencyTemplateId = currencyTemplateId;
      playerBasicService.TopupCurrency(localPlayer.player.coreInfo, currency);
    }
  }

  public class CurrencyRewardCreator : InstanceCreator {
      public object NewInstance() {
          return new CurrencyReward();
      }
  }
  /// <summary>
  /// Carries one string field, number 1, naming the gatcha.
  /// </summary>
  public class GatchaReward : global::snake.gameconfig.rewards.Reward, global::Google.Protobuf.IMessage<GatchaReward>
  {
      public string gatchaId = null;
  
      public GatchaReward() {
      }
      public GatchaReward(GatchaReward other) : this() {
  this.gatchaId = other.gatchaId;
      }
      
      public GatchaReward Clone() {
          return new GatchaReward(this);
      }

      public override object CloneMessage()
      {
          return new GatchaReward(this);
      }
  
  public override bool Equals(object other) {
      return Equals(other as GatchaReward);
  }
  
  public bool Equals(GatchaReward other) {
      if (object.ReferenceEquals(other, null)) {
          return false;
      }
      if (object.ReferenceEquals(other, this)) {
          return true;
      }
      if (!global::protobuf.Comparator.Equals(this.gatchaId, other.gatchaId)) return false;

      return true;
  }
  
  public override int GetHashCode() {
      int result = 1;
      if (this.gatchaId != null && this.gatchaId.Length > 0) result ^= this.gatchaId.GetHashCode();

      return result;
  }
  
  /// <summary>
  /// Written whenever it is non-null, so an empty id still produces a tag and a zero length.
  /// </summary>
  public override void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output) {
      if (this.gatchaId != null) {
          output.WriteTag(1, global::Google.Protobuf.WireFormat.WireType.LengthDelimited);
          output.WriteString(this.gatchaId);
      }
  }
  
  public override int CalculateSubMessageSize() {
      int size = 0;
      if (this.gatchaId != null) {
          size += 1 + global::Google.Protobuf.CodedOutputStream.ComputeStringSize(this.gatchaId);
      }

      return size;
  }
  
      public void MergeFrom(GatchaReward other) {
          if (other == null) {
              return;
          }
          this.gatchaId = other.gatchaId;
      }
      
      public override void ReadFrom(global::Google.Protobuf.CodedInputStream input) {
          uint tag;
          while ((tag = input.ReadTag()) != 0) {
            int number = Google.Protobuf.WireFormat.GetTagFieldNumber(tag);
            switch(number){
          default:{
              input.SkipLastField();
              break;
          }          case 1:{
              this.gatchaId = input.ReadString();
              break;
          }
          }
          }
      }
      
    public override void ApplyReward(UserProfile localPlayer, PlayerBasicService playerBasicService)
    {
      
    }
  }

  public class GatchaRewardCreator : InstanceCreator {
      public object NewInstance() {
          return new GatchaReward();
      }
  }
  /// <summary>
  /// Base for every reward message; subtypes supply their own field serialization, cloning and
  /// effect on the player.
  /// </summary>
  public abstract class Reward : IPolyMessage
  {
      /// <summary>
      /// Wraps a type number and body that no registered subtype matched; the array is stored
      /// without copying.
      /// </summary>
      public static Reward UnknownInstance(int polyTypeNumber, byte[] data) {
          return new _UnknownReward {
              _inheritanceType = polyTypeNumber,
              _inheritanceBytes = data
          };
      }
      
    public abstract void ReadFrom(global::Google.Protobuf.CodedInputStream input);

    public abstract void WriteSubMessageTo(global::Google.Protobuf.CodedOutputStream output);

    public abstract int CalculateSubMessageSize();

    /// <summary>
    /// Reward declares no shared fields, so every field number returns false.
    /// </summary>
    public bool SetAbstractMessageField(int fieldNumber, object value) {
        switch(fieldNumber){
        default:
            return false;
        }
    }
        
    /// <summary>
    /// Writes the base part first, which emits nothing, and then the subtype's fields;
    /// CalculateSize adds the same two parts so that the written size and the computed size agree.
    /// </summary>
    public void WriteTo(global::Google.Protobuf.CodedOutputStream output) {
        WriteAbstractMessageTo(output);
        WriteSubMessageTo(output);
    }
    
    public void WriteAbstractMessageTo(global::Google.Protobuf.CodedOutputStream output) {
        
    }

    public int CalculateSize() {
        return CalculateAbstractMessageSize() + CalculateSubMessageSize();
    }
    
    public int CalculateAbstractMessageSize() {
        int size = 0;
        
        return size;
    }

    public abstract object CloneMessage();

  /// <summary>
  /// Unknown instances report the number they were read with, and every other instance looks up its
  /// runtime type in the polymorphism registry.
  /// </summary>
  public int GetInheritanceType() {
      return this is _UnknownReward
          ? ((_UnknownReward)this)._inheritanceType
          : PolymorphismRegistry.GetInstance().GetPolymorphism(GetType()).id.typeNumber;
  }
  /// <summary>
  /// Totals the framed form: type tag and number, body tag, length prefix and body, plus base
  /// fields. For a 6-byte currency body with type number 3 the total is 4 + 1 + 4 + 1 + 6 + 0 = 16,
  /// since each of the two large field tags takes 4 varint bytes.
  /// </summary>
  public virtual int CalculateTotalPolySize() {
      int size = 0;
      var polyType = GetInheritanceType();
      // An unknown subtype's kept bytes go back under the 999999 and 999998 tags it was read
      // with, so it reserializes with the same framing.
      size += global::Google.Protobuf.CodedOutputStream.ComputeTagSize(999999) + global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(polyType);
      size += global::Google.Protobuf.CodedOutputStream.ComputeTagSize(999998);
      var subSize = CalculateSubMessageSize();
      // The length prefix is sized from the body length, so a 6-byte body adds 1 + 6 = 7.
      size += global::Google.Protobuf.CodedOutputStream.ComputeInt32Size(subSize) + subSize;
      // Always 0 here, because Reward has no shared fields.
      size += CalculateAbstractMessageSize();
      return size;
  }

    public abstract void ApplyReward(UserProfile localPlayer, PlayerBasicService playerBasicService);
      /// <summary>
      /// Applies rewards in list order, each acting at once; a null list, or a null element when it
      /// is reached, throws NullReferenceException and leaves earlier rewards already applied.
      /// </summary>
      public static void ApplyRewards(List<Reward> rewards, UserProfile localPlayer, PlayerBasicService playerBasicService)
      {
          for (var i = 0; i < rewards.Count; i++)
          {
              var r = rewards[i];
              r.ApplyReward(localPlayer, playerBasicService);
          }
      }
  }

  /// <summary>
  /// Reads base-class fields during a polymorphic parse; with none declared, every field number
  /// takes the default branch and is skipped and flagged ignore.
  /// </summary>
  public class RewardFieldReader : IPolyMessageFieldReader {
      /// <summary>
      /// Shared instance; the reader keeps no state between calls.
      /// </summary>
      public static RewardFieldReader instance = new RewardFieldReader();
      
      public IPolyFieldValue ReadField(int fieldNumber, global::Google.Protobuf.CodedInputStream input) {
          var value = new IPolyFieldValue(fieldNumber);
          switch (fieldNumber) {
          default:
              input.SkipLastField();
              value.ignore = true;
              break;
          }
          return value;
      }

      /// <summary>
      /// Ties this reader to the Reward hierarchy.
      /// </summary>
      public System.Type GetAbstractionType()
      {
          return typeof(Reward);
      }
  }
}
