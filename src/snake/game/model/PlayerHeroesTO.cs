/*
 * Holds the player's unlocked heroes in a dictionary keyed by each hero's heroTemplateId. It is
 * serialized as repeated field 2 carrying only the values. ReadFrom restores the keys from
 * heroTemplateId, and GetUnlockedHeroByTemplateId looks heroes up by that same key.
 */
using Google.Protobuf;
using protobuf;
using System.Collections.Generic;

namespace snake.game.model
{
    public class PlayerHeroesTO : IMessage<PlayerHeroesTO>
    {
        public static FieldMeta<PlayerHeroTO> unlockedHeroesMeta = new FieldMeta<PlayerHeroTO>(false, 2, WireFormat.WireType.LengthDelimited, new MessageClassCodec<PlayerHeroTO>(() => new PlayerHeroTO()));

        /// <summary>
        /// Each key must equal its value's heroTemplateId, or it changes after a write and read.
        /// </summary>
        public Dictionary<string, PlayerHeroTO> unlockedHeroes = new Dictionary<string, PlayerHeroTO>();

        public PlayerHeroesTO()
        {
        }

        public PlayerHeroesTO(PlayerHeroesTO other) : this()
        {
            unlockedHeroes = Cloner.Clone(other.unlockedHeroes);
        }

        public static string GetunlockedHeroesItemKey(PlayerHeroTO item)
        {
            return item.heroTemplateId;
        }

        public static void SetunlockedHeroesItemKey(PlayerHeroTO item, string key)
        {
            item.heroTemplateId = key;
        }

        /// <summary>
        /// Re-keys the heroes by each one's current heroTemplateId, for example after
        /// SetunlockedHeroesItemKey. If two heroes now share an id, the one enumerated later
        /// replaces the earlier.
        /// </summary>
        public void RefreshunlockedHeroesMap()
        {
            var items = unlockedHeroes.Values;
            unlockedHeroes = new Dictionary<string, PlayerHeroTO>();
            foreach (var item in items)
            {
                unlockedHeroes[item.heroTemplateId] = item;
            }
        }

        public PlayerHeroesTO Clone()
        {
            return new PlayerHeroesTO(this);
        }

        public object CloneMessage()
        {
            return new PlayerHeroesTO(this);
        }

        public override bool Equals(object other)
        {
            return Equals(other as PlayerHeroesTO);
        }

        public bool Equals(PlayerHeroesTO other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }

            if (ReferenceEquals(other, this))
            {
                return true;
            }

            if (!Comparator.Equals(unlockedHeroes, other.unlockedHeroes))
            {
                return false;
            }

            return true;
        }

        public override int GetHashCode()
        {
            int hash = 1;
            hash ^= Comparator.GetHashCode(unlockedHeroes);
            return hash;
        }

        public void WriteTo(CodedOutputStream output)
        {
            FieldCodec.WriteTo(output, unlockedHeroesMeta, unlockedHeroes.Values);
        }

        public int CalculateSize()
        {
            int size = 0;
            size += FieldCodec.CalculateSize(unlockedHeroesMeta, unlockedHeroes.Values);
            return size;
        }

        public void MergeFrom(PlayerHeroesTO other)
        {
            if (other == null)
            {
                return;
            }

            // DictionaryConcat builds the combined map, which is then assigned back to the field.
            unlockedHeroes = DictionaryConcat.Concat(unlockedHeroes, other.unlockedHeroes);
        }

        /// <summary>
        /// Reads until ReadTag returns 0; only field 2 is read, and all other fields are skipped.
        /// </summary>
        public void ReadFrom(CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                    default:
                        input.SkipLastField();
                        break;
                    case 2:
                        // Add throws ArgumentException when a template id repeats, including an id
                        // already in the dictionary before reading.
                        FieldCodec.ReadInto(input, unlockedHeroesMeta, (PlayerHeroTO v) => unlockedHeroes.Add(GetunlockedHeroesItemKey(v), v));
                        break;
                }
            }
        }

        /// <summary>
        /// Returns null when no hero with that id is unlocked. A null id makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public PlayerHeroTO GetUnlockedHeroByTemplateId(string heroTemplateId)
        {
            unlockedHeroes.TryGetValue(heroTemplateId, out var hero);
            return hero;
        }
    }
}
