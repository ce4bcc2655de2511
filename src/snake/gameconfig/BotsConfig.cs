/*
 * Holds sixteen settings (fourteen integers, a list of WinStreakBotLevelInfo entries and one
 * nested WinStreakBotLevelInfo) and converts them to and from the protobuf wire format. ReadFrom
 * fills fields from a CodedInputStream by field number, and WriteTo emits only fields that are
 * non-zero or non-null. CalculateSize must return exactly the byte count WriteTo produces, so the
 * two change together. The list at field 12 is read, written and sized through the shared static
 * winStreakBotLevelInfoMeta. The copy constructor, Equals, GetHashCode and MergeFrom each touch
 * every field, so a new field has to be added to each of them and to the three wire methods.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages
  /// <summary>
  /// Field numbers 4 and 5 are never read or written here. ReadFrom skips them like any other
  /// unknown field.
  /// </summary>
  public class BotsConfig : pb::IMessage<BotsConfig>, pb::IMessage, System.IEquatable<BotsConfig>, pb::IDeepCloneable<BotsConfig> {
    public int secondsWaitTimeBeforeUsingBots;
    public int secondsToWaitBeforeAddingSecondBot;
    public int secondsToWaitBeforeAddingThirdBot;
    public int maxBotTrophyIncrease;
    public int maxBotTrophyDecrease;
    public int maxRandomNumberSuffix;
    public int percentageChanceOfAddingAdjectivePrefixToName;
    public int percentageChanceOfAddingRandomNumberSuffixToName;
    public int percentageChanceOfChangingCapitalisationOfName;
    /// <summary>
    /// Starts as an empty, non-null list, so WriteTo, CalculateSize and ReadFrom can use it without
    /// a null check.
    /// </summary>
    public scg::List<WinStreakBotLevelInfo> winStreakBotLevelInfo = new scg::List<WinStreakBotLevelInfo>();
    public int minSecondsCoopTimeBetweenAddingBots;
    public int maxSecondsCoopTimeBetweenAddingBots;
    public int expirationTime;
    /// <summary>
    /// Null means absent. WriteTo and CalculateSize skip it, and the copy constructor, MergeFrom
    /// and ReadFrom allocate it only when needed.
    /// </summary>
    public WinStreakBotLevelInfo coopBotsLevelInfo;
    public int minTicksForAiming;
    public int maxTicksForAiming;

    /// <summary>
    /// Static and shared by every instance. It ties the list to field number 12 with
    /// length-delimited wire type, and its factory makes a fresh WinStreakBotLevelInfo for each
    /// element read.
    /// </summary>
    public static protobuf.FieldMeta<WinStreakBotLevelInfo> winStreakBotLevelInfoMeta = new protobuf.FieldMeta<WinStreakBotLevelInfo>(false, 12, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<WinStreakBotLevelInfo>(new protobuf.MessageClassCodec<WinStreakBotLevelInfo>.Factory(() => new WinStreakBotLevelInfo())));

    public BotsConfig() {
    }

    /// <summary>
    /// Copies the integers by value. Both object-valued fields go through protobuf.Cloner, so the
    /// copy gets its own list rather than sharing other's.
    /// </summary>
    public BotsConfig(BotsConfig other) : this() {
      secondsWaitTimeBeforeUsingBots = other.secondsWaitTimeBeforeUsingBots;
      secondsToWaitBeforeAddingSecondBot = other.secondsToWaitBeforeAddingSecondBot;
      secondsToWaitBeforeAddingThirdBot = other.secondsToWaitBeforeAddingThirdBot;
      maxBotTrophyIncrease = other.maxBotTrophyIncrease;
      maxBotTrophyDecrease = other.maxBotTrophyDecrease;
      maxRandomNumberSuffix = other.maxRandomNumberSuffix;
      percentageChanceOfAddingAdjectivePrefixToName = other.percentageChanceOfAddingAdjectivePrefixToName;
      percentageChanceOfAddingRandomNumberSuffixToName = other.percentageChanceOfAddingRandomNumberSuffixToName;
      percentageChanceOfChangingCapitalisationOfName = other.percentageChanceOfChangingCapitalisationOfName;
	  winStreakBotLevelInfo = protobuf.Cloner.Clone(other.winStreakBotLevelInfo);
      minSecondsCoopTimeBetweenAddingBots = other.minSecondsCoopTimeBetweenAddingBots;
      maxSecondsCoopTimeBetweenAddingBots = other.maxSecondsCoopTimeBetweenAddingBots;
      expirationTime = other.expirationTime;
      // The null check keeps an absent nested entry absent in the copy instead of passing null to
      // Cloner.
      coopBotsLevelInfo = other.coopBotsLevelInfo != null ? protobuf.Cloner.Clone(other.coopBotsLevelInfo) : null;

      minTicksForAiming = other.minTicksForAiming;
      maxTicksForAiming = other.maxTicksForAiming;
    }

    /// <summary>
    /// Clone and CloneMessage both route through the copy constructor, so they return equal
    /// results.
    /// </summary>
    public BotsConfig Clone() {
      return new BotsConfig(this);
    }

    public object CloneMessage() {
      return new BotsConfig(this);
    }

    /// <summary>
    /// The as cast turns any non-BotsConfig argument, and null, into null, which the typed overload
    /// answers with false.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as BotsConfig);
    }

    /// <summary>
    /// Reference equality short-circuits the field walk. Otherwise every field must match, checked
    /// in declaration order and returning false at the first difference.
    /// </summary>
    public bool Equals(BotsConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (secondsWaitTimeBeforeUsingBots != other.secondsWaitTimeBeforeUsingBots) return false;
      if (secondsToWaitBeforeAddingSecondBot != other.secondsToWaitBeforeAddingSecondBot) return false;
      if (secondsToWaitBeforeAddingThirdBot != other.secondsToWaitBeforeAddingThirdBot) return false;
      if (maxBotTrophyIncrease != other.maxBotTrophyIncrease) return false;
      if (maxBotTrophyDecrease != other.maxBotTrophyDecrease) return false;
      if (maxRandomNumberSuffix != other.maxRandomNumberSuffix) return false;
      if (percentageChanceOfAddingAdjectivePrefixToName != other.percentageChanceOfAddingAdjectivePrefixToName) return false;
      if (percentageChanceOfAddingRandomNumberSuffixToName != other.percentageChanceOfAddingRandomNumberSuffixToName) return false;
      if (percentageChanceOfChangingCapitalisationOfName != other.percentageChanceOfChangingCapitalisationOfName) return false;
      // The list and the nested entry are compared through protobuf.Comparator rather than ==,
      // which for these reference types would only test identity.
      if(!protobuf.Comparator.Equals(winStreakBotLevelInfo, other.winStreakBotLevelInfo)) return false;
      if (minSecondsCoopTimeBetweenAddingBots != other.minSecondsCoopTimeBetweenAddingBots) return false;
      if (maxSecondsCoopTimeBetweenAddingBots != other.maxSecondsCoopTimeBetweenAddingBots) return false;
      if (expirationTime != other.expirationTime) return false;
      if (!protobuf.Comparator.Equals(coopBotsLevelInfo, other.coopBotsLevelInfo)) return false;
      if (minTicksForAiming != other.minTicksForAiming) return false;
      if (maxTicksForAiming != other.maxTicksForAiming) return false;
      return true;
    }

    /// <summary>
    /// Equal objects get equal hashes because both methods read the same fields. Fields that are
    /// zero or null are left out, matching how WriteTo treats them as absent.
    /// </summary>
    public override int GetHashCode() {
      // XOR combining means equal values cancel. Since an int hashes to itself, minTicksForAiming
      // = maxTicksForAiming = 5 gives 5 ^ 5 = 0 and leaves hash unchanged.
      int hash = 1;
      if (secondsWaitTimeBeforeUsingBots != 0) hash ^= secondsWaitTimeBeforeUsingBots.GetHashCode();
      if (secondsToWaitBeforeAddingSecondBot != 0) hash ^= secondsToWaitBeforeAddingSecondBot.GetHashCode();
      if (secondsToWaitBeforeAddingThirdBot != 0) hash ^= secondsToWaitBeforeAddingThirdBot.GetHashCode();
      if (maxBotTrophyIncrease != 0) hash ^= maxBotTrophyIncrease.GetHashCode();
      if (maxBotTrophyDecrease != 0) hash ^= maxBotTrophyDecrease.GetHashCode();
      if (maxRandomNumberSuffix != 0) hash ^= maxRandomNumberSuffix.GetHashCode();
      if (percentageChanceOfAddingAdjectivePrefixToName != 0) hash ^= percentageChanceOfAddingAdjectivePrefixToName.GetHashCode();
      if (percentageChanceOfAddingRandomNumberSuffixToName != 0) hash ^= percentageChanceOfAddingRandomNumberSuffixToName.GetHashCode();
      if (percentageChanceOfChangingCapitalisationOfName != 0) hash ^= percentageChanceOfChangingCapitalisationOfName.GetHashCode();
      // The list is always mixed in, even when empty, unlike the scalars, which are skipped at
      // zero.
      hash ^= protobuf.Comparator.GetHashCode(winStreakBotLevelInfo);
      if (minSecondsCoopTimeBetweenAddingBots != 0) hash ^= minSecondsCoopTimeBetweenAddingBots.GetHashCode();
      if (maxSecondsCoopTimeBetweenAddingBots != 0) hash ^= maxSecondsCoopTimeBetweenAddingBots.GetHashCode();
      if (expirationTime != 0) hash ^= expirationTime.GetHashCode();
      if (coopBotsLevelInfo != null) hash ^= coopBotsLevelInfo.GetHashCode();
      if (minTicksForAiming != 0) hash ^= minTicksForAiming.GetHashCode();
      if (maxTicksForAiming != 0) hash ^= maxTicksForAiming.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Fields go out in ascending field-number order. A field holding zero is not written at all,
    /// so a reader sees it as missing and keeps its default of zero.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      // Each scalar is a varint tag followed by the value. WriteInt32 sign-extends negative
      // values, so a negative setting costs ten bytes.
      if (secondsWaitTimeBeforeUsingBots != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(secondsWaitTimeBeforeUsingBots);
      }
      if (secondsToWaitBeforeAddingSecondBot != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteInt32(secondsToWaitBeforeAddingSecondBot);
      }
      if (secondsToWaitBeforeAddingThirdBot != 0) {
        output.WriteTag(3, pb::WireFormat.WireType.Varint);
        output.WriteInt32(secondsToWaitBeforeAddingThirdBot);
      }
      if (maxBotTrophyIncrease != 0) {
        output.WriteTag(6, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxBotTrophyIncrease);
      }
      if (maxBotTrophyDecrease != 0) {
        output.WriteTag(7, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxBotTrophyDecrease);
      }
      if (maxRandomNumberSuffix != 0) {
        output.WriteTag(8, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxRandomNumberSuffix);
      }
      if (percentageChanceOfAddingAdjectivePrefixToName != 0) {
        output.WriteTag(9, pb::WireFormat.WireType.Varint);
        output.WriteInt32(percentageChanceOfAddingAdjectivePrefixToName);
      }
      if (percentageChanceOfAddingRandomNumberSuffixToName != 0) {
        output.WriteTag(10, pb::WireFormat.WireType.Varint);
        output.WriteInt32(percentageChanceOfAddingRandomNumberSuffixToName);
      }
      if (percentageChanceOfChangingCapitalisationOfName != 0) {
        output.WriteTag(11, pb::WireFormat.WireType.Varint);
        output.WriteInt32(percentageChanceOfChangingCapitalisationOfName);
      }
      // The element count, tags and element framing for field 12 are left to FieldCodec and the
      // shared meta. An empty list contributes whatever FieldCodec writes for it.
      protobuf.FieldCodec.WriteTo(output, winStreakBotLevelInfoMeta, winStreakBotLevelInfo);
      if (minSecondsCoopTimeBetweenAddingBots != 0) {
        output.WriteTag(13, pb::WireFormat.WireType.Varint);
        output.WriteInt32(minSecondsCoopTimeBetweenAddingBots);
      }
      if (maxSecondsCoopTimeBetweenAddingBots != 0) {
        output.WriteTag(14, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxSecondsCoopTimeBetweenAddingBots);
      }
      if (expirationTime != 0) {
        output.WriteTag(15, pb::WireFormat.WireType.Varint);
        output.WriteInt32(expirationTime);
      }
      // Written as a length-delimited submessage. WriteMessage prefixes the body with its length.
      if (coopBotsLevelInfo != null) {
        output.WriteTag(16, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(coopBotsLevelInfo);
      }
      if (minTicksForAiming != 0) {
        output.WriteTag(17, pb::WireFormat.WireType.Varint);
        output.WriteInt32(minTicksForAiming);
      }
      if (maxTicksForAiming != 0) {
        output.WriteTag(18, pb::WireFormat.WireType.Varint);
        output.WriteInt32(maxTicksForAiming);
      }
    }

    			/// <summary>
    			/// Tag cost depends on the field number because a tag is encoded as (field &lt;&lt;
    			/// 3) | wireType. Field 15 varint gives 120, which fits one byte, but field 16
    			/// length-delimited gives 130 and fields 17 and 18 give 136 and 144. All three
    			/// exceed 127 and need two bytes, hence the 2 + below.
    			/// </summary>
    			public int CalculateSize() {
      int size = 0;
      if (secondsWaitTimeBeforeUsingBots != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(secondsWaitTimeBeforeUsingBots);
      }
      if (secondsToWaitBeforeAddingSecondBot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(secondsToWaitBeforeAddingSecondBot);
      }
      if (secondsToWaitBeforeAddingThirdBot != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(secondsToWaitBeforeAddingThirdBot);
      }
      if (maxBotTrophyIncrease != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(maxBotTrophyIncrease);
      }
      if (maxBotTrophyDecrease != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(maxBotTrophyDecrease);
      }
      if (maxRandomNumberSuffix != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(maxRandomNumberSuffix);
      }
      if (percentageChanceOfAddingAdjectivePrefixToName != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(percentageChanceOfAddingAdjectivePrefixToName);
      }
      if (percentageChanceOfAddingRandomNumberSuffixToName != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(percentageChanceOfAddingRandomNumberSuffixToName);
      }
      if (percentageChanceOfChangingCapitalisationOfName != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(percentageChanceOfChangingCapitalisationOfName);
      }
      // Delegates to FieldCodec so that this size matches exactly what FieldCodec.WriteTo emits
      // for field 12.
      size += protobuf.FieldCodec.CalculateSize(winStreakBotLevelInfoMeta, winStreakBotLevelInfo);
      if (minSecondsCoopTimeBetweenAddingBots != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(minSecondsCoopTimeBetweenAddingBots);
      }
      if (maxSecondsCoopTimeBetweenAddingBots != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(maxSecondsCoopTimeBetweenAddingBots);
      }
      if (expirationTime != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(expirationTime);
      }
      if (coopBotsLevelInfo != null) {
        // ComputeMessageSize already includes the length prefix, so only the two tag bytes are
        // added here.
        size += 2 + pb::CodedOutputStream.ComputeMessageSize(coopBotsLevelInfo);
      }
      if (minTicksForAiming != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(minTicksForAiming);
      }
      if (maxTicksForAiming != 0) {
        size += 2 + pb::CodedOutputStream.ComputeInt32Size(maxTicksForAiming);
      }
      return size;
    }

	/// <summary>
	/// Every scalar is overwritten from other, including zeros, so a zero in other replaces a
	/// non-zero value here. A null argument leaves this object unchanged.
	/// </summary>
	public void MergeFrom(BotsConfig other) {
      if (other == null) {
        return;
      }
      secondsWaitTimeBeforeUsingBots = other.secondsWaitTimeBeforeUsingBots;
      secondsToWaitBeforeAddingSecondBot = other.secondsToWaitBeforeAddingSecondBot;
      secondsToWaitBeforeAddingThirdBot = other.secondsToWaitBeforeAddingThirdBot;
      maxBotTrophyIncrease = other.maxBotTrophyIncrease;
      maxBotTrophyDecrease = other.maxBotTrophyDecrease;
      maxRandomNumberSuffix = other.maxRandomNumberSuffix;
      percentageChanceOfAddingAdjectivePrefixToName = other.percentageChanceOfAddingAdjectivePrefixToName;
      percentageChanceOfAddingRandomNumberSuffixToName = other.percentageChanceOfAddingRandomNumberSuffixToName;
      percentageChanceOfChangingCapitalisationOfName = other.percentageChanceOfChangingCapitalisationOfName;
      // Appends rather than replaces, so merging twice doubles the entries. The appended items are
      // the same object references held by other, not copies.
      winStreakBotLevelInfo.AddRange(other.winStreakBotLevelInfo);
      minSecondsCoopTimeBetweenAddingBots = other.minSecondsCoopTimeBetweenAddingBots;
      maxSecondsCoopTimeBetweenAddingBots = other.maxSecondsCoopTimeBetweenAddingBots;
      expirationTime = other.expirationTime;
      // The nested entry is merged field by field into any existing instance instead of being
      // replaced. It is created first only when this side has none.
      if (other.coopBotsLevelInfo != null) {
        if (coopBotsLevelInfo == null) {
          coopBotsLevelInfo = new WinStreakBotLevelInfo();
        }
        coopBotsLevelInfo.MergeFrom(other.coopBotsLevelInfo);
      }
      minTicksForAiming = other.minTicksForAiming;
      maxTicksForAiming = other.maxTicksForAiming;
    }

    /// <summary>
    /// The stream is read into the existing object without resetting it. Reading into a populated
    /// instance therefore overwrites the scalars it meets, appends to the list and merges into
    /// coopBotsLevelInfo.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input, which ends the loop. A scalar that appears
      // twice keeps its last value.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Unknown field numbers, including 4 and 5, are consumed and discarded so that the
          // following tags stay aligned.
          default:
            input.SkipLastField();
            break;
          case 1: {
            secondsWaitTimeBeforeUsingBots = input.ReadInt32();
            break;
          }
          case 2: {
            secondsToWaitBeforeAddingSecondBot = input.ReadInt32();
            break;
          }
          case 3: {
            secondsToWaitBeforeAddingThirdBot = input.ReadInt32();
            break;
          }
          case 6: {
            maxBotTrophyIncrease = input.ReadInt32();
            break;
          }
          case 7: {
            maxBotTrophyDecrease = input.ReadInt32();
            break;
          }
          case 8: {
            maxRandomNumberSuffix = input.ReadInt32();
            break;
          }
          case 9: {
            percentageChanceOfAddingAdjectivePrefixToName = input.ReadInt32();
            break;
          }
          case 10: {
            percentageChanceOfAddingRandomNumberSuffixToName = input.ReadInt32();
            break;
          }
          case 11: {
            percentageChanceOfChangingCapitalisationOfName = input.ReadInt32();
            break;
          }
          case 12: {
            // Each element decoded by FieldCodec is passed to the callback and appended, so
            // repeated occurrences of field 12 accumulate in arrival order.
            protobuf.FieldCodec.ReadInto(input, winStreakBotLevelInfoMeta, new System.Action<WinStreakBotLevelInfo>(item => winStreakBotLevelInfo.Add(item)));
            break;
          }
          case 13: {
            minSecondsCoopTimeBetweenAddingBots = input.ReadInt32();
            break;
          }
          case 14: {
            maxSecondsCoopTimeBetweenAddingBots = input.ReadInt32();
            break;
          }
          case 15: {
            expirationTime = input.ReadInt32();
            break;
          }
          // Reuses an existing nested instance, so several field-16 records in one stream merge
          // into a single object.
          case 16: {
            if (coopBotsLevelInfo == null) {
              coopBotsLevelInfo = new WinStreakBotLevelInfo();
            }
            input.ReadMessage(coopBotsLevelInfo);
            break;
          }
          case 17: {
            minTicksForAiming = input.ReadInt32();
            break;
          }
          // Nothing checks that minTicksForAiming is at most maxTicksForAiming, or that the coop
          // minimum is at most the maximum. Values are stored exactly as they arrive.
          case 18: {
            maxTicksForAiming = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion

}

#endregion Designer generated code
