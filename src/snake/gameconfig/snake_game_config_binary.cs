/*
 * Defines snake game config records that convert to and from the protobuf wire format: NPC snake
 * groups with their spawn units, obstacle templates, player level rows, and editor point data for
 * NPC spawns, player spawns and obstacles. Each message writes its fields with explicit tags in
 * WriteTo or WriteSubMessageTo. It predicts the same byte count in CalculateSize or
 * CalculateSubMessageSize, and reads the fields back in ReadFrom by switching on the field number
 * and skipping unknown numbers. The three editor point types extend EditorPointData, number their
 * fields from 101, and each has a creator that returns an empty instance. The copy constructor,
 * Equals, GetHashCode, MergeFrom and the wire methods all repeat the same field list, so a field
 * added to one must be added to all of them.
 */
namespace snake.gameconfig {
  
  /// <summary>
  /// Groups NPC spawn units under one creation tick and a boss icon name: heroes is repeated field
  /// 1, createAtTick is varint field 2, and bossProfileIcon is string field 3.
  /// </summary>
  public class NPCSnakeUnit : Google.Protobuf.IMessage<NPCSnakeUnit>, Google.Protobuf.IMessage, System.IEquatable<NPCSnakeUnit>, Google.Protobuf.IDeepCloneable<NPCSnakeUnit> {
    /// <summary>
    /// Shared descriptor for the repeated heroes field (number 1, length-delimited). WriteTo,
    /// CalculateSize and ReadFrom all go through it, so written bytes, predicted size and decoding
    /// stay in step. Its factory supplies a fresh NPCSpawnUnit for each element decoded.
    /// </summary>
    public static protobuf.FieldMeta<NPCSpawnUnit> heroesMeta = new protobuf.FieldMeta<NPCSpawnUnit>(false, 1, Google.Protobuf.WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<NPCSpawnUnit>(new protobuf.MessageClassCodec<NPCSpawnUnit>.Factory(delegate {
      return new NPCSpawnUnit();
    })));
    /// <summary>
    /// Omitted from the output when 0, so a missing field 2 and an explicit 0 both read back as 0.
    /// </summary>
    public int createAtTick;
    /// <summary>
    /// Omitted only when null; an empty string is still written as field 3.
    /// </summary>
    public string bossProfileIcon;
    /// <summary>
    /// Created at construction so Add, AddRange and the codec calls never meet a null list unless a
    /// caller assigns one.
    /// </summary>
    public System.Collections.Generic.List<NPCSpawnUnit> heroes = new System.Collections.Generic.List<NPCSpawnUnit>();

    public NPCSnakeUnit() {}
    public NPCSnakeUnit(NPCSnakeUnit other) : this() {
      // The list goes through the shared Cloner; the strings below can be shared, since .NET
      // strings are immutable.
      heroes = protobuf.Cloner.Clone(other.heroes);
      createAtTick = other.createAtTick;
      bossProfileIcon = other.bossProfileIcon;
    }

    public NPCSnakeUnit Clone() {
      return new NPCSnakeUnit(this);
    }

    /// <summary>
    /// Untyped copy for callers that handle messages only through the non-generic interface.
    /// </summary>
    public object CloneMessage() {
      return new NPCSnakeUnit(this);
    }

    public override bool Equals(object other) {
      return Equals(other as NPCSnakeUnit);
    }

    public bool Equals(NPCSnakeUnit other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // Fields are compared in declaration order, and the first mismatch returns false.
      if (!protobuf.Comparator.Equals(heroes, other.heroes)) return false;
      if (createAtTick != other.createAtTick) return false;
      if (!protobuf.Comparator.Equals(bossProfileIcon, other.bossProfileIcon)) return false;
      return true;
    }

