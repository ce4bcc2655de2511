using System;
using System.Collections.Generic;
using Google.Protobuf;
using pb = global::Google.Protobuf;

namespace snake.game.proto
{
    public class RespResetBattleMode
        : IMessage<RespResetBattleMode>
        , IEquatable<RespResetBattleMode>
        , IDeepCloneable<RespResetBattleMode>
    {
        public snake.game.model.BattleModeProgressTO resetProgress;
        public snake.game.model.BattleModeProgressTO newProgress;

        public Dictionary<string, snake.game.model.BattleSlotTO> battleSlots = new Dictionary<string, snake.game.model.BattleSlotTO>();
        public static protobuf.FieldMeta<snake.game.model.BattleSlotTO> battleSlotsMeta =
            new protobuf.FieldMeta<snake.game.model.BattleSlotTO>(false, 3, WireFormat.WireType.LengthDelimited, 
                new protobuf.MessageClassCodec<snake.game.model.BattleSlotTO>(
                    new protobuf.MessageClassCodec<snake.game.model.BattleSlotTO>.Factory(
                    () => 
                {
                    return new snake.game.model.BattleSlotTO();
                }
                )));
        
        public RespResetBattleMode() { }

        public RespResetBattleMode(RespResetBattleMode other) : this()
        {
            if (other.resetProgress != null)
            {
                this.resetProgress = protobuf.Cloner.Clone<snake.game.model.BattleModeProgressTO>(other.resetProgress);
            }
            else
            {
                this.resetProgress = null;
            }
            if (other.newProgress != null)
            {
                this.newProgress = protobuf.Cloner.Clone<snake.game.model.BattleModeProgressTO>(other.newProgress);
            }
            else
            {
                this.newProgress = null;
            }

            this.battleSlots = protobuf.Cloner.Clone<string, snake.game.model.BattleSlotTO>(other.battleSlots);

        }

        public static string GetbattleSlotsItemKey(snake.game.model.BattleSlotTO item)
        {
            return item.battleSlotId;
        }

        public static void SetbattleSlotsItemKey(snake.game.model.BattleSlotTO item, string key)
        {
            item.battleSlotId = key;
        }

        public void RefreshbattleSlotsMap()
        {
            Dictionary<string, snake.game.model.BattleSlotTO>.ValueCollection itemSet = this.battleSlots.Values;
            this.battleSlots = new Dictionary<string, snake.game.model.BattleSlotTO>();
            foreach (snake.game.model.BattleSlotTO item in itemSet)
            {
                this.battleSlots[item.battleSlotId] = item;
                
            }
        }

        public RespResetBattleMode
         Clone()
        {
            return new RespResetBattleMode(this);
        }

        public object CloneMessage()
        {
            return new RespResetBattleMode(this);
        }

        public override bool Equals(System.Object other)
        {
            return this.Equals(other as RespResetBattleMode);
        }

        public bool Equals(RespResetBattleMode other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!protobuf.Comparator.Equals<snake.game.model.BattleModeProgressTO>(this.resetProgress, other.resetProgress))
            {
                return false;
            }
            if (!protobuf.Comparator.Equals<snake.game.model.BattleModeProgressTO>(this.newProgress, other.newProgress))
            {
                return false;
            }
            if (!protobuf.Comparator.Equals<string, snake.game.model.BattleSlotTO>(this.battleSlots, other.battleSlots))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            int result = 1;
            if (this.resetProgress != null)
            {
                result ^= this.resetProgress.GetHashCode();
            }
            if (this.newProgress != null)
            {
                result ^= this.newProgress.GetHashCode();
            }
            result ^= this.battleSlots.GetHashCode();

            return result;
        }

