/// <summary>
/// Builds one instance of every battle service, helper, collision handler and predicate, wires
/// their constructor dependencies, and exposes them as readonly fields. Battle code reaches
/// services through this object; for example, BattleProcessContext uses its battleModelHelper,
/// battleConfigHandler and actionPoolRepository. Every holder of the factory shares these
/// instances, including any per-query state they carry.
/// </summary>
public class BattleRepositoryFactory
{
    public readonly HeroStatsService heroStatsService;
    public readonly BattleModelHelper battleModelHelper;
    public readonly BattleConfigHandler battleConfigHandler;
    public readonly MapService mapService;
    public readonly BattleInitSettingsHelper battleInitSettingsHelper;
    public readonly BattleInitializerHelper battleInitializerHelper;
    public readonly DirectionService directionService;
    public readonly ProjectileService projectileService;
    public readonly PlayerSimulator playerSimulator;
    public readonly PlayerService playerService;
    public readonly LootService lootService;
    public readonly SpellService spellService;
    public readonly HeroService heroService;
    public readonly AttackingAreaService attackingAreaService;
    public readonly BattleEventFactory battleEventFactory;
    public readonly CreationService creationService;
    public readonly TutorialService tutorialService;
    public readonly SnakeService snakeService;
    public readonly AttackerService attackerService;
    public readonly AttackApproachService attackApproachService;
    public readonly NPCService npcService;
    public readonly AttackFightApplier attackFightApplier;
    public readonly RandomNumberGenerator randomNumberGenerator;
    public readonly BattleCreationService battleCreationService;
    public readonly PathfindingService pathfindingService;
    public readonly SpellRepository spellRepository;
    public readonly LookupPoolRepository lookupPoolRepository;
    public readonly common.DegreeUtils degreeUtils;
    public readonly EditorPointService editorPointService;
    public readonly PeriodicEffectService periodicEffectService;
    public readonly ActionPoolRepository actionPoolRepository;
    public readonly FirstCollisionHandler firstCollisionHandler;
    public readonly AllCollisionHandler allCollisionHandler;
    public readonly FirstXHeroCollisionHandler firstXEnemyHeroCollisionHandler;
    public readonly FirstNGCollidablePredicate firstNGCollidablePredicate;
    public readonly FirstCollidablePredicate firstCollidablePredicate;
    public readonly ProjectileObstacleCollisionHandler projectileCollisionHandler;
    public readonly FirstEnemyHeroPredicate firstEnemyHeroPredicate;
    public readonly FirstNonItemNGCollidablePredicate firstNonItemNGCollidablePredicate;
    public readonly RollAndBounceCollisionHandler rollAndBounceCollisionHandler;
    public readonly RollAndBounceAttackBlockingCollisionHandler rollAndBounceAttackBlockingCollisionHandler;
    
    public BattleRepositoryFactory()
    {
        // Construction order matters: each service is built after the fields it receives. Moving a
        // line above its dependencies would pass a still-null field, e.g. heroService needs
        // spellService, and snakeService needs pathfindingService.
        heroStatsService = new HeroStatsService();
        battleConfigHandler = new BattleConfigHandler();
        battleModelHelper = new BattleModelHelper();
        battleInitializerHelper = new BattleInitializerHelper();
        mapService = new MapService();
        battleInitSettingsHelper = new BattleInitSettingsHelper(battleConfigHandler, battleModelHelper);
        directionService = new DirectionService();
        projectileService = new ProjectileService();
        playerService = new PlayerService();
        playerSimulator = new PlayerSimulator();
        // This single generator is shared by lootService, npcService and battleCreationService, so
        // their draws all come from one sequence.
        randomNumberGenerator = new RandomNumberGenerator(0);
        battleEventFactory = new BattleEventFactory();
        tutorialService = new TutorialService();
        lootService = new LootService(mapService, battleConfigHandler, randomNumberGenerator);
        spellService = new SpellService(battleConfigHandler);
        heroService = new HeroService(battleConfigHandler, spellService, battleModelHelper);
        attackingAreaService = new AttackingAreaService(heroService, directionService, battleConfigHandler);
        // The field is typed PathfindingService; this concrete instance is the one SnakeService
        // receives.
        pathfindingService = new PathFindingServiceAvoidingObstacles();
        snakeService = new SnakeService(battleConfigHandler, battleInitSettingsHelper, heroService, battleModelHelper, directionService, playerService, lootService, battleInitializerHelper, spellService, pathfindingService);
        npcService = new NPCService(snakeService, battleConfigHandler, randomNumberGenerator);
        attackerService = new AttackerService(snakeService, heroService, battleModelHelper);
        attackApproachService = new AttackApproachService(heroService, battleConfigHandler, attackerService, projectileService, snakeService);
        attackFightApplier = new AttackFightApplier(attackingAreaService, attackApproachService, battleModelHelper);
        // Created before battleCreationService and periodicEffectService, which both take it, and
        // it is also exposed through BattleProcessContext.GetActionPoolRepository.
        actionPoolRepository = new ActionPoolRepository();
        battleCreationService = new BattleCreationService(battleConfigHandler, heroService, npcService, heroStatsService, snakeService, actionPoolRepository, randomNumberGenerator);
        creationService = new CreationService();
        spellRepository = new SpellRepository();
        lookupPoolRepository = new LookupPoolRepository();
        editorPointService = new EditorPointService(lootService);
        periodicEffectService = new PeriodicEffectService(actionPoolRepository);
        // Collision handlers and predicates are single shared instances.
        // FirstXHeroCollisionHandler, FirstEnemyHeroPredicate and
        // ProjectileObstacleCollisionHandler keep per-query fields, so Prepare or Reset must run
        // before each query.
        firstCollisionHandler = new FirstCollisionHandler();
        allCollisionHandler = new AllCollisionHandler();
        rollAndBounceCollisionHandler = new RollAndBounceCollisionHandler();
        rollAndBounceAttackBlockingCollisionHandler = new RollAndBounceAttackBlockingCollisionHandler();
        firstXEnemyHeroCollisionHandler = new FirstXHeroCollisionHandler();
        firstCollidablePredicate = new FirstCollidablePredicate();
        firstNGCollidablePredicate = new FirstNGCollidablePredicate();
        projectileCollisionHandler = new ProjectileObstacleCollisionHandler();
        // Receives the same battleModelHelper the other services use, for its team check.
        firstEnemyHeroPredicate = new FirstEnemyHeroPredicate(battleModelHelper);
        firstNonItemNGCollidablePredicate = new FirstNonItemNGCollidablePredicate();
    }
}
