/*
 * Describes a deck by an index and an ordered list of hero id strings, encoded as protobuf field 1
 * and repeated field 2. Every instance shares the static heroesMeta, which carries field number 2
 * and the string codec. FieldCodec uses heroesMeta to write, size and read the list, so a change
 * to it affects all three.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;

using pb = global::Google.Protobuf;

namespace snake.game.model {
  public class HeroDeck : pb::IMessage<HeroDeck>, pb::IMessage, IEquatable<HeroDeck>, pb::IDeepCloneable<HeroDeck> {
    public int deckIndex;
    public static protobuf.FieldMeta<string>
      heroesMeta = new protobuf.FieldMeta<string>(false, 2, pb::WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
    public List<string> heroes = new List<string>();

    public HeroDeck() {
    }

    public HeroDeck(HeroDeck other) : this() {
      deckIndex = other.deckIndex;
      heroes = protobuf.Cloner.CloneImmutables(other.heroes);
    }

    public HeroDeck Clone() {
      return new HeroDeck(this);
    }

    public object CloneMessage() {
      return new HeroDeck(this);
    }

    public override bool Equals(object other) {
      return Equals(other as HeroDeck);
    }

    public bool Equals(HeroDeck other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (deckIndex != other.deckIndex) return false;

      if (!protobuf.Comparator.Equals(heroes, other.heroes)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (deckIndex != 0) hash ^= deckIndex.GetHashCode();
      // The hero ids themselves are hashed, matching the content comparison in Equals.
      hash ^= protobuf.Comparator.GetHashCode(heroes);
      return hash;
    }

    public void WriteTo(pb::CodedOutputStream output) {
      // A zero deckIndex is omitted and reads back as 0.
      if (deckIndex != 0) {
        output.WriteTag(1, pb::WireFormat.WireType.Varint);
        output.WriteInt32(deckIndex);
      }
      protobuf.FieldCodec.WriteTo(output, heroesMeta, heroes);
    }

    public int CalculateSize() {
      int size = 0;
      if (deckIndex != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(deckIndex);
      }
      size += protobuf.FieldCodec.CalculateSize(heroesMeta, heroes);
      return size;
    }

    public void MergeFrom(HeroDeck other) {
      if (other == null) {
        return;
      }
      // deckIndex is replaced but heroes are appended, so merging a deck of [a, b] into one
      // holding [a] yields [a, a, b].
      deckIndex = other.deckIndex;

      heroes.AddRange(other.heroes);
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;

          case 1: {
            deckIndex = input.ReadInt32();
            break;
          }

          case 2: {
            // Each value decoded for field 2 is appended through the callback, so reading into a
            // deck that already has heroes adds to them rather than replacing them.
            protobuf.FieldCodec.ReadInto(input, heroesMeta, v => heroes.Add(v));
            break;
          }

        }
      }
    }
  }
}
