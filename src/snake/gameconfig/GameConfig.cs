/*
 * Holds the game's whole configuration as one protobuf message: an optional RootConfig plus many
 * template dictionaries, each keyed by a field of its own values, and lookup helpers that resolve
 * templates by id. ReadFrom decodes each repeated entry through a static FieldMeta codec and adds
 * it to its dictionary under the item's own key field. WriteTo and CalculateSize walk the same
 * metas over the dictionary values, so keys are never written separately from the items. The
 * Get/Set ItemKey pairs and the Refresh methods keep dictionary keys in step with those key fields
 * after edits. Two caches, the sorted world node list and the skin-to-hero lookup, are built on
 * first request and never rebuilt, so read them only after loading or merging has finished.
 */
#pragma warning disable 1591, 0612
#region Designer generated code

using System.Collections.Generic;
using pb = global::Google.Protobuf;
using pbc = global::Google.Protobuf.Collections;
using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace snake.gameconfig {

  /// <summary>
  /// Each collection is a plain Dictionary whose key repeats a field of the stored value.
  /// Serialization treats each dictionary as a repeated message field, so the key field inside each
  /// value is the only copy of the key on the wire.
  /// </summary>
  public class GameConfig : pb::IMessage<GameConfig> {
    /// <summary>
    /// Field initializers give every dictionary an empty instance, so lookups never need to
    /// null-check the dictionaries themselves; root stays null until it is assigned, read or
    /// merged.
    /// </summary>
    public GameConfig() {
    }

    /// <summary>
    /// Builds a copy by replacing each field with the result of protobuf.Cloner for the source's
    /// value; root is cloned only when present, so a source without root yields a copy without
    /// root. The nodes and skinLookupCache caches are not copied, so the new instance rebuilds them
    /// on its first request.
    /// </summary>
    public GameConfig(GameConfig other) : this() {
      if (other.root != null) {
        root = protobuf.Cloner.Clone<RootConfig>(other.root);
      }
      maps = protobuf.Cloner.Clone<string, MapTemplate>(other.maps);
      heroes = protobuf.Cloner.Clone<string, HeroTemplate>(other.heroes);
      npcs = protobuf.Cloner.Clone<string, HeroTemplate>(other.npcs);
      definedBehaviours = protobuf.Cloner.Clone<string, PredefinedBehaviourTemplate>(other.definedBehaviours);
      worldNodes = protobuf.Cloner.Clone<string, WorldMapNode>(other.worldNodes);
      spells = protobuf.Cloner.Clone<string, snake.gameconfig.spells.SpellTemplate>(other.spells);
      projectiles = protobuf.Cloner.Clone<string, ProjectileTemplate>(other.projectiles);
      heroLevels = protobuf.Cloner.Clone<string, HeroLevelTemplate>(other.heroLevels);
      npcLevels = protobuf.Cloner.Clone<string, HeroLevelTemplate>(other.npcLevels);
      playerLevels = protobuf.Cloner.Clone<int, PlayerLevelTemplate>(other.playerLevels);
      availableGatchas = protobuf.Cloner.Clone<string, GatchaTemplate>(other.availableGatchas);
      skins = protobuf.Cloner.Clone<string, SkinTemplate>(other.skins);
      items = protobuf.Cloner.Clone<string, snake.gameconfig.items.ItemTemplate>(other.items);
      tiles = protobuf.Cloner.Clone<string, snake.gameconfig.tiles.TileTemplate>(other.tiles);
      spellLevels = protobuf.Cloner.Clone<string, snake.gameconfig.spells.SpellStats>(other.spellLevels);
      currencies = protobuf.Cloner.Clone<string, CurrencyTemplate>(other.currencies);
      products = protobuf.Cloner.Clone<string, snake.gameconfig.iap.IAPProduct>(other.products);
      playerIcons = protobuf.Cloner.Clone<string, IconTemplate>(other.playerIcons);
      mapLevels = protobuf.Cloner.Clone<string, MapLevelTemplate>(other.mapLevels);
      heroRankLevelUpMatrix = protobuf.Cloner.Clone<string, RankLevelUpMatrix>(other.heroRankLevelUpMatrix);
      spellLevelUpMatrix = protobuf.Cloner.Clone<string, RankLevelUpMatrix>(other.spellLevelUpMatrix);
      allianceIcons = protobuf.Cloner.Clone<string, IconTemplate>(other.allianceIcons);
      autoAttackSpells = protobuf.Cloner.Clone<string, snake.gameconfig.spells.SpellTemplate>(other.autoAttackSpells);
      obstacles = protobuf.Cloner.Clone<string, ObstacleTemplate>(other.obstacles);
      heroStatsOverwriteMatrix = protobuf.Cloner.Clone<string, HeroLevelMatrix>(other.heroStatsOverwriteMatrix);
      currencyBoost = protobuf.Cloner.Clone<string, CurrencyBoostTemplate>(other.currencyBoost);
      quests = protobuf.Cloner.Clone<string, snake.gameconfig.quests.QuestTemplate>(other.quests);
      shopCurrencyItems = protobuf.Cloner.Clone<string, ShopCurrencyItem>(other.shopCurrencyItems);
      battleSlots = protobuf.Cloner.Clone<string, BattleSlotTemplate>(other.battleSlots);
      bundles = protobuf.Cloner.Clone<string, snake.gameconfig.iap.BundleProduct>(other.bundles);
      leagues = protobuf.Cloner.Clone<string, snake.gameconfig.leagues.LeagueTemplate>(other.leagues);
    }

    /// <summary>
    /// Each static meta pairs a wire field number with a codec; here it is field 1,
    /// length-delimited, with a factory that creates a fresh MapTemplate for each decoded entry.
    /// WriteTo, CalculateSize and ReadFrom all go through these metas, so changing a number changes
    /// the wire format in both directions and breaks data already encoded with the old number.
    /// </summary>
    public static protobuf.FieldMeta<MapTemplate> mapsMeta = new protobuf.FieldMeta<MapTemplate>(false, 1, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<MapTemplate>(new protobuf.MessageClassCodec<MapTemplate>.Factory(() => {
      return new MapTemplate();
    })));

    /// <summary>
    /// Keyed by MapTemplate.id. ReadFrom inserts with Add, so a repeated id in the input throws
    /// ArgumentException instead of overwriting the earlier entry.
    /// </summary>
    public scg::Dictionary<string, MapTemplate> maps = new scg::Dictionary<string, MapTemplate>();

    public static protobuf.FieldMeta<HeroTemplate> heroesMeta = new protobuf.FieldMeta<HeroTemplate>(false, 2, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<HeroTemplate>(new protobuf.MessageClassCodec<HeroTemplate>.Factory(() => {
      return new HeroTemplate();
    })));

    /// <summary>
    /// Keyed by HeroTemplate.id. HeroById and IsHero search this dictionary, and
    /// GetSkinLookupDictionary reads its skinIds; npcs is not included in that lookup.
    /// </summary>
    public scg::Dictionary<string, HeroTemplate> heroes = new scg::Dictionary<string, HeroTemplate>();

    /// <summary>
    /// Uses the same HeroTemplate type and factory as heroes but wire field 3, so heroes and NPCs
    /// stay in separate dictionaries even though they share a shape.
    /// </summary>
    public static protobuf.FieldMeta<HeroTemplate> npcsMeta = new protobuf.FieldMeta<HeroTemplate>(false, 3, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<HeroTemplate>(new protobuf.MessageClassCodec<HeroTemplate>.Factory(() => {
      return new HeroTemplate();
    })));

    /// <summary>
    /// Searched by HeroById only after heroes, so an id present in both resolves to the hero entry.
    /// </summary>
    public scg::Dictionary<string, HeroTemplate> npcs = new scg::Dictionary<string, HeroTemplate>();

    public static protobuf.FieldMeta<PredefinedBehaviourTemplate> definedBehavioursMeta = new protobuf.FieldMeta<PredefinedBehaviourTemplate>(false, 6, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<PredefinedBehaviourTemplate>(new protobuf.MessageClassCodec<PredefinedBehaviourTemplate>.Factory(() => {
      return new PredefinedBehaviourTemplate();
    })));

    /// <summary>
    /// Keyed by behaviourId, not id; a miss in GetPredefinedBehaviourTemplate logs a warning
    /// instead of failing silently.
    /// </summary>
    public scg::Dictionary<string, PredefinedBehaviourTemplate> definedBehaviours = new scg::Dictionary<string, PredefinedBehaviourTemplate>();

    public static protobuf.FieldMeta<WorldMapNode> worldNodesMeta = new protobuf.FieldMeta<WorldMapNode>(false, 7, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<WorldMapNode>(new protobuf.MessageClassCodec<WorldMapNode>.Factory(() => {
      return new WorldMapNode();
    })));

    /// <summary>
    /// Keyed by WorldMapNode.id. GetSortedWorldNodes copies these values into a cached list the
    /// first time it is called, so edits made after that call do not reach the list.
    /// </summary>
    public scg::Dictionary<string, WorldMapNode> worldNodes = new scg::Dictionary<string, WorldMapNode>();

    /// <summary>
    /// Spells use PolyMessageClassCodec with SpellTemplateFieldReader.instance instead of a
    /// factory, so the reader, not a fixed constructor, produces each decoded SpellTemplate.
    /// </summary>
    public static protobuf.FieldMeta<snake.gameconfig.spells.SpellTemplate> spellsMeta = new protobuf.FieldMeta<snake.gameconfig.spells.SpellTemplate>(false, 9, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<snake.gameconfig.spells.SpellTemplate>(snake.gameconfig.spells.SpellTemplateFieldReader.instance));

    /// <summary>
    /// Searched by GetSpellTemplate before autoAttackSpells, so an id present in both returns this
    /// entry.
    /// </summary>
    public scg::Dictionary<string, snake.gameconfig.spells.SpellTemplate> spells = new scg::Dictionary<string, snake.gameconfig.spells.SpellTemplate>();

    public static protobuf.FieldMeta<ProjectileTemplate> projectilesMeta = new protobuf.FieldMeta<ProjectileTemplate>(false, 10, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<ProjectileTemplate>(new protobuf.MessageClassCodec<ProjectileTemplate>.Factory(() => {
      return new ProjectileTemplate();
    })));

    public scg::Dictionary<string, ProjectileTemplate> projectiles = new scg::Dictionary<string, ProjectileTemplate>();

    public static protobuf.FieldMeta<HeroLevelTemplate> heroLevelsMeta = new protobuf.FieldMeta<HeroLevelTemplate>(false, 13, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<HeroLevelTemplate>(new protobuf.MessageClassCodec<HeroLevelTemplate>.Factory(() => {
      return new HeroLevelTemplate();
    })));

    /// <summary>
    /// Keyed by heroLevelId. GetHeroLevelTemplate looks entries up with a key built as hero
    /// template id, a hyphen and the level, so stored heroLevelId values must follow that same form
    /// to be found.
    /// </summary>
    public scg::Dictionary<string, HeroLevelTemplate> heroLevels = new scg::Dictionary<string, HeroLevelTemplate>();

    public static protobuf.FieldMeta<HeroLevelTemplate> npcLevelsMeta = new protobuf.FieldMeta<HeroLevelTemplate>(false, 14, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<HeroLevelTemplate>(new protobuf.MessageClassCodec<HeroLevelTemplate>.Factory(() => {
      return new HeroLevelTemplate();
    })));

    /// <summary>
    /// Second fallback of GetHeroLevelTemplate, with the same key form as heroLevels; it is
    /// searched only after a miss in heroLevels.
    /// </summary>
    public scg::Dictionary<string, HeroLevelTemplate> npcLevels = new scg::Dictionary<string, HeroLevelTemplate>();

    public static protobuf.FieldMeta<PlayerLevelTemplate> playerLevelsMeta = new protobuf.FieldMeta<PlayerLevelTemplate>(false, 15, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<PlayerLevelTemplate>(new protobuf.MessageClassCodec<PlayerLevelTemplate>.Factory(() => {
      return new PlayerLevelTemplate();
    })));

    /// <summary>
    /// The only collection with an int key: playerLevel. Zero and negative levels are ordinary keys
    /// here, and no null-key case exists.
    /// </summary>
    public scg::Dictionary<int, PlayerLevelTemplate> playerLevels = new scg::Dictionary<int, PlayerLevelTemplate>();

    public static protobuf.FieldMeta<GatchaTemplate> availableGatchasMeta = new protobuf.FieldMeta<GatchaTemplate>(false, 16, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<GatchaTemplate>(new protobuf.MessageClassCodec<GatchaTemplate>.Factory(() => {
      return new GatchaTemplate();
    })));

    /// <summary>
    /// Keyed by gatchaId. GatchaById uses ContainsKey, so a null id throws ArgumentNullException.
    /// </summary>
    public scg::Dictionary<string, GatchaTemplate> availableGatchas = new scg::Dictionary<string, GatchaTemplate>();

    public static protobuf.FieldMeta<SkinTemplate> skinsMeta = new protobuf.FieldMeta<SkinTemplate>(false, 17, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<SkinTemplate>(new protobuf.MessageClassCodec<SkinTemplate>.Factory(() => {
      return new SkinTemplate();
    })));

    public scg::Dictionary<string, SkinTemplate> skins = new scg::Dictionary<string, SkinTemplate>();

    /// <summary>
    /// Items also decode through a field reader, ItemTemplateFieldReader.instance, in place of a
    /// factory.
    /// </summary>
    public static protobuf.FieldMeta<snake.gameconfig.items.ItemTemplate> itemsMeta = new protobuf.FieldMeta<snake.gameconfig.items.ItemTemplate>(false, 20, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<snake.gameconfig.items.ItemTemplate>(snake.gameconfig.items.ItemTemplateFieldReader.instance));

    public scg::Dictionary<string, snake.gameconfig.items.ItemTemplate> items = new scg::Dictionary<string, snake.gameconfig.items.ItemTemplate>();

    /// <summary>
    /// Tiles decode through TileTemplateFieldReader.instance, the same reader-based codec as items
    /// and spells.
    /// </summary>
    public static protobuf.FieldMeta<snake.gameconfig.tiles.TileTemplate> tilesMeta = new protobuf.FieldMeta<snake.gameconfig.tiles.TileTemplate>(false, 21, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<snake.gameconfig.tiles.TileTemplate>(snake.gameconfig.tiles.TileTemplateFieldReader.instance));

    public scg::Dictionary<string, snake.gameconfig.tiles.TileTemplate> tiles = new scg::Dictionary<string, snake.gameconfig.tiles.TileTemplate>();

    /// <summary>
    /// SpellStats entries decode through SpellStatsFieldReader.instance. Their id is the
    /// spellLevels key that GetSpellStats builds from spell id and level.
    /// </summary>
    public static protobuf.FieldMeta<snake.gameconfig.spells.SpellStats> spellLevelsMeta = new protobuf.FieldMeta<snake.gameconfig.spells.SpellStats>(false, 22, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<snake.gameconfig.spells.SpellStats>(snake.gameconfig.spells.SpellStatsFieldReader.instance));

    /// <summary>
    /// Keyed by SpellStats.id. GetSpellStats and IsHeroSpellLevelAvailable look entries up with a
    /// key built as spell template id, a hyphen and the level.
    /// </summary>
    public scg::Dictionary<string, snake.gameconfig.spells.SpellStats> spellLevels = new scg::Dictionary<string, snake.gameconfig.spells.SpellStats>();

    public static protobuf.FieldMeta<CurrencyTemplate> currenciesMeta = new protobuf.FieldMeta<CurrencyTemplate>(false, 23, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<CurrencyTemplate>(new protobuf.MessageClassCodec<CurrencyTemplate>.Factory(() => {
      return new CurrencyTemplate();
    })));

    public scg::Dictionary<string, CurrencyTemplate> currencies = new scg::Dictionary<string, CurrencyTemplate>();

    public static protobuf.FieldMeta<snake.gameconfig.iap.IAPProduct> productsMeta = new protobuf.FieldMeta<snake.gameconfig.iap.IAPProduct>(false, 25, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.gameconfig.iap.IAPProduct>(new protobuf.MessageClassCodec<snake.gameconfig.iap.IAPProduct>.Factory(() => {
      return new snake.gameconfig.iap.IAPProduct();
    })));

    /// <summary>
    /// Keyed by iapId. bundles also keys by iapId but is a separate dictionary, so the same iapId
    /// can appear in both without clashing.
    /// </summary>
    public scg::Dictionary<string, snake.gameconfig.iap.IAPProduct> products = new scg::Dictionary<string, snake.gameconfig.iap.IAPProduct>();

    public static protobuf.FieldMeta<IconTemplate> playerIconsMeta = new protobuf.FieldMeta<IconTemplate>(false, 26, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<IconTemplate>(new protobuf.MessageClassCodec<IconTemplate>.Factory(() => {
      return new IconTemplate();
    })));

    /// <summary>
    /// Keyed by IconTemplate.name. allianceIcons has the same value type and key field but is
    /// filled from a different wire field.
    /// </summary>
    public scg::Dictionary<string, IconTemplate> playerIcons = new scg::Dictionary<string, IconTemplate>();

    public static protobuf.FieldMeta<MapLevelTemplate> mapLevelsMeta = new protobuf.FieldMeta<MapLevelTemplate>(false, 27, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<MapLevelTemplate>(new protobuf.MessageClassCodec<MapLevelTemplate>.Factory(() => {
      return new MapLevelTemplate();
    })));

    /// <summary>
    /// Keyed by levelId. GetMapLevelById returns null for a null or empty id before touching the
    /// dictionary.
    /// </summary>
    public scg::Dictionary<string, MapLevelTemplate> mapLevels = new scg::Dictionary<string, MapLevelTemplate>();

    public static protobuf.FieldMeta<RankLevelUpMatrix> heroRankLevelUpMatrixMeta = new protobuf.FieldMeta<RankLevelUpMatrix>(false, 29, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<RankLevelUpMatrix>(new protobuf.MessageClassCodec<RankLevelUpMatrix>.Factory(() => {
      return new RankLevelUpMatrix();
    })));

    /// <summary>
    /// Keyed by rankLevel. GetHeroLevelUpMatrix builds keys such as 2-5 for rank 2 and level 5, so
    /// stored rankLevel strings must use that form.
    /// </summary>
    public scg::Dictionary<string, RankLevelUpMatrix> heroRankLevelUpMatrix = new scg::Dictionary<string, RankLevelUpMatrix>();

    public static protobuf.FieldMeta<RankLevelUpMatrix> spellLevelUpMatrixMeta = new protobuf.FieldMeta<RankLevelUpMatrix>(false, 30, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<RankLevelUpMatrix>(new protobuf.MessageClassCodec<RankLevelUpMatrix>.Factory(() => {
      return new RankLevelUpMatrix();
    })));

    /// <summary>
    /// Same type and key form as heroRankLevelUpMatrix, read by GetSpellLevelUpMatrix instead.
    /// </summary>
    public scg::Dictionary<string, RankLevelUpMatrix> spellLevelUpMatrix = new scg::Dictionary<string, RankLevelUpMatrix>();

    public static protobuf.FieldMeta<IconTemplate> allianceIconsMeta = new protobuf.FieldMeta<IconTemplate>(false, 32, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<IconTemplate>(new protobuf.MessageClassCodec<IconTemplate>.Factory(() => {
      return new IconTemplate();
    })));

    public scg::Dictionary<string, IconTemplate> allianceIcons = new scg::Dictionary<string, IconTemplate>();

    /// <summary>
    /// Shares the SpellTemplate codec with spells but uses wire field 33, so decoded entries land
    /// in a separate dictionary.
    /// </summary>
    public static protobuf.FieldMeta<snake.gameconfig.spells.SpellTemplate> autoAttackSpellsMeta = new protobuf.FieldMeta<snake.gameconfig.spells.SpellTemplate>(false, 33, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<snake.gameconfig.spells.SpellTemplate>(snake.gameconfig.spells.SpellTemplateFieldReader.instance));

    public scg::Dictionary<string, snake.gameconfig.spells.SpellTemplate> autoAttackSpells = new scg::Dictionary<string, snake.gameconfig.spells.SpellTemplate>();

    public static protobuf.FieldMeta<ObstacleTemplate> obstaclesMeta = new protobuf.FieldMeta<ObstacleTemplate>(false, 37, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<ObstacleTemplate>(new protobuf.MessageClassCodec<ObstacleTemplate>.Factory(() => {
      return new ObstacleTemplate();
    })));

    /// <summary>
    /// Keyed by ObstacleTemplate.id. GetObstacleTemplate returns null on a miss and throws on a
    /// null id.
    /// </summary>
    public scg::Dictionary<string, ObstacleTemplate> obstacles = new scg::Dictionary<string, ObstacleTemplate>();

    public static protobuf.FieldMeta<HeroLevelMatrix> heroStatsOverwriteMatrixMeta = new protobuf.FieldMeta<HeroLevelMatrix>(false, 38, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<HeroLevelMatrix>(new protobuf.MessageClassCodec<HeroLevelMatrix>.Factory(() => {
      return new HeroLevelMatrix();
    })));

    /// <summary>
    /// Keyed by heroLevelId. GetHeroLevelOverwriteMatrix builds its key through
    /// HeroLevelIdHelper.GetLevelId rather than by string concatenation, so stored keys must match
    /// that helper's output.
    /// </summary>
    public scg::Dictionary<string, HeroLevelMatrix> heroStatsOverwriteMatrix = new scg::Dictionary<string, HeroLevelMatrix>();

    public static protobuf.FieldMeta<CurrencyBoostTemplate> currencyBoostMeta = new protobuf.FieldMeta<CurrencyBoostTemplate>(false, 39, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<CurrencyBoostTemplate>(new protobuf.MessageClassCodec<CurrencyBoostTemplate>.Factory(() => {
      return new CurrencyBoostTemplate();
    })));

    public scg::Dictionary<string, CurrencyBoostTemplate> currencyBoost = new scg::Dictionary<string, CurrencyBoostTemplate>();

    public static protobuf.FieldMeta<snake.gameconfig.quests.QuestTemplate> questsMeta = new protobuf.FieldMeta<snake.gameconfig.quests.QuestTemplate>(false, 40, pb::WireFormat.WireType.LengthDelimited, new protobuf.PolyMessageClassCodec<snake.gameconfig.quests.QuestTemplate>(snake.gameconfig.quests.QuestTemplateFieldReader.instance));

    /// <summary>
    /// Quests decode through QuestTemplateFieldReader.instance; no lookup helper here reads this
    /// dictionary.
    /// </summary>
    public scg::Dictionary<string, snake.gameconfig.quests.QuestTemplate> quests = new scg::Dictionary<string, snake.gameconfig.quests.QuestTemplate>();

    public static protobuf.FieldMeta<ShopCurrencyItem> shopCurrencyItemsMeta = new protobuf.FieldMeta<ShopCurrencyItem>(false, 41, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<ShopCurrencyItem>(new protobuf.MessageClassCodec<ShopCurrencyItem>.Factory(() => {
      return new ShopCurrencyItem();
    })));

    public scg::Dictionary<string, ShopCurrencyItem> shopCurrencyItems = new scg::Dictionary<string, ShopCurrencyItem>();

    public static protobuf.FieldMeta<BattleSlotTemplate> battleSlotsMeta = new protobuf.FieldMeta<BattleSlotTemplate>(false, 42, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<BattleSlotTemplate>(new protobuf.MessageClassCodec<BattleSlotTemplate>.Factory(() => {
      return new BattleSlotTemplate();
    })));

    /// <summary>
    /// Keyed by battleSlotId rather than id.
    /// </summary>
    public scg::Dictionary<string, BattleSlotTemplate> battleSlots = new scg::Dictionary<string, BattleSlotTemplate>();

    public static protobuf.FieldMeta<snake.gameconfig.iap.BundleProduct> bundlesMeta = new protobuf.FieldMeta<snake.gameconfig.iap.BundleProduct>(false, 43, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.gameconfig.iap.BundleProduct>(new protobuf.MessageClassCodec<snake.gameconfig.iap.BundleProduct>.Factory(() => {
      return new snake.gameconfig.iap.BundleProduct();
    })));

    public scg::Dictionary<string, snake.gameconfig.iap.BundleProduct> bundles = new scg::Dictionary<string, snake.gameconfig.iap.BundleProduct>();

    public static protobuf.FieldMeta<snake.gameconfig.leagues.LeagueTemplate> leaguesMeta = new protobuf.FieldMeta<snake.gameconfig.leagues.LeagueTemplate>(false, 44, pb::WireFormat.WireType.LengthDelimited, new protobuf.MessageClassCodec<snake.gameconfig.leagues.LeagueTemplate>(new protobuf.MessageClassCodec<snake.gameconfig.leagues.LeagueTemplate>.Factory(() => {
      return new snake.gameconfig.leagues.LeagueTemplate();
    })));

    /// <summary>
    /// Keyed by LeagueTemplate.id. GetReachedLeagues scans all of its values rather than looking up
    /// by key.
    /// </summary>
    public scg::Dictionary<string, snake.gameconfig.leagues.LeagueTemplate> leagues = new scg::Dictionary<string, snake.gameconfig.leagues.LeagueTemplate>();

    /// <summary>
    /// Wire field 5 has no FieldMeta: WriteTo, CalculateSize and ReadFrom handle it as a single
    /// nested message, and it is written only when non-null.
    /// </summary>
    public RootConfig root;

    #region sort world nodes by id

    /// <summary>
    /// Cache for GetSortedWorldNodes; it stays null until the first call and is then kept for the
    /// life of the instance.
    /// </summary>
    List<WorldMapNode> nodes;

    /// <summary>
    /// Returns world nodes ordered by id. The list is built once and reused, so nodes added to
    /// worldNodes later are missing from it, and callers that modify the returned list modify the
    /// cache.
    /// </summary>
    public List<WorldMapNode> GetSortedWorldNodes() {
      if (nodes == null) {
        nodes = new List<WorldMapNode>();
        // Copies the values into a new list, because a dictionary's value collection has no
        // defined order and cannot be sorted in place.
        foreach (WorldMapNode node in worldNodes.Values) {
          nodes.Add(node);
        }
        // Ordering is string CompareTo on id, not numeric, so an id such as node10 sorts before
        // node2, because the character 1 compares lower than 2.
        nodes.Sort((WorldMapNode p1, WorldMapNode p2) => { return p1.id.CompareTo(p2.id); });
      }
      return nodes;
    }
    #endregion

    /// <summary>
    /// Returns null both for a null or empty id and for an unknown id, so callers cannot tell the
    /// two cases apart.
    /// </summary>
    public MapTemplate MapById(string mapTemplateId) {
      // This guard is needed because ContainsKey throws ArgumentNullException on a null key; empty
      // strings are also treated as no map.
      if (string.IsNullOrEmpty(mapTemplateId)) {
        return null;
      }
      if (maps.ContainsKey(mapTemplateId)) {
        return maps[mapTemplateId];
      }
      return null;
    }

    /// <summary>
    /// Same pattern as MapById: null or empty ids and missing ids both give null.
    /// </summary>
    public MapLevelTemplate GetMapLevelById(string mapLevelTemplateId) {
      if (string.IsNullOrEmpty(mapLevelTemplateId)) {
        return null;
      }

      if (mapLevels.ContainsKey(mapLevelTemplateId)) {
        return mapLevels[mapLevelTemplateId];
      }

      return null;
    }

    /// <summary>
    /// TryGetValue sets worldMapNode to null on a miss, so the method returns null without a second
    /// lookup.
    /// </summary>
    public WorldMapNode GetWorldMapNodeById(string worldMapNodeId) {
      if (string.IsNullOrEmpty(worldMapNodeId)) {
        return null;
      }
      WorldMapNode worldMapNode;
      worldNodes.TryGetValue(worldMapNodeId, out worldMapNode);

      return worldMapNode;
    }

    /// <summary>
    /// Collects the id of every league whose requiredTrophies is at or below the score. With
    /// leagues requiring 0, 500 and 1000 and a score of 500, the first two are returned. The order
    /// follows dictionary enumeration, not trophy thresholds, and an empty list comes back when
    /// none qualify.
    /// </summary>
    public List<string> GetReachedLeagues(int trophyScore) {
      List<string> leaguesReached = new List<string>();
      foreach (var league in this.leagues.Values) {
        // The comparison uses less-than-or-equal, so a league is reached at exactly its threshold:
        // 500 trophies reach a league that requires 500.
        if (league.requiredTrophies <= trophyScore) {
          leaguesReached.Add(league.id);
        }
      }

      return leaguesReached;
    }

    /// <summary>
    /// Searches heroes before npcs, so the hero wins when both hold the id. Unlike MapById there is
    /// no null guard, so a null id throws ArgumentNullException from ContainsKey.
    /// </summary>
    public HeroTemplate HeroById(string templateId) {
      if (heroes.ContainsKey(templateId)) {
        return heroes[templateId];
      }

      if (npcs.ContainsKey(templateId)) {
        return npcs[templateId];
      }
      return null;
    }

    /// <summary>
    /// Resolves a level template by concatenated key, searching heroLevels before npcLevels.
    /// </summary>
    public HeroLevelTemplate GetHeroLevelTemplate(string heroTemplateId, int level) {
      // Builds the key from the template id, a hyphen and the level: id h1 at level 3 gives h1-3,
      // which must equal the stored heroLevelId. A null id does not throw here, because
      // concatenation treats null as empty and gives -3.
      string heroLevelTid = heroTemplateId + "-" + level;
      if (heroLevels.ContainsKey(heroLevelTid)) {
        return heroLevels[heroLevelTid];
      }

      if (npcLevels.ContainsKey(heroLevelTid)) {
        return npcLevels[heroLevelTid];
      }

      return null;
    }

    public HeroLevelMatrix GetHeroLevelOverwriteMatrix(string heroTemplateId, int level) {
      // The key comes from HeroLevelIdHelper, unlike GetHeroLevelTemplate, which concatenates the
      // key inline; the stored heroLevelId values must match whatever that helper produces.
      string heroLevelTid = HeroLevelIdHelper.GetLevelId(heroTemplateId, level);
      if (heroStatsOverwriteMatrix.ContainsKey(heroLevelTid)) {
        return heroStatsOverwriteMatrix[heroLevelTid];
      }

      return null;
    }

    /// <summary>
    /// Returns null for an unknown skin through TryGetValue's default; a null skinId throws
    /// ArgumentNullException.
    /// </summary>
    public SkinTemplate SkinById(string skinId) {
      SkinTemplate skinTemplate = null;
      skins.TryGetValue(skinId, out skinTemplate);

      return skinTemplate;
    }

    /// <summary>
    /// Returns null on a miss; a null id throws from ContainsKey, as with the other unguarded
    /// lookups.
    /// </summary>
    public ProjectileTemplate ProjectileById(string templateId) {
      if (projectiles.ContainsKey(templateId)) {
        return projectiles[templateId];
      }

      return null;
    }

    /// <summary>
    /// Looks the id up as gatchaId in availableGatchas and returns null on a miss.
    /// </summary>
    public GatchaTemplate GatchaById(string templateId) {
      if (availableGatchas.ContainsKey(templateId)) {
        return availableGatchas[templateId];
      }

      return null;
    }

    /// <summary>
    /// Checks only heroes, so an id that exists only in npcs counts as not a hero even though
    /// HeroById would return it.
    /// </summary>
    public bool IsHero(string templateId) {
      if (heroes.ContainsKey(templateId)) {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Returns the position of the spawn point whose data carries the given playerId, or (0, 0)
    /// when none matches.
    /// </summary>
    public LongPosition FindSpawnPositionForPlayer(MapTemplate mapTemplate, int playerId) {
      List<EditorPoint> playerSpawnPositions = mapTemplate.GetPlayerSpawnPoints();
      foreach (var point in playerSpawnPositions) {
        // The as-cast yields null for data of another type, and the next line then dereferences
        // it, so every point from GetPlayerSpawnPoints must carry PlayerSpawnEditorPointData.
        PlayerSpawnEditorPointData data = point.data as PlayerSpawnEditorPointData;
        if (data.playerId == playerId) {
          // The first match wins, so if two spawn points share a playerId, the one that comes
          // first in the list is used.
          return point.position;
        }
      }

      // With no match the method returns a new position at (0, 0), not null, so callers cannot
      // tell a real origin spawn point from a missing one.
      return new LongPosition(0, 0);
    }

    /// <summary>
    /// Picks an NPC spawn point from the map, using the passed generator so that the choice follows
    /// that generator's sequence.
    /// </summary>
    public EditorPoint FindRandomNpcSpawnPoint(MapTemplate mapTemplate, RandomNumberGenerator randomNumberGenerator) {
      List<EditorPoint> npcSpawnPositions = mapTemplate.GetNpcSpawnPoints();
      // An empty list gives null, so callers must handle maps without NPC spawn points.
      if (npcSpawnPositions.Count == 0) {
        return null;
      }
      // With one point the generator is not called at all, so no random value is used up for this
      // map.
      if (npcSpawnPositions.Count == 1) {
        return npcSpawnPositions[0];
      }

      // The result is used directly as an index, so the generator must return a value below Count;
      // with three points the valid indices are 0, 1 and 2.
      int rndIndex = randomNumberGenerator.GetInRange(0, npcSpawnPositions.Count);
      return npcSpawnPositions[rndIndex].Clone();
    }

    /// <summary>
    /// Same lookup as the other getters, except that a miss logs a warning through FPLogger before
    /// returning null.
    /// </summary>
    public PredefinedBehaviourTemplate GetPredefinedBehaviourTemplate(string templateId) {
      if (definedBehaviours.ContainsKey(templateId)) {
        return definedBehaviours[templateId];
      }

      common.FPLogger.Warn("can't find behaviour template for " + templateId);

      return null;
    }

    /// <summary>
    /// Resolves a spell by id from spells, then from autoAttackSpells, returning null when neither
    /// has it.
    /// </summary>
    public snake.gameconfig.spells.SpellTemplate GetSpellTemplate(string templateId) {
      // This explicit null check matters, because ContainsKey on either dictionary would otherwise
      // throw for a null id.
      if (templateId == null) {
        return null;
      }

      if (this.spells.ContainsKey(templateId)) {
        return this.spells[templateId];
      }

      if(autoAttackSpells.ContainsKey(templateId)) {
        return autoAttackSpells[templateId];
      }

      return null;
    }

    /// <summary>
    /// No null guard: a null templateId throws from ContainsKey; a missing id returns null.
    /// </summary>
    public snake.gameconfig.items.ItemTemplate GetItemTemplate(string templateId) {
      if (this.items.ContainsKey(templateId)) {
        return this.items[templateId];
      }

      return null;
    }

    /// <summary>
    /// Same contract as GetItemTemplate, but against tiles.
    /// </summary>
    public snake.gameconfig.tiles.TileTemplate GetTileTemplate(string templateId) {
      if (this.tiles.ContainsKey(templateId)) {
        return this.tiles[templateId];
      }

      return null;
    }

    /// <summary>
    /// The int key needs no null check; an undefined level, including 0 or a negative one, returns
    /// null.
    /// </summary>
    public PlayerLevelTemplate GetPlayerLevelTemplate(int level) {
      if (playerLevels.ContainsKey(level)) {
        return playerLevels[level];
      }

      return null;
    }

    /// <summary>
    /// Looks stats up under spell id, hyphen and level: spell s1 at level 4 gives s1-4, which must
    /// equal a stored SpellStats.id.
    /// </summary>
    public snake.gameconfig.spells.SpellStats GetSpellStats(string spellTemplateId, int level) {
      string spellLevelTid = spellTemplateId + "-" + level;
      if (spellLevels.ContainsKey(spellLevelTid)) {
        return spellLevels[spellLevelTid];
      }

      return null;
    }

    /// <summary>
    /// Both numbers go into the key: rank 2 and level 5 give 2-5, matched against
    /// RankLevelUpMatrix.rankLevel.
    /// </summary>
    public RankLevelUpMatrix GetHeroLevelUpMatrix(int rank, int level) {
      string rankLevel = rank + "-" + level;
      if (heroRankLevelUpMatrix.ContainsKey(rankLevel)) {
        return heroRankLevelUpMatrix[rankLevel];
      }
      return null;
    }

    /// <summary>
    /// Same key form as GetHeroLevelUpMatrix, but read from spellLevelUpMatrix, so hero and spell
    /// tables can use the same rank-level keys without clashing.
    /// </summary>
    public RankLevelUpMatrix GetSpellLevelUpMatrix(int rank, int level) {
      string rankLevel = rank + "-" + level;
      if (spellLevelUpMatrix.ContainsKey(rankLevel)) {
        return spellLevelUpMatrix[rankLevel];
      }
      return null;
    }

    /// <summary>
    /// Player and alliance icons are separate dictionaries keyed by name, so the same name can map
    /// to different templates in each.
    /// </summary>
    public IconTemplate GetPlayerIconTemplate(string iconId) {
      if (playerIcons.ContainsKey(iconId)) {
        return playerIcons[iconId];
      }

      return null;
    }

    /// <summary>
    /// Looks the name up in allianceIcons only; a name that exists only in playerIcons returns null
    /// here.
    /// </summary>
    public IconTemplate GetAllianceIconTemplate(string iconId) {
      if (allianceIcons.ContainsKey(iconId)) {
        return allianceIcons[iconId];
      }

      return null;
    }

    /// <summary>
    /// Returns null on a miss; a null templateId throws from ContainsKey.
    /// </summary>
    public ObstacleTemplate GetObstacleTemplate(string templateId) {
      if (obstacles.ContainsKey(templateId)) {
        return obstacles[templateId];
      }

      return null;
    }

    /// <summary>
    /// Each Get/Set ItemKey pair names the field of the value that serves as its dictionary key.
    /// Set changes only the item, so the dictionary that holds it still files it under the old key
    /// until the matching Refresh method runs.
    /// </summary>
    public static string GetmapsItemKey(MapTemplate item) {
      return item.id;
    }

    public static void SetmapsItemKey(MapTemplate item, string key) {
      item.id = key;
    }

    /// <summary>
    /// Rebuilds maps so that each entry is keyed by its current id, which is needed after
    /// SetmapsItemKey or any direct id change. The old value collection is still valid after the
    /// field is reassigned, because it belongs to the old dictionary. Duplicate ids collapse to the
    /// one enumerated last, and a null id throws ArgumentNullException.
    /// </summary>
    public void RefreshmapsMap() {
      var values = maps.Values;
      maps = new Dictionary<string, MapTemplate>();
      foreach (var v in values) {
        // Assigns through the indexer rather than Add, so a duplicate key overwrites instead of
        // throwing, unlike the Add calls in ReadFrom.
        maps[v.id] = v;
      }
    }

    public static string GetheroesItemKey(HeroTemplate item) {
      return item.id;
    }

    public static void SetheroesItemKey(HeroTemplate item, string key) {
      item.id = key;
    }

    /// <summary>
    /// Same rebuild as RefreshmapsMap; other references to the previous heroes dictionary keep the
    /// old keys.
    /// </summary>
    public void RefreshheroesMap() {
      var values = heroes.Values;
      heroes = new Dictionary<string, HeroTemplate>();
      foreach (var v in values) {
        heroes[v.id] = v;
      }
    }

    public static string GetnpcsItemKey(HeroTemplate item) {
      return item.id;
    }

    public static void SetnpcsItemKey(HeroTemplate item, string key) {
      item.id = key;
    }

    public void RefreshnpcsMap() {
      var values = npcs.Values;
      npcs = new Dictionary<string, HeroTemplate>();
      foreach (var v in values) {
        npcs[v.id] = v;
      }
    }

    /// <summary>
    /// Behaviour templates are keyed by behaviourId; renaming that field requires
    /// RefreshdefinedBehavioursMap to keep lookups working.
    /// </summary>
    public static string GetdefinedBehavioursItemKey(PredefinedBehaviourTemplate item) {
      return item.behaviourId;
    }

    public static void SetdefinedBehavioursItemKey(PredefinedBehaviourTemplate item, string key) {
      item.behaviourId = key;
    }

    public void RefreshdefinedBehavioursMap() {
      var values = definedBehaviours.Values;
      definedBehaviours = new Dictionary<string, PredefinedBehaviourTemplate>();
      foreach (var v in values) {
        definedBehaviours[v.behaviourId] = v;
      }
    }

    public static string GetworldNodesItemKey(WorldMapNode item) {
      return item.id;
    }

    public static void SetworldNodesItemKey(WorldMapNode item, string key) {
      item.id = key;
    }

    /// <summary>
    /// Rebuilding worldNodes does not clear the nodes cache, so a list already returned by
    /// GetSortedWorldNodes keeps the old contents.
    /// </summary>
    public void RefreshworldNodesMap() {
      var values = worldNodes.Values;
      worldNodes = new Dictionary<string, WorldMapNode>();
      foreach (var v in values) {
        worldNodes[v.id] = v;
      }
    }

    public static string GetspellsItemKey(snake.gameconfig.spells.SpellTemplate item) {
      return item.id;
    }

    public static void SetspellsItemKey(snake.gameconfig.spells.SpellTemplate item, string key) {
      item.id = key;
    }

    public void RefreshspellsMap() {
      var values = spells.Values;
      spells = new Dictionary<string, snake.gameconfig.spells.SpellTemplate>();
      foreach (var v in values) {
        spells[v.id] = v;
      }
    }

    public static string GetprojectilesItemKey(ProjectileTemplate item) {
      return item.id;
    }

    public static void SetprojectilesItemKey(ProjectileTemplate item, string key) {
      item.id = key;
    }

    public void RefreshprojectilesMap() {
      var values = projectiles.Values;
      projectiles = new Dictionary<string, ProjectileTemplate>();
      foreach (var v in values) {
        projectiles[v.id] = v;
      }
    }

    /// <summary>
    /// Hero level templates are keyed by heroLevelId, the same field that GetHeroLevelTemplate's
    /// hyphenated key is matched against.
    /// </summary>
    public static string GetheroLevelsItemKey(HeroLevelTemplate item) {
      return item.heroLevelId;
    }

    public static void SetheroLevelsItemKey(HeroLevelTemplate item, string key) {
      item.heroLevelId = key;
    }

    public void RefreshheroLevelsMap() {
      var values = heroLevels.Values;
      heroLevels = new Dictionary<string, HeroLevelTemplate>();
      foreach (var v in values) {
        heroLevels[v.heroLevelId] = v;
      }
    }

    /// <summary>
    /// npcLevels uses the same key field as heroLevels, because both hold HeroLevelTemplate.
    /// </summary>
    public static string GetnpcLevelsItemKey(HeroLevelTemplate item) {
      return item.heroLevelId;
    }

    public static void SetnpcLevelsItemKey(HeroLevelTemplate item, string key) {
      item.heroLevelId = key;
    }

    public void RefreshnpcLevelsMap() {
      var values = npcLevels.Values;
      npcLevels = new Dictionary<string, HeroLevelTemplate>();
      foreach (var v in values) {
        npcLevels[v.heroLevelId] = v;
      }
    }

    /// <summary>
    /// The key is the int playerLevel, so this pair is the only one whose key is not a string.
    /// </summary>
    public static int GetplayerLevelsItemKey(PlayerLevelTemplate item) {
      return item.playerLevel;
    }

    public static void SetplayerLevelsItemKey(PlayerLevelTemplate item, int key) {
      item.playerLevel = key;
    }

    /// <summary>
    /// Because the key is an int, this rebuild cannot meet a null key; duplicate levels still
    /// collapse to the last one enumerated.
    /// </summary>
    public void RefreshplayerLevelsMap() {
      var values = playerLevels.Values;
      playerLevels = new Dictionary<int, PlayerLevelTemplate>();
      foreach (var v in values) {
        playerLevels[v.playerLevel] = v;
      }
    }

    /// <summary>
    /// Gatcha templates are keyed by gatchaId.
    /// </summary>
    public static string GetavailableGatchasItemKey(GatchaTemplate item) {
      return item.gatchaId;
    }

    public static void SetavailableGatchasItemKey(GatchaTemplate item, string key) {
      item.gatchaId = key;
    }

    public void RefreshavailableGatchasMap() {
      var values = availableGatchas.Values;
      availableGatchas = new Dictionary<string, GatchaTemplate>();
      foreach (var v in values) {
        availableGatchas[v.gatchaId] = v;
      }
    }

    public static string GetskinsItemKey(SkinTemplate item) {
      return item.id;
    }

    public static void SetskinsItemKey(SkinTemplate item, string key) {
      item.id = key;
    }

    public void RefreshskinsMap() {
      var values = skins.Values;
      skins = new Dictionary<string, SkinTemplate>();
      foreach (var v in values) {
        skins[v.id] = v;
      }
    }

    public static string GetitemsItemKey(snake.gameconfig.items.ItemTemplate item) {
      return item.id;
    }

    public static void SetitemsItemKey(snake.gameconfig.items.ItemTemplate item, string key) {
      item.id = key;
    }

    public void RefreshitemsMap() {
      var values = items.Values;
      items = new Dictionary<string, snake.gameconfig.items.ItemTemplate>();
      foreach (var v in values) {
        items[v.id] = v;
      }
    }

    public static string GettilesItemKey(snake.gameconfig.tiles.TileTemplate item) {
      return item.id;
    }

    public static void SettilesItemKey(snake.gameconfig.tiles.TileTemplate item, string key) {
      item.id = key;
    }

    public void RefreshtilesMap() {
      var values = tiles.Values;
      tiles = new Dictionary<string, snake.gameconfig.tiles.TileTemplate>();
      foreach (var v in values) {
        tiles[v.id] = v;
      }
    }

    public static string GetspellLevelsItemKey(snake.gameconfig.spells.SpellStats item) {
      return item.id;
    }

    public static void SetspellLevelsItemKey(snake.gameconfig.spells.SpellStats item, string key) {
      item.id = key;
    }

    public void RefreshspellLevelsMap() {
      var values = spellLevels.Values;
      spellLevels = new Dictionary<string, snake.gameconfig.spells.SpellStats>();
      foreach (var v in values) {
        spellLevels[v.id] = v;
      }
    }

    public static string GetcurrenciesItemKey(CurrencyTemplate item) {
      return item.id;
    }

    public static void SetcurrenciesItemKey(CurrencyTemplate item, string key) {
      item.id = key;
    }

    public void RefreshcurrenciesMap() {
      var values = currencies.Values;
      currencies = new Dictionary<string, CurrencyTemplate>();
      foreach (var v in values) {
        currencies[v.id] = v;
      }
    }

    /// <summary>
    /// IAP products are keyed by iapId, the same field name that bundles use for their own
    /// dictionary.
    /// </summary>
    public static string GetproductsItemKey(snake.gameconfig.iap.IAPProduct item) {
      return item.iapId;
    }

    public static void SetproductsItemKey(snake.gameconfig.iap.IAPProduct item, string key) {
      item.iapId = key;
    }

    public void RefreshproductsMap() {
      var values = products.Values;
      products = new Dictionary<string, snake.gameconfig.iap.IAPProduct>();
      foreach (var v in values) {
        products[v.iapId] = v;
      }
    }

    /// <summary>
    /// Icons are keyed by name, not id; the alliance icon pair below uses the same field.
    /// </summary>
    public static string GetplayerIconsItemKey(IconTemplate item) {
      return item.name;
    }

    public static void SetplayerIconsItemKey(IconTemplate item, string key) {
      item.name = key;
    }

    public void RefreshplayerIconsMap() {
      var values = playerIcons.Values;
      playerIcons = new Dictionary<string, IconTemplate>();
      foreach (var v in values) {
        playerIcons[v.name] = v;
      }
    }

    /// <summary>
    /// Map levels are keyed by levelId, the value GetMapLevelById expects.
    /// </summary>
    public static string GetmapLevelsItemKey(MapLevelTemplate item) {
      return item.levelId;
    }

    public static void SetmapLevelsItemKey(MapLevelTemplate item, string key) {
      item.levelId = key;
    }

    public void RefreshmapLevelsMap() {
      var values = mapLevels.Values;
      mapLevels = new Dictionary<string, MapLevelTemplate>();
      foreach (var v in values) {
        mapLevels[v.levelId] = v;
      }
    }

    /// <summary>
    /// The key is rankLevel, the rank-hyphen-level string that GetHeroLevelUpMatrix builds.
    /// </summary>
    public static string GetheroRankLevelUpMatrixItemKey(RankLevelUpMatrix item) {
      return item.rankLevel;
    }

    public static void SetheroRankLevelUpMatrixItemKey(RankLevelUpMatrix item, string key) {
      item.rankLevel = key;
    }

    public void RefreshheroRankLevelUpMatrixMap() {
      var values = heroRankLevelUpMatrix.Values;
      heroRankLevelUpMatrix = new Dictionary<string, RankLevelUpMatrix>();
      foreach (var v in values) {
        heroRankLevelUpMatrix[v.rankLevel] = v;
      }
    }

    public static string GetspellLevelUpMatrixItemKey(RankLevelUpMatrix item) {
      return item.rankLevel;
    }

    public static void SetspellLevelUpMatrixItemKey(RankLevelUpMatrix item, string key) {
      item.rankLevel = key;
    }

    public void RefreshspellLevelUpMatrixMap() {
      var values = spellLevelUpMatrix.Values;
      spellLevelUpMatrix = new Dictionary<string, RankLevelUpMatrix>();
      foreach (var v in values) {
        spellLevelUpMatrix[v.rankLevel] = v;
      }
    }

    public static string GetallianceIconsItemKey(IconTemplate item) {
      return item.name;
    }

    public static void SetallianceIconsItemKey(IconTemplate item, string key) {
      item.name = key;
    }

    public void RefreshallianceIconsMap() {
      var values = allianceIcons.Values;
      allianceIcons = new Dictionary<string, IconTemplate>();
      foreach (var v in values) {
        allianceIcons[v.name] = v;
      }
    }

    public static string GetautoAttackSpellsItemKey(snake.gameconfig.spells.SpellTemplate item) {
      return item.id;
    }

    public static void SetautoAttackSpellsItemKey(snake.gameconfig.spells.SpellTemplate item, string key) {
      item.id = key;
    }

    public void RefreshautoAttackSpellsMap() {
      var values = autoAttackSpells.Values;
      autoAttackSpells = new Dictionary<string, snake.gameconfig.spells.SpellTemplate>();
      foreach (var v in values) {
        autoAttackSpells[v.id] = v;
      }
    }

    public static string GetobstaclesItemKey(ObstacleTemplate item) {
      return item.id;
    }

    public static void SetobstaclesItemKey(ObstacleTemplate item, string key) {
      item.id = key;
    }

    public void RefreshobstaclesMap() {
      var values = obstacles.Values;
      obstacles = new Dictionary<string, ObstacleTemplate>();
      foreach (var v in values) {
        obstacles[v.id] = v;
      }
    }

    /// <summary>
    /// The overwrite matrix uses heroLevelId, matched by GetHeroLevelOverwriteMatrix against
    /// HeroLevelIdHelper's output.
    /// </summary>
    public static string GetheroStatsOverwriteMatrixItemKey(HeroLevelMatrix item) {
      return item.heroLevelId;
    }

    public static void SetheroStatsOverwriteMatrixItemKey(HeroLevelMatrix item, string key) {
      item.heroLevelId = key;
    }

    public void RefreshheroStatsOverwriteMatrixMap() {
      var values = heroStatsOverwriteMatrix.Values;
      heroStatsOverwriteMatrix = new Dictionary<string, HeroLevelMatrix>();
      foreach (var v in values) {
        heroStatsOverwriteMatrix[v.heroLevelId] = v;
      }
    }

    public static string GetcurrencyBoostItemKey(CurrencyBoostTemplate item) {
      return item.id;
    }

    public static void SetcurrencyBoostItemKey(CurrencyBoostTemplate item, string key) {
      item.id = key;
    }

    public void RefreshcurrencyBoostMap() {
      var values = currencyBoost.Values;
      currencyBoost = new Dictionary<string, CurrencyBoostTemplate>();
      foreach (var v in values) {
        currencyBoost[v.id] = v;
      }
    }

    public static string GetquestsItemKey(snake.gameconfig.quests.QuestTemplate item) {
      return item.id;
    }

    public static void SetquestsItemKey(snake.gameconfig.quests.QuestTemplate item, string key) {
      item.id = key;
    }

    public void RefreshquestsMap() {
      var values = quests.Values;
      quests = new Dictionary<string, snake.gameconfig.quests.QuestTemplate>();
      foreach (var v in values) {
        quests[v.id] = v;
      }
    }


    public static string GetshopCurrencyItemsItemKey(ShopCurrencyItem item) {
      return item.id;
    }

    public static void SetshopCurrencyItemsItemKey(ShopCurrencyItem item, string key) {
      item.id = key;
    }

    public void RefreshshopCurrencyItemsMap() {
      var values = shopCurrencyItems.Values;
      shopCurrencyItems = new Dictionary<string, ShopCurrencyItem>();
      foreach (var v in values) {
        shopCurrencyItems[v.id] = v;
      }
    }

    /// <summary>
    /// Battle slots are keyed by battleSlotId.
    /// </summary>
    public static string GetbattleSlotsItemKey(BattleSlotTemplate item) {
      return item.battleSlotId;
    }

    public static void SetbattleSlotsItemKey(BattleSlotTemplate item, string key) {
      item.battleSlotId = key;
    }

    public void RefreshbattleSlotsMap() {
      var values = battleSlots.Values;
      battleSlots = new Dictionary<string, BattleSlotTemplate>();
      foreach (var v in values) {
        battleSlots[v.battleSlotId] = v;
      }
    }

    /// <summary>
    /// Bundles key on iapId, like products, but in their own dictionary.
    /// </summary>
    public static string GetbundlesItemKey(snake.gameconfig.iap.BundleProduct item) {
      return item.iapId;
    }

    public static void SetbundlesItemKey(snake.gameconfig.iap.BundleProduct item, string key) {
      item.iapId = key;
    }

    public void RefreshbundlesMap() {
      var values = bundles.Values;
      bundles = new Dictionary<string, snake.gameconfig.iap.BundleProduct>();
      foreach (var v in values) {
        bundles[v.iapId] = v;
      }
    }

    public static string GetleaguesItemKey(snake.gameconfig.leagues.LeagueTemplate item) {
      return item.id;
    }

    public static void SetleaguesItemKey(snake.gameconfig.leagues.LeagueTemplate item, string key) {
      item.id = key;
    }

    /// <summary>
    /// As with every Refresh method, this rebuild reassigns the field, so code holding the previous
    /// leagues dictionary will not see the new keys.
    /// </summary>
    public void RefreshleaguesMap() {
      var values = leagues.Values;
      leagues = new Dictionary<string, snake.gameconfig.leagues.LeagueTemplate>();
      foreach (var v in values) {
        leagues[v.id] = v;
      }
    }

    /// <summary>
    /// Both clone methods delegate to the copy constructor, so they share its copy behaviour,
    /// including the caches starting empty.
    /// </summary>
    public GameConfig Clone() {
      return new GameConfig(this);
    }

    public object CloneMessage() {
      return new GameConfig(this);
    }

    /// <summary>
    /// The as-cast turns any object that is not a GameConfig into null, which the typed overload
    /// then reports as unequal.
    /// </summary>
    public override bool Equals(object other) {
      return Equals(other as GameConfig);
    }

    /// <summary>
    /// Compares field by field and stops at the first difference; null is never equal, and the same
    /// instance is always equal.
    /// </summary>
    public bool Equals(GameConfig other) {
      if (ReferenceEquals(other, null)) {
        return false;
      }
      if (ReferenceEquals(other, this)) {
        return true;
      }
      // root and each dictionary are compared through protobuf.Comparator, so two distinct
      // instances can be equal when their contents compare equal.
      if (!protobuf.Comparator.Equals(root, other.root)) return false;
      if (!protobuf.Comparator.Equals(maps, other.maps)) return false;
      if (!protobuf.Comparator.Equals(heroes, other.heroes)) return false;
      if (!protobuf.Comparator.Equals(npcs, other.npcs)) return false;
      if (!protobuf.Comparator.Equals(definedBehaviours, other.definedBehaviours)) return false;
      if (!protobuf.Comparator.Equals(worldNodes, other.worldNodes)) return false;
      if (!protobuf.Comparator.Equals(spells, other.spells)) return false;
      if (!protobuf.Comparator.Equals(projectiles, other.projectiles)) return false;
      if (!protobuf.Comparator.Equals(heroLevels, other.heroLevels)) return false;
      if (!protobuf.Comparator.Equals(npcLevels, other.npcLevels)) return false;
      if (!protobuf.Comparator.Equals(playerLevels, other.playerLevels)) return false;
      if (!protobuf.Comparator.Equals(availableGatchas, other.availableGatchas)) return false;
      if (!protobuf.Comparator.Equals(skins, other.skins)) return false;
      if (!protobuf.Comparator.Equals(items, other.items)) return false;
      if (!protobuf.Comparator.Equals(tiles, other.tiles)) return false;
      if (!protobuf.Comparator.Equals(spellLevels, other.spellLevels)) return false;
      if (!protobuf.Comparator.Equals(currencies, other.currencies)) return false;
      if (!protobuf.Comparator.Equals(products, other.products)) return false;
      if (!protobuf.Comparator.Equals(playerIcons, other.playerIcons)) return false;
      if (!protobuf.Comparator.Equals(mapLevels, other.mapLevels)) return false;
      if (!protobuf.Comparator.Equals(heroRankLevelUpMatrix, other.heroRankLevelUpMatrix)) return false;
      if (!protobuf.Comparator.Equals(spellLevelUpMatrix, other.spellLevelUpMatrix)) return false;
      if (!protobuf.Comparator.Equals(allianceIcons, other.allianceIcons)) return false;
      if (!protobuf.Comparator.Equals(autoAttackSpells, other.autoAttackSpells)) return false;
      if (!protobuf.Comparator.Equals(obstacles, other.obstacles)) return false;
      if (!protobuf.Comparator.Equals(heroStatsOverwriteMatrix, other.heroStatsOverwriteMatrix)) return false;
      if (!protobuf.Comparator.Equals(currencyBoost, other.currencyBoost)) return false;
      if (!protobuf.Comparator.Equals(quests, other.quests)) return false;
      if (!protobuf.Comparator.Equals(shopCurrencyItems, other.shopCurrencyItems)) return false;
      if (!protobuf.Comparator.Equals(battleSlots, other.battleSlots)) return false;
      if (!protobuf.Comparator.Equals(bundles, other.bundles)) return false;
      if (!protobuf.Comparator.Equals(leagues, other.leagues)) return false;
      return true;
    }

    /// <summary>
    /// Starts at 1, XORs in root's hash only when root is set, then XORs in each dictionary's own
    /// GetHashCode.
    /// </summary>
    public override int GetHashCode() {
      int hash = 1;
      if (root != null) hash ^= root.GetHashCode();
      hash ^= maps.GetHashCode();
      hash ^= heroes.GetHashCode();
      hash ^= npcs.GetHashCode();
      hash ^= definedBehaviours.GetHashCode();
      hash ^= worldNodes.GetHashCode();
      hash ^= spells.GetHashCode();
      hash ^= projectiles.GetHashCode();
      hash ^= heroLevels.GetHashCode();
      hash ^= npcLevels.GetHashCode();
      hash ^= playerLevels.GetHashCode();
      hash ^= availableGatchas.GetHashCode();
      hash ^= skins.GetHashCode();
      hash ^= items.GetHashCode();
      hash ^= tiles.GetHashCode();
      hash ^= spellLevels.GetHashCode();
      hash ^= currencies.GetHashCode();
      hash ^= products.GetHashCode();
      hash ^= playerIcons.GetHashCode();
      hash ^= mapLevels.GetHashCode();
      hash ^= heroRankLevelUpMatrix.GetHashCode();
      hash ^= spellLevelUpMatrix.GetHashCode();
      hash ^= allianceIcons.GetHashCode();
      hash ^= autoAttackSpells.GetHashCode();
      hash ^= obstacles.GetHashCode();
      hash ^= heroStatsOverwriteMatrix.GetHashCode();
      hash ^= currencyBoost.GetHashCode();
      hash ^= quests.GetHashCode();
      hash ^= shopCurrencyItems.GetHashCode();
      hash ^= battleSlots.GetHashCode();
      hash ^= bundles.GetHashCode();
      hash ^= leagues.GetHashCode();
      return hash;
    }

    /// <summary>
    /// Writes root first as field 5, then each dictionary in declaration order rather than
    /// field-number order; ReadFrom dispatches by tag, so it accepts fields in any order.
    /// </summary>
    public void WriteTo(pb::CodedOutputStream output) {
      if (root != null) {
        // The tag combines field number 5 with the length-delimited wire type, which matches the
        // single byte that CalculateSize counts for it.
        output.WriteTag(5, pb::WireFormat.WireType.LengthDelimited);
        output.WriteMessage(root);
      }
      // Only the values are written; the key is carried by each value's own key field, which
      // ReadFrom reads back as the dictionary key.
      protobuf.FieldCodec.WriteTo(output, mapsMeta, maps.Values);
      protobuf.FieldCodec.WriteTo(output, heroesMeta, heroes.Values);
      protobuf.FieldCodec.WriteTo(output, npcsMeta, npcs.Values);
      protobuf.FieldCodec.WriteTo(output, definedBehavioursMeta, definedBehaviours.Values);
      protobuf.FieldCodec.WriteTo(output, worldNodesMeta, worldNodes.Values);
      protobuf.FieldCodec.WriteTo(output, spellsMeta, spells.Values);
      protobuf.FieldCodec.WriteTo(output, projectilesMeta, projectiles.Values);
      protobuf.FieldCodec.WriteTo(output, heroLevelsMeta, heroLevels.Values);
      protobuf.FieldCodec.WriteTo(output, npcLevelsMeta, npcLevels.Values);
      protobuf.FieldCodec.WriteTo(output, playerLevelsMeta, playerLevels.Values);
      protobuf.FieldCodec.WriteTo(output, availableGatchasMeta, availableGatchas.Values);
      protobuf.FieldCodec.WriteTo(output, skinsMeta, skins.Values);
      protobuf.FieldCodec.WriteTo(output, itemsMeta, items.Values);
      protobuf.FieldCodec.WriteTo(output, tilesMeta, tiles.Values);
      protobuf.FieldCodec.WriteTo(output, spellLevelsMeta, spellLevels.Values);
      protobuf.FieldCodec.WriteTo(output, currenciesMeta, currencies.Values);
      protobuf.FieldCodec.WriteTo(output, productsMeta, products.Values);
      protobuf.FieldCodec.WriteTo(output, playerIconsMeta, playerIcons.Values);
      protobuf.FieldCodec.WriteTo(output, mapLevelsMeta, mapLevels.Values);
      protobuf.FieldCodec.WriteTo(output, heroRankLevelUpMatrixMeta, heroRankLevelUpMatrix.Values);
      protobuf.FieldCodec.WriteTo(output, spellLevelUpMatrixMeta, spellLevelUpMatrix.Values);
      protobuf.FieldCodec.WriteTo(output, allianceIconsMeta, allianceIcons.Values);
      protobuf.FieldCodec.WriteTo(output, autoAttackSpellsMeta, autoAttackSpells.Values);
      protobuf.FieldCodec.WriteTo(output, obstaclesMeta, obstacles.Values);
      protobuf.FieldCodec.WriteTo(output, heroStatsOverwriteMatrixMeta, heroStatsOverwriteMatrix.Values);
      protobuf.FieldCodec.WriteTo(output, currencyBoostMeta, currencyBoost.Values);
      protobuf.FieldCodec.WriteTo(output, questsMeta, quests.Values);
      protobuf.FieldCodec.WriteTo(output, shopCurrencyItemsMeta, shopCurrencyItems.Values);
      protobuf.FieldCodec.WriteTo(output, battleSlotsMeta, battleSlots.Values);
      protobuf.FieldCodec.WriteTo(output, bundlesMeta, bundles.Values);
      protobuf.FieldCodec.WriteTo(output, leaguesMeta, leagues.Values);
    }

    /// <summary>
    /// Adds the encoded size of every field, using the same metas and order as WriteTo, so the two
    /// must change together.
    /// </summary>
    public int CalculateSize() {
      int size = 0;
      if (root != null) {
        // One byte for the tag: field 5 with wire type 2 gives (5 << 3) | 2 = 42, which fits in
        // one varint byte; ComputeMessageSize adds the length prefix and the message body.
        size += 1 + pb::CodedOutputStream.ComputeMessageSize(root);
      }
      size += protobuf.FieldCodec.CalculateSize(mapsMeta, maps.Values);
      size += protobuf.FieldCodec.CalculateSize(heroesMeta, heroes.Values);
      size += protobuf.FieldCodec.CalculateSize(npcsMeta, npcs.Values);
      size += protobuf.FieldCodec.CalculateSize(definedBehavioursMeta, definedBehaviours.Values);
      size += protobuf.FieldCodec.CalculateSize(worldNodesMeta, worldNodes.Values);
      size += protobuf.FieldCodec.CalculateSize(spellsMeta, spells.Values);
      size += protobuf.FieldCodec.CalculateSize(projectilesMeta, projectiles.Values);
      size += protobuf.FieldCodec.CalculateSize(heroLevelsMeta, heroLevels.Values);
      size += protobuf.FieldCodec.CalculateSize(npcLevelsMeta, npcLevels.Values);
      size += protobuf.FieldCodec.CalculateSize(playerLevelsMeta, playerLevels.Values);
      size += protobuf.FieldCodec.CalculateSize(availableGatchasMeta, availableGatchas.Values);
      size += protobuf.FieldCodec.CalculateSize(skinsMeta, skins.Values);
      size += protobuf.FieldCodec.CalculateSize(itemsMeta, items.Values);
      size += protobuf.FieldCodec.CalculateSize(tilesMeta, tiles.Values);
      size += protobuf.FieldCodec.CalculateSize(spellLevelsMeta, spellLevels.Values);
      size += protobuf.FieldCodec.CalculateSize(currenciesMeta, currencies.Values);
      size += protobuf.FieldCodec.CalculateSize(productsMeta, products.Values);
      size += protobuf.FieldCodec.CalculateSize(playerIconsMeta, playerIcons.Values);
      size += protobuf.FieldCodec.CalculateSize(mapLevelsMeta, mapLevels.Values);
      size += protobuf.FieldCodec.CalculateSize(heroRankLevelUpMatrixMeta, heroRankLevelUpMatrix.Values);
      size += protobuf.FieldCodec.CalculateSize(spellLevelUpMatrixMeta, spellLevelUpMatrix.Values);
      size += protobuf.FieldCodec.CalculateSize(allianceIconsMeta, allianceIcons.Values);
      size += protobuf.FieldCodec.CalculateSize(autoAttackSpellsMeta, autoAttackSpells.Values);
      size += protobuf.FieldCodec.CalculateSize(obstaclesMeta, obstacles.Values);
      size += protobuf.FieldCodec.CalculateSize(heroStatsOverwriteMatrixMeta, heroStatsOverwriteMatrix.Values);
      size += protobuf.FieldCodec.CalculateSize(currencyBoostMeta, currencyBoost.Values);
      size += protobuf.FieldCodec.CalculateSize(questsMeta, quests.Values);
      size += protobuf.FieldCodec.CalculateSize(shopCurrencyItemsMeta, shopCurrencyItems.Values);
      size += protobuf.FieldCodec.CalculateSize(battleSlotsMeta, battleSlots.Values);
      size += protobuf.FieldCodec.CalculateSize(bundlesMeta, bundles.Values);
      size += protobuf.FieldCodec.CalculateSize(leaguesMeta, leagues.Values);
      return size;
    }

    /// <summary>
    /// A null source is ignored. root is merged into the existing root rather than replaced, after
    /// creating an empty root if there is none.
    /// </summary>
    public void MergeFrom(GameConfig other) {
      if (other == null) {
        return;
      }
      // If only this instance has a root, it is left untouched; if only the source has one, a new
      // RootConfig receives the source's fields.
      if (other.root != null) {
        if (root == null) {
          root = new RootConfig();
        }
        root.MergeFrom(other.root);
      }
      // Each dictionary field is replaced by the result of DictionaryConcat.Concat. The nodes and
      // skinLookupCache caches are not reset, so build them only after merging.
      maps = protobuf.DictionaryConcat.Concat(maps, other.maps);
      heroes = protobuf.DictionaryConcat.Concat(heroes, other.heroes);
      npcs = protobuf.DictionaryConcat.Concat(npcs, other.npcs);
      definedBehaviours = protobuf.DictionaryConcat.Concat(definedBehaviours, other.definedBehaviours);
      worldNodes = protobuf.DictionaryConcat.Concat(worldNodes, other.worldNodes);
      spells = protobuf.DictionaryConcat.Concat(spells, other.spells);
      projectiles = protobuf.DictionaryConcat.Concat(projectiles, other.projectiles);
      heroLevels = protobuf.DictionaryConcat.Concat(heroLevels, other.heroLevels);
      npcLevels = protobuf.DictionaryConcat.Concat(npcLevels, other.npcLevels);
      playerLevels = protobuf.DictionaryConcat.Concat(playerLevels, other.playerLevels);
      availableGatchas = protobuf.DictionaryConcat.Concat(availableGatchas, other.availableGatchas);
      skins = protobuf.DictionaryConcat.Concat(skins, other.skins);
      items = protobuf.DictionaryConcat.Concat(items, other.items);
      tiles = protobuf.DictionaryConcat.Concat(tiles, other.tiles);
      spellLevels = protobuf.DictionaryConcat.Concat(spellLevels, other.spellLevels);
      currencies = protobuf.DictionaryConcat.Concat(currencies, other.currencies);
      products = protobuf.DictionaryConcat.Concat(products, other.products);
      playerIcons = protobuf.DictionaryConcat.Concat(playerIcons, other.playerIcons);
      mapLevels = protobuf.DictionaryConcat.Concat(mapLevels, other.mapLevels);
      heroRankLevelUpMatrix = protobuf.DictionaryConcat.Concat(heroRankLevelUpMatrix, other.heroRankLevelUpMatrix);
      spellLevelUpMatrix = protobuf.DictionaryConcat.Concat(spellLevelUpMatrix, other.spellLevelUpMatrix);
      allianceIcons = protobuf.DictionaryConcat.Concat(allianceIcons, other.allianceIcons);
      autoAttackSpells = protobuf.DictionaryConcat.Concat(autoAttackSpells, other.autoAttackSpells);
      obstacles = protobuf.DictionaryConcat.Concat(obstacles, other.obstacles);
      heroStatsOverwriteMatrix = protobuf.DictionaryConcat.Concat(heroStatsOverwriteMatrix, other.heroStatsOverwriteMatrix);
      currencyBoost = protobuf.DictionaryConcat.Concat(currencyBoost, other.currencyBoost);
      quests = protobuf.DictionaryConcat.Concat(quests, other.quests);
      shopCurrencyItems = protobuf.DictionaryConcat.Concat(shopCurrencyItems, other.shopCurrencyItems);
      battleSlots = protobuf.DictionaryConcat.Concat(battleSlots, other.battleSlots);
      bundles = protobuf.DictionaryConcat.Concat(bundles, other.bundles);
      leagues = protobuf.DictionaryConcat.Concat(leagues, other.leagues);
    }

    /// <summary>
    /// Reads tags until ReadTag returns 0 at the end of input, routing each field number to its
    /// dictionary and skipping any number without a case.
    /// </summary>
    public void ReadFrom(pb::CodedInputStream input) {
      uint tag;
      // A zero tag ends the loop, because it means the stream has no more fields to read.
      while ((tag = input.ReadTag()) != 0) {
        switch(pb::WireFormat.GetTagFieldNumber(tag)) {
          // Field numbers without a case are skipped rather than rejected, so data carrying extra
          // fields still decodes.
          default:
            input.SkipLastField();
            break;
          // When root already exists, ReadMessage merges into it, so a root that appears twice in
          // the input accumulates both parts.
          case 5: {
            if (root == null) {
              root = new RootConfig();
            }
            input.ReadMessage(root);
            break;
          }
          case 1: {
            // ReadInto decodes each entry with the meta's codec and hands it to the callback,
            // which files it under the value's own id.
            protobuf.FieldCodec.ReadInto(input, mapsMeta, (MapTemplate v) => {
              // Add throws ArgumentException when an id is already present, including ids left
              // from earlier reads or merges, so ReadFrom expects empty or disjoint dictionaries.
              maps.Add(v.id, v);
            });
            break;
          }
          case 2: {
            protobuf.FieldCodec.ReadInto(input, heroesMeta, (HeroTemplate v) => {
              heroes.Add(v.id, v);
            });
            break;
          }
          case 3: {
            protobuf.FieldCodec.ReadInto(input, npcsMeta, (HeroTemplate v) => {
              npcs.Add(v.id, v);
            });
            break;
          }
          case 6: {
            // The key here is behaviourId, matching GetdefinedBehavioursItemKey.
            protobuf.FieldCodec.ReadInto(input, definedBehavioursMeta, (PredefinedBehaviourTemplate v) => {
              definedBehaviours.Add(v.behaviourId, v);
            });
            break;
          }
          case 7: {
            protobuf.FieldCodec.ReadInto(input, worldNodesMeta, (WorldMapNode v) => {
              worldNodes.Add(v.id, v);
            });
            break;
          }
          case 9: {
            protobuf.FieldCodec.ReadInto(input, spellsMeta, (snake.gameconfig.spells.SpellTemplate v) => {
              spells.Add(v.id, v);
            });
            break;
          }
          case 10: {
            protobuf.FieldCodec.ReadInto(input, projectilesMeta, (ProjectileTemplate v) => {
              projectiles.Add(v.id, v);
            });
            break;
          }
          case 13: {
            protobuf.FieldCodec.ReadInto(input, heroLevelsMeta, (HeroLevelTemplate v) => {
              heroLevels.Add(v.heroLevelId, v);
            });
            break;
          }
          case 14: {
            protobuf.FieldCodec.ReadInto(input, npcLevelsMeta, (HeroLevelTemplate v) => {
              npcLevels.Add(v.heroLevelId, v);
            });
            break;
          }
          case 15: {
            // The key here is the int playerLevel; repeated levels throw like repeated string
            // keys.
            protobuf.FieldCodec.ReadInto(input, playerLevelsMeta, (PlayerLevelTemplate v) => {
              playerLevels.Add(v.playerLevel, v);
            });
            break;
          }
          case 16: {
            protobuf.FieldCodec.ReadInto(input, availableGatchasMeta, (GatchaTemplate v) => {
              availableGatchas.Add(v.gatchaId, v);
            });
            break;
          }
          case 17: {
            protobuf.FieldCodec.ReadInto(input, skinsMeta, (SkinTemplate v) => {
              skins.Add(v.id, v);
            });
            break;
          }
          case 20: {
            protobuf.FieldCodec.ReadInto(input, itemsMeta, (snake.gameconfig.items.ItemTemplate v) => {
              items.Add(v.id, v);
            });
            break;
          }
          case 21: {
            protobuf.FieldCodec.ReadInto(input, tilesMeta, (snake.gameconfig.tiles.TileTemplate v) => {
              tiles.Add(v.id, v);
            });
            break;
          }
          case 22: {
            protobuf.FieldCodec.ReadInto(input, spellLevelsMeta, (snake.gameconfig.spells.SpellStats v) => {
              spellLevels.Add(v.id, v);
            });
            break;
          }
          case 23: {
            protobuf.FieldCodec.ReadInto(input, currenciesMeta, (CurrencyTemplate v) => {
              currencies.Add(v.id, v);
            });
            break;
          }
          case 25: {
            // Products are filed under iapId, the same key that RefreshproductsMap uses.
            protobuf.FieldCodec.ReadInto(input, productsMeta, (snake.gameconfig.iap.IAPProduct v) => {
              products.Add(v.iapId, v);
            });
            break;
          }
          case 26: {
            // Player icons are filed under name; a repeated name throws ArgumentException.
            protobuf.FieldCodec.ReadInto(input, playerIconsMeta, (IconTemplate v) => {
              playerIcons.Add(v.name, v);
            });
            break;
          }
          case 27: {
            protobuf.FieldCodec.ReadInto(input, mapLevelsMeta, (MapLevelTemplate v) => {
              mapLevels.Add(v.levelId, v);
            });
            break;
          }
          case 29: {
            // Matrix entries are filed under rankLevel, the string that GetHeroLevelUpMatrix
            // rebuilds from rank and level.
            protobuf.FieldCodec.ReadInto(input, heroRankLevelUpMatrixMeta, (RankLevelUpMatrix v) => {
              heroRankLevelUpMatrix.Add(v.rankLevel, v);
            });
            break;
          }
          case 30: {
            protobuf.FieldCodec.ReadInto(input, spellLevelUpMatrixMeta, (RankLevelUpMatrix v) => {
              spellLevelUpMatrix.Add(v.rankLevel, v);
            });
            break;
          }
          case 32: {
            protobuf.FieldCodec.ReadInto(input, allianceIconsMeta, (IconTemplate v) => {
              allianceIcons.Add(v.name, v);
            });
            break;
          }
          case 33: {
            protobuf.FieldCodec.ReadInto(input, autoAttackSpellsMeta, (snake.gameconfig.spells.SpellTemplate v) => {
              autoAttackSpells.Add(v.id, v);
            });
            break;
          }
          case 37: {
            protobuf.FieldCodec.ReadInto(input, obstaclesMeta, (ObstacleTemplate v) => {
              obstacles.Add(v.id, v);
            });
            break;
          }
          case 38: {
            // Overwrite matrices are filed under heroLevelId.
            protobuf.FieldCodec.ReadInto(input, heroStatsOverwriteMatrixMeta, (HeroLevelMatrix v) => {
              heroStatsOverwriteMatrix.Add(v.heroLevelId, v);
            });
            break;
          }
          case 39: {
            protobuf.FieldCodec.ReadInto(input, currencyBoostMeta, (CurrencyBoostTemplate v) => {
              currencyBoost.Add(v.id, v);
            });
            break;
          }
          case 40: {
            protobuf.FieldCodec.ReadInto(input, questsMeta, (snake.gameconfig.quests.QuestTemplate v) => {
              quests.Add(v.id, v);
            });
            break;
          }
          case 41: {
            protobuf.FieldCodec.ReadInto(input, shopCurrencyItemsMeta, (ShopCurrencyItem v) => {
              shopCurrencyItems.Add(v.id, v);
            });
            break;
          }
          case 42: {
            protobuf.FieldCodec.ReadInto(input, battleSlotsMeta, (BattleSlotTemplate v) => {
              // Battle slots are filed under battleSlotId.
              battleSlots.Add(v.battleSlotId, v);
            });
            break;
          }
          case 43: {
            protobuf.FieldCodec.ReadInto(input, bundlesMeta, (snake.gameconfig.iap.BundleProduct v) => {
              bundles.Add(v.iapId, v);
            });
            break;
          }
          case 44: {
            protobuf.FieldCodec.ReadInto(input, leaguesMeta, (snake.gameconfig.leagues.LeagueTemplate v) => {
              leagues.Add(v.id, v);
            });
            break;
          }
        }
      }
    }

    /// <summary>
    /// True exactly when GetSpellStats finds an entry for the spell-hyphen-level key, for example
    /// s1-4.
    /// </summary>
    public bool IsHeroSpellLevelAvailable(string spellTemplateId, int level) {
      var spellLevel = this.GetSpellStats(spellTemplateId, level);
      return spellLevel != null;
    }

    /// <summary>
    /// True when GetHeroLevelTemplate finds the level in heroLevels or, failing that, in npcLevels,
    /// so NPC levels also count as available.
    /// </summary>
    public bool IsHeroLevelAvailable(string heroTemplateId, int level) {
      var heroLevel = this.GetHeroLevelTemplate(heroTemplateId, level);
      return heroLevel != null;
    }

    /// <summary>
    /// Cache for GetSkinLookupDictionary; it stays null until the first call and is then kept for
    /// the life of the instance.
    /// </summary>
    Dictionary<string, HeroTemplate> skinLookupCache;
    /// <summary>
    /// Maps each skin id to the hero template that lists it, building the map once from heroes
    /// only; NPC templates are never included, and later changes to heroes are not reflected.
    /// </summary>
    public Dictionary<string, HeroTemplate> GetSkinLookupDictionary() {
      if (skinLookupCache != null) {
        return skinLookupCache;
      }

      skinLookupCache = new Dictionary<string, HeroTemplate>();
      foreach (var heroTemplate in this.heroes.Values) {
        // Walks every hero's skinIds, so the first hero enumerated that lists a given skin becomes
        // its owner.
        foreach(var skinId in heroTemplate.skinIds) {
          // A skin that is already present keeps its first owner and logs a warning instead of
          // being overwritten, so two heroes sharing skin k yield a single entry for k.
          if (skinLookupCache.ContainsKey(skinId)) {
            common.FPLogger.Warn("skin " + skinId + " is used by multiple hero templates");
          } else {
            skinLookupCache[skinId] = heroTemplate;
          }
        }
      }

      return skinLookupCache;
    }
  }
}

#endregion Designer generated code
