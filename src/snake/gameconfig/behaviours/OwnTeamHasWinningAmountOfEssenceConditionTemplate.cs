/*
 * Describes a condition node with no settings. It writes no bytes, reports size 0 and skips every
 * field on read. CreateBehaviourConditionTO gives a new runtime condition object this template.
 * Every instance equals every other and hashes to 1.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig.behaviours {

  #region Messages
  public class OwnTeamHasWinningAmountOfEssenceConditionTemplate : BehaviourConditionTemplate, pb::IMessage<OwnTeamHasWinningAmountOfEssenceConditionTemplate> {
    public OwnTeamHasWinningAmountOfEssenceConditionTemplate() {
    }

    public OwnTeamHasWinningAmountOfEssenceConditionTemplate(OwnTeamHasWinningAmountOfEssenceConditionTemplate other) : this() {
    }

    public override snake.model.BehaviourConditionTO CreateBehaviourConditionTO() {
      // The TO keeps this instance as its template.
      return new snake.model.OwnTeamHasWinningAmountOfEssenceConditionTO() {template = this};
    }

    public OwnTeamHasWinningAmountOfEssenceConditionTemplate Clone() {
      return new OwnTeamHasWinningAmountOfEssenceConditionTemplate(this);
    }

    public override object CloneMessage() {
      return new OwnTeamHasWinningAmountOfEssenceConditionTemplate(this);
    }
    
    public override bool Equals(object other) {
      return Equals(other as OwnTeamHasWinningAmountOfEssenceConditionTemplate);
    }

    public bool Equals(OwnTeamHasWinningAmountOfEssenceConditionTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // No fields exist, so any non-null instance is equal.
      return true;
    }
    
    public override int GetHashCode() {
      int hash = 1;
      // A constant value, consistent with equality between all instances.
      return hash;
    }

    /// <summary>
    /// Empty body; nothing is serialised.
    /// </summary>
    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      // Must stay 0 to match the empty WriteSubMessageTo.
      return size;
    }

    public void MergeFrom(OwnTeamHasWinningAmountOfEssenceConditionTemplate other) {
      if (other == null) {
        // A null other is ignored. Otherwise there is nothing to merge.
        return;
      }
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      int field_number = pb::WireFormat.GetTagFieldNumber(tag);
        switch(field_number) {
          default: {
            // Every field read is discarded, including ones a type with fields would use.
            input.SkipLastField();
            break;
          }
        }
      }
    }
  }
  
  #endregion
  
}

#endregion