    public override int GetHashCode() {
      // The hash starts at 1 and XORs in each field. Zero and empty values are skipped, so a
      // default field leaves the hash unchanged.
      int hash = 1;
      hash ^= protobuf.Comparator.GetHashCode(heroes);
      if (createAtTick != 0) hash ^= createAtTick.GetHashCode();
      if (bossProfileIcon != null && bossProfileIcon.Length != 0) hash ^= bossProfileIcon.GetHashCode();
      return hash;
    }
  
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Heroes are written first, as field 1, through the codec held in heroesMeta.
      protobuf.FieldCodec.WriteTo(output, heroesMeta, heroes);
      if (createAtTick != 0) {
        output.WriteTag(2, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(createAtTick);
      }
      // The check is for null, not length. An empty icon costs two bytes: tag 26, then length 0.
      if (bossProfileIcon != null) {
        output.WriteTag(3, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(bossProfileIcon);
      }
    }

    public int CalculateSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(heroesMeta, heroes);
      if (createAtTick != 0) {
        // The tag takes 1 byte because field 2 with wire type 0 encodes as 16, under 128. Example:
        // createAtTick = 300 needs a 2-byte varint, so this adds 3. A negative value is
        // sign-extended and takes 10 bytes.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(createAtTick);
      }
      if (bossProfileIcon != null) {
        // ComputeStringSize counts the length prefix plus the UTF-8 bytes. Example: "boss" gives 1
        // + 4 = 5, plus 1 for the tag, so 6.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(bossProfileIcon);
      }
      return size;
    }

