using System.Collections.Generic;
using Google.Protobuf;

namespace protobuf
{
	/// <summary>
	/// Copies used by the messages' copy constructors: messages, and lists and maps of messages, are
	/// copied deep through CloneMessage; lists of immutable values (ints, strings, enums) are copied
	/// shallow. A null comes back as null.
	/// </summary>
	public static class Cloner
	{
		public static T Clone<T>(T msg) where T : IMessage
		{
			if (msg == null)
			{
				return default(T);
			}
			return (T)msg.CloneMessage();
		}

		public static List<T> Clone<T>(List<T> list) where T : IMessage
		{
			if (list == null)
			{
				return null;
			}
			List<T> copy = new List<T>(list.Count);
			foreach (T item in list)
			{
				copy.Add(Clone(item));
			}
			return copy;
		}

		public static Dictionary<K, V> Clone<K, V>(Dictionary<K, V> dict) where V : IMessage
		{
			if (dict == null)
			{
				return null;
			}
			Dictionary<K, V> copy = new Dictionary<K, V>(dict.Count, dict.Comparer);
			foreach (KeyValuePair<K, V> keyValue in dict)
			{
				copy.Add(keyValue.Key, Clone(keyValue.Value));
			}
			return copy;
		}

		public static List<T> CloneImmutables<T>(List<T> list)
		{
			if (list == null)
			{
				return null;
			}
			return new List<T>(list);
		}
	}
}
