/*
 * Describes one hero as a protobuf message of scalars, enums, strings and two string lists, and
 * can turn it into a new PlayerHeroTO. Every field has a fixed number shared by WriteTo,
 * CalculateSize and ReadFrom, and the lists go through the static FieldMeta entries and
 * protobuf.FieldCodec. A change to one field must therefore be made in all three, and also in
 * Equals, GetHashCode, the copy constructor and MergeFrom. Default values are not written: 0,
 * false, null, and 1 for scaleFactor. They therefore come back as defaults when read into a new
 * instance. CreateNewPlayerHero uses the template's id and first spell id to seed the player hero.
 */
using Google.Protobuf;
using protobuf;
using snake.game.model;
using System;
using System.Collections.Generic;

namespace snake.gameconfig
{
	public class HeroTemplate : IMessage<HeroTemplate>, IEquatable<HeroTemplate>, IDeepCloneable<HeroTemplate>
	{
		public string id;

		public bool isPlayerHero;

		public HeroClass heroClass;

		public AttackType attackType;

		public AttackAngle attackAngle;

		public long boundingRadius;

		public string projectileTemplateId;

		/// <summary>
		/// Starts as an empty list rather than null, so MergeFrom and ReadFrom can append to it
		/// directly; the copy constructor replaces it.
		/// </summary>
		public List<string> spellsTemplateId = new List<string>();

		public int attackDurationTicks;

		public string prefab;

		public string icon;

		/// <summary>
		/// Starts at 1, not 0, and 1 is the value that WriteTo, CalculateSize and GetHashCode treat
		/// as unset. A message without field 15 leaves it at 1 after ReadFrom, and a value of
		/// exactly 1 is never written.
		/// </summary>
		public float scaleFactor = 1f;

		public int attackAnimationDelayTicks;

		public string attackVFX;

		public int attackVFXDelayMS;

		public int attackVFXDurationMS;

		public List<string> skinIds = new List<string>();

		public int attackCooldownTicks;

		public long attackRange;

		public int heroSpeed;

		public string autoAttackSpellId;

		public int rank;

		public string requiredLeague;

		/// <summary>
		/// Field number 10 here must agree with case 10 in ReadFrom and with where WriteTo and
		/// CalculateSize handle the list, between fields 9 and 11. Each element is a
		/// length-delimited string handled by StringMessageCodec.
		/// </summary>
		public static FieldMeta<string> spellsTemplateIdMeta = new FieldMeta<string>(false, 10, WireFormat.WireType.LengthDelimited, new StringMessageCodec());

		/// <summary>
		/// Uses the same scheme as spellsTemplateIdMeta for field 22, which sits between fields 20
		/// and 23 in WriteTo and ReadFrom.
		/// </summary>
		public static FieldMeta<string> skinIdsMeta = new FieldMeta<string>(false, 22, WireFormat.WireType.LengthDelimited, new StringMessageCodec());

		public HeroTemplate()
		{
		}

		/// <summary>
		/// Copies every field from other. The two lists go through protobuf.Cloner.CloneImmutables,
		/// while scalars and strings are assigned directly. other must not be null, since its
		/// fields are read with no check.
		/// </summary>
		public HeroTemplate(HeroTemplate other)
			: this()
		{
			id = other.id;
			isPlayerHero = other.isPlayerHero;
			heroClass = other.heroClass;
			attackType = other.attackType;
			attackAngle = other.attackAngle;
			boundingRadius = other.boundingRadius;
			projectileTemplateId = other.projectileTemplateId;
			spellsTemplateId = protobuf.Cloner.CloneImmutables(other.spellsTemplateId);
			attackDurationTicks = other.attackDurationTicks;
			prefab = other.prefab;
			icon = other.icon;
			scaleFactor = other.scaleFactor;
			attackAnimationDelayTicks = other.attackAnimationDelayTicks;
			attackVFX = other.attackVFX;
			attackVFXDelayMS = other.attackVFXDelayMS;
			attackVFXDurationMS = other.attackVFXDurationMS;
			skinIds = protobuf.Cloner.CloneImmutables(other.skinIds);
			attackCooldownTicks = other.attackCooldownTicks;
			attackRange = other.attackRange;
			heroSpeed = other.heroSpeed;
			autoAttackSpellId = other.autoAttackSpellId;
			rank = other.rank;
			requiredLeague = other.requiredLeague;
		}

		/// <summary>
		/// Clone and CloneMessage both run the copy constructor; CloneMessage only returns the
		/// result typed as object.
		/// </summary>
		public HeroTemplate Clone()
		{
			return new HeroTemplate(this);
		}

