/*
 * Holds a win condition only as raw data: an integer and a byte array, with every battle hook
 * returning at once. IsBattleEnded reports the battle ended on every check, snakes never respawn,
 * kills do nothing and GetBattleResult returns an empty BattleResultTO. ReadFrom fills the two
 * fields from field numbers 999999 and 999998, while WriteSubMessageTo emits _inheritanceBytes as
 * they are, with no tag or length of their own.
 */
using System;
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.model;
using pb = global::Google.Protobuf;

namespace snake.gameconfig.wins
{
	public class _UnknownWinCondition : WinCondition, IMessage<_UnknownWinCondition>, IEquatable<_UnknownWinCondition>, IDeepCloneable<_UnknownWinCondition>
	{
		public int _inheritanceType;
		public byte[]_inheritanceBytes;

		public _UnknownWinCondition()
		{
		}

		public _UnknownWinCondition (_UnknownWinCondition other) : 
			this()
		{
			_inheritanceType = other._inheritanceType;
			// Array assignment copies the reference, so the clone and the source share one byte
			// array.
			_inheritanceBytes = other._inheritanceBytes;
		}

		public override void OnSnakeKilled(BattleProcessContext context, SnakeTO snakeTO) {
		}
		
		public override bool ShouldRespawnSnake(BattleProcessContext context, SnakeTO snakeTO) {
			return false;
		}

		public override bool IsBattleEnded(BattleProcessContext context) {
			return true;
		}

		public override BattleResultTO GetBattleResult(BattleProcessContext context) {
			return new BattleResultTO();
		}

		public _UnknownWinCondition Clone() {
			return new _UnknownWinCondition(this);
		}
		public override object CloneMessage() {
			return new _UnknownWinCondition(this);
		}
		public override bool Equals(object other)
		{
			return Equals(other as _UnknownWinCondition);
		}
		public bool Equals(_UnknownWinCondition other)
		{
			if (object.ReferenceEquals(other, null)) {
				return false;
			}
			if (object.ReferenceEquals(other, this)) {
				return true;
			}
			if (_inheritanceType != other._inheritanceType) return false;
			if (!protobuf.Comparator.Equals(_inheritanceBytes, other._inheritanceBytes)) return false;
			
			return true;
		}
		
		public override int GetHashCode() {
			int __h = 1;
			if (_inheritanceType != 0) __h ^= _inheritanceType.GetHashCode();
			if (_inheritanceBytes != null) __h ^= _inheritanceBytes.GetHashCode();

			return __h;
		}
		
		
		public override void WriteSubMessageTo(pb::CodedOutputStream output)
		{
			// Only the byte array is written; _inheritanceType is not written back.
			if (_inheritanceBytes != null) {
				output.WriteRawBytes(_inheritanceBytes);
			}
		}
		
		public override int CalculateSubMessageSize() {
			int __size = 0;
			// The size is the raw array length with no tag or length prefix, matching the write.
			if (_inheritanceBytes != null) {
				__size += _inheritanceBytes.Length;
			}
			return __size;
		}
		public void MergeFrom(_UnknownWinCondition other)
		{
			if (other == null) {
				return;
			}
			_inheritanceType = other._inheritanceType;
			_inheritanceBytes = other._inheritanceBytes;
		}
		
		/// <summary>
		/// Unknown fields are skipped; a later 999998 field replaces any array read earlier.
		/// </summary>
		public override void ReadFrom(pb::CodedInputStream input)
		{
			uint tag;
			while ((tag = input.ReadTag()) != 0) {
				switch(pb::WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
					case 999999: {
						this._inheritanceType = input.ReadInt32();
						break;
					}
					case 999998: {
						this._inheritanceBytes = input.ReadBytesArray();
						break;
					}
				}
			}
		}

	}
	
}
