/*
 * Keeps the type number and raw bytes of an EditorPointData without interpreting them. ReadFrom
 * fills _inheritanceType from field 999999 and _inheritanceBytes from field 999998.
 * WriteSubMessageTo emits those bytes verbatim with no tag of its own. CalculateSubMessageSize
 * reports exactly their length, so the two agree.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using pbc = Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  #region Messages

  public class _UnknownEditorPointData : global::snake.gameconfig.EditorPointData, IMessage<_UnknownEditorPointData>, IMessage, System.IEquatable<_UnknownEditorPointData>, IDeepCloneable<_UnknownEditorPointData> {

    public int _inheritanceType;

    public byte[] _inheritanceBytes;

    public _UnknownEditorPointData() {
    }

    /// <summary>
    /// The byte array is assigned, not copied, so the clone and the source share one buffer;
    /// MergeFrom does the same.
    /// </summary>
    public _UnknownEditorPointData(_UnknownEditorPointData other) : this() {
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }

    public _UnknownEditorPointData Clone() {
      return new _UnknownEditorPointData(this);
    }

    public override object CloneMessage() {
      return new _UnknownEditorPointData(this);
    }

    public override bool Equals(object other) {
      return Equals(other as _UnknownEditorPointData);
    }

    public bool Equals(_UnknownEditorPointData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (_inheritanceType != other._inheritanceType) return false;
      if (!protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
      return true;
    }

    /// <summary>
    /// Folds the bytes as hash = hash * 31 + b from 17 with unchecked wrap-around: {1, 2} gives 17
    /// * 31 + 1 = 528, then 528 * 31 + 2 = 16370, and ret = 1 ^ 16370 = 16371; an empty array
    /// contributes 17, a null one nothing.
    /// </summary>
    public override int GetHashCode() {
      int ret = 1;
      if (_inheritanceType != 0) {
        ret ^= _inheritanceType.GetHashCode();
      }
      if (_inheritanceBytes != null) {
        int bytesHash = 17;
        foreach (byte b in _inheritanceBytes) {
          bytesHash = unchecked(bytesHash * 31 + b);
        }
        ret ^= bytesHash;
      }
      return ret;
    }

    /// <summary>
    /// _inheritanceType is not written here; only the stored bytes go out, exactly as they were
    /// read.
    /// </summary>
    public override void WriteSubMessageTo(CodedOutputStream output) {
      if (_inheritanceBytes != null) {
        output.WriteRawBytes(_inheritanceBytes);
      }
    }

    public override int CalculateSubMessageSize() {
      int ret = 0;
      if (_inheritanceBytes != null) {
        ret += _inheritanceBytes.Length;
      }
      return ret;
    }

    public void MergeFrom(_UnknownEditorPointData other) {
      if (other == null) {
        return;
      }
      _inheritanceType = other._inheritanceType;
      _inheritanceBytes = other._inheritanceBytes;
    }

    public override void ReadFrom(CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          // Field numbers this large need multi-byte varint tags, unlike the one-byte tags of
          // field numbers below 16.
          case 999999: {
            _inheritanceType = input.ReadInt32();
            break;
          }
          case 999998: {
            _inheritanceBytes = input.ReadBytesArray();
            break;
          }
        }
      }
    }

  }

  #endregion


}