        public void WriteTo(pb::CodedOutputStream output)
        {
            if (this.resetProgress != null)
            {
                output.WriteTag(1, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(this.resetProgress);
            }
            if (this.newProgress != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(this.newProgress);
            }

            protobuf.FieldCodec.WriteTo(output, battleSlotsMeta, this.battleSlots.Values);

            
        }

        public int CalculateSize()
        {
            int result = 0;
            if (this.resetProgress != null)
            {
                result += 1 + pb::CodedOutputStream.ComputeMessageSize(this.resetProgress);
            }
            if (this.newProgress != null)
            {
                result += 1 + pb::CodedOutputStream.ComputeMessageSize(this.newProgress);
            }

            result += protobuf.FieldCodec.CalculateSize(battleSlotsMeta, this.battleSlots.Values);
            

            return result;
        }

        public void MergeFrom(RespResetBattleMode other)
        {
            if (other == null)
            {
                return;
            }
            if (other.resetProgress != null)
            {
                if (this.resetProgress == null)
                {
                    this.resetProgress = new snake.game.model.BattleModeProgressTO();
                }
                this.resetProgress.MergeFrom(other.resetProgress);
            }
            if (other.newProgress != null)
            {
                if (this.newProgress == null)
                {
                    this.newProgress = new snake.game.model.BattleModeProgressTO();
                }
                this.newProgress.MergeFrom(other.newProgress);
            }

            this.battleSlots = protobuf.DictionaryConcat.Concat(this.battleSlots, other.battleSlots);
            


        }

        public void ReadFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                case 1:
                    {
                        if (this.resetProgress == null)
                        {
                            this.resetProgress = new snake.game.model.BattleModeProgressTO();
                        }
                        input.ReadMessage(this.resetProgress);
                        break;
                    }
                case 2:
                    {
                        if (this.newProgress == null)
                        {
                            this.newProgress = new snake.game.model.BattleModeProgressTO();
                        }
                        input.ReadMessage(this.newProgress);
                        break;
                    }
                case 3:
                    {
                        protobuf.FieldCodec.ReadInto(input, battleSlotsMeta, (snake.game.model.BattleSlotTO v) => 
                        {
                            this.battleSlots.Add(v.battleSlotId, v);
                        });
                        break;
                    }
                default:
                    input.SkipLastField();
                    break;
                }
            }
        }
    }
}

#pragma warning restore 1591
#pragma warning restore 0612
#pragma warning restore 1570
#pragma warning restore CS0168
#pragma warning restore CS1591
#pragma warning restore CS3021
namespace snake.game.proto
{
    public class RespSearchAlliances
        : IMessage<RespSearchAlliances>
        , IEquatable<RespSearchAlliances>
        , IDeepCloneable<RespSearchAlliances>
    {
        public List<snake.game.model.AllianceSearchInfo> alliances = new List<snake.game.model.AllianceSearchInfo>();
        public static protobuf.FieldMeta<snake.game.model.AllianceSearchInfo> alliancesMeta =
            new protobuf.FieldMeta<snake.game.model.AllianceSearchInfo>(false, 1, WireFormat.WireType.LengthDelimited, 
                new protobuf.MessageClassCodec<snake.game.model.AllianceSearchInfo>(
                    new protobuf.MessageClassCodec<snake.game.model.AllianceSearchInfo>.Factory(
                    () => 
                {
                    return new snake.game.model.AllianceSearchInfo();
                }
                )));
        
        public RespSearchAlliances() { }

        public RespSearchAlliances(RespSearchAlliances other) : this()
        {

            this.alliances = protobuf.Cloner.Clone<snake.game.model.AllianceSearchInfo>(other.alliances);

        }

        public RespSearchAlliances
         Clone()
        {
            return new RespSearchAlliances(this);
        }

        public object CloneMessage()
        {
            return new RespSearchAlliances(this);
        }

        public override bool Equals(System.Object other)
        {
            return this.Equals(other as RespSearchAlliances);
        }

        public bool Equals(RespSearchAlliances other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (!protobuf.Comparator.Equals<snake.game.model.AllianceSearchInfo>(this.alliances, other.alliances))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            int result = 1;
            result ^= this.alliances.GetHashCode();

            return result;
        }

        public void WriteTo(pb::CodedOutputStream output)
        {
            protobuf.FieldCodec.WriteTo(output, alliancesMeta, this.alliances);

        }

        public int CalculateSize()
        {
            int result = 0;
            result += protobuf.FieldCodec.CalculateSize(alliancesMeta, this.alliances);

            return result;
        }

        public void MergeFrom(RespSearchAlliances other)
        {
            if (other == null)
            {
                return;
            }
            this.alliances.AddRange(other.alliances);


        }

        public void ReadFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                case 1:
                    {
                        protobuf.FieldCodec.ReadInto(input, alliancesMeta, (snake.game.model.AllianceSearchInfo v) => 
                        {
                            this.alliances.Add(v);
                        });
                        break;
                    }
                default:
                    input.SkipLastField();
                    break;
                }
            }
        }
    }
}

