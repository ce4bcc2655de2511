/*
 * Holds the settings for a tutorial run (tick delay, NPC template and behaviour ids, dialog icons,
 * an item id, obstacle rows and several LongPosition points) and converts them to and from the
 * protobuf wire format by hand. WriteTo emits each set field as a tag plus value, CalculateSize
 * predicts exactly that byte count, and ReadFrom parses the same tags back into the public fields.
 * The copy constructor backs both Clone methods, and MergeFrom lays one instance over another.
 * Equals and GetHashCode walk the same field list, and all state lives in the public fields with
 * no locking.
 */
using protobuf;
using Google.Protobuf;

namespace snake.gameconfig.tutorial{
    /// <summary>
    /// Tutorial setup message with hand-written serialisation. Field numbers are not consecutive
    /// (1 to 8, 11 to 16, 31 to 33, 60, 61, 63, 66, 70). Stored data depends on those numbers,
    /// so they must not be renumbered.
    /// </summary>
    public class GameTutorialConfig:IMessage<GameTutorialConfig>,System.IEquatable<GameTutorialConfig>,IDeepCloneable<GameTutorialConfig> {

        /// <summary>
        /// Field 1, written as a varint and only when non-zero, so a fresh instance and one set to
        /// 0 serialise identically.
        /// </summary>
        public int startTutorialAfterTicks;
        public string defaultDialogIcon;
        public string stationaryNPCTemplateId;
        public int stationaryNPCLevel;
        /// <summary>
        /// Field 5; the name is used as it stands by every method below, so renaming it means
        /// touching each of them.
        /// </summary>
        public string stionaryNPCBahaviourId;
        /// <summary>
        /// Where the Collide and AutoAttackKill stages put their stationary minions (fields 6 to 8).
        /// </summary>
        public LongPosition collideLocation;
        public LongPosition autoKillNpcPosition;
        public LongPosition autoKillNpc2Position;
        /// <summary>
        /// Field 11, the first field after the gap that follows field 8; it is a string, while the
        /// positions listed with it are nested messages.
        /// </summary>
        public string locationMarkerId;
        public LongPosition locationMarker1;
        public LongPosition locationMarker2;
        public LongPosition dashToLocation;
        /// <summary>
        /// Field 15 is the last field whose tag fits in one byte; CalculateSize relies on that by
        /// adding 1 here but 2 for the next field.
        /// </summary>
        public int obstacleRow1YPos;
        /// <summary>
        /// Field 16: its tag is 16 shifted left by 3, which is 128, past the one-byte varint limit,
        /// so it costs two tag bytes.
        /// </summary>
        public int obstacleRow2YPos;
        /// <summary>
        /// Field 31, the start of the 31 to 33 group; from here on every tag takes two bytes.
        /// </summary>
        public string heroItemId;
        public LongPosition heroPosition;
        public string collectHeroDialogIcon;
        /// <summary>
        /// Fields 60, 61, 63, 66 and 70 are all strings; the gaps between them are numbers that
        /// ReadFrom does not handle, so such fields fall to its default branch and are skipped.
        /// </summary>
        public string minionNPCTemplateId1;
        public string minionNPCTemplateId2;
        public string npcBehaviourId;
        public string bossNPCTemplateId;
        public string bossNPCDialogIcon;

        /// <summary>
        /// Leaves every int at 0 and every string and position at null, which is exactly the state
        /// in which WriteTo writes nothing and CalculateSize returns 0.
        /// </summary>
        public GameTutorialConfig() {
        }

