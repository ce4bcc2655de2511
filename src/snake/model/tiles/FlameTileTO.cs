/*
 * Models a tile that runs a damage-carrying collision handler over heroes inside its bound on each
 * active tick, and carries the tile state as a protobuf message. ActivateTile announces the tile
 * with a NewTileEvent. TickTile looks up the flame template, processes hero collisions against the
 * bound, and then sets nextActiveTick. Copying, comparison, merging and parsing cover the six tile
 * fields inherited from TileTO.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.tiles;
using snake.gameconfig;


namespace snake.model.tiles
{
	public class FlameTileTO : TileTO, IMessage<FlameTileTO>
	{

		public FlameTileTO ()
		{
		}

		/// <summary>
		/// bound is deep-cloned, so the two tiles never share a box.
		/// </summary>
		public FlameTileTO (FlameTileTO other) : this()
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
		}

		public override void ActivateTile(BattleProcessContext context)
		{
			context.actionEvents.Enqueue(new NewTileEvent(this));
		}

		/// <summary>
		/// The template comes from the tiles indexer, not GetTileTemplate. A template of another
		/// type casts to null, and the tick then does nothing and is not rescheduled.
		/// </summary>
		public override void TickTile(BattleProcessContext context)
		{
			FlameTileTemplate template =  context.repositoryFactory.battleConfigHandler.config.tiles [this.templateId] as FlameTileTemplate;
			if (template == null) 
				return;
			
			//save the current attacker
			FlameTileCollisionHandler collisionHandler = new FlameTileCollisionHandler(template.damage);
			// A new handler is built on every tick with the template's current damage, and the
			// context is passed on alongside it. Afterwards nextActiveTick is set to tickNum plus
			// tickIntervalInTicks, for example 50 + 10 = 60.
			context.heroesCollisionRepository.ProcessCollisions<BattleProcessContext> (this.bound, collisionHandler, context);

			//update next tick
			this.nextActiveTick = context.progress.tickNum + template.tickIntervalInTicks;
		}

		public FlameTileTO Clone() {
			return new FlameTileTO(this);
		}

		public override object CloneMessage() {
			return new FlameTileTO (this);
		}

		public override bool Equals (object other)
		{
			return Equals (other as FlameTileTO);
		}

		/// <summary>
		/// Equal only when all six fields match.
		/// </summary>
		public bool Equals(FlameTileTO other) {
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
			return true;
		}

		/// <summary>
		/// Fields still at their defaults are left out of the XOR, and for mappedPlayerId the
		/// default is -1.
		/// </summary>
		public override int GetHashCode()
		{
			int hash = 1;
			if (id != 0) hash ^= id.GetHashCode();
			if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
			if (bound != null) hash ^= bound.GetHashCode();
			if (nextActiveTick != 0) hash ^= nextActiveTick.GetHashCode();
			if (isValid != false) hash ^= isValid.GetHashCode();
			if (mappedPlayerId != -1) hash ^= mappedPlayerId.GetHashCode();
			return hash;
		}

		/// <summary>
		/// Contributes no bytes, which matches the zero size below.
		/// </summary>
		public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			return size;
		}

		/// <summary>
		/// bound is merged into this tile's box, which is created if null, instead of being
		/// replaced. A null other.bound keeps the current box.
		/// </summary>
		public void MergeFrom(FlameTileTO other)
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
		}

		/// <summary>
		/// Unknown numbers, 2 included, are skipped. A repeated field 4 keeps merging into the same
		/// bound.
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
				}
			}
		}
	}
}
