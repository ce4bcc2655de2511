/*
 * Describes one battle participant: its player and team ids, trophy amounts for win, draw and
 * loss, its current trophy count, a list of heroes, nested player info, and bot and beginner
 * flags. The static heroesMeta tells FieldCodec how the hero list is encoded as field 10, and
 * WriteTo, CalculateSize and ReadFrom all use it, so the list format is defined there. The field
 * numbers used are 1, 2 and 6 to 13, and ReadFrom skips any other number, including 3 to 5.
 * MergeFrom overwrites the scalars, appends heroes and merges player info into the existing
 * instance.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using System;
using System.Collections.Generic;
using protobuf;
namespace snake.game.model {
  //Holds battle participant info (player or team) 
public class BattleParticipantTO : IMessage<BattleParticipantTO>, IEquatable<BattleParticipantTO>, IDeepCloneable<BattleParticipantTO> {

  //If the participant is a player, this will be his player id 
  public string playerId;

  //The participant team id - only relevant for team battles 
  public int teamId;

  //The amount of trophies won for a victory 
  public int trophiesForWin;

  //The amount of trophies won for a draw 
  public int trophiesForDraw;

  //The amount of trophies lost for a loss
  public int trophiesForLose;

  //The amount of trophies the participant had 
  public int trophyCount;

  //All heroes of the player 
  public static FieldMeta<PlayerHeroTO> heroesMeta = new FieldMeta<PlayerHeroTO>(false, 10, WireFormat.WireType.LengthDelimited, new MessageClassCodec<PlayerHeroTO>(() => new PlayerHeroTO()));
  /// <summary>
  /// Starts as an empty list rather than null, so ReadFrom's Add and MergeFrom's AddRange work on a
  /// freshly built instance. heroesMeta ties it to field 10, length-delimited, and builds each
  /// decoded element with a new PlayerHeroTO.
  /// </summary>
  public List<PlayerHeroTO> heroes = new List<PlayerHeroTO>();

  //Info about the player 
  public PlayerInfoTO playerInfo;

  //Is it this participant a bot 
  public bool isBot;

  //Is it this participant newbie 
  public bool isBeginner;

  public BattleParticipantTO() {
      
  }

  /// <summary>
  /// Copies the scalars directly. The hero list and the non-null player info are passed through
  /// Cloner.Clone, and a null playerInfo stays null.
  /// </summary>
  public BattleParticipantTO(BattleParticipantTO other) : this() {
      playerId = other.playerId;
      teamId = other.teamId;
      trophiesForWin = other.trophiesForWin;
      trophiesForDraw = other.trophiesForDraw;
      trophiesForLose = other.trophiesForLose;
      trophyCount = other.trophyCount;
      heroes = Cloner.Clone(other.heroes);
      if (other.playerInfo != null) {
        playerInfo = Cloner.Clone(other.playerInfo);
      } else {
        playerInfo = null;
      }
      isBot = other.isBot;
      isBeginner = other.isBeginner;
  }

  public BattleParticipantTO Clone() {
      return new BattleParticipantTO(this);
  }
    
  public object CloneMessage() {
    return new BattleParticipantTO(this);
  }

  public override bool Equals(object other) {
      return Equals(other as BattleParticipantTO);
  }

  public bool Equals(BattleParticipantTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (!Comparator.Equals(playerId, other.playerId)) return false;
      if (teamId != other.teamId) return false;
      if (trophiesForWin != other.trophiesForWin) return false;
      if (trophiesForDraw != other.trophiesForDraw) return false;
      if (trophiesForLose != other.trophiesForLose) return false;
      if (trophyCount != other.trophyCount) return false;
      // The hero lists are compared through Comparator.Equals, together with the other fields in
      // declaration order.
      if(!Comparator.Equals(heroes, other.heroes)) return false;
      if (!Comparator.Equals(playerInfo, other.playerInfo)) return false;
      if (isBot != other.isBot) return false;
      if (isBeginner != other.isBeginner) return false;
      return true;
  }

  public override int GetHashCode() {
      int hash = 1;
      if (playerId != null && playerId.Length != 0) hash ^= playerId.GetHashCode();
      if (teamId != 0) hash ^= teamId.GetHashCode();
      if (trophiesForWin != 0) hash ^= trophiesForWin.GetHashCode();
      if (trophiesForDraw != 0) hash ^= trophiesForDraw.GetHashCode();
      if (trophiesForLose != 0) hash ^= trophiesForLose.GetHashCode();
      if (trophyCount != 0) hash ^= trophyCount.GetHashCode();
      // The hero list always contributes through Comparator.GetHashCode, even when it is empty.
      // The other fields contribute only when non-default.
      hash ^= Comparator.GetHashCode(heroes);
      if (playerInfo != null) hash ^= playerInfo.GetHashCode();
      // A flag contributes only when true, so an instance with both flags false gets nothing from
      // them.
      if (isBot != false) hash ^= isBot.GetHashCode();
      if (isBeginner != false) hash ^= isBeginner.GetHashCode();
      return hash;
  }

  public void WriteTo(CodedOutputStream output) {
      if (playerId != null) {
        output.WriteTag(1, WireFormat.WireType.LengthDelimited);
        output.WriteString(playerId);
      }
      if (teamId != 0) {
        output.WriteTag(2, WireFormat.WireType.Varint);
        output.WriteInt32(teamId);
      }
      if (trophiesForWin != 0) {
        output.WriteTag(6, WireFormat.WireType.Varint);
        output.WriteInt32(trophiesForWin);
      }
      if (trophiesForDraw != 0) {
        output.WriteTag(7, WireFormat.WireType.Varint);
        output.WriteInt32(trophiesForDraw);
      }
      if (trophiesForLose != 0) {
        output.WriteTag(8, WireFormat.WireType.Varint);
        output.WriteInt32(trophiesForLose);
      }
      if (trophyCount != 0) {
        output.WriteTag(9, WireFormat.WireType.Varint);
        output.WriteInt32(trophyCount);
      }
      // FieldCodec writes every hero under field 10 as described by heroesMeta. Placing it between
      // field 9 and field 11 keeps the output in ascending field order.
      FieldCodec.WriteTo(output, heroesMeta, heroes);
      if (playerInfo != null) {
        output.WriteTag(11, WireFormat.WireType.LengthDelimited);
        output.WriteMessage(playerInfo);
      }
      if (isBot != false) {
        output.WriteTag(12, WireFormat.WireType.Varint);
        output.WriteBool(isBot);
      }
      if (isBeginner != false) {
        output.WriteTag(13, WireFormat.WireType.Varint);
        output.WriteBool(isBeginner);
      }
  }

  public int CalculateSize() {
      int size = 0;
      if (playerId != null) {
        size += 1 + CodedOutputStream.ComputeStringSize(playerId);
      }
      if (teamId != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(teamId);
      }
      if (trophiesForWin != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(trophiesForWin);
      }
      if (trophiesForDraw != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(trophiesForDraw);
      }
      if (trophiesForLose != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(trophiesForLose);
      }
      if (trophyCount != 0) {
        size += 1 + CodedOutputStream.ComputeInt32Size(trophyCount);
      }
      // Uses the same heroesMeta as WriteTo, so the predicted size of the hero list matches the
      // bytes FieldCodec writes.
      size += FieldCodec.CalculateSize(heroesMeta, heroes);
      if (playerInfo != null) {
        size += 1 + CodedOutputStream.ComputeMessageSize(playerInfo);
      }
      if (isBot != false) {
        // A true bool encodes as one varint byte, so each set flag adds 2 bytes including its tag.
        size += 1 + CodedOutputStream.ComputeBoolSize(isBot);
      }
      if (isBeginner != false) {
        size += 1 + CodedOutputStream.ComputeBoolSize(isBeginner);
      }
      return size;
  }

  /// <summary>
  /// A null source is ignored. Scalars and flags are overwritten, including with defaults from the
  /// source.
  /// </summary>
  public void MergeFrom(BattleParticipantTO other) {
      if (other == null) {
        return;
      }
      playerId = other.playerId;
      teamId = other.teamId;
      trophiesForWin = other.trophiesForWin;
      trophiesForDraw = other.trophiesForDraw;
      trophiesForLose = other.trophiesForLose;
      trophyCount = other.trophyCount;
      // Appends rather than replaces: merging a source with 2 heroes into an instance with 3
      // leaves 5. AddRange adds the source's PlayerHeroTO references themselves, so both instances
      // then hold the same hero objects.
      heroes.AddRange(other.heroes);
      // Player info is merged into the existing instance, which is created if missing. A null
      // playerInfo in the source leaves the current one as it is.
      if (other.playerInfo != null) {
        if (playerInfo == null) {
          playerInfo = new PlayerInfoTO();
        }
        playerInfo.MergeFrom(other.playerInfo);
      }
      isBot = other.isBot;
      isBeginner = other.isBeginner;
  }

  public void ReadFrom(CodedInputStream input) {
    uint tag;
    while ((tag = input.ReadTag()) != 0) {
      switch(WireFormat.GetTagFieldNumber(tag)) {
        default:
          input.SkipLastField();
          break;
        case 1: {
          playerId = input.ReadString();
          break;
        }
        case 2: {
          teamId = input.ReadInt32();
          break;
        }
        case 6: {
          trophiesForWin = input.ReadInt32();
          break;
        }
        case 7: {
          trophiesForDraw = input.ReadInt32();
          break;
        }
        case 8: {
          trophiesForLose = input.ReadInt32();
          break;
        }
        case 9: {
          trophyCount = input.ReadInt32();
          break;
        }
        case 10: {
          // Each field 10 occurrence is decoded by FieldCodec using heroesMeta, and every decoded
          // hero is added to the list. Heroes therefore accumulate across occurrences, and across
          // repeated reads into the same instance.
          FieldCodec.ReadInto(input, heroesMeta, v => heroes.Add(v));
          break;
        }
        case 11: {
          if (playerInfo == null) {
            playerInfo = new PlayerInfoTO();
          }
          // The existing playerInfo is reused, so a repeated field 11 is read into the same
          // instance instead of replacing it.
          input.ReadMessage(playerInfo);
          break;
        }
        case 12: {
          isBot = input.ReadBool();
          break;
        }
        case 13: {
          isBeginner = input.ReadBool();
          break;
        }
      }
    }
  }
}
} //// package snake.game.model