        /// <summary>
        /// Strings and ints are assigned directly because strings are immutable and ints are
        /// values; only the LongPosition fields go through Cloner.Clone.
        /// </summary>
        public GameTutorialConfig(GameTutorialConfig other):this() {
            startTutorialAfterTicks = other.startTutorialAfterTicks;
            defaultDialogIcon = other.defaultDialogIcon;
            stationaryNPCTemplateId = other.stationaryNPCTemplateId;
            stationaryNPCLevel = other.stationaryNPCLevel;
            stionaryNPCBahaviourId = other.stionaryNPCBahaviourId;
            // A null source position is left as null here, since the new instance starts with all
            // positions null; no empty LongPosition is created.
            if (other.collideLocation != null) {
                collideLocation = Cloner.Clone(other.collideLocation);
            }
            if (other.autoKillNpcPosition != null) {
                autoKillNpcPosition = Cloner.Clone(other.autoKillNpcPosition);
            }
            if (other.autoKillNpc2Position != null) {
                autoKillNpc2Position = Cloner.Clone(other.autoKillNpc2Position);
            }
            locationMarkerId = other.locationMarkerId;
            if (other.locationMarker1 != null) {
                locationMarker1 = Cloner.Clone(other.locationMarker1);
            }
            if (other.locationMarker2 != null) {
                locationMarker2 = Cloner.Clone(other.locationMarker2);
            }
            if (other.dashToLocation != null) {
                dashToLocation = Cloner.Clone(other.dashToLocation);
            }
            obstacleRow1YPos = other.obstacleRow1YPos;
            obstacleRow2YPos = other.obstacleRow2YPos;
            heroItemId = other.heroItemId;
            if (other.heroPosition != null) {
                heroPosition = Cloner.Clone(other.heroPosition);
            }
            collectHeroDialogIcon = other.collectHeroDialogIcon;
            minionNPCTemplateId1 = other.minionNPCTemplateId1;
            minionNPCTemplateId2 = other.minionNPCTemplateId2;
            npcBehaviourId = other.npcBehaviourId;
            bossNPCTemplateId = other.bossNPCTemplateId;
            bossNPCDialogIcon = other.bossNPCDialogIcon;
        }

        /// <summary>
        /// Same result as CloneMessage but typed, for callers that use the IDeepCloneable
        /// interface.
        /// </summary>
        public GameTutorialConfig Clone() {
            return new GameTutorialConfig(this); 
        }

        /// <summary>
        /// Returns object for callers that hold only the untyped message interface; both methods
        /// share the copy constructor, so a field added there reaches both.
        /// </summary>
        public object CloneMessage() {
            return new GameTutorialConfig(this); 
        }        

        /// <summary>
        /// A null argument or one of another type becomes null through the as cast, and the typed
        /// overload then returns false.
        /// </summary>
        public override bool Equals(object other) {
            return Equals(other as GameTutorialConfig);
        }
        
        /// <summary>
        /// Compares every field, including the nested positions through Comparator. Any field
        /// added to the class must also be added here, in GetHashCode, WriteTo, CalculateSize,
        /// ReadFrom, MergeFrom and the copy constructor.
        /// </summary>
        public  bool Equals(GameTutorialConfig other) {
            if (ReferenceEquals(other, null)) {
                return false;
            }
            // Same-instance shortcut; it also spares walking the nested positions when an object
            // is compared with itself.
            if (ReferenceEquals(other, this)) {
                return true;
            }
            // Ints are compared with != directly, while strings and positions go through
            // Comparator.Equals; the first difference ends the walk.
            if (startTutorialAfterTicks != other.startTutorialAfterTicks) return false;
            if (!Comparator.Equals(defaultDialogIcon, other.defaultDialogIcon)) return false;
            if (!Comparator.Equals(stationaryNPCTemplateId, other.stationaryNPCTemplateId)) return false;
            if (stationaryNPCLevel != other.stationaryNPCLevel) return false;
            if (!Comparator.Equals(stionaryNPCBahaviourId, other.stionaryNPCBahaviourId)) return false;
            if (!Comparator.Equals(collideLocation, other.collideLocation)) return false;
            if (!Comparator.Equals(autoKillNpcPosition, other.autoKillNpcPosition)) return false;
            if (!Comparator.Equals(autoKillNpc2Position, other.autoKillNpc2Position)) return false;
            if (!Comparator.Equals(locationMarkerId, other.locationMarkerId)) return false;
            if (!Comparator.Equals(locationMarker1, other.locationMarker1)) return false;
            if (!Comparator.Equals(locationMarker2, other.locationMarker2)) return false;
            if (!Comparator.Equals(dashToLocation, other.dashToLocation)) return false;
            if (obstacleRow1YPos != other.obstacleRow1YPos) return false;
            if (obstacleRow2YPos != other.obstacleRow2YPos) return false;
            if (!Comparator.Equals(heroItemId, other.heroItemId)) return false;
            if (!Comparator.Equals(heroPosition, other.heroPosition)) return false;
            if (!Comparator.Equals(collectHeroDialogIcon, other.collectHeroDialogIcon)) return false;
            if (!Comparator.Equals(minionNPCTemplateId1, other.minionNPCTemplateId1)) return false;
            if (!Comparator.Equals(minionNPCTemplateId2, other.minionNPCTemplateId2)) return false;
            if (!Comparator.Equals(npcBehaviourId, other.npcBehaviourId)) return false;
            if (!Comparator.Equals(bossNPCTemplateId, other.bossNPCTemplateId)) return false;
            if (!Comparator.Equals(bossNPCDialogIcon, other.bossNPCDialogIcon)) return false;
            return true;
        }

