/*
 * Defines two item templates, HeroItem and SpellCoolDownReduceItem, that extend ItemTemplate with
 * one extra field each and give it protobuf message behaviour. Each class copies itself through a
 * copy constructor, compares and hashes by value over the six inherited fields plus its own, and
 * turns into a model transfer object in CreateItemTO. Writing and sizing cover only the subclass
 * field (number 101), while ReadFrom decodes the inherited field numbers 1, 3, 5, 7, 8 and 9 as
 * well. WriteSubMessageTo and CalculateSubMessageSize must stay in step so the computed size
 * matches the bytes written.
 */
namespace snake.gameconfig.items {

	#region Messages
	#region HeroItem

	public class HeroItem : ItemTemplate, Google.Protobuf.IMessage<HeroItem>, Google.Protobuf.IMessage, System.IEquatable<HeroItem>, Google.Protobuf.IDeepCloneable<HeroItem> {
		/// <summary>
		/// Field 101, length-delimited, string codec; the same meta object drives writing, sizing
		/// and reading so all three agree on number and wire type.
		/// </summary>
		public static protobuf.FieldMeta<string> heroTemplateIdsMeta = new protobuf.FieldMeta<string>(false, 101, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.StringMessageCodec());
		public System.Collections.Generic.List<string> heroTemplateIds = new System.Collections.Generic.List<string>();

		public HeroItem() {}
		public HeroItem(HeroItem other) : this() {
			id = other.id;
			activationTick = other.activationTick;
			collisionRadius = other.collisionRadius;
			itemViewPrefab = other.itemViewPrefab;
			disappearAfterTicks = other.disappearAfterTicks;
			eatItemVFX = other.eatItemVFX;
			// The list goes through protobuf.Cloner instead of plain assignment, unlike the scalar
			// and string fields above.
			heroTemplateIds = protobuf.Cloner.CloneImmutables(other.heroTemplateIds);
		}

		/// <summary>
		/// The returned transfer object is created with no fields set here, and context is not
		/// read.
		/// </summary>
		protected override snake.model.items.ItemTO CreateItemTO(CreateItemContext context) {
			return new snake.model.items.HeroItemTO();
		}

			public HeroItem Clone() {
			return new HeroItem(this);
		}

		public override object CloneMessage() {
			return new HeroItem(this);
		}

		public override bool Equals(object other) {
			return Equals(other as HeroItem);
		}


		public bool Equals(HeroItem other) {
			if (object.ReferenceEquals(other, null)) {
				return false;
			}
			if (object.ReferenceEquals(other, this)) {
				return true;
			}
			// Inherited fields are compared first; the first mismatch returns false, so order only
			// affects how early it exits.
			if (!protobuf.Comparator.Equals<string>(id, other.id)) return false;
			if (activationTick != other.activationTick) return false;
			if (collisionRadius != other.collisionRadius) return false;
			if (!protobuf.Comparator.Equals<string>(itemViewPrefab, other.itemViewPrefab)) return false;
			if (disappearAfterTicks != other.disappearAfterTicks) return false;
			if (!protobuf.Comparator.Equals<string>(eatItemVFX, other.eatItemVFX)) return false;
			if (!protobuf.Comparator.Equals(heroTemplateIds, other.heroTemplateIds)) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			// Empty strings and zero numbers are skipped, so an all-default item without the list
			// term would hash to 1.
			if (id != null && id.Length != 0) hash ^= id.GetHashCode();
			if (activationTick != 0) hash ^= activationTick.GetHashCode();
			if (collisionRadius != 0) hash ^= collisionRadius.GetHashCode();
			if (itemViewPrefab != null && itemViewPrefab.Length != 0) hash ^= itemViewPrefab.GetHashCode();
			if (disappearAfterTicks != 0) hash ^= disappearAfterTicks.GetHashCode();
			if (eatItemVFX != null && eatItemVFX.Length != 0) hash ^= eatItemVFX.GetHashCode();
			// The list is mixed in every time, even when empty.
			hash ^= heroTemplateIds.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Only field 101 is written here; CalculateSubMessageSize must count exactly these bytes.
		/// </summary>
		public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
			protobuf.FieldCodec.WriteTo(output, heroTemplateIdsMeta, heroTemplateIds);
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			size += protobuf.FieldCodec.CalculateSize(heroTemplateIdsMeta, heroTemplateIds);
			return size;
		}

		/// <summary>
		/// Scalar and string fields are overwritten even when the source holds defaults, but the
		/// list is appended: merging ["a","b"] into ["a"] gives ["a","a","b"].
		/// </summary>
		public void MergeFrom(HeroItem other) {
			if (other == null) {
				return;
			}
			id = other.id;
			activationTick = other.activationTick;
			collisionRadius = other.collisionRadius;
			itemViewPrefab = other.itemViewPrefab;
			disappearAfterTicks = other.disappearAfterTicks;
			eatItemVFX = other.eatItemVFX;
			heroTemplateIds.AddRange(other.heroTemplateIds);
		}

