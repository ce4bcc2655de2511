/*
 * Holds alliance limits and costs as eight int32 protobuf fields numbered 1, 2, 3, 5, 7, 8, 9 and
 * 10. WriteTo writes each non-zero field as a one-byte tag followed by a varint. CalculateSize
 * adds up the same bytes, and ReadFrom reads them back by field number. Any other number goes to
 * SkipLastField, including 4 and 6. Zeros are never written, so a limit set to 0 and one never set
 * read back the same. MergeFrom overwrites every field with the other config's values.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pbc = Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages

  public class AllianceConfig : IMessage<AllianceConfig>, IMessage, System.IEquatable<AllianceConfig>, IDeepCloneable<AllianceConfig> {

    /// <summary>
    /// Field 1, written with tag 8 (1 &lt;&lt; 3 with the varint wire type 0).
    /// </summary>
    public int maxMembersPerAlliance;

    /// <summary>
    /// Field 2, tag 16.
    /// </summary>
    public int allianceSearchPageSize;

    /// <summary>
    /// Field 3, tag 24.
    /// </summary>
    public int maxAllianceMessages;

    /// <summary>
    /// Field 5, tag 40; a zero cost is not sent at all.
    /// </summary>
    public int premiumCostOfCreatingAlliance;

    /// <summary>
    /// Field 7, tag 56.
    /// </summary>
    public int maxAllianceDescriptionLength;

    /// <summary>
    /// Field 8, tag 64.
    /// </summary>
    public int maxAllianceTrophyLimit;

    /// <summary>
    /// Field 9, tag 72.
    /// </summary>
    public int expirationTimeDaysForStandardAllianceMessage;

    /// <summary>
    /// Field 10, tag 80, the highest field number ReadFrom accepts.
    /// </summary>
    public int expirationTimeHoursForBattleRequestMessage;

    public AllianceConfig() {
    }

    /// <summary>
    /// Every field is a value type, so plain assignment gives a fully independent copy.
    /// </summary>
    public AllianceConfig(AllianceConfig other) : this() {
      maxMembersPerAlliance = other.maxMembersPerAlliance;
      allianceSearchPageSize = other.allianceSearchPageSize;
      maxAllianceMessages = other.maxAllianceMessages;
      premiumCostOfCreatingAlliance = other.premiumCostOfCreatingAlliance;
      maxAllianceDescriptionLength = other.maxAllianceDescriptionLength;
      maxAllianceTrophyLimit = other.maxAllianceTrophyLimit;
      expirationTimeDaysForStandardAllianceMessage = other.expirationTimeDaysForStandardAllianceMessage;
      expirationTimeHoursForBattleRequestMessage = other.expirationTimeHoursForBattleRequestMessage;
    }

    public AllianceConfig Clone() {
      return new AllianceConfig(this);
    }

    public object CloneMessage() {
      return new AllianceConfig(this);
    }

    public override bool Equals(object other) {
      return Equals(other as AllianceConfig);
    }

    public bool Equals(AllianceConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (maxMembersPerAlliance != other.maxMembersPerAlliance) return false;
      if (allianceSearchPageSize != other.allianceSearchPageSize) return false;
      if (maxAllianceMessages != other.maxAllianceMessages) return false;
      if (premiumCostOfCreatingAlliance != other.premiumCostOfCreatingAlliance) return false;
      if (maxAllianceDescriptionLength != other.maxAllianceDescriptionLength) return false;
      if (maxAllianceTrophyLimit != other.maxAllianceTrophyLimit) return false;
      if (expirationTimeDaysForStandardAllianceMessage != other.expirationTimeDaysForStandardAllianceMessage) return false;
      if (expirationTimeHoursForBattleRequestMessage != other.expirationTimeHoursForBattleRequestMessage) return false;
      return true;
    }

    /// <summary>
    /// XORs each non-zero field's hash onto a seed of 1; an int hashes to its own value and XOR
    /// cancels equal terms, so two fields both holding 50 leave ret at 1, just as if both were
    /// zero.
    /// </summary>
    public override int GetHashCode() {
      int ret = 1;
      if (maxMembersPerAlliance != 0) {
        ret ^= maxMembersPerAlliance.GetHashCode();
      }
      if (allianceSearchPageSize != 0) {
        ret ^= allianceSearchPageSize.GetHashCode();
      }
      if (maxAllianceMessages != 0) {
        ret ^= maxAllianceMessages.GetHashCode();
      }
      if (premiumCostOfCreatingAlliance != 0) {
        ret ^= premiumCostOfCreatingAlliance.GetHashCode();
      }
      if (maxAllianceDescriptionLength != 0) {
        ret ^= maxAllianceDescriptionLength.GetHashCode();
      }
      if (maxAllianceTrophyLimit != 0) {
        ret ^= maxAllianceTrophyLimit.GetHashCode();
      }
      if (expirationTimeDaysForStandardAllianceMessage != 0) {
        ret ^= expirationTimeDaysForStandardAllianceMessage.GetHashCode();
      }
      if (expirationTimeHoursForBattleRequestMessage != 0) {
        ret ^= expirationTimeHoursForBattleRequestMessage.GetHashCode();
      }
      return ret;
    }

    public void WriteTo(CodedOutputStream output) {
      if (maxMembersPerAlliance != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(maxMembersPerAlliance);
      }
      if (allianceSearchPageSize != 0) {
        output.WriteRawTag(16);
        output.WriteInt32(allianceSearchPageSize);
      }
      if (maxAllianceMessages != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(maxAllianceMessages);
      }
      if (premiumCostOfCreatingAlliance != 0) {
        output.WriteRawTag(40);
        output.WriteInt32(premiumCostOfCreatingAlliance);
      }
      if (maxAllianceDescriptionLength != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(maxAllianceDescriptionLength);
      }
      if (maxAllianceTrophyLimit != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(maxAllianceTrophyLimit);
      }
      if (expirationTimeDaysForStandardAllianceMessage != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(expirationTimeDaysForStandardAllianceMessage);
      }
      if (expirationTimeHoursForBattleRequestMessage != 0) {
        output.WriteRawTag(80);
        output.WriteInt32(expirationTimeHoursForBattleRequestMessage);
      }
    }

    /// <summary>
    /// Each term is one tag byte plus the varint length: maxMembersPerAlliance = 50 costs 1 + 1 = 2
    /// bytes and 300 costs 1 + 2 = 3, while any negative value is sign-extended to ten varint
    /// bytes.
    /// </summary>
    public int CalculateSize() {
      int ret = 0;
      if (maxMembersPerAlliance != 0) {
        ret += 1 + CodedOutputStream.ComputeInt32Size(maxMembersPerAlliance);
      }
      if (allianceSearchPageSize != 0) {
        ret += 1 + CodedOutputStream.ComputeInt32Size(allianceSearchPageSize);
      }
      if (maxAllianceMessages != 0) {
        ret += 1 + CodedOutputStream.ComputeInt32Size(maxAllianceMessages);
      }
      if (premiumCostOfCreatingAlliance != 0) {
        ret += 1 + CodedOutputStream.ComputeInt32Size(premiumCostOfCreatingAlliance);
      }
      if (maxAllianceDescriptionLength != 0) {
        ret += 1 + CodedOutputStream.ComputeInt32Size(maxAllianceDescriptionLength);
      }
      if (maxAllianceTrophyLimit != 0) {
        ret += 1 + CodedOutputStream.ComputeInt32Size(maxAllianceTrophyLimit);
      }
      if (expirationTimeDaysForStandardAllianceMessage != 0) {
        ret += 1 + CodedOutputStream.ComputeInt32Size(expirationTimeDaysForStandardAllianceMessage);
      }
      if (expirationTimeHoursForBattleRequestMessage != 0) {
        ret += 1 + CodedOutputStream.ComputeInt32Size(expirationTimeHoursForBattleRequestMessage);
      }
      return ret;
    }

    /// <summary>
    /// Copies all eight values, zeros included, so merging from a default config resets every field
    /// to 0.
    /// </summary>
    public void MergeFrom(AllianceConfig other) {
      if (other == null) {
        return;
      }
      maxMembersPerAlliance = other.maxMembersPerAlliance;
      allianceSearchPageSize = other.allianceSearchPageSize;
      maxAllianceMessages = other.maxAllianceMessages;
      premiumCostOfCreatingAlliance = other.premiumCostOfCreatingAlliance;
      maxAllianceDescriptionLength = other.maxAllianceDescriptionLength;
      maxAllianceTrophyLimit = other.maxAllianceTrophyLimit;
      expirationTimeDaysForStandardAllianceMessage = other.expirationTimeDaysForStandardAllianceMessage;
      expirationTimeHoursForBattleRequestMessage = other.expirationTimeHoursForBattleRequestMessage;
    }

    public void ReadFrom(CodedInputStream input) {
      uint tag;
      // ReadTag yields 0 at end of input; a field that appears more than once keeps the last value
      // read.
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            maxMembersPerAlliance = input.ReadInt32();
            break;
          }
          case 2: {
            allianceSearchPageSize = input.ReadInt32();
            break;
          }
          case 3: {
            maxAllianceMessages = input.ReadInt32();
            break;
          }
          case 5: {
            premiumCostOfCreatingAlliance = input.ReadInt32();
            break;
          }
          case 7: {
            maxAllianceDescriptionLength = input.ReadInt32();
            break;
          }
          case 8: {
            maxAllianceTrophyLimit = input.ReadInt32();
            break;
          }
          case 9: {
            expirationTimeDaysForStandardAllianceMessage = input.ReadInt32();
            break;
          }
          case 10: {
            expirationTimeHoursForBattleRequestMessage = input.ReadInt32();
            break;
          }
        }
      }
    }

  }

  #endregion


}