        /// <summary>
        /// Starts at 1 and XORs in the hash of each field that differs from its default, so the
        /// result does not depend on field order.
        /// </summary>
        public override int GetHashCode() {
            int hash = 1;
            if (startTutorialAfterTicks != 0) hash ^= startTutorialAfterTicks.GetHashCode();
            // Null and empty strings are both skipped here, so they add nothing to the hash. XOR
            // also cancels equal terms: if minionNPCTemplateId1 and minionNPCTemplateId2 hold the
            // same non-empty string, their two hashes remove each other.
            if (defaultDialogIcon != null && defaultDialogIcon.Length != 0) hash ^= defaultDialogIcon.GetHashCode();
            if (stationaryNPCTemplateId != null && stationaryNPCTemplateId.Length != 0) hash ^= stationaryNPCTemplateId.GetHashCode();
            if (stationaryNPCLevel != 0) hash ^= stationaryNPCLevel.GetHashCode();
            if (stionaryNPCBahaviourId != null && stionaryNPCBahaviourId.Length != 0) hash ^= stionaryNPCBahaviourId.GetHashCode();
            // Positions contribute only when non-null, using LongPosition's own GetHashCode.
            if (collideLocation != null) hash ^= collideLocation.GetHashCode();
            if (autoKillNpcPosition != null) hash ^= autoKillNpcPosition.GetHashCode();
            if (autoKillNpc2Position != null) hash ^= autoKillNpc2Position.GetHashCode();
            if (locationMarkerId != null && locationMarkerId.Length != 0) hash ^= locationMarkerId.GetHashCode();
            if (locationMarker1 != null) hash ^= locationMarker1.GetHashCode();
            if (locationMarker2 != null) hash ^= locationMarker2.GetHashCode();
            if (dashToLocation != null) hash ^= dashToLocation.GetHashCode();
            if (obstacleRow1YPos != 0) hash ^= obstacleRow1YPos.GetHashCode();
            if (obstacleRow2YPos != 0) hash ^= obstacleRow2YPos.GetHashCode();
            if (heroItemId != null && heroItemId.Length != 0) hash ^= heroItemId.GetHashCode();
            if (heroPosition != null) hash ^= heroPosition.GetHashCode();
            if (collectHeroDialogIcon != null && collectHeroDialogIcon.Length != 0) hash ^= collectHeroDialogIcon.GetHashCode();
            if (minionNPCTemplateId1 != null && minionNPCTemplateId1.Length != 0) hash ^= minionNPCTemplateId1.GetHashCode();
            if (minionNPCTemplateId2 != null && minionNPCTemplateId2.Length != 0) hash ^= minionNPCTemplateId2.GetHashCode();
            if (npcBehaviourId != null && npcBehaviourId.Length != 0) hash ^= npcBehaviourId.GetHashCode();
            if (bossNPCTemplateId != null && bossNPCTemplateId.Length != 0) hash ^= bossNPCTemplateId.GetHashCode();
            if (bossNPCDialogIcon != null && bossNPCDialogIcon.Length != 0) hash ^= bossNPCDialogIcon.GetHashCode();
            return hash;
        }