#pragma warning restore 1591
#pragma warning restore 0612
#pragma warning restore 1570
#pragma warning restore CS0168
#pragma warning restore CS1591
#pragma warning restore CS3021
namespace snake.game.proto
{
    public class RespSendAllianceMessage
        : IMessage<RespSendAllianceMessage>
        , IEquatable<RespSendAllianceMessage>
        , IDeepCloneable<RespSendAllianceMessage>
    {
        public long timeOfSending;
        public string notificationId;
        
        public RespSendAllianceMessage() { }

        public RespSendAllianceMessage(RespSendAllianceMessage other) : this()
        {
            this.timeOfSending = other.timeOfSending;
            this.notificationId = other.notificationId;

        }

        public RespSendAllianceMessage
         Clone()
        {
            return new RespSendAllianceMessage(this);
        }

        public object CloneMessage()
        {
            return new RespSendAllianceMessage(this);
        }

        public override bool Equals(System.Object other)
        {
            return this.Equals(other as RespSendAllianceMessage);
        }

        public bool Equals(RespSendAllianceMessage other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (this.timeOfSending != other.timeOfSending) return false;
            if (!protobuf.Comparator.Equals<string>(this.notificationId, other.notificationId))
            {
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            int result = 1;
            if (this.timeOfSending != 0L) result ^= this.timeOfSending.GetHashCode();
            if (this.notificationId != null && this.notificationId.Length > 0)
            {
                result ^= this.notificationId.GetHashCode();
            }

            return result;
        }

        public void WriteTo(pb::CodedOutputStream output)
        {
            if (this.timeOfSending != 0L)
            {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteInt64(this.timeOfSending);
            }
            if (this.notificationId != null)
            {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(this.notificationId);
            }

            
        }

        public int CalculateSize()
        {
            int result = 0;
            if (this.timeOfSending != 0L)
            {
                result += 1 + pb::CodedOutputStream.ComputeInt64Size(this.timeOfSending);
            }
            if (this.notificationId != null)
            {
                result += 1 + pb::CodedOutputStream.ComputeStringSize(this.notificationId);
            }

            return result;
        }

        public void MergeFrom(RespSendAllianceMessage other)
        {
            if (other == null)
            {
                return;
            }
            this.timeOfSending = other.timeOfSending;
            this.notificationId = other.notificationId;


        }

        public void ReadFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                case 1:
                    {
                        this.timeOfSending = input.ReadInt64();
                        break;
                    }
                case 2:
                    {
                        this.notificationId = input.ReadString();
                        break;
                    }
                default:
                    input.SkipLastField();
                    break;
                }
            }
        }
    }
}

#pragma warning restore 1591
#pragma warning restore 0612
#pragma warning restore 1570
#pragma warning restore CS0168
#pragma warning restore CS1591
#pragma warning restore CS3021
namespace snake.game.proto
{
    public class RespSendBattleChatMessage
        : IMessage<RespSendBattleChatMessage>
        , IEquatable<RespSendBattleChatMessage>
        , IDeepCloneable<RespSendBattleChatMessage>
    {
        public long timeOfSending;
        
        public RespSendBattleChatMessage() { }

        public RespSendBattleChatMessage(RespSendBattleChatMessage other) : this()
        {
            this.timeOfSending = other.timeOfSending;

        }

        public RespSendBattleChatMessage
         Clone()
        {
            return new RespSendBattleChatMessage(this);
        }

        public object CloneMessage()
        {
            return new RespSendBattleChatMessage(this);
        }

        public override bool Equals(System.Object other)
        {
            return this.Equals(other as RespSendBattleChatMessage);
        }

        public bool Equals(RespSendBattleChatMessage other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (this.timeOfSending != other.timeOfSending) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int result = 1;
            if (this.timeOfSending != 0L) result ^= this.timeOfSending.GetHashCode();

            return result;
        }

        public void WriteTo(pb::CodedOutputStream output)
        {
            if (this.timeOfSending != 0L)
            {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteInt64(this.timeOfSending);
            }

            
        }

        public int CalculateSize()
        {
            int result = 0;
            if (this.timeOfSending != 0L)
            {
                result += 1 + pb::CodedOutputStream.ComputeInt64Size(this.timeOfSending);
            }

            return result;
        }

        public void MergeFrom(RespSendBattleChatMessage other)
        {
            if (other == null)
            {
                return;
            }
            this.timeOfSending = other.timeOfSending;


        }

        public void ReadFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                case 1:
                    {
                        this.timeOfSending = input.ReadInt64();
                        break;
                    }
                default:
                    input.SkipLastField();
                    break;
                }
            }
        }
    }
}

