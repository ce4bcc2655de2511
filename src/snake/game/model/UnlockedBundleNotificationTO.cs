/*
 * Carries a list of bundle records as protobuf field 1, which is a repeated embedded message.
 * Writing, sizing and parsing of the list all go through the shared FieldCodec helpers, with
 * unlockedBundlesMeta describing the field, so WriteTo, CalculateSize and ReadFrom must all use
 * the same meta. The copy constructor backs both clone methods. MergeFrom and ReadFrom append to
 * the existing list rather than replacing it.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.game.model {

  #region Messages
  public class UnlockedBundleNotificationTO : pb::IMessage<UnlockedBundleNotificationTO> {
    /// <summary>
    /// Describes field 1 as length-delimited, and its codec builds a fresh BundleInfoTO for each
    /// element it decodes.
    /// </summary>
    public static global::protobuf.FieldMeta<global::snake.game.model.BundleInfoTO> unlockedBundlesMeta = new global::protobuf.FieldMeta<global::snake.game.model.BundleInfoTO>(false, 1, pb::WireFormat.WireType.LengthDelimited, new global::protobuf.MessageClassCodec<global::snake.game.model.BundleInfoTO>(() => new global::snake.game.model.BundleInfoTO()));
    public scg::List<global::snake.game.model.BundleInfoTO> unlockedBundles = new scg::List<global::snake.game.model.BundleInfoTO>();

    public UnlockedBundleNotificationTO() {
    }

    public UnlockedBundleNotificationTO(UnlockedBundleNotificationTO other): this() {
      unlockedBundles = global::protobuf.Cloner.Clone(other.unlockedBundles);
    }

    public UnlockedBundleNotificationTO Clone() {
      return new UnlockedBundleNotificationTO(this);
    }

    public object CloneMessage() {
      return new UnlockedBundleNotificationTO(this);
    }

    public override bool Equals(object other) {
      return Equals(other as UnlockedBundleNotificationTO);
    }

    public bool Equals(UnlockedBundleNotificationTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The messages are equal only when Comparator reports the two lists equal; a null argument
      // or an object of another type has already returned false.
      if(!global::protobuf.Comparator.Equals(unlockedBundles, other.unlockedBundles)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      hash ^= global::protobuf.Comparator.GetHashCode(unlockedBundles);
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      global::protobuf.FieldCodec.WriteTo(output, unlockedBundlesMeta, unlockedBundles);
    }

    public int CalculateSize() {
      int size = 0;
      size += global::protobuf.FieldCodec.CalculateSize(unlockedBundlesMeta, unlockedBundles);
      return size;
    }

    public void MergeFrom(UnlockedBundleNotificationTO other) {
      if (other == null) {
        return;
      }
      // Appends the other message's elements after the current ones, so merging a message with 3
      // bundles into one with 2 leaves 5.
      unlockedBundles.AddRange(other.unlockedBundles);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of input, which ends the loop.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            // Fields other than 1 are skipped and not stored, so they are lost if the message is
            // written out again.
            input.SkipLastField();
            break;
          case 1: {
            // Each decoded element is appended, so reading into a non-empty instance adds to what
            // it already holds.
            global::protobuf.FieldCodec.ReadInto(input, unlockedBundlesMeta, (v) => {unlockedBundles.Add(v);});
            break;
          }
        }
      }
    }
  }

  #endregion

}

#endregion Designer generated code
