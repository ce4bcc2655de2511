namespace snake.gameconfig.behaviours {
	/// <summary>
	/// Message type with a single int field, field number 1, read and written through the
	/// BehaviourTemplate serialization overrides.
	/// </summary>
	public class UseSpellAgainstEnemyActionTemplate : BehaviourTemplate, Google.Protobuf.IMessage<global::snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplate> {
		
		
	
		/// <summary>
		/// Stored as protobuf field 1; a value of 0 is never written, so it reads back as the
		/// default 0.
		/// </summary>
		public int minTicksBetweenUsingSpells;
	
		
	
		public UseSpellAgainstEnemyActionTemplate() {
			
		}
		
	
	
		/// <summary>
		/// Copies the only field; Clone and CloneMessage both build their copies through this
		/// constructor.
		/// </summary>
		public UseSpellAgainstEnemyActionTemplate(global::snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplate other):this() {
			minTicksBetweenUsingSpells = other.minTicksBetweenUsingSpells;
		
		
		}

		/// <summary>
		/// The returned TO holds a reference to this template instance rather than a copy, so later
		/// changes to the template are visible through it.
		/// </summary>
		public override global::snake.model.BehaviourTO CreateBehaviourTO() {
			return new global::snake.model.UseSpellAgainstEnemyActionTO () {
				template = this
			};
		}

		public global::snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplate Clone() {
			return new global::snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplate(this);
		}
	
		public override object CloneMessage () {
			return new global::snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplate(this);
		}
	
		public override bool Equals(object other) {
			return Equals(other as global::snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplate);
		}
	
		public bool Equals(global::snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplate other) {
			if (object.ReferenceEquals(other, null)) {
				return false;
			}
			if (object.ReferenceEquals(other, this)) {
				return true;
			}
			if (minTicksBetweenUsingSpells != other.minTicksBetweenUsingSpells) return false;
		
		
			return true;
		}
	
		public override int GetHashCode() {
			int hash = 1;
		// Zero values are skipped so a default instance hashes to 1; equal instances always hash
		// equal because the same single field drives both Equals and this.
		if (minTicksBetweenUsingSpells != 0) hash ^= minTicksBetweenUsingSpells.GetHashCode();
		
			return hash;
		}
	
		
		public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
		
			if (minTicksBetweenUsingSpells != 0) {
				// Tag 8 is field number 1 shifted left three bits with wire type 0 (varint).
				output.WriteRawTag(8);
				output.WriteInt32(minTicksBetweenUsingSpells);
			}
		}
		
		public override int CalculateSubMessageSize() {
			int size = 0;
		
		
		
			if (minTicksBetweenUsingSpells != 0) {
				// One byte for the tag plus the varint length; for example, 300 takes 2 bytes,
				// giving 3, and any negative value takes 10 bytes, giving 11. This must match
				// exactly what WriteSubMessageTo emits.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(minTicksBetweenUsingSpells);
			}
			return size;
		}
	
		public void MergeFrom(global::snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplate other) {
			if (other == null) return;
		  // The value is copied even when it is 0, so merging overwrites this field
		  // unconditionally.
		  minTicksBetweenUsingSpells = other.minTicksBetweenUsingSpells;
		
		}
	
		
		public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
		
			uint tag;
			// ReadTag returns 0 at end of input, which ends the loop; unknown field numbers are
			// skipped, and a repeated field 1 keeps the last value read.
			while ((tag = input.ReadTag()) != 0) {
				switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
				
				case 1: {
					minTicksBetweenUsingSpells = input.ReadInt32();
					break;
				}
				}
			}
		}
	}
	
	/// <summary>
	/// Two-int message (fields 1 and 2) whose TO starts with its change-direction tick counter at
	/// 0.
	/// </summary>
	public class WalkRandomly : BehaviourTemplate, Google.Protobuf.IMessage<global::snake.gameconfig.behaviours.WalkRandomly> {
		
		
	
		/// <summary>
		/// Protobuf field 1, written with tag 8.
		/// </summary>
		public int intervalToChangeDiraction;
	
		/// <summary>
		/// Protobuf field 2, written with tag 16.
		/// </summary>
		public int lootAmountToDropWhenKilled;
	
		
		
	
		public WalkRandomly() {
			
		}
		
	
	
		public WalkRandomly(global::snake.gameconfig.behaviours.WalkRandomly other):this() {
			intervalToChangeDiraction = other.intervalToChangeDiraction;
		
		lootAmountToDropWhenKilled = other.lootAmountToDropWhenKilled;
		
		
		
		}
		
		public override global::snake.model.BehaviourTO CreateBehaviourTO() {
			// The TO shares this template by reference, and its tick counter starts at 0.
			return new global::snake.model.WalkRandomlyTO () {template = this , lastChangeDirectionTick = 0};
		}

		public global::snake.gameconfig.behaviours.WalkRandomly Clone() {
			return new global::snake.gameconfig.behaviours.WalkRandomly(this);
		}
	
		public override object CloneMessage () {
			return new global::snake.gameconfig.behaviours.WalkRandomly(this);
		}
	
		public override bool Equals(object other) {
			return Equals(other as global::snake.gameconfig.behaviours.WalkRandomly);
		}
	
		public bool Equals(global::snake.gameconfig.behaviours.WalkRandomly other) {
			if (object.ReferenceEquals(other, null)) {
				return false;
			}
			if (object.ReferenceEquals(other, this)) {
				return true;
			}
			if (intervalToChangeDiraction != other.intervalToChangeDiraction) return false;
		
			if (lootAmountToDropWhenKilled != other.lootAmountToDropWhenKilled) return false;
		
		
			return true;
		}
	
		public override int GetHashCode() {
			int hash = 1;
		// Nonzero fields are XORed into the seed 1; with values 3 and 5 the result is 1^3=2, then
		// 2^5=7.
		if (intervalToChangeDiraction != 0) hash ^= intervalToChangeDiraction.GetHashCode();
		
		if (lootAmountToDropWhenKilled != 0) hash ^= lootAmountToDropWhenKilled.GetHashCode();
		
			return hash;
		}
	
		
		public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
		
			if (intervalToChangeDiraction != 0) {
				output.WriteRawTag(8);
				output.WriteInt32(intervalToChangeDiraction);
			}
			if (lootAmountToDropWhenKilled != 0) {
				// Tag 16 is field number 2 with wire type 0.
				output.WriteRawTag(16);
				output.WriteInt32(lootAmountToDropWhenKilled);
			}
		}
		
		public override int CalculateSubMessageSize() {
			int size = 0;
		
		if (intervalToChangeDiraction != 0) {
				// Each nonzero field adds one tag byte plus its varint size; with values 10 and 0
				// the total is 1+1=2 bytes.
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(intervalToChangeDiraction);
			}
			if (lootAmountToDropWhenKilled != 0) {
				size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(lootAmountToDropWhenKilled);
			}
			return size;
		}
	
		public void MergeFrom(global::snake.gameconfig.behaviours.WalkRandomly other) {
			if (other == null) return;
		  // Both fields are copied as they are, zeros included, so every value in other replaces
		  // the current one.
		  intervalToChangeDiraction = other.intervalToChangeDiraction;
		lootAmountToDropWhenKilled = other.lootAmountToDropWhenKilled;
		
		}
	
		
		public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
		
			uint tag;
			// Reads tags until input ends, assigning fields 1 and 2 and skipping any others; a
			// later occurrence of a field overrides an earlier one.
			while ((tag = input.ReadTag()) != 0) {
				switch(Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
					default:
						input.SkipLastField();
						break;
				
				case 1: {
					intervalToChangeDiraction = input.ReadInt32();
					break;
				}
				case 2: {
					lootAmountToDropWhenKilled = input.ReadInt32();
					break;
				}
				}
			}
		}
	}
}
