/*
 * Keeps a tile's inheritance type number and payload bytes so they can be written back unchanged,
 * while giving the tile no battle behaviour. ReadFrom stores field 999999 as _inheritanceType and
 * field 999998 as a byte array alongside the six usual tile fields. WriteSubMessageTo emits only
 * those bytes, and CalculateSubMessageSize reports their length to match. ActivateTile and
 * TickTile are empty.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig;

namespace snake.model.tiles
{
	public class _UnknownTileTO : TileTO, IMessage<_UnknownTileTO>
	{
		/// <summary>
		/// Filled from field 999999 and used by Equals and GetHashCode. WriteSubMessageTo does not
		/// write it.
		/// </summary>
		public int _inheritanceType;
		/// <summary>
		/// Payload from field 999998, written back verbatim. A null value means nothing extra is
		/// written.
		/// </summary>
		public byte[] _inheritanceBytes;

		public _UnknownTileTO ()
		{
		}

		/// <summary>
		/// bound is deep-cloned, but _inheritanceBytes is assigned by reference, so the copy and
		/// the source share one array.
		/// </summary>
		public _UnknownTileTO (_UnknownTileTO other) : this()
		{
			id = other.id;
			templateId = other.templateId;
			if (other.bound != null) {
				bound = protobuf.Cloner.Clone<BoundingBoxTO> (other.bound);
			} else {
				bound = null;
			}
			nextActiveTick = other.nextActiveTick;
			isValid = other.isValid;
			mappedPlayerId = other.mappedPlayerId;
			_inheritanceType = other._inheritanceType;
			_inheritanceBytes = other._inheritanceBytes;
		}

		/// <summary>
		/// Neither activation nor ticking queues events or changes state for this tile.
		/// </summary>
		public override void ActivateTile(BattleProcessContext context)
		{}

		public override void TickTile(BattleProcessContext context)
		{}

		public _UnknownTileTO Clone() {
			return new _UnknownTileTO(this);
		}

		public override object CloneMessage() {
			return new _UnknownTileTO (this);
		}

		public override bool Equals (object other)
		{
			return Equals (other as _UnknownTileTO);
		}

		public bool Equals(_UnknownTileTO other) {
			if (ReferenceEquals(other, null)) {
				return false;
			}
			if (ReferenceEquals(other, this)) {
				return true;
			}
			if (id != other.id) return false;
			if (!protobuf.Comparator.Equals(templateId, other.templateId)) return false;
			if (!protobuf.Comparator.Equals(bound, other.bound)) return false;
			if (nextActiveTick != other.nextActiveTick) return false;
			if (isValid != other.isValid) return false;
			if (mappedPlayerId != other.mappedPlayerId) return false;
			if (_inheritanceType != other._inheritanceType) return false;
			// The byte arrays are compared through protobuf.Comparator rather than by reference
			// alone.
			if (!protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
			return true;
		}

		public override int GetHashCode()
		{
			int hash = 1;
			if (id != 0) hash ^= id.GetHashCode();
			if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
			if (bound != null) hash ^= bound.GetHashCode();
			if (nextActiveTick != 0) hash ^= nextActiveTick.GetHashCode();
			if (isValid != false) hash ^= isValid.GetHashCode();
			// As in the other tiles, -1 is treated as the unset owner id.
			if (mappedPlayerId != -1) hash ^= mappedPlayerId.GetHashCode();
			if (_inheritanceType != 0) hash ^= _inheritanceType.GetHashCode();
			if (_inheritanceBytes != null) hash ^= _inheritanceBytes.GetHashCode();
			return hash;
		}

		/// <summary>
		/// The bytes go out through WriteRawBytes with no tag or length added here, so they must
		/// already be in their final wire form.
		/// </summary>
		public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
			if (_inheritanceBytes != null) {
				output.WriteRawBytes(_inheritanceBytes);
			}
		}

		/// <summary>
		/// The size equals the raw byte count, which is consistent with the write adding no prefix.
		/// For example, a 12-byte payload gives 12, and null gives 0.
		/// </summary>
		public override int CalculateSubMessageSize() {
			int size = 0;
			if (_inheritanceBytes != null) {
				size += _inheritanceBytes.Length;
			}
			return size;
		}

		/// <summary>
		/// Both inheritance fields are overwritten even when other holds null or 0, and the byte
		/// array is shared rather than copied. bound is merged as in the other tiles.
		/// </summary>
		public void MergeFrom(_UnknownTileTO other)
		{
			if (other == null) {
				return;
			}
			id = other.id;
			templateId = other.templateId;
			if (other.bound != null) {
				if (bound == null) {
					bound = new BoundingBoxTO();
				}
				bound.MergeFrom(other.bound);
			}
			nextActiveTick = other.nextActiveTick;
			isValid = other.isValid;
			mappedPlayerId = other.mappedPlayerId;
			_inheritanceType = other._inheritanceType;
			_inheritanceBytes = other._inheritanceBytes;
		}

		/// <summary>
		/// Field 999998 is read with ReadBytesArray into a new array that replaces any earlier one.
		/// </summary>
		public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
				default:
					input.SkipLastField();
					break;
				case 1: {
						id = input.ReadInt32();
						break;
					}
				case 3: {
						templateId = input.ReadString();
						break;
					}
				case 4: {
						if (bound == null) {
							bound = new BoundingBoxTO();
						}
						input.ReadMessage(bound);
						break;
					}
				case 5: {
						nextActiveTick = input.ReadInt32();
						break;
					}
				case 6: {
						isValid = input.ReadBool();
						break;
					}
				case 7: {
						mappedPlayerId = input.ReadInt32();
						break;
					}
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
}
