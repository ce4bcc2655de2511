/*
 * Config message that carries no data. It writes zero bytes and sizes to 0, and any two non-null
 * instances compare equal and hash to 1.
 */
using System;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.gameconfig {
  /// <summary>
  /// Field 56 of RootConfig. Nothing reads a setting of it, so it holds no fields; a reader skips every field.
  /// </summary>
  public class LeaderboardStorageConfig : pb::IMessage<LeaderboardStorageConfig>, pb::IMessage, IEquatable<LeaderboardStorageConfig>, pb::IDeepCloneable<LeaderboardStorageConfig> {

    public LeaderboardStorageConfig() {
    }

    public LeaderboardStorageConfig(LeaderboardStorageConfig other) : this() {
    }

    public LeaderboardStorageConfig Clone() {
      return new LeaderboardStorageConfig(this);
    }

    public object CloneMessage() {
      return new LeaderboardStorageConfig(this);
    }

    public override bool Equals(object other) {
      return Equals(other as LeaderboardStorageConfig);
    }

    public bool Equals(LeaderboardStorageConfig other) {
      // Equality needs only a non-null argument. Equals(object) passes null for any object that is
      // not this class or a subclass of it, so only such instances can be equal.
      if (ReferenceEquals(other, null)) {
        return false;
      }
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
    }

    public int CalculateSize() {
      int size = 0;
      return size;
    }

    public void MergeFrom(LeaderboardStorageConfig other) {
      if (other == null) {
        return;
      }
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // Looping until tag 0 reads past the whole input, so any fields in it are dropped.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
        }
      }
    }

  }
}