        /// <summary>
        /// Writes the fields in ascending field-number order, each as a tag (field number plus wire
        /// type) followed by its value. The skip conditions here must match CalculateSize one for
        /// one.
        /// </summary>
        public void WriteTo(CodedOutputStream output) {
            if (startTutorialAfterTicks != 0) {
                output.WriteTag(1, WireFormat.WireType.Varint);
                output.WriteInt32(startTutorialAfterTicks);
            }
            // Strings are skipped only when null. An empty string is still written, as a tag
            // followed by a zero length, so null and empty are not the same on the wire.
            if (defaultDialogIcon != null) {
                output.WriteTag(2, WireFormat.WireType.LengthDelimited);
                output.WriteString(defaultDialogIcon);
            }
            if (stationaryNPCTemplateId != null) {
                output.WriteTag(3, WireFormat.WireType.LengthDelimited);
                output.WriteString(stationaryNPCTemplateId);
            }
            if (stationaryNPCLevel != 0) {
                output.WriteTag(4, WireFormat.WireType.Varint);
                output.WriteInt32(stationaryNPCLevel);
            }
            if (stionaryNPCBahaviourId != null) {
                output.WriteTag(5, WireFormat.WireType.LengthDelimited);
                output.WriteString(stionaryNPCBahaviourId);
            }
            // Nested positions go out as length-delimited messages, so the reader learns each
            // position's byte length before its content.
            if (collideLocation != null) {
                output.WriteTag(6, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(collideLocation);
            }
            if (autoKillNpcPosition != null) {
                output.WriteTag(7, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(autoKillNpcPosition);
            }
            if (autoKillNpc2Position != null) {
                output.WriteTag(8, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(autoKillNpc2Position);
            }
            if (locationMarkerId != null) {
                output.WriteTag(11, WireFormat.WireType.LengthDelimited);
                output.WriteString(locationMarkerId);
            }
            if (locationMarker1 != null) {
                output.WriteTag(12, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(locationMarker1);
            }
            if (locationMarker2 != null) {
                output.WriteTag(13, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(locationMarker2);
            }
            if (dashToLocation != null) {
                output.WriteTag(14, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(dashToLocation);
            }
            // Zero rows are omitted like the other ints; ReadFrom then leaves the field untouched,
            // which on a fresh instance means 0.
            if (obstacleRow1YPos != 0) {
                output.WriteTag(15, WireFormat.WireType.Varint);
                output.WriteInt32(obstacleRow1YPos);
            }
            if (obstacleRow2YPos != 0) {
                output.WriteTag(16, WireFormat.WireType.Varint);
                output.WriteInt32(obstacleRow2YPos);
            }
            // First two-byte tag of the string kind: 31 shifted left by 3, plus wire type 2, gives
            // 250.
            if (heroItemId != null) {
                output.WriteTag(31, WireFormat.WireType.LengthDelimited);
                output.WriteString(heroItemId);
            }
            if (heroPosition != null) {
                output.WriteTag(32, WireFormat.WireType.LengthDelimited);
                output.WriteMessage(heroPosition);
            }
            if (collectHeroDialogIcon != null) {
                output.WriteTag(33, WireFormat.WireType.LengthDelimited);
                output.WriteString(collectHeroDialogIcon);
            }
            if (minionNPCTemplateId1 != null) {
                output.WriteTag(60, WireFormat.WireType.LengthDelimited);
                output.WriteString(minionNPCTemplateId1);
            }
            if (minionNPCTemplateId2 != null) {
                output.WriteTag(61, WireFormat.WireType.LengthDelimited);
                output.WriteString(minionNPCTemplateId2);
            }
            if (npcBehaviourId != null) {
                output.WriteTag(63, WireFormat.WireType.LengthDelimited);
                output.WriteString(npcBehaviourId);
            }
            if (bossNPCTemplateId != null) {
                output.WriteTag(66, WireFormat.WireType.LengthDelimited);
                output.WriteString(bossNPCTemplateId);
            }
            if (bossNPCDialogIcon != null) {
                output.WriteTag(70, WireFormat.WireType.LengthDelimited);
                output.WriteString(bossNPCDialogIcon);
            }
        }

        /// <summary>
        /// Counts the bytes WriteTo would emit, using the same null and zero checks. In protobuf an
        /// embedded message is preceded by its byte length, so where this size serves as that
        /// prefix, any mismatch with WriteTo misaligns the reader for the rest of the enclosing
        /// message.
        /// </summary>
        public int CalculateSize() {
            int size = 0;
            if (startTutorialAfterTicks != 0) {
                // The 1 is the tag byte. The value is a varint: 300 takes two bytes, and under the
                // protobuf varint rules a negative int32 takes ten.
                size += 1 + CodedOutputStream.ComputeInt32Size(startTutorialAfterTicks);
            }
            if (defaultDialogIcon != null) {
                // ComputeStringSize covers the length prefix and the UTF-8 bytes, so a 3-character
                // ASCII icon id costs 1 + 1 + 3 = 5 bytes. An empty string still costs 2.
                size += 1 + CodedOutputStream.ComputeStringSize(defaultDialogIcon);
            }
            if (stationaryNPCTemplateId != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(stationaryNPCTemplateId);
            }
            if (stationaryNPCLevel != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(stationaryNPCLevel);
            }
            if (stionaryNPCBahaviourId != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(stionaryNPCBahaviourId);
            }
            if (collideLocation != null) {
                // ComputeMessageSize covers the nested length prefix and the position's own
                // encoded size; only the tag byte is added here.
                size += 1 + CodedOutputStream.ComputeMessageSize(collideLocation);
            }
            if (autoKillNpcPosition != null) {
                size += 1 + CodedOutputStream.ComputeMessageSize(autoKillNpcPosition);
            }
            if (autoKillNpc2Position != null) {
                size += 1 + CodedOutputStream.ComputeMessageSize(autoKillNpc2Position);
            }
            if (locationMarkerId != null) {
                size += 1 + CodedOutputStream.ComputeStringSize(locationMarkerId);
            }
            if (locationMarker1 != null) {
                size += 1 + CodedOutputStream.ComputeMessageSize(locationMarker1);
            }
            if (locationMarker2 != null) {
                size += 1 + CodedOutputStream.ComputeMessageSize(locationMarker2);
            }
            if (dashToLocation != null) {
                size += 1 + CodedOutputStream.ComputeMessageSize(dashToLocation);
            }
            if (obstacleRow1YPos != 0) {
                size += 1 + CodedOutputStream.ComputeInt32Size(obstacleRow1YPos);
            }
            if (obstacleRow2YPos != 0) {
                // Two tag bytes start here, as the field numbers reach 16. Field 70 with wire type
                // 2 gives the tag value 562, which also fits in two varint bytes.
                size += 2 + CodedOutputStream.ComputeInt32Size(obstacleRow2YPos);
            }
            if (heroItemId != null) {
                size += 2 + CodedOutputStream.ComputeStringSize(heroItemId);
            }
            if (heroPosition != null) {
                size += 2 + CodedOutputStream.ComputeMessageSize(heroPosition);
            }
            if (collectHeroDialogIcon != null) {
                size += 2 + CodedOutputStream.ComputeStringSize(collectHeroDialogIcon);
            }
            if (minionNPCTemplateId1 != null) {
                size += 2 + CodedOutputStream.ComputeStringSize(minionNPCTemplateId1);
            }
            if (minionNPCTemplateId2 != null) {
                size += 2 + CodedOutputStream.ComputeStringSize(minionNPCTemplateId2);
            }
            if (npcBehaviourId != null) {
                size += 2 + CodedOutputStream.ComputeStringSize(npcBehaviourId);
            }
            if (bossNPCTemplateId != null) {
                size += 2 + CodedOutputStream.ComputeStringSize(bossNPCTemplateId);
            }
            if (bossNPCDialogIcon != null) {
                size += 2 + CodedOutputStream.ComputeStringSize(bossNPCDialogIcon);
            }
            // Zero for an instance with every field at its default, which matches WriteTo writing
            // nothing.
            return size;
        }

        /// <summary>
        /// A null argument leaves this instance unchanged. Otherwise every int and string is copied
        /// from other as is, so a 0 or null there overwrites a value held here. Positions are
        /// handled differently: only non-null ones from other take effect.
        /// </summary>
        public void MergeFrom(GameTutorialConfig other) {
            if (other == null) {
                return;
            }
            // These plain assignments run whether or not the other side was ever set; no field is
            // skipped based on its value.
            startTutorialAfterTicks = other.startTutorialAfterTicks;
            defaultDialogIcon = other.defaultDialogIcon;
            stationaryNPCTemplateId = other.stationaryNPCTemplateId;
            stationaryNPCLevel = other.stationaryNPCLevel;
            stionaryNPCBahaviourId = other.stionaryNPCBahaviourId;
            locationMarkerId = other.locationMarkerId;
            // A position missing here is first allocated empty, then filled through
            // LongPosition.MergeFrom; when other's position is null, the existing one is kept.
            if (other.collideLocation != null) {
                if (collideLocation == null) {
                    collideLocation = new LongPosition();
                }
                collideLocation.MergeFrom(other.collideLocation);
            }
            if (other.autoKillNpcPosition != null) {
                if (autoKillNpcPosition == null) {
                    autoKillNpcPosition = new LongPosition();
                }
                autoKillNpcPosition.MergeFrom(other.autoKillNpcPosition);
            }
            if (other.autoKillNpc2Position != null) {
                if (autoKillNpc2Position == null) {
                    autoKillNpc2Position = new LongPosition();
                }
                autoKillNpc2Position.MergeFrom(other.autoKillNpc2Position);
            }
            if (other.locationMarker1 != null) {
                if (locationMarker1 == null) {
                    locationMarker1 = new LongPosition();
                }
                locationMarker1.MergeFrom(other.locationMarker1);
            }
            if (other.locationMarker2 != null) {
                if (locationMarker2 == null) {
                    locationMarker2 = new LongPosition();
                }
                locationMarker2.MergeFrom(other.locationMarker2);
            }
            if (other.dashToLocation != null) {
                if (dashToLocation == null) {
                    dashToLocation = new LongPosition();
                }
                dashToLocation.MergeFrom(other.dashToLocation);
            }
            // Obstacle rows and the later strings follow the same overwrite rule as the scalars at
            // the top of the method.
            obstacleRow1YPos = other.obstacleRow1YPos;
            obstacleRow2YPos = other.obstacleRow2YPos;
            heroItemId = other.heroItemId;
            if (other.heroPosition != null) {
                if (heroPosition == null) {
                    heroPosition = new LongPosition();
                }
                heroPosition.MergeFrom(other.heroPosition);
            }
            collectHeroDialogIcon = other.collectHeroDialogIcon;
            minionNPCTemplateId1 = other.minionNPCTemplateId1;
            minionNPCTemplateId2 = other.minionNPCTemplateId2;
            npcBehaviourId = other.npcBehaviourId;
            bossNPCTemplateId = other.bossNPCTemplateId;
            bossNPCDialogIcon = other.bossNPCDialogIcon;
        }

        /// <summary>
        /// Reads tags until the input ends, overwriting each scalar or string it meets and merging
        /// nested positions into any that already exist. Calling it on a populated instance
        /// therefore keeps fields that are absent from the input.
        /// </summary>
        public void ReadFrom(CodedInputStream input) {
            uint tag;
            // The loop stops when ReadTag yields 0, which the protobuf reader returns at the end
            // of the input; the value's field number then picks the branch.
            while ((tag = input.ReadTag()) != 0) {
                switch (WireFormat.GetTagFieldNumber(tag)) {
                    // Unknown field numbers, including the gaps between the known ones, are
                    // skipped using the wire type of the tag just read. This lets data with extra
                    // fields still load.
                    default:
                        input.SkipLastField();
                        break;
                    // Only the field number is switched on, not the wire type. If a field appears
                    // twice, the later value replaces the earlier one.
                    case 1: {
                        startTutorialAfterTicks = input.ReadInt32();
                        break;
                    }
                    case 2: {
                        defaultDialogIcon = input.ReadString();
                        break;
                    }
                    case 3: {
                        stationaryNPCTemplateId = input.ReadString();
                        break;
                    }
                    case 4: {
                        stationaryNPCLevel = input.ReadInt32();
                        break;
                    }
                    case 5: {
                        stionaryNPCBahaviourId = input.ReadString();
                        break;
                    }
                    case 6: {
                        // The position is created only when absent, so ReadMessage merges into an
                        // existing object instead of replacing it. Two occurrences of field 6 in
                        // one stream therefore combine.
                        if (collideLocation == null) {
                            collideLocation = new LongPosition();
                        }
                        // ReadMessage consumes the length prefix and reads exactly that many bytes
                        // into the position.
                        input.ReadMessage(collideLocation);
                        break;
                    }
                    case 7: {
                        if (autoKillNpcPosition == null) {
                            autoKillNpcPosition = new LongPosition();
                        }
                        input.ReadMessage(autoKillNpcPosition);
                        break;
                    }
                    case 8: {
                        if (autoKillNpc2Position == null) {
                            autoKillNpc2Position = new LongPosition();
                        }
                        input.ReadMessage(autoKillNpc2Position);
                        break;
                    }
                    case 11: {
                        locationMarkerId = input.ReadString();
                        break;
                    }
                    case 12: {
                        if (locationMarker1 == null) {
                            locationMarker1 = new LongPosition();
                        }
                        input.ReadMessage(locationMarker1);
                        break;
                    }
                    case 13: {
                        if (locationMarker2 == null) {
                            locationMarker2 = new LongPosition();
                        }
                        input.ReadMessage(locationMarker2);
                        break;
                    }
                    case 14: {
                        if (dashToLocation == null) {
                            dashToLocation = new LongPosition();
                        }
                        input.ReadMessage(dashToLocation);
                        break;
                    }
                    case 15: {
                        obstacleRow1YPos = input.ReadInt32();
                        break;
                    }
                    case 16: {
                        obstacleRow2YPos = input.ReadInt32();
                        break;
                    }
                    case 31: {
                        heroItemId = input.ReadString();
                        break;
                    }
                    case 32: {
                        if (heroPosition == null) {
                            heroPosition = new LongPosition();
                        }
                        input.ReadMessage(heroPosition);
                        break;
                    }
                    case 33: {
                        collectHeroDialogIcon = input.ReadString();
                        break;
                    }
                    case 60: {
                        minionNPCTemplateId1 = input.ReadString();
                        break;
                    }
                    case 61: {
                        minionNPCTemplateId2 = input.ReadString();
                        break;
                    }
                    case 63: {
                        npcBehaviourId = input.ReadString();
                        break;
                    }
                    case 66: {
                        bossNPCTemplateId = input.ReadString();
                        break;
                    }
                    // Field 70 is the highest number this reader maps; anything above it falls to
                    // the default branch.
                    case 70: {
                        bossNPCDialogIcon = input.ReadString();
                        break;
                    }
                }
            }
        }
    }
}
