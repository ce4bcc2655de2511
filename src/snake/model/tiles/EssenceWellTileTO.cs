/*
 * Models a tile that periodically drops an item near its centre, and carries the tile state as a
 * protobuf message. ActivateTile announces the tile with a NewTileEvent. Each TickTile reads the
 * essence well template, picks a spot around the bound's centre, then creates, places and
 * activates an item from the template's item template before setting nextActiveTick. The remaining
 * members copy, compare, merge and parse the six tile fields inherited from TileTO.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using snake.gameconfig.tiles;
using snake.gameconfig;
using snake.gameconfig.items;
using snake.model.items;


namespace snake.model.tiles
{
	public class EssenceWellTileTO : TileTO, IMessage<EssenceWellTileTO>
	{

		public EssenceWellTileTO ()
		{
		}

		/// <summary>
		/// Deep-clones bound so the copy's box can be changed or merged without altering the
		/// source. The other fields are numbers, booleans or strings.
		/// </summary>
		public EssenceWellTileTO (EssenceWellTileTO other) : this()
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

		/// <summary>
		/// The queued event holds this same instance, not a copy.
		/// </summary>
		public override void ActivateTile(BattleProcessContext context)
		{
			context.actionEvents.Enqueue(new NewTileEvent(this));
		}

		/// <summary>
		/// A missing template, or one of another type, returns before any drop and leaves
		/// nextActiveTick unchanged. After a drop, nextActiveTick becomes tickNum plus
		/// tickIntervalInTicks, for example 200 + 30 = 230.
		/// </summary>
		public override void TickTile(BattleProcessContext context)
		{
			EssenceWellTileTemplate template = context.repositoryFactory.battleConfigHandler.config.GetTileTemplate(this.templateId) as EssenceWellTileTemplate;
			if (template == null)
				return;

			//get spot
			LongPosition position = GetRandomPosition(context.repositoryFactory.randomNumberGenerator, context.progress, this.bound.GetIntPositionCenter(), template.essenceDropRadius);

			//create item
			ItemTemplate itemTemp = context.repositoryFactory.battleConfigHandler.config.GetItemTemplate(template.itemTemplateId);
			// The item is created through the context and placed before Activate runs, so Activate
			// sees the drop position rather than the item's initial one.
			ItemTO item = itemTemp.CreateItemInProgressTO(context);
			item.position = position;
			item.Activate(context);

			//update next tick
			this.nextActiveTick = context.progress.tickNum + template.tickIntervalInTicks;
		}

		/// <summary>
		/// Each axis takes a draw over 0..2*radius and subtracts radius, which gives an offset
		/// around the centre. For example, centre (100, 50), radius 3 and draws 5 then 1 give (102,
		/// 48). The x draw is made before the y draw, so swapping the two lines swaps which drawn
		/// value lands on which axis.
		/// </summary>
		LongPosition GetRandomPosition(RandomNumberGenerator rnd,  BattleOngoingTO progress, LongPosition position, int radius)
		{
			long x = position.x + rnd.GetInRangeWithRecord(progress, 0, 2 * radius) - radius;
			long y = position.y + rnd.GetInRangeWithRecord(progress, 0, 2 * radius) - radius;
			return new LongPosition (x, y);
		}

		public EssenceWellTileTO Clone() {
			return new EssenceWellTileTO(this);
		}

		public override object CloneMessage() {
			return new EssenceWellTileTO (this);
		}

		public override bool Equals (object other)
		{
			return Equals (other as EssenceWellTileTO);
		}

		/// <summary>
		/// All six fields must match; bound and templateId are compared through
		/// protobuf.Comparator.
		/// </summary>
		public bool Equals(EssenceWellTileTO other) {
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
		/// The default for mappedPlayerId is -1 rather than 0, so only values other than -1 are
		/// mixed into the hash.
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
		/// Writes no bytes of its own, and the size below stays 0 to match.
		/// </summary>
		public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
		}

		public override int CalculateSubMessageSize() {
			int size = 0;
			return size;
		}

		/// <summary>
		/// Scalars and templateId are overwritten. bound is merged into the existing box, which is
		/// created first if absent, rather than replaced. A null other.bound leaves the current box
		/// in place.
		/// </summary>
		public void MergeFrom(EssenceWellTileTO other)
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
		/// Field numbers 2 and anything unlisted are skipped. Field 4 reuses an existing bound and
		/// reads the nested message into it.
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
