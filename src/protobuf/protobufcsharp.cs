/*
 * Helpers around Google.Protobuf's coded streams. They give null-aware equality and hashing for
 * single values, arrays, lists and dictionaries, plus a dictionary merge and one codec per value
 * type that reads, writes and sizes a single value. FieldCodec handles a whole repeated field from
 * a FieldMeta, which pairs a field number, wire type and packed flag with one MessageCodec: the
 * codec encodes each value, and FieldCodec adds the tags and, for packed fields, one shared length
 * prefix. Every size a codec reports must equal the bytes its write emits, because length prefixes
 * are built from those sizes. MessageReader and MessageWriter move whole messages to and from byte
 * arrays, streams and ByteStrings.
 */
using pb = global::Google.Protobuf;
using pbd = global::Google.Protobuf;

namespace protobuf
{
	public static class Comparator
	{
		/// <summary>
		/// Two nulls count as equal and a null against a non-null does not; otherwise the result is
		/// obj1's own Equals. For a value type T the boxed value is never a null reference, so it
		/// goes straight to Equals.
		/// </summary>
		public static bool Equals<T>(T obj1, T obj2)
		{
			if (object.ReferenceEquals(obj1, null))
			{
				if (object.ReferenceEquals(obj2, null))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			// Only obj1 is dereferenced here, so a null obj2 is left to obj1's Equals to reject.
			return obj1.Equals(obj2);
		}

		/// <summary>
		/// Element-wise array equality: both null is equal, one null is not, then lengths must
		/// match and each pair is compared by the generic Equals above, in index order, stopping at
		/// the first mismatch.
		/// </summary>
		public static bool Equals<T>(T[] list1, T[] list2)
		{
			if (object.ReferenceEquals(list1, null))
			{
				if (object.ReferenceEquals(list2, null))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			if (object.ReferenceEquals(list2, null))
			{
				return false;
			}
			if (list1.Length != list2.Length)
			{
				return false;
			}
			for (int i = 0; i < list1.Length; ++i)
			{
				// The single-value overload is called for each element, so nested arrays are
				// compared with T's own Equals rather than recursively by this overload.
				if (!protobuf.Comparator.Equals(list1[i], list2[i]))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Same rules as the array overload, using Count: two null lists are equal, and otherwise
		/// order matters, so [1,2] and [2,1] differ.
		/// </summary>
		public static bool Equals<T>(System.Collections.Generic.List<T> list1, System.Collections.Generic.List<T> list2)
		{
			if (object.ReferenceEquals(list1, null))
			{
				if (object.ReferenceEquals(list2, null))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			if (object.ReferenceEquals(list2, null))
			{
				return false;
			}
			if (list1.Count != list2.Count)
			{
				return false;
			}
			for (int i = 0; i < list1.Count; ++i)
			{
				if (!protobuf.Comparator.Equals(list1[i], list2[i]))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A hash that agrees with the List Equals above: built from the elements in order, a null
		/// element counting as 0. A null list hashes to 0.
		/// </summary>
		public static int GetHashCode<T>(System.Collections.Generic.List<T> list)
		{
			if (object.ReferenceEquals(list, null))
			{
				return 0;
			}
			int hash = 1;
			foreach (T item in list)
			{
				// unchecked lets the running product wrap instead of throwing under checked
				// arithmetic; for [1,2] the hash is (1*31+1)*31+2 = 994.
				hash = unchecked(hash * 31 + (item == null ? 0 : item.GetHashCode()));
			}
			return hash;
		}

		/// <summary>
		/// Maps are equal when their counts match and every key of dict1 is found in dict2 with an
		/// equal value. With equal counts, that one-way check is enough, because dictionary keys
		/// are unique.
		/// </summary>
		public static bool Equals<K, V>(System.Collections.Generic.Dictionary<K, V> dict1, System.Collections.Generic.Dictionary<K, V> dict2)
		{
			if (object.ReferenceEquals(dict1, null))
			{
				if (object.ReferenceEquals(dict2, null))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
			if (object.ReferenceEquals(dict2, null))
			{
				return false;
			}
			if (dict1.Count != dict2.Count)
			{
				return false;
			}
			foreach (var keyValue in dict1)
			{
				if (!dict2.ContainsKey(keyValue.Key))
				{
					return false;
				}
				// ContainsKey is checked first because the indexer throws KeyNotFoundException for
				// a missing key.
				if (!protobuf.Comparator.Equals(dict2[keyValue.Key], keyValue.Value))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// A hash that agrees with the Dictionary Equals above: each entry gives its key's hash XOR
		/// its value's (a null value counting as 0), and the entries are XORed together, so the
		/// order in which the map holds them does not matter. A null map hashes to 0.
		/// </summary>
		public static int GetHashCode<K, V>(System.Collections.Generic.Dictionary<K, V> dict)
		{
			if (object.ReferenceEquals(dict, null))
			{
				return 0;
			}
			int hash = 0;
			foreach (var keyValue in dict)
			{
				// A Dictionary cannot hold a null key, so only the value needs the null check.
				hash ^= keyValue.Key.GetHashCode() ^ (keyValue.Value == null ? 0 : keyValue.Value.GetHashCode());
			}
			return hash;
		}
	}

	public static class DictionaryConcat
	{
		/// <summary>
		/// Copies every entry of toDict into fromDict, so toDict's value wins on a shared key, and
		/// returns fromDict itself, which is changed in place. For example, fromDict {a:1, b:2}
		/// with toDict {b:3} becomes {a:1, b:3}. A null toDict or fromDict throws.
		/// </summary>
		public static System.Collections.Generic.Dictionary<K, V> Concat<K, V>(System.Collections.Generic.Dictionary<K, V> fromDict, System.Collections.Generic.Dictionary<K, V> toDict)
		{
			foreach (var keyValue in toDict)
			{
				fromDict[keyValue.Key] = keyValue.Value;
			}
			return fromDict;
		}
	}

	public static class FieldCodec
	{
		public static void WriteTo<T>(pbd::CodedOutputStream output, protobuf.FieldMeta<T> descriptor, System.Collections.Generic.ICollection<T> ts)
		{
			// An empty field writes nothing at all, not even a tag, and CalculateSize reports 0 to
			// match.
			if (ts.Count == 0)
			{
				return;
			}
			if (descriptor.isPacked)
			{
				// Packed form: one tag, then the total byte count of all values as a varint, then
				// the values back to back with no tags of their own. The count comes from the same
				// codec sizes, so it is right only if MessageSize matches what WriteMessage emits.
				uint size = (uint)CalculatePackedDataSize(ts, descriptor.codec);
				output.WriteTag(descriptor.MakeTag());
				output.WriteRawVarint32(size);
				foreach (var value in ts)
				{
					descriptor.codec.WriteMessage(output, value);
				}
			} else {
				// Unpacked form repeats the tag before every value.
				foreach (var value in ts)
				{
					output.WriteTag(descriptor.MakeTag());
					descriptor.codec.WriteMessage(output, value);
				}
			}
		}

		/// <summary>
		/// Called once the field's tag has already been read, since it takes that tag from
		/// input.LastTag. Each decoded value goes to readValue.
		/// </summary>
		public static void ReadInto<T>(pbd::CodedInputStream input, protobuf.FieldMeta<T> descriptor, System.Action<T> readValue)
		{
			uint tag = input.LastTag;
			if (descriptor.isPacked)
			{
				// Packed values sit in one length-delimited block. PushLimit makes ReachedLimit
				// true at the block's end, and PopLimit restores the outer limit so reading the
				// rest of the message can go on; a zero length reads nothing.
				int length = input.ReadLength();
				if (length > 0)
				{
					int oldLimit = input.PushLimit(length);
					while (!input.ReachedLimit)
					{
						readValue(descriptor.codec.ReadValue(input));
					}
					input.PopLimit(oldLimit);
				}
			} else {
				// The first value is read unconditionally, and MaybeConsumeTag then keeps reading
				// while the very next tag equals this field's tag. A run of consecutive unpacked
				// entries is gathered in one call; a later, separate run needs another call.
				do {
					readValue(descriptor.codec.ReadValue(input));
				} while (input.MaybeConsumeTag(tag));
			}
		}

		/// <summary>
		/// A FixedSize of 0 means the sizes vary, so each value is measured; otherwise the total is
		/// width times count. For example, three fixed32 values give 4 * 3 = 12 bytes.
		/// </summary>
		private static int CalculatePackedDataSize<T>(System.Collections.Generic.ICollection<T> ts, MessageCodec<T> codec)
		{
			int fixedSize = codec.FixedSize();
			if (fixedSize == 0)
			{
				int dataSize = 0;
				foreach (T t in ts)
				{
					dataSize += codec.MessageSize(t);
				}
				return dataSize;
			} else {
				return fixedSize * ts.Count;
			}
		}

		/// <summary>
		/// Gives the encoded size of the whole field, matching what WriteTo emits.
		/// </summary>
		public static int CalculateSize<T>(protobuf.FieldMeta<T> descriptor, System.Collections.Generic.ICollection<T> ts)
		{
			if (ts.Count == 0)
			{
				return 0;
			}
			// The tag is built with the Varint wire type, whatever the field's own type is. The
			// wire type only fills the low three bits, so the tag's varint length depends on the
			// field number alone: field 1 gives tag 8, 1 byte; field 16 gives tag 128, 2 bytes.
			int tagSize = pbd::CodedOutputStream.ComputeRawVarint32Size(pbd::WireFormat.MakeTag(descriptor.fieldNumber, pbd::WireFormat.WireType.Varint));
			if (descriptor.isPacked)
			{
				int dataSize = CalculatePackedDataSize(ts, descriptor.codec);
				// Packed size is one tag, the length prefix and the data. For three fixed32 values
				// in field 1 that is 1 + 1 + 12 = 14.
				return tagSize + pbd::CodedOutputStream.ComputeLengthSize(dataSize) + dataSize;
			} else {
				// Unpacked size is one tag per value plus each value's own size.
				int size = ts.Count * tagSize;
				foreach (var t in ts)
				{
					size += descriptor.codec.MessageSize(t);
				}
				return size;
			}
		}
	}

	/// <summary>
	/// Describes one repeated field: its number and wire type form the tag through MakeTag,
	/// isPacked picks the layout in FieldCodec, and codec encodes the single values.
	/// </summary>
	public class FieldMeta<T>
	{
		public readonly bool isPacked;
		public readonly int fieldNumber;
		public readonly pbd::WireFormat.WireType wireType;
		public readonly MessageCodec<T> codec;

		public FieldMeta(bool isPacked, int fieldNumber, pbd::WireFormat.WireType wireType, MessageCodec<T> codec)
		{
			this.isPacked = isPacked;
			this.fieldNumber = fieldNumber;
			this.wireType = wireType;
			this.codec = codec;
		}

		public uint MakeTag()
		{
			return pbd::WireFormat.MakeTag(fieldNumber, wireType);
		}
	}

	/// <summary>
	/// Holds a field number fixed at construction with a mutable boxed value and an ignore flag.
	/// </summary>
	public class IPolyFieldValue
	{
		public readonly int fieldNumber;
		public object value;
		public bool ignore;

		public IPolyFieldValue(int fieldNumber)
		{
			this.fieldNumber = fieldNumber;
		}
	}

	/// <summary>
	/// The contract for one value. ReadValue decodes one value and WriteMessage encodes one with no
	/// tag. MessageSize is the byte count WriteMessage produces, and FixedSize is that count when
	/// it is the same for every value, or 0 when it must be measured per value.
	/// </summary>
	public abstract class MessageCodec<T>
	{
		public abstract T ReadValue(pbd::CodedInputStream input);
		public abstract int FixedSize();
		public abstract int MessageSize(T msg);
		public abstract void WriteMessage(pbd::CodedOutputStream output, T msg);
	}

	public class BoolMessageCodec : MessageCodec<bool>
	{
		public BoolMessageCodec() : base()
		{
		}

		public override bool ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadBool();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, bool msg)
		{
			output.WriteBool(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(bool msg)
		{
			return pbd::CodedOutputStream.ComputeBoolSize(msg);
		}
	}

	public class BytesMessageCodec : MessageCodec<byte[]>
	{
		public BytesMessageCodec() : base()
		{
		}

		public override byte[] ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadBytesArray();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, byte[] msg)
		{
			output.WriteBytes(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(byte[] msg)
		{
			return pbd::CodedOutputStream.ComputeBytesSize(msg);
		}
	}

	public class DoubleMessageCodec : MessageCodec<double>
	{
		public DoubleMessageCodec() : base()
		{
		}

		public override double ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadDouble();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, double msg)
		{
			output.WriteDouble(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(double msg)
		{
			return pbd::CodedOutputStream.ComputeDoubleSize(msg);
		}
	}

	/// <summary>
	/// Maps T to and from the enum's integer through the two delegates supplied by the caller.
	/// Sizes are measured on the converted integer, so toInt32 must give the same number that
	/// WriteMessage writes.
	/// </summary>
	public class EnumMessageCodec<T> : MessageCodec<T>
	{
		public delegate T FromInt32(int enumValue);
		public delegate int ToInt32(T msg);

		private ToInt32 toInt32;
		private FromInt32 fromInt32;

		public EnumMessageCodec(ToInt32 toInt32, FromInt32 fromInt32) : base()
		{
			this.toInt32 = toInt32;
			this.fromInt32 = fromInt32;
		}

		public override T ReadValue(pbd::CodedInputStream input)
		{
			return fromInt32(input.ReadEnum());
		}

		public override void WriteMessage(pbd::CodedOutputStream output, T msg)
		{
			output.WriteEnum(toInt32(msg));
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(T msg)
		{
			return pbd::CodedOutputStream.ComputeEnumSize(toInt32(msg));
		}
	}

	public class FloatMessageCodec : MessageCodec<float>
	{
		public FloatMessageCodec() : base()
		{
		}

		public override float ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadFloat();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, float msg)
		{
			output.WriteFloat(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(float msg)
		{
			return pbd::CodedOutputStream.ComputeFloatSize(msg);
		}
	}

	public class Int32MessageCodec : MessageCodec<int>
	{
		public Int32MessageCodec() : base()
		{
		}

		public override int ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadInt32();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, int msg)
		{
			output.WriteInt32(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(int msg)
		{
			return pbd::CodedOutputStream.ComputeInt32Size(msg);
		}
	}

	public class Fixed32MessageCodec : MessageCodec<uint>
	{
		public Fixed32MessageCodec() : base()
		{
		}

		public override uint ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadFixed32();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, uint msg)
		{
			output.WriteFixed32(msg);
		}

		public override int FixedSize()
		{
			// A fixed32 value always takes 4 bytes, so the per-value size ignores the value.
			return 4;
		}

		public override int MessageSize(uint msg)
		{
			return 4;
		}
	}

	public class UInt32MessageCodec : MessageCodec<uint>
	{
		public UInt32MessageCodec() : base()
		{
		}

		public override uint ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadUInt32();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, uint msg)
		{
			output.WriteUInt32(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(uint msg)
		{
			// Varint encoding, so the size grows with the value, from 1 to 5 bytes.
			return pbd::CodedOutputStream.ComputeUInt32Size(msg);
		}
	}

	public class SFixed32MessageCodec : MessageCodec<int>
	{
		public SFixed32MessageCodec() : base()
		{
		}

		public override int ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadSFixed32();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, int msg)
		{
			output.WriteSFixed32(msg);
		}

		public override int FixedSize()
		{
			// An sfixed32 value always takes 4 bytes.
			return 4;
		}

		public override int MessageSize(int msg)
		{
			return 4;
		}
	}

	public class SInt32MessageCodec : MessageCodec<int>
	{
		public SInt32MessageCodec() : base()
		{
		}

		public override int ReadValue(pbd::CodedInputStream input)
		{
			// The sint32 form uses zigzag encoding, so small negatives stay short: -1 maps to 1
			// and takes 1 byte, where Int32MessageCodec writes -1 in 10 bytes.
			return input.ReadSInt32();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, int msg)
		{
			output.WriteSInt32(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(int msg)
		{
			return pbd::CodedOutputStream.ComputeSInt32Size(msg);
		}
	}

	public class Int64MessageCodec : MessageCodec<long>
	{
		public Int64MessageCodec() : base()
		{
		}

		public override long ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadInt64();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, long msg)
		{
			output.WriteInt64(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(long msg)
		{
			return pbd::CodedOutputStream.ComputeInt64Size(msg);
		}
	}

	public class Fixed64MessageCodec : MessageCodec<ulong>
	{
		public Fixed64MessageCodec() : base()
		{
		}

		public override ulong ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadFixed64();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, ulong msg)
		{
			output.WriteFixed64(msg);
		}

		public override int FixedSize()
		{
			// A fixed64 value always takes 8 bytes, so packed sizes can be computed as 8 * count.
			return 8;
		}

		public override int MessageSize(ulong msg)
		{
			return 8;
		}
	}

	public class UInt64MessageCodec : MessageCodec<ulong>
	{
		public UInt64MessageCodec() : base()
		{
		}

		public override ulong ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadUInt64();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, ulong msg)
		{
			output.WriteUInt64(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(ulong msg)
		{
			return pbd::CodedOutputStream.ComputeUInt64Size(msg);
		}
	}

	public class SFixed64MessageCodec : MessageCodec<long>
	{
		public SFixed64MessageCodec() : base()
		{
		}

		public override long ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadSFixed64();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, long msg)
		{
			output.WriteSFixed64(msg);
		}

		public override int FixedSize()
		{
			// An sfixed64 value always takes 8 bytes.
			return 8;
		}

		public override int MessageSize(long msg)
		{
			return 8;
		}
	}

	public class SInt64MessageCodec : MessageCodec<long>
	{
		public SInt64MessageCodec() : base()
		{
		}

		public override long ReadValue(pbd::CodedInputStream input)
		{
			// Zigzag encoding, as in the 32-bit signed codec, so negatives of small magnitude stay
			// short.
			return input.ReadSInt64();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, long msg)
		{
			output.WriteSInt64(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(long msg)
		{
			return pbd::CodedOutputStream.ComputeSInt64Size(msg);
		}
	}

	/// <summary>
	/// factory supplies a new, empty instance for each read, and the length-delimited bytes are
	/// merged into it.
	/// </summary>
	public class MessageClassCodec<T> : MessageCodec<T> where T : pb::IMessage<T>
	{
		public delegate T Factory();

		private Factory factory;

		public MessageClassCodec(Factory factory) : base()
		{
			this.factory = factory;
		}

		public override T ReadValue(pbd::CodedInputStream input)
		{
			var msg = factory();
			input.ReadMessage(msg);
			return msg;
		}

		public override void WriteMessage(pbd::CodedOutputStream output, T msg)
		{
			output.WriteMessage(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(T msg)
		{
			// ComputeMessageSize includes the length prefix, matching the prefix
			// output.WriteMessage writes before the body.
			return pbd::CodedOutputStream.ComputeMessageSize(msg);
		}
	}

	/// <summary>
	/// Reads and writes polymorphic messages by wrapping them, together with the field reader, in a
	/// PolyMessageBuilder that the stream treats as the message.
	/// </summary>
	public class PolyMessageClassCodec<T> : MessageCodec<T> where T : IPolyMessage
	{
		private IPolyMessageFieldReader reader;

		public PolyMessageClassCodec(IPolyMessageFieldReader reader) : base()
		{
			this.reader = reader;
		}

		public override T ReadValue(pbd::CodedInputStream input)
		{
			// A fresh builder is filled by ReadMessage and then asked for the finished value.
			var builder = new PolyMessageBuilder<T>(reader);
			input.ReadMessage(builder);
			return builder.GetMessage();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, T msg)
		{
			var builder = new PolyMessageBuilder<T>(msg, reader);
			output.WriteMessage(builder);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(T msg)
		{
			// The total comes from the message's own poly size plus its length prefix, matching
			// the length-delimited framing of output.WriteMessage. A body of 200 bytes needs a
			// 2-byte prefix, giving 202.
			int size = msg.CalculateTotalPolySize();
			return pbd::CodedOutputStream.ComputeLengthSize(size) + size;
		}
	}

	public class StringMessageCodec : MessageCodec<string>
	{
		public StringMessageCodec() : base()
		{
		}

		public override string ReadValue(pbd::CodedInputStream input)
		{
			return input.ReadString();
		}

		public override void WriteMessage(pbd::CodedOutputStream output, string msg)
		{
			output.WriteString(msg);
		}

		public override int FixedSize()
		{
			return 0;
		}

		public override int MessageSize(string msg)
		{
			// Includes the length prefix as well as the UTF-8 bytes of the string.
			return pbd::CodedOutputStream.ComputeStringSize(msg);
		}
	}

	public static class MessageReader
	{
		/// <summary>
		/// ReadFrom merges into the instance passed in, so fields already set stay unless the data
		/// overwrites them; the same instance is returned for chaining.
		/// </summary>
		public static T MergeFrom<T>(T msg, byte[] data) where T : pb::IMessage
		{
			pbd::CodedInputStream input = new pbd::CodedInputStream(data);
			msg.ReadFrom(input);
			return msg;
		}

		/// <summary>
		/// Same merge as the byte-array overload, reading from the stream through a
		/// CodedInputStream.
		/// </summary>
		public static T MergeFrom<T>(T msg, System.IO.Stream instream) where T : pb::IMessage
		{
			pbd::CodedInputStream input = new pbd::CodedInputStream(instream);
			msg.ReadFrom(input);
			return msg;
		}
	}

	public static class MessageWriter
	{
		public static byte[] ToBytes(pb::IMessage msg)
		{
			System.IO.MemoryStream stream = new System.IO.MemoryStream();
			pbd::CodedOutputStream output = new pbd::CodedOutputStream(stream);
			msg.WriteTo(output);
			// The CodedOutputStream buffers its writes, so it must be flushed before the
			// MemoryStream's contents are taken, or trailing bytes would be missing.
			output.Flush();
			stream.Flush();
			output.Dispose();
			// MemoryStream.ToArray still returns the contents after the stream is closed, so it
			// can follow Dispose.
			return stream.ToArray();
		}

		public static pb::ByteString ToByteString(pb::IMessage msg)
		{
			byte[] bytes = ToBytes(msg);
			// CopyFrom copies the array into a new ByteString.
			return pb::ByteString.CopyFrom(bytes);
		}
	}
}
