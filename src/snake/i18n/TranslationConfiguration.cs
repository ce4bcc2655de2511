/*
 * Holds one language's translations as a protobuf-style message and converts it to bytes and back.
 * A version string and a Language value sit beside a dictionary of TranslationString entries keyed
 * by each entry's id. On the wire the dictionary goes out only as a repeated list of its values
 * under field 3, and ReadFrom rebuilds the keys from each decoded item's id. WriteTo and
 * CalculateSize test the same conditions, so the computed size matches what is written.
 * TranslationString is the two-string entry type, and its id is the key the dictionary has to
 * agree with.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code



using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.i18n {

  public class TranslationConfiguration : pb::IMessage<TranslationConfiguration> {
    public string version;
    public Language language;
    /// <summary>
    /// Each key should equal its value's id. Only values are serialized, and ReadFrom and
    /// RefreshlabelMap rebuild keys from id, so a key that differs from the id is lost after a
    /// round trip.
    /// </summary>
    public global::System.Collections.Generic.Dictionary<string, TranslationString> label = new global::System.Collections.Generic.Dictionary<string, TranslationString>();

    /// <summary>
    /// Describes field 3 for the shared codec: length-delimited entries, each decoded into a new
    /// TranslationString made by the lambda.
    /// </summary>
    public static protobuf.FieldMeta<TranslationString> labelMeta = new protobuf.FieldMeta<TranslationString>(false, 3, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<TranslationString>(() => { return new TranslationString(); }));

    public static string GetlabelItemKey(TranslationString item)
    {
      return item.id;
    }
    /// <summary>
    /// Changing an id this way leaves the item's dictionary key stale until RefreshlabelMap runs.
    /// </summary>
    public static void SetlabelItemKey(TranslationString item, string key)
    {
      item.id = key;
    }
    /// <summary>
    /// Rebuilds the dictionary so every key equals its value's current id. Entries that share an id
    /// collapse through the indexer, and the last one enumerated is kept, so values with ids a, b,
    /// a end up as two entries. A null id throws.
    /// </summary>
    public void RefreshlabelMap()
    {
      // The old dictionary's values are enumerated while that dictionary stays untouched after the
      // field is replaced, so filling the new one cannot disturb the enumeration.
      global::System.Collections.Generic.Dictionary<string, TranslationString>.ValueCollection items = this.label.Values;
      this.label = new global::System.Collections.Generic.Dictionary<string, TranslationString>();
      foreach (TranslationString item in items) {
        label[item.id] = item;
      }
    }
    public TranslationConfiguration() {}

    public TranslationConfiguration(TranslationConfiguration other) : this() {
      version = other.version;
      language = other.language;
      label = protobuf.Cloner.Clone<string, TranslationString>(other.label);
    }
    public TranslationConfiguration Clone() {
      return new TranslationConfiguration(this);
    }
    public object CloneMessage()
    {
      return new TranslationConfiguration(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TranslationConfiguration);
    }
    public bool Equals(TranslationConfiguration other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(version, other.version)) return false;
      if (language != other.language) return false;
      if (!protobuf.Comparator.Equals(label, other.label)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // A null or empty version leaves the hash unchanged, and so does a zero language, so those
      // defaults hash alike.
      if (version != null && version.Length != 0) hash ^= version.GetHashCode();
      if (language != 0) hash ^= language.GetHashCode();
      hash ^= label.GetHashCode();
      return hash;
    }
    public void WriteTo(pb::CodedOutputStream output) {
      // version is written whenever it is non-null, even when empty. A zero language is left out
      // and reads back as zero because the field keeps its default.
      if (version != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(version);
      }
      if (language != 0) {
        output.WriteTag(2, pb::WireFormat.WireType.Varint);
        output.WriteEnum((int) language);
      }
      // Only the dictionary's values are written, under field 3; their keys are not.
      protobuf.FieldCodec.WriteTo<TranslationString>(output, labelMeta, label.Values);
    }
    public int CalculateSize() {
      int size = 0;
      // Each check mirrors WriteTo. The leading 1 is the single tag byte that field numbers 1 to
      // 15 need.
      if (version != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(version);
      }
      if (language != 0) {
        size += 1 + pb::CodedOutputStream.ComputeEnumSize((int) language);
      }
      size += protobuf.FieldCodec.CalculateSize<TranslationString>(labelMeta, label.Values);
      return size;
    }
    public void MergeFrom(TranslationConfiguration other) {
      if (other == null) {
        return;
      }
      // version and language are taken from other as they stand, including null or zero, so they
      // always overwrite this instance's values.
      version = other.version;
      language = other.language;
      label = protobuf.DictionaryConcat.Concat<string, TranslationString>(label, other.label);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input. A repeated version or language keeps
    /// the last value read, and unknown field numbers are skipped. label is not cleared first, so
    /// reading into a filled instance adds to it.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            version = input.ReadString();
            break;
          }
          case 2: {
            language = (Language) input.ReadEnum();
            break;
          }
          case 3: {
            // Dictionary.Add throws on a null id and on an id already present, whether it came
            // earlier in the stream or was there before the read.
            protobuf.FieldCodec.ReadInto<TranslationString>(input, labelMeta, item => label.Add(item.id, item));
            break;
          }
        }
      }
    }
  }


  /// <summary>
  /// One translated string. Its id is the key it carries inside TranslationConfiguration.label.
  /// </summary>
  public class TranslationString : pb::IMessage<TranslationString> {
    public string id;
    public string translation;

    public TranslationString() {}

    public TranslationString(TranslationString other) : this() {
      id = other.id;
      translation = other.translation;
    }
    public TranslationString Clone() {
      return new TranslationString(this);
    }
    public object CloneMessage()
    {
      return new TranslationString(this);
    }

    public override bool Equals(object other) {
      return Equals(other as TranslationString);
    }
    public bool Equals(TranslationString other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (!protobuf.Comparator.Equals(translation, other.translation)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (translation != null && translation.Length != 0) hash ^= translation.GetHashCode();
      return hash;
    }
    public void WriteTo(pb::CodedOutputStream output) {
      // Strings are written when non-null, even when empty; CalculateSize below applies the same
      // test.
      if (id != null) {
        output.WriteTag(1, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (translation != null) {
        output.WriteTag(2, pb::WireFormat.WireType.LengthDelimited);
        output.WriteString(translation);
      }
    }
    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(id);
      }
      if (translation != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(translation);
      }
      return size;
    }
    /// <summary>
    /// Copies both strings from other unconditionally, null included.
    /// </summary>
    public void MergeFrom(TranslationString other) {
      if (other == null) {
        return;
      }
      id = other.id;
      translation = other.translation;
    }

    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
            input.SkipLastField();
            break;
          case 1: {
            id = input.ReadString();
            break;
          }
          case 2: {
            translation = input.ReadString();
            break;
          }
        }
      }
    }
  }

}
namespace snake.i18n {

  #region Messages

  #endregion
}

#endregion Designer generated code
