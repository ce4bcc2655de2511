/*
 * Describes the starting state for a new player (trophies, settings, name data, profile id, and
 * lists of heroes, currencies and icons) as a protobuf message. The three lists are coded through
 * static FieldMeta descriptors and protobuf.FieldCodec, while the other fields are coded inline;
 * WriteTo and CalculateSize must name the same fields under the same conditions. Lists and the
 * nested settings accumulate on MergeFrom and ReadFrom, whereas scalars and strings are replaced,
 * so reading into a used instance extends its lists rather than resetting them.
 */
using System;
using System.Collections.Generic;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.game.model;


namespace snake.gameconfig
{
	public class InitPlayerConfig: IMessage<InitPlayerConfig>
		, IEquatable<InitPlayerConfig>
		, IDeepCloneable<InitPlayerConfig>
	{
		public int initTrophy;
		public snake.game.model.PlayerSettingsTO initPlayerSettings;
		public int initPlayerNameLength;
		public string initPlayerName;
		/// <summary>
		/// Descriptor for the initHeroes list, field number 1, length-delimited, with a string
		/// codec; the same meta drives writing, sizing and reading.
		/// </summary>
		public static protobuf.FieldMeta<string> initHeroesMeta= new protobuf.FieldMeta<string>(false, 1, WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
		public List<string> initHeroes = new List<string>();
		/// <summary>
		/// Currency entries are field number 4, and each one is decoded into a fresh
		/// NewPlayCurrencyConfig built by this factory.
		/// </summary>
		public static protobuf.FieldMeta<snake.gameconfig.NewPlayCurrencyConfig> initCurrenciesMeta= new protobuf.FieldMeta<snake.gameconfig.NewPlayCurrencyConfig>(false, 4, WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.gameconfig.NewPlayCurrencyConfig>(() => { return new snake.gameconfig.NewPlayCurrencyConfig(); }));
		public List<snake.gameconfig.NewPlayCurrencyConfig> initCurrencies = new List<snake.gameconfig.NewPlayCurrencyConfig>();
		/// <summary>
		/// Written only when it differs from "default"; C# string != compares contents, so an equal
		/// but separate string is also omitted.
		/// </summary>
		public string initPlayerProfileId="default";
		public static protobuf.FieldMeta<string> initIconsMeta= new protobuf.FieldMeta<string>(false, 7, WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
		public List<string> initIcons = new List<string>();

		public InitPlayerConfig()
		{}
		public InitPlayerConfig(InitPlayerConfig other): this()
		{
			// String lists go through CloneImmutables, the currency list and settings through
			// Cloner.Clone; a null settings value stays null in the copy.
			this.initHeroes = protobuf.Cloner.CloneImmutables(other.initHeroes);
			this.initCurrencies = protobuf.Cloner.Clone(other.initCurrencies);
			this.initPlayerProfileId = other.initPlayerProfileId;
			this.initIcons = protobuf.Cloner.CloneImmutables(other.initIcons);
			this.initTrophy = other.initTrophy;
			if(other.initPlayerSettings!=null)
			{
				this.initPlayerSettings = protobuf.Cloner.Clone<snake.game.model.PlayerSettingsTO >(other.initPlayerSettings);
			}
			else{
				this.initPlayerSettings = null;
			}
			this.initPlayerNameLength = other.initPlayerNameLength;
			this.initPlayerName = other.initPlayerName;
		}

		public InitPlayerConfig Clone()
		{
			return new InitPlayerConfig(this);
		}

		public object CloneMessage()
		{
			return new InitPlayerConfig(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as InitPlayerConfig);
		}

		public bool Equals(InitPlayerConfig other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
				}
			if (!protobuf.Comparator.Equals(initHeroes, other.initHeroes))
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(initCurrencies, other.initCurrencies))
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(initPlayerProfileId, other.initPlayerProfileId))
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(initIcons, other.initIcons))
			{
			return false;
			}
			if (initTrophy!=other.initTrophy)
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(initPlayerSettings, other.initPlayerSettings))
			{
			return false;
			}
			if (initPlayerNameLength!=other.initPlayerNameLength)
			{
			return false;
			}
			if (!protobuf.Comparator.Equals(initPlayerName, other.initPlayerName))
			{
			return false;
			}
			return true;
		}

		public override int GetHashCode()
		{
			int ret = 1;
			// The lists are hashed by their contents, so instances that are Equals get equal hashes.
			ret ^= protobuf.Comparator.GetHashCode(initHeroes);
			ret ^= protobuf.Comparator.GetHashCode(initCurrencies);
			if (initPlayerProfileId != null && initPlayerProfileId.Length != 0) ret^=initPlayerProfileId.GetHashCode();
			ret ^= protobuf.Comparator.GetHashCode(initIcons);
			if (initTrophy != 0) ret^= initTrophy.GetHashCode();
			if (initPlayerSettings!=null) ret ^= initPlayerSettings.GetHashCode();
			if (initPlayerNameLength != 0) ret^= initPlayerNameLength.GetHashCode();
			if (initPlayerName != null && initPlayerName.Length != 0) ret^=initPlayerName.GetHashCode();
			return ret;
		}

		public void WriteTo(CodedOutputStream output)
		{
			protobuf.FieldCodec.WriteTo(output, initHeroesMeta, initHeroes);
			protobuf.FieldCodec.WriteTo(output, initCurrenciesMeta, initCurrencies);
			// Fields go out in the order 1, 4, 5, 7, 8, 9, 10, 11; numbers 2, 3 and 6 are never
			// written and are skipped by ReadFrom.
			if (initPlayerProfileId != "default")
			{
				output.WriteTag(5, WireFormat.WireType.LengthDelimited);
				output.WriteString(initPlayerProfileId);
			}
			protobuf.FieldCodec.WriteTo(output, initIconsMeta, initIcons);
			if (initTrophy != 0)
			{
				output.WriteTag(8, WireFormat.WireType.Varint);
				output.WriteInt32(initTrophy);
			}
			if (initPlayerSettings != null)
			{
				output.WriteTag(9, WireFormat.WireType.LengthDelimited);
				// WriteMessage writes the nested message behind a length prefix, which
				// ComputeMessageSize accounts for in CalculateSize.
				output.WriteMessage(initPlayerSettings);
			}
			if (initPlayerNameLength != 0)
			{
				output.WriteTag(10, WireFormat.WireType.Varint);
				output.WriteInt32(initPlayerNameLength);
			}
			if (initPlayerName != null)
			{
				output.WriteTag(11, WireFormat.WireType.LengthDelimited);
				output.WriteString(initPlayerName);
			}
		}

		public int CalculateSize()
		{
			int ret = 0;
			ret += protobuf.FieldCodec.CalculateSize(initHeroesMeta, initHeroes);
			ret += protobuf.FieldCodec.CalculateSize(initCurrenciesMeta, initCurrencies);
			if (initPlayerProfileId != "default")
			{
				ret += 1 + CodedOutputStream.ComputeStringSize(initPlayerProfileId);
			}
			ret += protobuf.FieldCodec.CalculateSize(initIconsMeta, initIcons);
			// Field numbers below 16 fit in one tag byte; for example initTrophy 300 is a 2-byte
			// varint, giving 1 + 2 = 3 bytes.
			if (initTrophy != 0)
			{
				ret += 1 + CodedOutputStream.ComputeInt32Size(initTrophy);
			}
			if (initPlayerSettings != null)
			{
				ret += 1 + CodedOutputStream.ComputeMessageSize(initPlayerSettings);
			}
			if (initPlayerNameLength != 0)
			{
				ret += 1 + CodedOutputStream.ComputeInt32Size(initPlayerNameLength);
			}
			if (initPlayerName != null)
			{
				ret += 1 + CodedOutputStream.ComputeStringSize(initPlayerName);
			}
			return ret;
		}

		public void MergeFrom(InitPlayerConfig other)
		{
			if (other == null)
			{
				return;
			}
			// AddRange appends, so merging the same source twice duplicates its entries, and the
			// currency objects themselves end up shared with other.
			this.initHeroes.AddRange(other.initHeroes);
			this.initCurrencies.AddRange(other.initCurrencies);
			this.initPlayerProfileId = other.initPlayerProfileId;
			this.initIcons.AddRange(other.initIcons);
			this.initTrophy = other.initTrophy;
			// Settings are merged field by field into the existing object, which is created first
			// if absent; a null source keeps the current settings.
			if(other.initPlayerSettings!=null)
			{
				if(initPlayerSettings==null)
				{
				initPlayerSettings = new snake.game.model.PlayerSettingsTO();
				}
				initPlayerSettings.MergeFrom(other.initPlayerSettings);
			}
			this.initPlayerNameLength = other.initPlayerNameLength;
			this.initPlayerName = other.initPlayerName;
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0)
			{
			switch(WireFormat.GetTagFieldNumber(tag))
			{
			default:
			input.SkipLastField();
			break;
			case 1:
			{
			// Decoded values reach the list through the delegate, which appends, so entries
			// already in the list are kept.
			protobuf.FieldCodec.ReadInto(input, initHeroesMeta, delegate(string v)
			{
				initHeroes.Add(v);
			});
			}
			break;
			case 4:
			{
			protobuf.FieldCodec.ReadInto(input, initCurrenciesMeta, delegate(snake.gameconfig.NewPlayCurrencyConfig v)
			{
				initCurrencies.Add(v);
			});
			}
			break;
				case 5:
				initPlayerProfileId = input.ReadString();
				break;
			case 7:
			{
			protobuf.FieldCodec.ReadInto(input, initIconsMeta, delegate(string v)
			{
				initIcons.Add(v);
			});
			}
			break;
				case 8:
				initTrophy = input.ReadInt32();
				break;
				case 9:
				// A second field 9 in the input is merged into the settings already read instead
				// of replacing them.
				if(initPlayerSettings==null)
				{
				initPlayerSettings = new snake.game.model.PlayerSettingsTO();
				}
				input.ReadMessage(initPlayerSettings);
				break;
				case 10:
				initPlayerNameLength = input.ReadInt32();
				break;
				case 11:
				initPlayerName = input.ReadString();
				break;
			}
			}
			}

		}

	}