		public object CloneMessage()
		{
			return new HeroTemplate(this);
		}

		public override bool Equals(object other)
		{
			return Equals(other as HeroTemplate);
		}

		/// <summary>
		/// Compares fields in declaration order and stops at the first difference. Strings and
		/// lists go through protobuf.Comparator, while scalars and enums use !=, so scaleFactor
		/// needs exact float equality.
		/// </summary>
		public bool Equals(HeroTemplate other)
		{
			if (object.ReferenceEquals(other, null))
			{
				return false;
			}
			if (object.ReferenceEquals(other, this))
			{
				return true;
			}
			if (!protobuf.Comparator.Equals(id, other.id))
			{
				return false;
			}
			if (isPlayerHero != other.isPlayerHero)
			{
				return false;
			}
			if (heroClass != other.heroClass)
			{
				return false;
			}
			if (attackType != other.attackType)
			{
				return false;
			}
			if (attackAngle != other.attackAngle)
			{
				return false;
			}
			if (boundingRadius != other.boundingRadius)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(projectileTemplateId, other.projectileTemplateId))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(spellsTemplateId, other.spellsTemplateId))
			{
				return false;
			}
			if (attackDurationTicks != other.attackDurationTicks)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(prefab, other.prefab))
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(icon, other.icon))
			{
				return false;
			}
			if (scaleFactor != other.scaleFactor)
			{
				return false;
			}
			if (attackAnimationDelayTicks != other.attackAnimationDelayTicks)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(attackVFX, other.attackVFX))
			{
				return false;
			}
			if (attackVFXDelayMS != other.attackVFXDelayMS)
			{
				return false;
			}
			if (attackVFXDurationMS != other.attackVFXDurationMS)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(skinIds, other.skinIds))
			{
				return false;
			}
			if (attackCooldownTicks != other.attackCooldownTicks)
			{
				return false;
			}
			if (attackRange != other.attackRange)
			{
				return false;
			}
			if (heroSpeed != other.heroSpeed)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(autoAttackSpellId, other.autoAttackSpellId))
			{
				return false;
			}
			if (rank != other.rank)
			{
				return false;
			}
			if (!protobuf.Comparator.Equals(requiredLeague, other.requiredLeague))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Starts at 1 and XORs in each field that differs from its default. scaleFactor is left
		/// out when it is 1, isPlayerHero counts only when true, and both lists are always mixed
		/// in.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 1;
			if (id != null && id.Length != 0)
			{
				hash ^= id.GetHashCode();
			}
			if (isPlayerHero)
			{
				hash ^= isPlayerHero.GetHashCode();
			}
			if (heroClass != 0)
			{
				hash ^= heroClass.GetHashCode();
			}
			if (attackType != 0)
			{
				hash ^= attackType.GetHashCode();
			}
			if (attackAngle != 0)
			{
				hash ^= attackAngle.GetHashCode();
			}
			if (boundingRadius != 0L)
			{
				hash ^= boundingRadius.GetHashCode();
			}
			if (projectileTemplateId != null && projectileTemplateId.Length != 0)
			{
				hash ^= projectileTemplateId.GetHashCode();
			}
			// The hash comes from the list items and not from the list object, so two equal
			// templates with separate lists hash the same.
			hash ^= protobuf.Comparator.GetHashCode(spellsTemplateId);
			if (attackDurationTicks != 0)
			{
				hash ^= attackDurationTicks.GetHashCode();
			}
			if (prefab != null && prefab.Length != 0)
			{
				hash ^= prefab.GetHashCode();
			}
			if (icon != null && icon.Length != 0)
			{
				hash ^= icon.GetHashCode();
			}
			if (scaleFactor != 1f)
			{
				hash ^= scaleFactor.GetHashCode();
			}
			if (attackAnimationDelayTicks != 0)
			{
				hash ^= attackAnimationDelayTicks.GetHashCode();
			}
			if (attackVFX != null && attackVFX.Length != 0)
			{
				hash ^= attackVFX.GetHashCode();
			}
			if (attackVFXDelayMS != 0)
			{
				hash ^= attackVFXDelayMS.GetHashCode();
			}
			if (attackVFXDurationMS != 0)
			{
				hash ^= attackVFXDurationMS.GetHashCode();
			}
			hash ^= protobuf.Comparator.GetHashCode(skinIds);
			if (attackCooldownTicks != 0)
			{
				hash ^= attackCooldownTicks.GetHashCode();
			}
			if (attackRange != 0L)
			{
				hash ^= attackRange.GetHashCode();
			}
			if (heroSpeed != 0)
			{
				hash ^= heroSpeed.GetHashCode();
			}
			if (autoAttackSpellId != null && autoAttackSpellId.Length != 0)
			{
				hash ^= autoAttackSpellId.GetHashCode();
			}
			if (rank != 0)
			{
				hash ^= rank.GetHashCode();
			}
			if (requiredLeague != null && requiredLeague.Length != 0)
			{
				hash ^= requiredLeague.GetHashCode();
			}
			return hash;
		}

		/// <summary>
		/// Writes fields in ascending number order, each only when it is non-null or non-default.
		/// Numbers 6, 7, 12, 16 and 21 are never written, and how an empty list is written is left
		/// to protobuf.FieldCodec.
		/// </summary>
		public void WriteTo(CodedOutputStream output)
		{
			if (id != null)
			{
				output.WriteTag(1, WireFormat.WireType.LengthDelimited);
				output.WriteString(id);
			}
			if (isPlayerHero)
			{
				output.WriteTag(2, WireFormat.WireType.Varint);
				output.WriteBool(isPlayerHero);
			}
			if (heroClass != 0)
			{
				output.WriteTag(3, WireFormat.WireType.Varint);
				// Each enum goes out as its int value, and any nonzero value is written, even one
				// outside the enum's named members.
				output.WriteEnum((int)heroClass);
			}
			if (attackType != 0)
			{
				output.WriteTag(4, WireFormat.WireType.Varint);
				output.WriteEnum((int)attackType);
			}
			if (attackAngle != 0)
			{
				output.WriteTag(5, WireFormat.WireType.Varint);
				output.WriteEnum((int)attackAngle);
			}
			if (boundingRadius != 0L)
			{
				output.WriteTag(8, WireFormat.WireType.Varint);
				output.WriteInt64(boundingRadius);
			}
			if (projectileTemplateId != null)
			{
				output.WriteTag(9, WireFormat.WireType.LengthDelimited);
				output.WriteString(projectileTemplateId);
			}
			// Writes the spell id list under field 10, placed here to keep the ascending order
			// between fields 9 and 11.
			protobuf.FieldCodec.WriteTo(output, spellsTemplateIdMeta, spellsTemplateId);
			if (attackDurationTicks != 0)
			{
				output.WriteTag(11, WireFormat.WireType.Varint);
				output.WriteInt32(attackDurationTicks);
			}
			if (prefab != null)
			{
				output.WriteTag(13, WireFormat.WireType.LengthDelimited);
				output.WriteString(prefab);
			}
			if (icon != null)
			{
				output.WriteTag(14, WireFormat.WireType.LengthDelimited);
				output.WriteString(icon);
			}
			// A float uses the Fixed32 wire type with four raw bytes rather than a varint.
			if (scaleFactor != 1f)
			{
				output.WriteTag(15, WireFormat.WireType.Fixed32);
				output.WriteFloat(scaleFactor);
			}
			if (attackAnimationDelayTicks != 0)
			{
				output.WriteTag(17, WireFormat.WireType.Varint);
				output.WriteInt32(attackAnimationDelayTicks);
			}
			if (attackVFX != null)
			{
				output.WriteTag(18, WireFormat.WireType.LengthDelimited);
				output.WriteString(attackVFX);
			}
			if (attackVFXDelayMS != 0)
			{
				output.WriteTag(19, WireFormat.WireType.Varint);
				output.WriteInt32(attackVFXDelayMS);
			}
			if (attackVFXDurationMS != 0)
			{
				output.WriteTag(20, WireFormat.WireType.Varint);
				output.WriteInt32(attackVFXDurationMS);
			}
			protobuf.FieldCodec.WriteTo(output, skinIdsMeta, skinIds);
			if (attackCooldownTicks != 0)
			{
				output.WriteTag(23, WireFormat.WireType.Varint);
				output.WriteInt32(attackCooldownTicks);
			}
			if (attackRange != 0L)
			{
				output.WriteTag(24, WireFormat.WireType.Varint);
				output.WriteInt64(attackRange);
			}
			if (heroSpeed != 0)
			{
				output.WriteTag(25, WireFormat.WireType.Varint);
				output.WriteInt32(heroSpeed);
			}
			if (autoAttackSpellId != null)
			{
				output.WriteTag(26, WireFormat.WireType.LengthDelimited);
				output.WriteString(autoAttackSpellId);
			}
			if (rank != 0)
			{
				output.WriteTag(27, WireFormat.WireType.Varint);
				output.WriteInt32(rank);
			}
			if (requiredLeague != null)
			{
				output.WriteTag(28, WireFormat.WireType.LengthDelimited);
				output.WriteString(requiredLeague);
			}
		}

		/// <summary>
		/// Must return exactly the byte count WriteTo produces, using the same conditions field by
		/// field.
		/// </summary>
		public int CalculateSize()
		{
			int size = 0;
			if (id != null)
			{
				// A tag takes one byte for field numbers 1 to 15 and two bytes from 16 on. Field
				// 15 with Fixed32 gives tag (15 << 3) | 5 = 125, which is under 128, while field
				// 17 gives 136, which needs a second varint byte.
				size += 1 + CodedOutputStream.ComputeStringSize(id);
			}
			if (isPlayerHero)
			{
				size += 1 + CodedOutputStream.ComputeBoolSize(isPlayerHero);
			}
			if (heroClass != 0)
			{
				size += 1 + CodedOutputStream.ComputeEnumSize((int)heroClass);
			}
			if (attackType != 0)
			{
				size += 1 + CodedOutputStream.ComputeEnumSize((int)attackType);
			}
			if (attackAngle != 0)
			{
				size += 1 + CodedOutputStream.ComputeEnumSize((int)attackAngle);
			}
			if (boundingRadius != 0L)
			{
				// ComputeInt64Size counts varint bytes, so a radius of 300 takes 2 bytes plus the
				// tag, and a negative value takes 10.
				size += 1 + CodedOutputStream.ComputeInt64Size(boundingRadius);
			}
			if (projectileTemplateId != null)
			{
				size += 1 + CodedOutputStream.ComputeStringSize(projectileTemplateId);
			}
			size += protobuf.FieldCodec.CalculateSize(spellsTemplateIdMeta, spellsTemplateId);
			if (attackDurationTicks != 0)
			{
				// A negative int32 is sign-extended to 64 bits on the wire and costs 10 bytes, 11
				// with the tag.
				size += 1 + CodedOutputStream.ComputeInt32Size(attackDurationTicks);
			}
			if (prefab != null)
			{
				size += 1 + CodedOutputStream.ComputeStringSize(prefab);
			}
			if (icon != null)
			{
				size += 1 + CodedOutputStream.ComputeStringSize(icon);
			}
			if (scaleFactor != 1f)
			{
				// One tag byte plus the four fixed bytes of a float, whatever its value.
				size += 5;
			}
			if (attackAnimationDelayTicks != 0)
			{
				// From field 17 on the tag costs two bytes, hence the 2 + in this and every later
				// term.
				size += 2 + CodedOutputStream.ComputeInt32Size(attackAnimationDelayTicks);
			}
			if (attackVFX != null)
			{
				size += 2 + CodedOutputStream.ComputeStringSize(attackVFX);
			}
			if (attackVFXDelayMS != 0)
			{
				size += 2 + CodedOutputStream.ComputeInt32Size(attackVFXDelayMS);
			}
			if (attackVFXDurationMS != 0)
			{
				size += 2 + CodedOutputStream.ComputeInt32Size(attackVFXDurationMS);
			}
			size += protobuf.FieldCodec.CalculateSize(skinIdsMeta, skinIds);
			if (attackCooldownTicks != 0)
			{
				size += 2 + CodedOutputStream.ComputeInt32Size(attackCooldownTicks);
			}
			if (attackRange != 0L)
			{
				size += 2 + CodedOutputStream.ComputeInt64Size(attackRange);
			}
			if (heroSpeed != 0)
			{
				size += 2 + CodedOutputStream.ComputeInt32Size(heroSpeed);
			}
			if (autoAttackSpellId != null)
			{
				size += 2 + CodedOutputStream.ComputeStringSize(autoAttackSpellId);
			}
			if (rank != 0)
			{
				size += 2 + CodedOutputStream.ComputeInt32Size(rank);
			}
			if (requiredLeague != null)
			{
				size += 2 + CodedOutputStream.ComputeStringSize(requiredLeague);
			}
			return size;
		}

		/// <summary>
		/// Overwrites every scalar and string with other's value, nulls and defaults included, so
		/// fields unset in other are cleared here. The two lists are appended to instead, so
		/// merging a template with two spell ids twice leaves four. A null other changes nothing.
		/// </summary>
		public void MergeFrom(HeroTemplate other)
		{
			if (other != null)
			{
				id = other.id;
				isPlayerHero = other.isPlayerHero;
				heroClass = other.heroClass;
				attackType = other.attackType;
				attackAngle = other.attackAngle;
				boundingRadius = other.boundingRadius;
				projectileTemplateId = other.projectileTemplateId;
				spellsTemplateId.AddRange(other.spellsTemplateId);
				attackDurationTicks = other.attackDurationTicks;
				prefab = other.prefab;
				icon = other.icon;
				scaleFactor = other.scaleFactor;
				attackAnimationDelayTicks = other.attackAnimationDelayTicks;
				attackVFX = other.attackVFX;
				attackVFXDelayMS = other.attackVFXDelayMS;
				attackVFXDurationMS = other.attackVFXDurationMS;
				skinIds.AddRange(other.skinIds);
				attackCooldownTicks = other.attackCooldownTicks;
				attackRange = other.attackRange;
				heroSpeed = other.heroSpeed;
				autoAttackSpellId = other.autoAttackSpellId;
				rank = other.rank;
				requiredLeague = other.requiredLeague;
			}
		}

		public void ReadFrom(CodedInputStream input)
		{
			uint tag;
			// Reads tags until ReadTag returns 0 at end of input, and skips any field number with
			// no case, such as 6 or 16. Scalars and strings take the last value seen.
			while ((tag = input.ReadTag()) != 0)
			{
				switch (WireFormat.GetTagFieldNumber(tag))
				{
				default:
					input.SkipLastField();
					break;
				case 1:
					id = input.ReadString();
					break;
				case 2:
					isPlayerHero = input.ReadBool();
					break;
				case 3:
					// The int from the stream is cast with no check, so a number with no named
					// HeroClass member is kept as it is.
					heroClass = (HeroClass)input.ReadEnum();
					break;
				case 4:
					attackType = (AttackType)input.ReadEnum();
					break;
				case 5:
					attackAngle = (AttackAngle)input.ReadEnum();
					break;
				case 8:
					boundingRadius = input.ReadInt64();
					break;
				case 9:
					projectileTemplateId = input.ReadString();
					break;
				case 10:
					// Each field-10 occurrence is decoded by the meta's codec and appended by this
					// delegate. Nothing clears the list first, so a template that already holds
					// ids keeps them.
					protobuf.FieldCodec.ReadInto(input, spellsTemplateIdMeta, delegate(string v)
					{
						spellsTemplateId.Add(v);
					});
					break;
				case 11:
					attackDurationTicks = input.ReadInt32();
					break;
				case 13:
					prefab = input.ReadString();
					break;
				case 14:
					icon = input.ReadString();
					break;
				case 15:
					scaleFactor = input.ReadFloat();
					break;
				case 17:
					attackAnimationDelayTicks = input.ReadInt32();
					break;
				case 18:
					attackVFX = input.ReadString();
					break;
				case 19:
					attackVFXDelayMS = input.ReadInt32();
					break;
				case 20:
					attackVFXDurationMS = input.ReadInt32();
					break;
				case 22:
					protobuf.FieldCodec.ReadInto(input, skinIdsMeta, delegate(string v)
					{
						skinIds.Add(v);
					});
					break;
				case 23:
					attackCooldownTicks = input.ReadInt32();
					break;
				case 24:
					attackRange = input.ReadInt64();
					break;
				case 25:
					heroSpeed = input.ReadInt32();
					break;
				case 26:
					autoAttackSpellId = input.ReadString();
					break;
				case 27:
					rank = input.ReadInt32();
					break;
				case 28:
					requiredLeague = input.ReadString();
					break;
				}
			}
		}

		/// <summary>
		/// Builds a PlayerHeroTO at heroLevel, stored with no range check, whose only unlocked
		/// spell is the first entry of spellsTemplateId at spell level 1. That spell also becomes
		/// the current one. spellsTemplateId must hold at least one id, since an empty list makes
		/// index 0 throw ArgumentOutOfRangeException.
		/// </summary>
		public PlayerHeroTO CreateNewPlayerHero(int heroLevel)
		{
			PlayerHeroTO playerHeroTO = new PlayerHeroTO();
			playerHeroTO.heroTemplateId = id;
			playerHeroTO.level = heroLevel;
			PlayerHeroSpellTO playerHeroSpellTO = new PlayerHeroSpellTO();
			playerHeroSpellTO.spellLevel = 1;
			playerHeroSpellTO.spellTemplateId = spellsTemplateId[0];
			// The unlocked spell is keyed by its template id, the same id then stored as
			// currentSpellTemplateId.
			playerHeroTO.unlockedSpells.Add(playerHeroSpellTO.spellTemplateId, playerHeroSpellTO);
			playerHeroTO.currentSpellTemplateId = playerHeroSpellTO.spellTemplateId;
			return playerHeroTO;
		}
	}
}