		public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			// ReadTag returns 0 at end of input, which ends the loop; unknown field numbers are
			// skipped rather than rejected.
			while ((tag = input.ReadTag()) != 0) {
				switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
					default:
            input.SkipLastField();
            break;
					case 1: {
						id = input.ReadString();
						break;
					}
					case 3: {
						activationTick = input.ReadInt32();
						break;
					}
					case 5: {
						collisionRadius = input.ReadInt32();
						break;
					}
					case 7: {
						itemViewPrefab = input.ReadString();
						break;
					}
					case 8: {
						disappearAfterTicks = input.ReadInt32();
						break;
					}
					case 9: {
						eatItemVFX = input.ReadString();
						break;
					}
					case 101: {
						// Each decoded string is appended through the callback, so repeated 101
						// entries accumulate instead of replacing one another.
						protobuf.FieldCodec.ReadInto(input, heroTemplateIdsMeta, v => heroTemplateIds.Add(v));
						break;
					}
				}
			}
		}
	}

	#endregion
	#region SpellCoolDownReduceItem

	public class SpellCoolDownReduceItem : ItemTemplate, Google.Protobuf.IMessage<SpellCoolDownReduceItem>, Google.Protobuf.IMessage, System.IEquatable<SpellCoolDownReduceItem>, Google.Protobuf.IDeepCloneable<SpellCoolDownReduceItem> {
		/// <summary>
		/// Copied into SpellCoolDownReduceItemTO and serialized as field 101 with varint encoding.
		/// </summary>
		public int boostPercentage;

		public SpellCoolDownReduceItem() {}
		public SpellCoolDownReduceItem(SpellCoolDownReduceItem other) : this() {
			id = other.id;
			activationTick = other.activationTick;
			collisionRadius = other.collisionRadius;
			itemViewPrefab = other.itemViewPrefab;
			disappearAfterTicks = other.disappearAfterTicks;
			eatItemVFX = other.eatItemVFX;
			boostPercentage = other.boostPercentage;
		}

		protected override snake.model.items.ItemTO CreateItemTO(CreateItemContext context) {
			// Only boostPercentage is carried into the transfer object; context is not read.
			return new snake.model.items.SpellCoolDownReduceItemTO {
				boostPercentage = boostPercentage
			};
		}

			public SpellCoolDownReduceItem Clone() {
			return new SpellCoolDownReduceItem(this);
		}

		public override object CloneMessage() {
			return new SpellCoolDownReduceItem(this);
		}

		public override bool Equals(object other) {
			return Equals(other as SpellCoolDownReduceItem);
		}


		public bool Equals(SpellCoolDownReduceItem other) {
			if (object.ReferenceEquals(other, null)) {
				return false;
			}
			if (object.ReferenceEquals(other, this)) {
				return true;
			}
			if (!protobuf.Comparator.Equals<string>(id, other.id)) return false;
			if (activationTick != other.activationTick) return false;
			if (collisionRadius != other.collisionRadius) return false;
			if (!protobuf.Comparator.Equals<string>(itemViewPrefab, other.itemViewPrefab)) return false;
			if (disappearAfterTicks != other.disappearAfterTicks) return false;
			if (!protobuf.Comparator.Equals<string>(eatItemVFX, other.eatItemVFX)) return false;
			if (boostPercentage != other.boostPercentage) return false;
			return true;
		}

		public override int GetHashCode() {
			int hash = 1;
			if (id != null && id.Length != 0) hash ^= id.GetHashCode();
			if (activationTick != 0) hash ^= activationTick.GetHashCode();
			if (collisionRadius != 0) hash ^= collisionRadius.GetHashCode();
			if (itemViewPrefab != null && itemViewPrefab.Length != 0) hash ^= itemViewPrefab.GetHashCode();
			if (disappearAfterTicks != 0) hash ^= disappearAfterTicks.GetHashCode();
			if (eatItemVFX != null && eatItemVFX.Length != 0) hash ^= eatItemVFX.GetHashCode();
			if (boostPercentage != 0) hash ^= boostPercentage.GetHashCode();
			return hash;
		}

		public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
			// Zero is not written, so a reader that never sees field 101 leaves the value at its
			// default of 0 and round-trips correctly.
			if (boostPercentage != 0) {
				output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
				output.WriteInt32(boostPercentage);
			}
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			if (boostPercentage != 0) {
				// Field number 101 needs a two-byte tag, so a value of 25 costs 2 + 1 = 3 bytes; a
				// negative value takes ten bytes for the int32 varint.
				size += Google.Protobuf.CodedOutputStream.ComputeTagSize(101) + Google.Protobuf.CodedOutputStream.ComputeInt32Size(boostPercentage);
			}
			return size;
		}

		public void MergeFrom(SpellCoolDownReduceItem other) {
			if (other == null) {
				return;
			}
			// Every field, boostPercentage included, is overwritten even when other holds 0 or
			// null.
			id = other.id;
			activationTick = other.activationTick;
			collisionRadius = other.collisionRadius;
			itemViewPrefab = other.itemViewPrefab;
			disappearAfterTicks = other.disappearAfterTicks;
			eatItemVFX = other.eatItemVFX;
			boostPercentage = other.boostPercentage;
		}

		public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			// Same loop as HeroItem.ReadFrom: a later occurrence of any field replaces the earlier
			// value, and 101 here is a single int32 rather than a list.
			while ((tag = input.ReadTag()) != 0) {
				switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
					default:
            input.SkipLastField();
            break;
					case 1: {
						id = input.ReadString();
						break;
					}
					case 3: {
						activationTick = input.ReadInt32();
						break;
					}
					case 5: {
						collisionRadius = input.ReadInt32();
						break;
					}
					case 7: {
						itemViewPrefab = input.ReadString();
						break;
					}
					case 8: {
						disappearAfterTicks = input.ReadInt32();
						break;
					}
					case 9: {
						eatItemVFX = input.ReadString();
						break;
					}
					case 101: {
						boostPercentage = input.ReadInt32();
						break;
					}
				}
			}
		}
	}

	#endregion
	#endregion

}
