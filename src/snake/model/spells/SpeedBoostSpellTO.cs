// DO NOT EDIT!

using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.model.spells {

  #region Messages

  public abstract class SpellTO : protobuf.IPolyMessage {
    public int remainingTicks;
    public string templateId;
    public int mappedOwnerPlayerId;
    public string spellCasterHeroTemplateId;
    public int spellCasterHeroId;
    public int spellCasterSnakeId;
    public int spellTriggeredAtTick;
    public int spellLevel;
    protected abstract void UpdateSpell(BattleProcessContext context);
    protected abstract void EndSpell(BattleProcessContext context);
    public abstract bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context);
    public abstract void ReadFrom(pb::CodedInputStream input);
    public abstract void WriteSubMessageTo(pb::CodedOutputStream output);
    public abstract int CalculateSubMessageSize();
    public abstract object CloneMessage();
    public bool IsValid() {
      return remainingTicks > 0;
    }
    public virtual bool ApplySpell(BattleProcessContext context) {
      if (!this.IsValid()) {
        EndSpell(context);
        context.actionEvents.Enqueue(new HeroEndSpellEvent(templateId, mappedOwnerPlayerId));
        return false;
      }
      var spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId);
      var spellStats = context.GetBattleConfigHandler().config.GetSpellStats(templateId, spellLevel);
      if (remainingTicks == spellTemplate.GetDuration(spellStats)) {
        var casterSnake = context.LookupSnakeById(spellCasterSnakeId);
        context.actionEvents.Enqueue(new HeroCastSpellEvent(spellTemplate.id, casterSnake));
      }
      UpdateSpell(context);
      remainingTicks--;
      return true;
    }
    public virtual void InitTargetHero(HeroTO hero) {
    }
    public virtual void ResyncSpellView(BattleRepositoryFactory battleRepositoryFactory, System.Collections.Generic.Queue<ActionEvent> actionEvents) {
    }
    public static SpellTO UnknownInstance(int polyTypeNumber, byte[] data) {
      var instance = new _UnknownSpellTO();
      instance._inheritanceType = polyTypeNumber;
      instance._inheritanceBytes = data;
      return instance;
    }
    public bool SetAbstractMessageField(int fieldNumber, object value) {
      switch (fieldNumber) {
        case 1:
          this.remainingTicks = (int) value;
          return true;
        case 2:
          this.templateId = (string) value;
          return true;
        case 3:
          this.mappedOwnerPlayerId = (int) value;
          return true;
        case 5:
          this.spellCasterHeroTemplateId = (string) value;
          return true;
        case 6:
          this.spellCasterHeroId = (int) value;
          return true;
        case 7:
          this.spellCasterSnakeId = (int) value;
          return true;
        case 8:
          this.spellTriggeredAtTick = (int) value;
          return true;
        case 9:
          this.spellLevel = (int) value;
          return true;
      }
      return false;
    }
    public void WriteTo(pb::CodedOutputStream output) {
      WriteAbstractMessageTo(output);
      WriteSubMessageTo(output);
    }
    public void WriteAbstractMessageTo(pb::CodedOutputStream output) {
      if (remainingTicks != 0) {
        output.WriteRawTag(8);
        output.WriteInt32(remainingTicks);
      }
      if (templateId != null) {
        output.WriteRawTag(18);
        output.WriteString(templateId);
      }
      if (mappedOwnerPlayerId != 0) {
        output.WriteRawTag(24);
        output.WriteInt32(mappedOwnerPlayerId);
      }
      if (spellCasterHeroTemplateId != null) {
        output.WriteRawTag(42);
        output.WriteString(spellCasterHeroTemplateId);
      }
      if (spellCasterHeroId != 0) {
        output.WriteRawTag(48);
        output.WriteInt32(spellCasterHeroId);
      }
      if (spellCasterSnakeId != 0) {
        output.WriteRawTag(56);
        output.WriteInt32(spellCasterSnakeId);
      }
      if (spellTriggeredAtTick != 0) {
        output.WriteRawTag(64);
        output.WriteInt32(spellTriggeredAtTick);
      }
      if (spellLevel != 0) {
        output.WriteRawTag(72);
        output.WriteInt32(spellLevel);
      }
    }
    public int CalculateSize() {
      return CalculateAbstractMessageSize() + CalculateSubMessageSize();
    }
    public int CalculateAbstractMessageSize() {
      int size = 0;
      if (remainingTicks != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(remainingTicks);
      }
      if (templateId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(templateId);
      }
      if (mappedOwnerPlayerId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(mappedOwnerPlayerId);
      }
      if (spellCasterHeroTemplateId != null) {
        size += 1 + pb::CodedOutputStream.ComputeStringSize(spellCasterHeroTemplateId);
      }
      if (spellCasterHeroId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(spellCasterHeroId);
      }
      if (spellCasterSnakeId != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(spellCasterSnakeId);
      }
      if (spellTriggeredAtTick != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(spellTriggeredAtTick);
      }
      if (spellLevel != 0) {
        size += 1 + pb::CodedOutputStream.ComputeInt32Size(spellLevel);
      }
      return size;
    }
    public int GetInheritanceType() {
      if ((this as _UnknownSpellTO) != null) { return (this as _UnknownSpellTO)._inheritanceType; }
      var poly = protobuf.PolymorphismRegistry.GetInstance().GetPolymorphism(this.GetType());
      return poly.id.typeNumber;
    }
    public virtual int CalculateTotalPolySize() {
      int totalSize = 0;
      var polyTypeNumber = GetInheritanceType();
      totalSize += pb::CodedOutputStream.ComputeTagSize(999999) + pb::CodedOutputStream.ComputeInt32Size(polyTypeNumber);
      totalSize += pb::CodedOutputStream.ComputeTagSize(999998);
      var messageSize = CalculateSubMessageSize();
      totalSize += pb::CodedOutputStream.ComputeInt32Size(messageSize) + messageSize;
      totalSize += CalculateAbstractMessageSize();
      return totalSize;
    }
  }

  public class SpeedBoostSpellTO : SpellTO, pb::IMessage<SpeedBoostSpellTO>, pb::IDeepCloneable<SpeedBoostSpellTO> {
      public static protobuf.FieldMeta<int> statsBoostedHeroIdsMeta = new protobuf.FieldMeta<int>(false, 102, pb::WireFormat.WireType.Varint, new protobuf.Int32MessageCodec());
    public SpeedBoostSpellTO() {
      statsBoostedHeroIds = new scg::List<int>();
    }

    public SpeedBoostSpellTO(SpeedBoostSpellTO other) : this() {
      remainingTicks = other.remainingTicks;
      templateId = other.templateId;
      mappedOwnerPlayerId = other.mappedOwnerPlayerId;
      spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
      spellCasterHeroId = other.spellCasterHeroId;
      spellCasterSnakeId = other.spellCasterSnakeId;
      spellTriggeredAtTick = other.spellTriggeredAtTick;
      spellLevel = other.spellLevel;
      statsBoostedHeroIds = protobuf.Cloner.CloneImmutables<int>(other.statsBoostedHeroIds);
    }
    
    public scg::List<int> statsBoostedHeroIds;

    public SpeedBoostSpellTO Clone() {
      return new SpeedBoostSpellTO(this);
    }
    public override object CloneMessage() {
      return new SpeedBoostSpellTO(this);
    }
    protected override void UpdateSpell(BattleProcessContext context) {
      var spellTemplate = context.repositoryFactory.battleConfigHandler.config.GetSpellTemplate(templateId) as snake.gameconfig.spells.SpeedBoostSpellTemplate;

      if (spellTemplate == null) {
        return;
      }
      var spellStats = context.repositoryFactory.battleConfigHandler.config.GetSpellStats(templateId, spellLevel) as snake.gameconfig.spells.SpeedBoostSpellStats;
      if (spellStats == null) {
        return;
      }

      if (remainingTicks == spellTemplate.GetDuration(spellStats)) {
        BoostAttackRate(context, spellTemplate, spellStats);
      }
    }

    private void BoostAttackRate(BattleProcessContext context, snake.gameconfig.spells.SpeedBoostSpellTemplate spellTemplate, snake.gameconfig.spells.SpeedBoostSpellStats stats) {
      HeroService heroService = context.repositoryFactory.heroService;
      SnakeTO spellCaster = context.LookupSnakeById(spellCasterSnakeId);
      if (spellCaster.heroes.Count == 0) { return; }
       
      HeroTO spellCasterHero = context.LookupHeroById(spellCasterHeroId);
      if (spellCasterHero == null) { return; }
      for (int i = 0; i < spellCaster.heroes.Count; i++) {
        var hero = spellCaster.heroes[i];
        statsBoostedHeroIds.Add(hero.heroId);
        var cooldownTicks = hero.stats.attackCooldownTicks;
        var increasing = cooldownTicks * stats.reducedAutoAttackCooldownPercentage / 100;
        heroService.SetAttackCooldownBuff(hero, -increasing);          

        context.actionEvents.Enqueue(new HeroPlayCoolDownAnimaitonEvent(hero.heroId));
      } 


      foreach (var unit in spellCaster.heroes) {
        context.actionEvents.Enqueue(new VFXPlayEvent(spellTemplate.spellVFX, unit.position, null, spellTemplate.spellVFXDurationMS, unit.heroId, false));
      }
      context.actionEvents.Enqueue(new HeroPlayCoolDownAnimaitonEvent(spellCasterHeroId));
    }

    protected override void EndSpell(BattleProcessContext context) {
      HeroService heroService = context.repositoryFactory.heroService;
      SnakeTO spellCaster = context.LookupSnakeById(spellCasterSnakeId);
      if (spellCaster.heroes.Count == 0) { return; }

      for(int i = 0; i < spellCaster.heroes.Count; i++) {
        DebufHero(heroService, spellCaster.heroes[i]);
        context.actionEvents.Enqueue(new HeroStopCoolDownAnimaitonEvent(spellCaster.heroes[i].heroId));
      }
      for (int i= 0; i < spellCaster.inactiveHeroes.Count; i++) {
        DebufHero(heroService, spellCaster.inactiveHeroes[i]);
        context.actionEvents.Enqueue(new HeroStopCoolDownAnimaitonEvent(spellCaster.inactiveHeroes[i].heroId));
      }
      context.actionEvents.Enqueue(new HeroStopCoolDownAnimaitonEvent(spellCasterHeroId));
    }

    void DebufHero(HeroService heroService, HeroTO heroTO) {
      if (statsBoostedHeroIds.Contains(heroTO.heroId)) {
        heroService.SetAttackCooldownBuff(heroTO, 0);
      }      
    }

    public override bool ShouldRemoveSpellOnOwnerKilled(BattleProcessContext context) {
      return false;
    }

    public override bool Equals(object other) {
      return Equals(other as SpeedBoostSpellTO);
    }

    public bool Equals(SpeedBoostSpellTO other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      if (remainingTicks != other.remainingTicks) return false;
      if (!protobuf.Comparator.Equals(templateId, other.templateId)) return false;
      if (mappedOwnerPlayerId != other.mappedOwnerPlayerId) return false;
      if (!protobuf.Comparator.Equals(spellCasterHeroTemplateId, other.spellCasterHeroTemplateId)) return false;
      if (spellCasterHeroId != other.spellCasterHeroId) return false;
      if (spellCasterSnakeId != other.spellCasterSnakeId) return false;
      if (spellTriggeredAtTick != other.spellTriggeredAtTick) return false;
      if (spellLevel != other.spellLevel) return false;
      if (!protobuf.Comparator.Equals(statsBoostedHeroIds, other.statsBoostedHeroIds)) return false;
      return true;
    }

    public override int GetHashCode() {
      int hash = 1;
      if (remainingTicks != 0) hash ^= remainingTicks.GetHashCode();
      if (templateId != null && templateId.Length != 0) hash ^= templateId.GetHashCode();
      if (mappedOwnerPlayerId != 0) hash ^= mappedOwnerPlayerId.GetHashCode();
      if (spellCasterHeroTemplateId != null && spellCasterHeroTemplateId.Length != 0) hash ^= spellCasterHeroTemplateId.GetHashCode();
      if (spellCasterHeroId != 0) hash ^= spellCasterHeroId.GetHashCode();
      if (spellCasterSnakeId != 0) hash ^= spellCasterSnakeId.GetHashCode();
      if (spellTriggeredAtTick != 0) hash ^= spellTriggeredAtTick.GetHashCode();
      if (spellLevel != 0) hash ^= spellLevel.GetHashCode();
      hash ^= statsBoostedHeroIds.GetHashCode();
      return hash;
    }

    public override void WriteSubMessageTo(pb::CodedOutputStream output) {
      protobuf.FieldCodec.WriteTo(output, statsBoostedHeroIdsMeta, statsBoostedHeroIds);
    }

    public override int CalculateSubMessageSize() {
      int size = 0;
      size += protobuf.FieldCodec.CalculateSize(statsBoostedHeroIdsMeta, statsBoostedHeroIds);
      return size;
    }

    public void MergeFrom(SpeedBoostSpellTO other) {
      if (other == null) {
        return;
      }
      remainingTicks = other.remainingTicks;
      templateId = other.templateId;
      mappedOwnerPlayerId = other.mappedOwnerPlayerId;
      spellCasterHeroTemplateId = other.spellCasterHeroTemplateId;
      spellCasterHeroId = other.spellCasterHeroId;
      spellCasterSnakeId = other.spellCasterSnakeId;
      spellTriggeredAtTick = other.spellTriggeredAtTick;
      spellLevel = other.spellLevel;
      statsBoostedHeroIds.AddRange(other.statsBoostedHeroIds);
    }

    public override void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      while ((tag = input.ReadTag()) != 0) {
      switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          default:
          input.SkipLastField();
          break;
          case 1: {
            remainingTicks = input.ReadInt32();
            break;
          }
          case 2: {
            templateId = input.ReadString();
            break;
          }
          case 3: {
            mappedOwnerPlayerId = input.ReadInt32();
            break;
          }
          case 5: {
            spellCasterHeroTemplateId = input.ReadString();
            break;
          }
          case 6: {
            spellCasterHeroId = input.ReadInt32();
            break;
          }
          case 7: {
            spellCasterSnakeId = input.ReadInt32();
            break;
          }
          case 8: {
            spellTriggeredAtTick = input.ReadInt32();
            break;
          }
          case 9: {
            spellLevel = input.ReadInt32();
            break;
          }
          case 102: {
            protobuf.FieldCodec.ReadInto(input, statsBoostedHeroIdsMeta, (v) => {statsBoostedHeroIds.Add(v);});
            break;
          }
        }
      }
      
    }
  }
  #endregion
}