    public void MergeFrom(NPCSnakeUnit other) {
      if (other == null) {
        return;
      }
      // Appends the other list's element references, so both messages share those NPCSpawnUnit
      // objects. Merging the same source twice duplicates the entries.
      heroes.AddRange(other.heroes);
      // Scalars are overwritten unconditionally, even when the source holds 0 or null.
      createAtTick = other.createAtTick;
      bossProfileIcon = other.bossProfileIcon;
    }

    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      // ReadTag returns 0 at the end of the input or of the current length limit, which ends the
      // loop.
      while ((tag = input.ReadTag()) != 0) {
        // Dispatch uses only the field number; the wire type in the tag is not checked.
        switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
      default:
        // Unknown field numbers are consumed and dropped, not kept for re-serialization.
        input.SkipLastField();
        break;

      case 1: {
          // Each decoded element is appended to whatever heroes already holds. Reading into a
          // non-empty instance therefore accumulates entries rather than replacing them.
          protobuf.FieldCodec.ReadInto<NPCSpawnUnit>(input, heroesMeta, delegate(NPCSpawnUnit v) {
            heroes.Add(v);
          });
          break;
      }

      case 2: {
          // If field 2 appears more than once, the last value read wins.
          createAtTick = input.ReadInt32();
          break;
      }

      case 3: {
          bossProfileIcon = input.ReadString();
          break;
      }
        }
      }
    }
  }
  
  /// <summary>
  /// Editor marker for an NPC spawn point, with player and team ids, a facing direction and a boss
  /// flag in fields 101, 102, 103 and 105. It plugs into EditorPointData by overriding the
  /// sub-message write, size, read and clone hooks.
  /// </summary>
  public class NpcSpawnEditorPointData : EditorPointData, Google.Protobuf.IMessage<NpcSpawnEditorPointData>, Google.Protobuf.IMessage, System.IEquatable<NpcSpawnEditorPointData>, Google.Protobuf.IDeepCloneable<NpcSpawnEditorPointData> {
    public int playerId;
    public int teamId;
    public Direction direction;
    public bool isBoss;

    public NpcSpawnEditorPointData() {}
    public NpcSpawnEditorPointData(NpcSpawnEditorPointData other) : this() {
      playerId = other.playerId;
      teamId = other.teamId;
      direction = other.direction;
      isBoss = other.isBoss;
    }

    public NpcSpawnEditorPointData Clone() {
      return new NpcSpawnEditorPointData(this);
    }

    /// <summary>
    /// Overrides the base hook so that cloning through an EditorPointData reference still yields
    /// this concrete type.
    /// </summary>
    public override object CloneMessage() {
      return new NpcSpawnEditorPointData(this);
    }

    public override bool Equals(object other) {
      return Equals(other as NpcSpawnEditorPointData);
    }

    public bool Equals(NpcSpawnEditorPointData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (playerId != other.playerId) return false;
      if (teamId != other.teamId) return false;
      if (direction != other.direction) return false;
      if (isBoss != other.isBoss) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (playerId != 0) hash ^= playerId.GetHashCode();
      if (teamId != 0) hash ^= teamId.GetHashCode();
      // Compares against the enum's zero value, which is treated as the default and left out of
      // the hash.
      if (direction != 0) hash ^= direction.GetHashCode();
      if (isBoss != false) hash ^= isBoss.GetHashCode();
      return hash;
    }
  
    /// <summary>
    /// Writes only this type's fields. Each field is skipped when it holds its default (0, the zero
    /// enum value, or false).
    /// </summary>
    public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
      if (playerId != 0) {
        // Field 101 with wire type 0 makes tag 808. That is at least 128, so the tag varint takes
        // two bytes.
        output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(playerId);
      }
      if (teamId != 0) {
        output.WriteTag(102, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(teamId);
      }
      if (direction != 0) {
        output.WriteTag(103, Google.Protobuf.WireFormat.WireType.Varint);
        // The enum goes out as its underlying int value.
        output.WriteEnum((int) direction);
      }
      if (isBoss != false) {
        output.WriteTag(105, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteBool(isBoss);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (playerId != 0) {
        // "2 +" is the two-byte tag for fields 101 and up. Example: playerId = 5 gives 2 + 1 = 3
        // bytes. These sums must stay equal to what WriteSubMessageTo emits.
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(playerId);
      }
      if (teamId != 0) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(teamId);
      }
      if (direction != 0) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) direction);
      }
      if (isBoss != false) {
        // A true bool is a one-byte varint, so the field costs 3 bytes in all.
        size += 2 + 1;
      }
      return size;
    }

    /// <summary>
    /// All four fields are overwritten from the source, defaults included.
    /// </summary>
    public void MergeFrom(NpcSpawnEditorPointData other) {
      if (other == null) {
        return;
      }
      playerId = other.playerId;
      teamId = other.teamId;
      direction = other.direction;
      isBoss = other.isBoss;
    }

    /// <summary>
    /// Reads until the tag stream ends and skips any field number other than 101, 102, 103 and 105.
    /// </summary>
    public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;

      case 101: {
          playerId = input.ReadInt32();
          break;
      }

      case 102: {
          teamId = input.ReadInt32();
          break;
      }

      case 103: {
          // The int is cast straight to Direction, so numbers with no named member are kept as
          // they are.
          direction = (Direction) input.ReadEnum();
          break;
      }

      case 105: {
          isBoss = input.ReadBool();
          break;
      }
        }
      }
    }
  }

  /// <summary>
  /// Supplies an empty NpcSpawnEditorPointData through the InstanceCreator interface, for code that
  /// builds instances without naming the type.
  /// </summary>
  public class NpcSpawnEditorPointDataCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new NpcSpawnEditorPointData();
    }
  }
  
  /// <summary>
  /// One spawn entry made of three string ids in fields 1, 2 and 4. Field 3 is not handled here, so
  /// ReadFrom skips it if present.
  /// </summary>
  public class NPCSpawnUnit : Google.Protobuf.IMessage<NPCSpawnUnit>, Google.Protobuf.IMessage, System.IEquatable<NPCSpawnUnit>, Google.Protobuf.IDeepCloneable<NPCSpawnUnit> {
    public string npcHeroLevelTemplateId;
    public string skinId;
    public string npcTemplateId;

    public NPCSpawnUnit() {}
    public NPCSpawnUnit(NPCSpawnUnit other) : this() {
      npcHeroLevelTemplateId = other.npcHeroLevelTemplateId;
      skinId = other.skinId;
      npcTemplateId = other.npcTemplateId;
    }

    public NPCSpawnUnit Clone() {
      return new NPCSpawnUnit(this);
    }

    public object CloneMessage() {
      return new NPCSpawnUnit(this);
    }

    public override bool Equals(object other) {
      return Equals(other as NPCSpawnUnit);
    }

    public bool Equals(NPCSpawnUnit other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(npcHeroLevelTemplateId, other.npcHeroLevelTemplateId)) return false;
      if (!protobuf.Comparator.Equals(skinId, other.skinId)) return false;
      if (!protobuf.Comparator.Equals(npcTemplateId, other.npcTemplateId)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (npcHeroLevelTemplateId != null && npcHeroLevelTemplateId.Length != 0) hash ^= npcHeroLevelTemplateId.GetHashCode();
      if (skinId != null && skinId.Length != 0) hash ^= skinId.GetHashCode();
      if (npcTemplateId != null && npcTemplateId.Length != 0) hash ^= npcTemplateId.GetHashCode();
      return hash;
    }
  
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      // Each string is written whenever it is non-null, including when it is empty.
      if (npcHeroLevelTemplateId != null) {
        output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(npcHeroLevelTemplateId);
      }
      if (skinId != null) {
        output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(skinId);
      }
      if (npcTemplateId != null) {
        // Field 4, still a one-byte tag (4 << 3 | 2 = 34).
        output.WriteTag(4, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(npcTemplateId);
      }
    }

    public int CalculateSize() {
      int size = 0;
      // Each present string costs 1 tag byte plus its length prefix and UTF-8 bytes. Example:
      // "abc" gives 1 + 1 + 3 = 5.
      if (npcHeroLevelTemplateId != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(npcHeroLevelTemplateId);
      }
      if (skinId != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(skinId);
      }
      if (npcTemplateId != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(npcTemplateId);
      }
      return size;
    }

    public void MergeFrom(NPCSpawnUnit other) {
      if (other == null) {
        return;
      }
      // Plain overwrite: a null in the source clears the field here.
      npcHeroLevelTemplateId = other.npcHeroLevelTemplateId;
      skinId = other.skinId;
      npcTemplateId = other.npcTemplateId;
    }

    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;

      case 1: {
          npcHeroLevelTemplateId = input.ReadString();
          break;
      }

      case 2: {
          skinId = input.ReadString();
          break;
      }

      // Field 4 is read into npcTemplateId, matching the number WriteTo uses.
      case 4: {
          npcTemplateId = input.ReadString();
          break;
      }
        }
      }
    }
  }
  
  /// <summary>
  /// Editor marker for an obstacle. Its only data is a nested LongPosition in field 101, and that
  /// field stays null until set, merged or read.
  /// </summary>
  public class ObstacleEditorPointData : EditorPointData, Google.Protobuf.IMessage<ObstacleEditorPointData>, Google.Protobuf.IMessage, System.IEquatable<ObstacleEditorPointData>, Google.Protobuf.IDeepCloneable<ObstacleEditorPointData> {
    public LongPosition bounds;

    public ObstacleEditorPointData() {}
    public ObstacleEditorPointData(ObstacleEditorPointData other) : this() {
      // A null source leaves bounds null; otherwise a separate copy is made through Cloner, so
      // later merges into it do not alter the source through a shared object.
      if (other.bounds != null) {
        bounds = protobuf.Cloner.Clone(other.bounds);
      } else {
        bounds = null;
      }
    }

    public ObstacleEditorPointData Clone() {
      return new ObstacleEditorPointData(this);
    }

    public override object CloneMessage() {
      return new ObstacleEditorPointData(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ObstacleEditorPointData);
    }

    public bool Equals(ObstacleEditorPointData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!protobuf.Comparator.Equals(bounds, other.bounds)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Only a non-null bounds adds to the hash.
      if (bounds != null) hash ^= bounds.GetHashCode();
      return hash;
    }
  
    public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
      if (bounds != null) {
        output.WriteTag(101, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        // WriteMessage writes a length prefix, then the bytes of bounds.
        output.WriteMessage(bounds);
      }
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      if (bounds != null) {
        // The two bytes are the tag (101 << 3 | 2 = 810). ComputeMessageSize already includes the
        // length prefix in front of the nested bytes.
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeMessageSize(bounds);
      }
      return size;
    }

    public void MergeFrom(ObstacleEditorPointData other) {
      if (other == null) {
        return;
      }
      // A null source bounds leaves ours untouched. Otherwise, ours is created if needed and
      // merged into field by field in place, not replaced.
      if (other.bounds != null) {
        if (bounds == null) {
          bounds = new LongPosition();
        }
        bounds.MergeFrom(other.bounds);
      }
    }

    public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;

      case 101: {
          // An existing bounds is reused, so ReadMessage merges into it. A repeated field 101
          // therefore combines with the earlier value instead of replacing it.
          if (bounds == null) {
            bounds = new LongPosition();
          }
          input.ReadMessage(bounds);
          break;
      }
        }
      }
    }
  }

  /// <summary>
  /// Supplies an empty ObstacleEditorPointData through the InstanceCreator interface.
  /// </summary>
  public class ObstacleEditorPointDataCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new ObstacleEditorPointData();
    }
  }
  
  /// <summary>
  /// Static description of an obstacle kind: id and prefab name strings in fields 1 and 2, a
  /// respawn tick count in field 3 and a destroyable flag in field 4.
  /// </summary>
  public class ObstacleTemplate : Google.Protobuf.IMessage<ObstacleTemplate>, Google.Protobuf.IMessage, System.IEquatable<ObstacleTemplate>, Google.Protobuf.IDeepCloneable<ObstacleTemplate> {
    public string id;
    public string prefabName;
    public int respawnTicks;
    public bool isDestroyable;

    public ObstacleTemplate() {}
    public ObstacleTemplate(ObstacleTemplate other) : this() {
      id = other.id;
      prefabName = other.prefabName;
      respawnTicks = other.respawnTicks;
      isDestroyable = other.isDestroyable;
    }

    public ObstacleTemplate Clone() {
      return new ObstacleTemplate(this);
    }

    public object CloneMessage() {
      return new ObstacleTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as ObstacleTemplate);
    }

    public bool Equals(ObstacleTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // The strings are compared through the shared Comparator and the value fields directly; the
      // first difference returns false.
      if (!protobuf.Comparator.Equals(id, other.id)) return false;
      if (!protobuf.Comparator.Equals(prefabName, other.prefabName)) return false;
      if (respawnTicks != other.respawnTicks) return false;
      if (isDestroyable != other.isDestroyable) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (id != null && id.Length != 0) hash ^= id.GetHashCode();
      if (prefabName != null && prefabName.Length != 0) hash ^= prefabName.GetHashCode();
      if (respawnTicks != 0) hash ^= respawnTicks.GetHashCode();
      if (isDestroyable != false) hash ^= isDestroyable.GetHashCode();
      return hash;
    }
  
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (id != null) {
        output.WriteTag(1, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(id);
      }
      if (prefabName != null) {
        output.WriteTag(2, Google.Protobuf.WireFormat.WireType.LengthDelimited);
        output.WriteString(prefabName);
      }
      if (respawnTicks != 0) {
        output.WriteTag(3, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(respawnTicks);
      }
      // A false flag is omitted, so it costs nothing on the wire.
      if (isDestroyable != false) {
        output.WriteTag(4, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteBool(isDestroyable);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (id != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(id);
      }
      if (prefabName != null) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeStringSize(prefabName);
      }
      if (respawnTicks != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(respawnTicks);
      }
      if (isDestroyable != false) {
        // A true flag is 1 tag byte plus 1 value byte.
        size += 1 + 1;
      }
      return size;
    }

    public void MergeFrom(ObstacleTemplate other) {
      if (other == null) {
        return;
      }
      // All fields are copied over as-is, nulls and zeros included.
      id = other.id;
      prefabName = other.prefabName;
      respawnTicks = other.respawnTicks;
      isDestroyable = other.isDestroyable;
    }

    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;

      case 1: {
          id = input.ReadString();
          break;
      }

      case 2: {
          prefabName = input.ReadString();
          break;
      }

      case 3: {
          // Read as a varint; negative counts come back intact, because they were sign-extended
          // when written.
          respawnTicks = input.ReadInt32();
          break;
      }

      case 4: {
          isDestroyable = input.ReadBool();
          break;
      }
        }
      }
    }
  }
  
  /// <summary>
  /// One row of a player level table, with four int fields numbered 1 to 4. Each field is omitted
  /// from the output when it is 0.
  /// </summary>
  public class PlayerLevelTemplate : Google.Protobuf.IMessage<PlayerLevelTemplate>, Google.Protobuf.IMessage, System.IEquatable<PlayerLevelTemplate>, Google.Protobuf.IDeepCloneable<PlayerLevelTemplate> {
    public int playerLevel;
    public int requiredXp;
    public int minionLevel;
    public int towerLevel;

    public PlayerLevelTemplate() {}
    public PlayerLevelTemplate(PlayerLevelTemplate other) : this() {
      playerLevel = other.playerLevel;
      requiredXp = other.requiredXp;
      minionLevel = other.minionLevel;
      towerLevel = other.towerLevel;
    }

    public PlayerLevelTemplate Clone() {
      return new PlayerLevelTemplate(this);
    }

    public object CloneMessage() {
      return new PlayerLevelTemplate(this);
    }

    public override bool Equals(object other) {
      return Equals(other as PlayerLevelTemplate);
    }

    public bool Equals(PlayerLevelTemplate other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (playerLevel != other.playerLevel) return false;
      if (requiredXp != other.requiredXp) return false;
      if (minionLevel != other.minionLevel) return false;
      if (towerLevel != other.towerLevel) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Zero fields are skipped, so a fresh instance hashes to 1.
      if (playerLevel != 0) hash ^= playerLevel.GetHashCode();
      if (requiredXp != 0) hash ^= requiredXp.GetHashCode();
      if (minionLevel != 0) hash ^= minionLevel.GetHashCode();
      if (towerLevel != 0) hash ^= towerLevel.GetHashCode();
      return hash;
    }
  
    public void WriteTo(Google.Protobuf.CodedOutputStream output) {
      if (playerLevel != 0) {
        output.WriteTag(1, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(playerLevel);
      }
      if (requiredXp != 0) {
        output.WriteTag(2, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(requiredXp);
      }
      if (minionLevel != 0) {
        output.WriteTag(3, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(minionLevel);
      }
      if (towerLevel != 0) {
        output.WriteTag(4, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(towerLevel);
      }
    }

    public int CalculateSize() {
      int size = 0;
      if (playerLevel != 0) {
        // Example: requiredXp = 1000 needs a 2-byte varint, so this adds 1 + 2 = 3.
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(playerLevel);
      }
      if (requiredXp != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(requiredXp);
      }
      if (minionLevel != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(minionLevel);
      }
      if (towerLevel != 0) {
        size += 1 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(towerLevel);
      }
      return size;
    }

    public void MergeFrom(PlayerLevelTemplate other) {
      if (other == null) {
        return;
      }
      // The whole row is replaced from the source, zeros included.
      playerLevel = other.playerLevel;
      requiredXp = other.requiredXp;
      minionLevel = other.minionLevel;
      towerLevel = other.towerLevel;
    }

    public void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;

      case 1: {
          // Fields that do not appear in the input keep their current values, which are 0 for a
          // fresh instance.
          playerLevel = input.ReadInt32();
          break;
      }

      case 2: {
          requiredXp = input.ReadInt32();
          break;
      }

      case 3: {
          minionLevel = input.ReadInt32();
          break;
      }

      case 4: {
          towerLevel = input.ReadInt32();
          break;
      }
        }
      }
    }
  }
  
  /// <summary>
  /// Editor marker for a player spawn point. Its player id, team id and direction share field
  /// numbers 101 to 103 with NpcSpawnEditorPointData, which adds a boss flag in field 105.
  /// </summary>
  public class PlayerSpawnEditorPointData : EditorPointData, Google.Protobuf.IMessage<PlayerSpawnEditorPointData>, Google.Protobuf.IMessage, System.IEquatable<PlayerSpawnEditorPointData>, Google.Protobuf.IDeepCloneable<PlayerSpawnEditorPointData> {
    public int playerId;
    public int teamId;
    public Direction direction;

    public PlayerSpawnEditorPointData() {}
    public PlayerSpawnEditorPointData(PlayerSpawnEditorPointData other) : this() {
      playerId = other.playerId;
      teamId = other.teamId;
      direction = other.direction;
    }

    public PlayerSpawnEditorPointData Clone() {
      return new PlayerSpawnEditorPointData(this);
    }

    public override object CloneMessage() {
      return new PlayerSpawnEditorPointData(this);
    }

    public override bool Equals(object other) {
      return Equals(other as PlayerSpawnEditorPointData);
    }

    public bool Equals(PlayerSpawnEditorPointData other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (playerId != other.playerId) return false;
      if (teamId != other.teamId) return false;
      if (direction != other.direction) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      // Same XOR scheme as the other types; default fields leave the starting value of 1
      // unchanged.
      if (playerId != 0) hash ^= playerId.GetHashCode();
      if (teamId != 0) hash ^= teamId.GetHashCode();
      if (direction != 0) hash ^= direction.GetHashCode();
      return hash;
    }
  
    public override void WriteSubMessageTo(Google.Protobuf.CodedOutputStream output) {
      if (playerId != 0) {
        output.WriteTag(101, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(playerId);
      }
      if (teamId != 0) {
        output.WriteTag(102, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteInt32(teamId);
      }
      if (direction != 0) {
        output.WriteTag(103, Google.Protobuf.WireFormat.WireType.Varint);
        output.WriteEnum((int) direction);
      }
    }

    /// <summary>
    /// Each present field costs a two-byte tag plus its varint. Example: teamId = 2 and direction =
    /// 0 give 3 bytes in total.
    /// </summary>
    public override int CalculateSubMessageSize() {
      int size = 0;
      if (playerId != 0) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(playerId);
      }
      if (teamId != 0) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeInt32Size(teamId);
      }
      if (direction != 0) {
        size += 2 + Google.Protobuf.CodedOutputStream.ComputeEnumSize((int) direction);
      }
      return size;
    }

    public void MergeFrom(PlayerSpawnEditorPointData other) {
      if (other == null) {
        return;
      }
      playerId = other.playerId;
      teamId = other.teamId;
      direction = other.direction;
    }

    /// <summary>
    /// Decodes fields 101 to 103 and skips everything else until the tag stream ends.
    /// </summary>
    public override void ReadFrom(Google.Protobuf.CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
        switch (Google.Protobuf.WireFormat.GetTagFieldNumber(tag)) {
      default:
        input.SkipLastField();
        break;

      case 101: {
          playerId = input.ReadInt32();
          break;
      }

      case 102: {
          teamId = input.ReadInt32();
          break;
      }

      case 103: {
          // The int is cast to Direction without a range check.
          direction = (Direction) input.ReadEnum();
          break;
      }
        }
      }
    }
  }

  /// <summary>
  /// Supplies an empty PlayerSpawnEditorPointData through the InstanceCreator interface.
  /// </summary>
  public class PlayerSpawnEditorPointDataCreator : protobuf.InstanceCreator {
    public object NewInstance() {
      return new PlayerSpawnEditorPointData();
    }
  }
}
