/*
 * Abstract base for the rules of a battle mode and for their polymorphic protobuf form. The battle
 * loop calls the four abstract game methods as hooks. Subclasses supply their own fields through
 * ReadFrom, WriteSubMessageTo and CalculateSubMessageSize, while the base contributes no fields of
 * its own. A type number identifies the subclass: it comes from PolymorphismRegistry, or, for
 * unrecognised data, from the _UnknownWinCondition built by UnknownInstance.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Google.Protobuf.Reflection;
using snake.model;
using protobuf;

namespace snake.gameconfig.wins {
	public abstract class WinCondition : IPolyMessage, IMessage {
		public abstract void OnSnakeKilled(BattleProcessContext context, SnakeTO snakeTO);
		public abstract bool ShouldRespawnSnake(BattleProcessContext context, SnakeTO snakeTO);
		public abstract bool IsBattleEnded(BattleProcessContext context);
		public abstract BattleResultTO GetBattleResult(BattleProcessContext context);

		protected WinCondition() {
		}

		/// <summary>
		/// Counts listed players whose death count is at least totalPlayerLives; players with no
		/// progress entry are not counted.
		/// </summary>
		protected int GetNumberOfDeadPlayerSnakes(BattleProcessContext context, int totalPlayerLives) {
			int numberOfDeadPlayerSnakes = 0;
			for (int i = 0; i < context.tickConstants.battleInitSettings.players.Count; i++) {
				BattlePlayerInitTO player = context.tickConstants.battleInitSettings.players[i];
				if (context.progress.playerProgress.ContainsKey(player.mappedPlayerId)) {
					BattlePlayerOngoingTO playerProgress = context.progress.playerProgress[player.mappedPlayerId];

					if (playerProgress.numberOfTimesDied >= totalPlayerLives) {
						numberOfDeadPlayerSnakes++;
					}
				}
			}

			return numberOfDeadPlayerSnakes;
		}

		public abstract void ReadFrom(CodedInputStream input);
		public abstract void WriteSubMessageTo(CodedOutputStream output);
		public abstract int CalculateSubMessageSize();
		public abstract object CloneMessage();

		/// <summary>
		/// Keeps the type number and raw bytes of a subtype this code does not know, so they can be
		/// written back unchanged.
		/// </summary>
		public static WinCondition UnknownInstance(int polyTypeNumber, byte[] data) {
			return new _UnknownWinCondition() {
				_inheritanceType = polyTypeNumber,
				_inheritanceBytes = data
			};
		}

		/// <summary>
		/// Returns false because the base class has no fields to set.
		/// </summary>
		public bool SetAbstractMessageField(int fieldNumber, object value) {
			return false;
		}

		/// <summary>
		/// The abstract part writes nothing, so the output is just the subclass fields.
		/// </summary>
		public void WriteTo(CodedOutputStream output) {
			WriteAbstractMessageTo(output);
			WriteSubMessageTo(output);
		}

		public void WriteAbstractMessageTo(CodedOutputStream output) {
		}

		public int CalculateSize() {
			return CalculateAbstractMessageSize() + CalculateSubMessageSize();
		}

		public int CalculateAbstractMessageSize() {
			int size = 0;
			return size;
		}

		public int GetInheritanceType() {
			if (this is _UnknownWinCondition) {
				return (this as _UnknownWinCondition)._inheritanceType;
			}

			// Known subclasses get their number from the registry, looked up by runtime type.
			return PolymorphismRegistry.GetInstance().GetPolymorphism(this.GetType()).id.typeNumber;
		}

		/// <summary>
		/// Adds the field 999999 tag with the type number, then the field 999998 tag with a length
		/// prefix and the subclass bytes. Each of these tags takes 4 bytes, so a KillPlayerTeam
		/// with 3 lives and 2 members (4 bytes of fields) and a type number below 128 comes to
		/// 4+1+4+1+4 = 14.
		/// </summary>
		public virtual int CalculateTotalPolySize() {
			int size = 0;
			int inheritanceType = GetInheritanceType();

			size += CodedOutputStream.ComputeTagSize(999999) +
			        CodedOutputStream.ComputeInt32Size(inheritanceType);
			size += CodedOutputStream.ComputeTagSize(999998);

			int subMessageSize = CalculateSubMessageSize();
			size += CodedOutputStream.ComputeInt32Size(subMessageSize) + subMessageSize;
			size += CalculateAbstractMessageSize();

			return size;
		}
	}
}