#pragma warning restore 1591
#pragma warning restore 0612
#pragma warning restore 1570
#pragma warning restore CS0168
#pragma warning restore CS1591
#pragma warning restore CS3021
namespace snake.game.proto
{
    public class RespSendGlobalChatMessage
        : IMessage<RespSendGlobalChatMessage>
        , IEquatable<RespSendGlobalChatMessage>
        , IDeepCloneable<RespSendGlobalChatMessage>
    {
        public long timeOfSending;

        public RespSendGlobalChatMessage() { }

        public RespSendGlobalChatMessage(RespSendGlobalChatMessage other) : this()
        {
            this.timeOfSending = other.timeOfSending;

        }

        public RespSendGlobalChatMessage
         Clone()
        {
            return new RespSendGlobalChatMessage(this);
        }

        public object CloneMessage()
        {
            return new RespSendGlobalChatMessage(this);
        }

        public override bool Equals(System.Object other)
        {
            return this.Equals(other as RespSendGlobalChatMessage);
        }

        public bool Equals(RespSendGlobalChatMessage other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (this.timeOfSending != other.timeOfSending) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int result = 1;
            if (this.timeOfSending != 0L) result ^= this.timeOfSending.GetHashCode();

            return result;
        }

        public void WriteTo(pb::CodedOutputStream output)
        {
            if (this.timeOfSending != 0L)
            {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteInt64(this.timeOfSending);
            }


        }

        public int CalculateSize()
        {
            int result = 0;
            if (this.timeOfSending != 0L)
            {
                result += 1 + pb::CodedOutputStream.ComputeInt64Size(this.timeOfSending);
            }

            return result;
        }

        public void MergeFrom(RespSendGlobalChatMessage other)
        {
            if (other == null)
            {
                return;
            }
            this.timeOfSending = other.timeOfSending;


        }

        public void ReadFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                case 1:
                    {
                        this.timeOfSending = input.ReadInt64();
                        break;
                    }
                default:
                    input.SkipLastField();
                    break;
                }
            }
        }
    }
}

#pragma warning restore 1591
#pragma warning restore 0612
#pragma warning restore 1570
#pragma warning restore CS0168
#pragma warning restore CS1591
#pragma warning restore CS3021
namespace snake.game.proto
{
    public class RespSendMessageToPlayer
        : IMessage<RespSendMessageToPlayer>
        , IEquatable<RespSendMessageToPlayer>
        , IDeepCloneable<RespSendMessageToPlayer>
    {
        public long timeOfSending;

        public RespSendMessageToPlayer() { }

        public RespSendMessageToPlayer(RespSendMessageToPlayer other) : this()
        {
            this.timeOfSending = other.timeOfSending;

        }

        public RespSendMessageToPlayer
         Clone()
        {
            return new RespSendMessageToPlayer(this);
        }

        public object CloneMessage()
        {
            return new RespSendMessageToPlayer(this);
        }

        public override bool Equals(System.Object other)
        {
            return this.Equals(other as RespSendMessageToPlayer);
        }

        public bool Equals(RespSendMessageToPlayer other)
        {
            if (object.ReferenceEquals(other, null))
            {
                return false;
            }
            if (object.ReferenceEquals(other, this))
            {
                return true;
            }
            if (this.timeOfSending != other.timeOfSending) return false;
            return true;
        }

        public override int GetHashCode()
        {
            int result = 1;
            if (this.timeOfSending != 0L) result ^= this.timeOfSending.GetHashCode();

            return result;
        }

        public void WriteTo(pb::CodedOutputStream output)
        {
            if (this.timeOfSending != 0L)
            {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteInt64(this.timeOfSending);
            }


        }

        public int CalculateSize()
        {
            int result = 0;
            if (this.timeOfSending != 0L)
            {
                result += 1 + pb::CodedOutputStream.ComputeInt64Size(this.timeOfSending);
            }

            return result;
        }

        public void MergeFrom(RespSendMessageToPlayer other)
        {
            if (other == null)
            {
                return;
            }
            this.timeOfSending = other.timeOfSending;


        }

        public void ReadFrom(pb::CodedInputStream input)
        {
            uint tag;
            while ((tag = input.ReadTag()) != 0)
            {
                switch (WireFormat.GetTagFieldNumber(tag))
                {
                case 1:
                    {
                        this.timeOfSending = input.ReadInt64();
                        break;
                    }
                default:
                    input.SkipLastField();
                    break;
                }
            }
        }
    }
}

#pragma warning restore 1591
#pragma warning restore 0612
#pragma warning restore 1570
#pragma warning restore CS0168
#pragma warning restore CS1591
#pragma warning restore CS3021
