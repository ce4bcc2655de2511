/*
 * Fills the shared PolymorphismRegistry: each call files a concrete class under a PolymorphismId
 * made of its abstract base type and a number, along with the creator used to build it. Numbers
 * need only be unique within one base type, so 1 appears under all 19 bases. The TO and template
 * families for behaviour conditions, behaviours, items, tiles and spells number their classes
 * entry for entry alike, so a model class and its configuration counterpart share a number.
 * SpellStats does not follow SpellTO. Changing any number here changes which class already encoded
 * data decodes to.
 */
using System;
using protobuf;

/// <summary>
/// Registers every concrete subclass of the 19 polymorphic message types in PolymorphismRegistry,
/// with its creator and its type number, so that a polymorphic field is written with its type
/// number and read back as the same subclass. The _Unknown classes are not registered: they keep
/// the type number they were read with. Type numbers count from 1 per abstract type, in the
/// alphabetical order of the class names; a new class takes the next free number.
/// </summary>
public class SnakePolyRegistry
{
	/// <summary>
	/// All registration happens in this constructor, so an instance has to be made before any
	/// polymorphic field is written or read.
	/// </summary>
	public SnakePolyRegistry()
	{
		// The registry comes from its singleton accessor, so these entries are seen by everyone
		// who calls GetInstance.
		PolymorphismRegistry registry = PolymorphismRegistry.GetInstance();

		// BattleEvent
		Register(registry, typeof(snake.model.events.BattleEvent), 1, typeof(snake.model.events.ApplySnakeSpellEvent), new snake.model.events.ApplySnakeSpellEventCreator());
		// ApplySpellEvent sorts after ApplySnakeSpellEvent ('Sn' before 'Sp'), so it takes 2.
		Register(registry, typeof(snake.model.events.BattleEvent), 2, typeof(snake.model.events.ApplySpellEvent), new snake.model.events.ApplySpellEventCreator());
		// ChangeDirectionEvent: C follows both Apply events.
		Register(registry, typeof(snake.model.events.BattleEvent), 3, typeof(snake.model.events.ChangeDirectionEvent), new snake.model.events.ChangeDirectionEventCreator());
		// ChangeSpeedEvent follows ChangeDirectionEvent because S sorts after D.
		Register(registry, typeof(snake.model.events.BattleEvent), 4, typeof(snake.model.events.ChangeSpeedEvent), new snake.model.events.ChangeSpeedEventCreator());
		// ReviveSnakeEvent: R comes after both Change events.
		Register(registry, typeof(snake.model.events.BattleEvent), 5, typeof(snake.model.events.ReviveSnakeEvent), new snake.model.events.ReviveSnakeEventCreator());
		// RotateSnakeHeroesEvent follows ReviveSnakeEvent, 'Ro' sorting after 'Re'.
		Register(registry, typeof(snake.model.events.BattleEvent), 6, typeof(snake.model.events.RotateSnakeHeroesEvent), new snake.model.events.RotateSnakeHeroesEventCreator());
		// Last of seven battle events; a new battle event subclass would take 8.
		Register(registry, typeof(snake.model.events.BattleEvent), 7, typeof(snake.model.events.ToggleSnakeMovementEvent), new snake.model.events.ToggleSnakeMovementEventCreator());

		// BehaviourConditionTO
		Register(registry, typeof(snake.model.BehaviourConditionTO), 1, typeof(snake.model.AndConditionTO), new snake.model.AndConditionTOCreator());
		// Numbers restart at 1 for every base type: 2 here and 2 under BattleEvent never clash,
		// because each id pairs the base with the number.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 2, typeof(snake.model.BehaviourStageConditionTO), new snake.model.BehaviourStageConditionTOCreator());
		// 3 here and 3 for ClosestEnemyTowerIsWeakConditionTemplate in the template list.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 3, typeof(snake.model.ClosestEnemyTowerIsWeakConditionTO), new snake.model.ClosestEnemyTowerIsWeakConditionTOCreator());
		// CurrentPathFinalLocationIsNotNearby follows ClosestEnemyTowerIsWeak: 'Cu' after 'Cl'.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 4, typeof(snake.model.CurrentPathFinalLocationIsNotNearbyConditionTO), new snake.model.CurrentPathFinalLocationIsNotNearbyConditionTOCreator());
		// EnemyTeamHasWinningAmountOfEssence takes 5; its OwnTeam twin is at 13, because O sorts
		// much later than E.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 5, typeof(snake.model.EnemyTeamHasWinningAmountOfEssenceConditionTO), new snake.model.EnemyTeamHasWinningAmountOfEssenceConditionTOCreator());
		Register(registry, typeof(snake.model.BehaviourConditionTO), 6, typeof(snake.model.HeroHasLowHealthConditionTO), new snake.model.HeroHasLowHealthConditionTOCreator());
		// The four Is... conditions take 7 to 10, ordered by the letters after 'Is'.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 7, typeof(snake.model.IsClosestEnemyWeakerConditionTO), new snake.model.IsClosestEnemyWeakerConditionTOCreator());
		// IsEnemyNear: 'IsE' after 'IsC'.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 8, typeof(snake.model.IsEnemyNearConditionTO), new snake.model.IsEnemyNearConditionTOCreator());
		// IsEnemyTowerNearby follows IsEnemyNear because 'IsEnemyT' sorts after 'IsEnemyN'.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 9, typeof(snake.model.IsEnemyTowerNearbyConditionTO), new snake.model.IsEnemyTowerNearbyConditionTOCreator());
		// IsSnakeSpellActive closes the Is... run at 10.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 10, typeof(snake.model.IsSnakeSpellActiveConditionTO), new snake.model.IsSnakeSpellActiveConditionTOCreator());
		// NotConditionTO at 11 and OrConditionTO at 12 sit away from AndConditionTO at 1: the
		// order is alphabetical, not grouped by kind.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 11, typeof(snake.model.NotConditionTO), new snake.model.NotConditionTOCreator());
		// OrCondition: 'Or' sorts before 'Ow', so it takes 12 and OwnTeam takes 13.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 12, typeof(snake.model.OrConditionTO), new snake.model.OrConditionTOCreator());
		// OwnTeamHasWinningAmountOfEssence, the twin of EnemyTeam's 5.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 13, typeof(snake.model.OwnTeamHasWinningAmountOfEssenceConditionTO), new snake.model.OwnTeamHasWinningAmountOfEssenceConditionTOCreator());
		// ShouldDash: 'Sh' sorts before 'Sn', so it comes before every Snake... condition.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 14, typeof(snake.model.ShouldDashConditionTO), new snake.model.ShouldDashConditionTOCreator());
		// The five Snake... conditions fill 15 to 19; Leader comes before Tower.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 15, typeof(snake.model.SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTO), new snake.model.SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTOCreator());
		// The Tower variant follows the Leader one because T sorts after L.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 16, typeof(snake.model.SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTO), new snake.model.SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTOCreator());
		// SnakeDizzy: 'SnakeD' after 'SnakeB'.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 17, typeof(snake.model.SnakeDizzyConditionTO), new snake.model.SnakeDizzyConditionTOCreator());
		// SnakeHasRecentlyCollided: 'SnakeH' after 'SnakeD'.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 18, typeof(snake.model.SnakeHasRecentlyCollidedConditionTO), new snake.model.SnakeHasRecentlyCollidedConditionTOCreator());
		// Last of 19 condition TOs; the template list also ends at 19 on the same name stem.
		Register(registry, typeof(snake.model.BehaviourConditionTO), 19, typeof(snake.model.SnakeLengthIsLessThanConditionTO), new snake.model.SnakeLengthIsLessThanConditionTOCreator());

		// BehaviourConditionTemplate
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 1, typeof(snake.gameconfig.behaviours.AndConditionTemplate), new snake.gameconfig.behaviours.AndConditionTemplateCreator());
		// Each condition template keeps the number of the TO with the same name stem:
		// BehaviourStageCondition is 2 in both lists.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 2, typeof(snake.gameconfig.behaviours.BehaviourStageConditionTemplate), new snake.gameconfig.behaviours.BehaviourStageConditionTemplateCreator());
		// 3, as ClosestEnemyTowerIsWeakConditionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 3, typeof(snake.gameconfig.behaviours.ClosestEnemyTowerIsWeakConditionTemplate), new snake.gameconfig.behaviours.ClosestEnemyTowerIsWeakConditionTemplateCreator());
		// 4, as CurrentPathFinalLocationIsNotNearbyConditionTO; 'Cu' after 'Cl' in both lists.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 4, typeof(snake.gameconfig.behaviours.CurrentPathFinalLocationIsNotNearbyConditionTemplate), new snake.gameconfig.behaviours.CurrentPathFinalLocationIsNotNearbyConditionTemplateCreator());
		// 5, as the EnemyTeam condition TO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 5, typeof(snake.gameconfig.behaviours.EnemyTeamHasWinningAmountOfEssenceConditionTemplate), new snake.gameconfig.behaviours.EnemyTeamHasWinningAmountOfEssenceConditionTemplateCreator());
		// 6, as HeroHasLowHealthConditionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 6, typeof(snake.gameconfig.behaviours.HeroHasLowHealthConditionTemplate), new snake.gameconfig.behaviours.HeroHasLowHealthConditionTemplateCreator());
		// The Is... templates take 7 to 10, as the Is... TOs do.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 7, typeof(snake.gameconfig.behaviours.IsClosestEnemyWeakerConditionTemplate), new snake.gameconfig.behaviours.IsClosestEnemyWeakerConditionTemplateCreator());
		// 8, as IsEnemyNearConditionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 8, typeof(snake.gameconfig.behaviours.IsEnemyNearConditionTemplate), new snake.gameconfig.behaviours.IsEnemyNearConditionTemplateCreator());
		// 9, as IsEnemyTowerNearbyConditionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 9, typeof(snake.gameconfig.behaviours.IsEnemyTowerNearbyConditionTemplate), new snake.gameconfig.behaviours.IsEnemyTowerNearbyConditionTemplateCreator());
		// 10, as IsSnakeSpellActiveConditionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 10, typeof(snake.gameconfig.behaviours.IsSnakeSpellActiveConditionTemplate), new snake.gameconfig.behaviours.IsSnakeSpellActiveConditionTemplateCreator());
		// 11, as NotConditionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 11, typeof(snake.gameconfig.behaviours.NotConditionTemplate), new snake.gameconfig.behaviours.NotConditionTemplateCreator());
		// 12, as OrConditionTO: 'Or' before 'Ow' here as well.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 12, typeof(snake.gameconfig.behaviours.OrConditionTemplate), new snake.gameconfig.behaviours.OrConditionTemplateCreator());
		// 13, as the OwnTeam condition TO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 13, typeof(snake.gameconfig.behaviours.OwnTeamHasWinningAmountOfEssenceConditionTemplate), new snake.gameconfig.behaviours.OwnTeamHasWinningAmountOfEssenceConditionTemplateCreator());
		// 14, as ShouldDashConditionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 14, typeof(snake.gameconfig.behaviours.ShouldDashConditionTemplate), new snake.gameconfig.behaviours.ShouldDashConditionTemplateCreator());
		// The Snake... templates fill 15 to 19, in the same order as their TOs.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 15, typeof(snake.gameconfig.behaviours.SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplate), new snake.gameconfig.behaviours.SnakeBoundaryNewlyIntersectedWithLeaderBoundaryConditionTemplateCreator());
		// 16, as the Tower-boundary condition TO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 16, typeof(snake.gameconfig.behaviours.SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplate), new snake.gameconfig.behaviours.SnakeBoundaryNewlyIntersectedWithTowerBoundaryConditionTemplateCreator());
		// 17, as SnakeDizzyConditionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 17, typeof(snake.gameconfig.behaviours.SnakeDizzyConditionTemplate), new snake.gameconfig.behaviours.SnakeDizzyConditionTemplateCreator());
		// 18, as SnakeHasRecentlyCollidedConditionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 18, typeof(snake.gameconfig.behaviours.SnakeHasRecentlyCollidedConditionTemplate), new snake.gameconfig.behaviours.SnakeHasRecentlyCollidedConditionTemplateCreator());
		// 19, as SnakeLengthIsLessThanConditionTO, the last condition in both lists.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourConditionTemplate), 19, typeof(snake.gameconfig.behaviours.SnakeLengthIsLessThanConditionTemplate), new snake.gameconfig.behaviours.SnakeLengthIsLessThanConditionTemplateCreator());

		// BehaviourTO
		Register(registry, typeof(snake.model.BehaviourTO), 1, typeof(snake.model.AttackEnemyTowerActionTO), new snake.model.AttackEnemyTowerActionTOCreator());
		// 'AttackEnemyW' sorts after 'AttackEnemyT', so this follows the tower attack at 2.
		Register(registry, typeof(snake.model.BehaviourTO), 2, typeof(snake.model.AttackEnemyWithMostEssenceActionTO), new snake.model.AttackEnemyWithMostEssenceActionTOCreator());
		// AvoidEnemy: 'Av' after 'At'.
		Register(registry, typeof(snake.model.BehaviourTO), 3, typeof(snake.model.AvoidEnemyActionTO), new snake.model.AvoidEnemyActionTOCreator());
		// The four boss behaviours take 4 to 7, ordered by the name after 'Boss'.
		Register(registry, typeof(snake.model.BehaviourTO), 4, typeof(snake.model.BossArcherBehaviourTO), new snake.model.BossArcherBehaviourTOCreator());
		// NinjaCat sorts after Archer.
		Register(registry, typeof(snake.model.BehaviourTO), 5, typeof(snake.model.BossNinjaCatBehaviourTO), new snake.model.BossNinjaCatBehaviourTOCreator());
		// Panda sorts after NinjaCat.
		Register(registry, typeof(snake.model.BehaviourTO), 6, typeof(snake.model.BossPandaBehaviourTO), new snake.model.BossPandaBehaviourTOCreator());
		// Samsa closes the boss run at 7.
		Register(registry, typeof(snake.model.BehaviourTO), 7, typeof(snake.model.BossSamsaBehaviourTO), new snake.model.BossSamsaBehaviourTOCreator());
		// ConditionalAction: C follows every B entry.
		Register(registry, typeof(snake.model.BehaviourTO), 8, typeof(snake.model.ConditionalActionTO), new snake.model.ConditionalActionTOCreator());
		// DashAction: 'Da' before 'De'.
		Register(registry, typeof(snake.model.BehaviourTO), 9, typeof(snake.model.DashActionTO), new snake.model.DashActionTOCreator());
		// DelayBehaviourTO at 10, matching DelayBehaviour in the template list.
		Register(registry, typeof(snake.model.BehaviourTO), 10, typeof(snake.model.DelayBehaviourTO), new snake.model.DelayBehaviourTOCreator());
		// The FindPath... and FindRandomPath entries fill 11 to 15.
		Register(registry, typeof(snake.model.BehaviourTO), 11, typeof(snake.model.FindPathToClosestItemActionTO), new snake.model.FindPathToClosestItemActionTOCreator());
		// FindPathToEnemy: 'FindPathToE' after 'FindPathToC'.
		Register(registry, typeof(snake.model.BehaviourTO), 12, typeof(snake.model.FindPathToEnemyActionTO), new snake.model.FindPathToEnemyActionTOCreator());
		// HeroRespawn sorts between Enemy and Item.
		Register(registry, typeof(snake.model.BehaviourTO), 13, typeof(snake.model.FindPathToHeroRespawnActionTO), new snake.model.FindPathToHeroRespawnActionTOCreator());
		Register(registry, typeof(snake.model.BehaviourTO), 14, typeof(snake.model.FindPathToItemActionTO), new snake.model.FindPathToItemActionTOCreator());
		// FindRandomPath: 'FindR' follows every 'FindP'.
		Register(registry, typeof(snake.model.BehaviourTO), 15, typeof(snake.model.FindRandomPathActionTO), new snake.model.FindRandomPathActionTOCreator());
		// FreeSpaceChecker: 'Fr' after 'Fi'; its template counterpart is named FreeSpaceChecker,
		// without the suffix, and also takes 16.
		Register(registry, typeof(snake.model.BehaviourTO), 16, typeof(snake.model.FreeSpaceCheckerActionTO), new snake.model.FreeSpaceCheckerActionTOCreator());
		// IdleActionTO at 17 pairs with the Idle template at 17.
		Register(registry, typeof(snake.model.BehaviourTO), 17, typeof(snake.model.IdleActionTO), new snake.model.IdleActionTOCreator());
		// InverterBehaviour: 'In' after 'Id'.
		Register(registry, typeof(snake.model.BehaviourTO), 18, typeof(snake.model.InverterBehaviourTO), new snake.model.InverterBehaviourTOCreator());
		// The three Is... entries take 19 to 21.
		Register(registry, typeof(snake.model.BehaviourTO), 19, typeof(snake.model.IsCollidableNearTO), new snake.model.IsCollidableNearTOCreator());
		// IsCurrentDirectionFree: 'IsCu' after 'IsCo'.
		Register(registry, typeof(snake.model.BehaviourTO), 20, typeof(snake.model.IsCurrentDirectionFreeTO), new snake.model.IsCurrentDirectionFreeTOCreator());
		// IsTargetReached closes the Is... run at 21.
		Register(registry, typeof(snake.model.BehaviourTO), 21, typeof(snake.model.IsTargetReachedTO), new snake.model.IsTargetReachedTOCreator());
		// MobaActionTO at 22 pairs with MobaNpcActionTemplate at 22, although the names differ.
		Register(registry, typeof(snake.model.BehaviourTO), 22, typeof(snake.model.MobaActionTO), new snake.model.MobaActionTOCreator());
		// MoveAway: 'Mov' after 'Mob'.
		Register(registry, typeof(snake.model.BehaviourTO), 23, typeof(snake.model.MoveAwayActionTO), new snake.model.MoveAwayActionTOCreator());
		// MoveToHealingArea: 'MoveT' after 'MoveA'.
		Register(registry, typeof(snake.model.BehaviourTO), 24, typeof(snake.model.MoveToHealingAreaActionTO), new snake.model.MoveToHealingAreaActionTOCreator());
		// PlayerSimulator: P falls between the M and R entries.
		Register(registry, typeof(snake.model.BehaviourTO), 25, typeof(snake.model.PlayerSimulatorActionTO), new snake.model.PlayerSimulatorActionTOCreator());
		// RandomBehaviour and RandomSelectorBehaviour take 26 and 27, B before S.
		Register(registry, typeof(snake.model.BehaviourTO), 26, typeof(snake.model.RandomBehaviourTO), new snake.model.RandomBehaviourTOCreator());
		// RandomSelector follows RandomBehaviour.
		Register(registry, typeof(snake.model.BehaviourTO), 27, typeof(snake.model.RandomSelectorBehaviourTO), new snake.model.RandomSelectorBehaviourTOCreator());
		// SelectionBehaviour: 'Sel' before 'Seq'.
		Register(registry, typeof(snake.model.BehaviourTO), 28, typeof(snake.model.SelectionBehaviourTO), new snake.model.SelectionBehaviourTOCreator());
		// The two Sequencial behaviours take 29 and 30, Always before UntilFailure.
		Register(registry, typeof(snake.model.BehaviourTO), 29, typeof(snake.model.SequencialAlwaysBehaviourTO), new snake.model.SequencialAlwaysBehaviourTOCreator());
		// UntilFailure follows Always because U sorts after A.
		Register(registry, typeof(snake.model.BehaviourTO), 30, typeof(snake.model.SequencialUntilFailureBehaviourTO), new snake.model.SequencialUntilFailureBehaviourTOCreator());
		// Stationary: 'St' after 'Se'.
		Register(registry, typeof(snake.model.BehaviourTO), 31, typeof(snake.model.StationaryActionTO), new snake.model.StationaryActionTOCreator());
		// TimerBehaviour: 'Ti' before 'Tu'.
		Register(registry, typeof(snake.model.BehaviourTO), 32, typeof(snake.model.TimerBehaviourTO), new snake.model.TimerBehaviourTOCreator());
		// The three Turn... actions take 33 to 35.
		Register(registry, typeof(snake.model.BehaviourTO), 33, typeof(snake.model.TurnToActionTO), new snake.model.TurnToActionTOCreator());
		// TurnWhenHeroCollision: 'TurnW' after 'TurnT'.
		Register(registry, typeof(snake.model.BehaviourTO), 34, typeof(snake.model.TurnWhenHeroCollisionActionTO), new snake.model.TurnWhenHeroCollisionActionTOCreator());
		// After 'TurnWhen', Static follows Hero.
		Register(registry, typeof(snake.model.BehaviourTO), 35, typeof(snake.model.TurnWhenStaticCollisionActionTO), new snake.model.TurnWhenStaticCollisionActionTOCreator());
		// UseSpellAgainstEnemy: U falls between T and W.
		Register(registry, typeof(snake.model.BehaviourTO), 36, typeof(snake.model.UseSpellAgainstEnemyActionTO), new snake.model.UseSpellAgainstEnemyActionTOCreator());
		// Last of 37 behaviour TOs; the template list also ends at 37, with WalkRandomly.
		Register(registry, typeof(snake.model.BehaviourTO), 37, typeof(snake.model.WalkRandomlyTO), new snake.model.WalkRandomlyTOCreator());

		// BehaviourTemplate
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 1, typeof(snake.gameconfig.behaviours.AttackEnemyTowerActionTemplate), new snake.gameconfig.behaviours.AttackEnemyTowerActionTemplateCreator());
		// Each behaviour template shares its number with the BehaviourTO of the same stem: 2 is
		// AttackEnemyWithMostEssence in both lists.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 2, typeof(snake.gameconfig.behaviours.AttackEnemyWithMostEssenceActionTemplate), new snake.gameconfig.behaviours.AttackEnemyWithMostEssenceActionTemplateCreator());
		// 3, as AvoidEnemyActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 3, typeof(snake.gameconfig.behaviours.AvoidEnemyActionTemplate), new snake.gameconfig.behaviours.AvoidEnemyActionTemplateCreator());
		// The boss templates fill 4 to 7, as the boss TOs do.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 4, typeof(snake.gameconfig.behaviours.BossArcherBehaviourTemplate), new snake.gameconfig.behaviours.BossArcherBehaviourTemplateCreator());
		// 5 in both lists, for NinjaCat.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 5, typeof(snake.gameconfig.behaviours.BossNinjaCatBehaviourTemplate), new snake.gameconfig.behaviours.BossNinjaCatBehaviourTemplateCreator());
		// 6 in both lists, for Panda.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 6, typeof(snake.gameconfig.behaviours.BossPandaBehaviourTemplate), new snake.gameconfig.behaviours.BossPandaBehaviourTemplateCreator());
		// 7 in both lists, closing the boss run.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 7, typeof(snake.gameconfig.behaviours.BossSamsaBehaviourTemplate), new snake.gameconfig.behaviours.BossSamsaBehaviourTemplateCreator());
		// 8, as ConditionalActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 8, typeof(snake.gameconfig.behaviours.ConditionalActionTemplate), new snake.gameconfig.behaviours.ConditionalActionTemplateCreator());
		// 9, as DashActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 9, typeof(snake.gameconfig.behaviours.DashActionTemplate), new snake.gameconfig.behaviours.DashActionTemplateCreator());
		// Named DelayBehaviour with no Template suffix, yet still at 10, as DelayBehaviourTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 10, typeof(snake.gameconfig.behaviours.DelayBehaviour), new snake.gameconfig.behaviours.DelayBehaviourCreator());
		// The FindPath templates hold 11 to 14, as in the TO list.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 11, typeof(snake.gameconfig.behaviours.FindPathToClosestItemActionTemplate), new snake.gameconfig.behaviours.FindPathToClosestItemActionTemplateCreator());
		// 12, as FindPathToEnemyActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 12, typeof(snake.gameconfig.behaviours.FindPathToEnemyActionTemplate), new snake.gameconfig.behaviours.FindPathToEnemyActionTemplateCreator());
		// 13, as FindPathToHeroRespawnActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 13, typeof(snake.gameconfig.behaviours.FindPathToHeroRespawnActionTemplate), new snake.gameconfig.behaviours.FindPathToHeroRespawnActionTemplateCreator());
		// 14, as FindPathToItemActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 14, typeof(snake.gameconfig.behaviours.FindPathToItemActionTemplate), new snake.gameconfig.behaviours.FindPathToItemActionTemplateCreator());
		// 15, as FindRandomPathActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 15, typeof(snake.gameconfig.behaviours.FindRandomPathActionTemplate), new snake.gameconfig.behaviours.FindRandomPathActionTemplateCreator());
		// FreeSpaceChecker sorts after FindRandomPath ('Fr' after 'Fi'), matching
		// FreeSpaceCheckerActionTO at 16.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 16, typeof(snake.gameconfig.behaviours.FreeSpaceChecker), new snake.gameconfig.behaviours.FreeSpaceCheckerCreator());
		// Idle at 17, as IdleActionTO: 'Id' still sorts before 'In'.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 17, typeof(snake.gameconfig.behaviours.Idle), new snake.gameconfig.behaviours.IdleCreator());
		// 18, as InverterBehaviourTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 18, typeof(snake.gameconfig.behaviours.InverterBehaviour), new snake.gameconfig.behaviours.InverterBehaviourCreator());
		// 19, as IsCollidableNearTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 19, typeof(snake.gameconfig.behaviours.IsCollidableNear), new snake.gameconfig.behaviours.IsCollidableNearCreator());
		// 20, as IsCurrentDirectionFreeTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 20, typeof(snake.gameconfig.behaviours.IsCurrentDirectionFree), new snake.gameconfig.behaviours.IsCurrentDirectionFreeCreator());
		// 21, as IsTargetReachedTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 21, typeof(snake.gameconfig.behaviours.IsTargetReached), new snake.gameconfig.behaviours.IsTargetReachedCreator());
		// MobaNpcActionTemplate sorts where MobaActionTO does ('Mob' before 'Mov'), so both take
		// 22.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 22, typeof(snake.gameconfig.behaviours.MobaNpcActionTemplate), new snake.gameconfig.behaviours.MobaNpcActionTemplateCreator());
		// 23, as MoveAwayActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 23, typeof(snake.gameconfig.behaviours.MoveAwayActionTemplate), new snake.gameconfig.behaviours.MoveAwayActionTemplateCreator());
		// 24, as MoveToHealingAreaActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 24, typeof(snake.gameconfig.behaviours.MoveToHealingAreaActionTemplate), new snake.gameconfig.behaviours.MoveToHealingAreaActionTemplateCreator());
		// 25, as PlayerSimulatorActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 25, typeof(snake.gameconfig.behaviours.PlayerSimulatorActionTemplate), new snake.gameconfig.behaviours.PlayerSimulatorActionTemplateCreator());
		// 26, as RandomBehaviourTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 26, typeof(snake.gameconfig.behaviours.RandomBehaviour), new snake.gameconfig.behaviours.RandomBehaviourCreator());
		// 27, as RandomSelectorBehaviourTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 27, typeof(snake.gameconfig.behaviours.RandomSelectorBehaviour), new snake.gameconfig.behaviours.RandomSelectorBehaviourCreator());
		// 28, as SelectionBehaviourTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 28, typeof(snake.gameconfig.behaviours.SelectionBehaviour), new snake.gameconfig.behaviours.SelectionBehaviourCreator());
		// 29, as SequencialAlwaysBehaviourTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 29, typeof(snake.gameconfig.behaviours.SequencialAlwaysBehaviour), new snake.gameconfig.behaviours.SequencialAlwaysBehaviourCreator());
		// 30, as SequencialUntilFailureBehaviourTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 30, typeof(snake.gameconfig.behaviours.SequencialUntilFailureBehaviour), new snake.gameconfig.behaviours.SequencialUntilFailureBehaviourCreator());
		// 31, as StationaryActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 31, typeof(snake.gameconfig.behaviours.StationaryActionTemplate), new snake.gameconfig.behaviours.StationaryActionTemplateCreator());
		// 32, as TimerBehaviourTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 32, typeof(snake.gameconfig.behaviours.TimerBehaviour), new snake.gameconfig.behaviours.TimerBehaviourCreator());
		// TurnTo sorts before the TurnWhen... templates (T before W) and takes 33, as
		// TurnToActionTO does.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 33, typeof(snake.gameconfig.behaviours.TurnTo), new snake.gameconfig.behaviours.TurnToCreator());
		// 34, as TurnWhenHeroCollisionActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 34, typeof(snake.gameconfig.behaviours.TurnWhenHeroCollisionActionTemplate), new snake.gameconfig.behaviours.TurnWhenHeroCollisionActionTemplateCreator());
		// 35, as TurnWhenStaticCollisionActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 35, typeof(snake.gameconfig.behaviours.TurnWhenStaticCollisionActionTemplate), new snake.gameconfig.behaviours.TurnWhenStaticCollisionActionTemplateCreator());
		// 36, as UseSpellAgainstEnemyActionTO.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 36, typeof(snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplate), new snake.gameconfig.behaviours.UseSpellAgainstEnemyActionTemplateCreator());
		// 37, as WalkRandomlyTO, the last behaviour in both lists.
		Register(registry, typeof(snake.gameconfig.behaviours.BehaviourTemplate), 37, typeof(snake.gameconfig.behaviours.WalkRandomly), new snake.gameconfig.behaviours.WalkRandomlyCreator());

		// EditorPointData
		Register(registry, typeof(snake.gameconfig.EditorPointData), 1, typeof(snake.gameconfig.BoxSpawnEditorPointData), new snake.gameconfig.BoxSpawnEditorPointDataCreator());
		// DestructibleObstacle: D follows BoxSpawn's B.
		Register(registry, typeof(snake.gameconfig.EditorPointData), 2, typeof(snake.gameconfig.DestructibleObstacleEditorPointData), new snake.gameconfig.DestructibleObstacleEditorPointDataCreator());
		Register(registry, typeof(snake.gameconfig.EditorPointData), 3, typeof(snake.gameconfig.ItemEditorPointData), new snake.gameconfig.ItemEditorPointDataCreator());
		// ItemSpawnPoint follows Item because 'ItemS' sorts after 'ItemE'.
		Register(registry, typeof(snake.gameconfig.EditorPointData), 4, typeof(snake.gameconfig.ItemSpawnPointEditorPointData), new snake.gameconfig.ItemSpawnPointEditorPointDataCreator());
		// NpcSpawn: N after I.
		Register(registry, typeof(snake.gameconfig.EditorPointData), 5, typeof(snake.gameconfig.NpcSpawnEditorPointData), new snake.gameconfig.NpcSpawnEditorPointDataCreator());
		// Obstacle: O after N, and well apart from DestructibleObstacle at 2.
		Register(registry, typeof(snake.gameconfig.EditorPointData), 6, typeof(snake.gameconfig.ObstacleEditorPointData), new snake.gameconfig.ObstacleEditorPointDataCreator());
		// PlayerSpawn: P after O.
		Register(registry, typeof(snake.gameconfig.EditorPointData), 7, typeof(snake.gameconfig.PlayerSpawnEditorPointData), new snake.gameconfig.PlayerSpawnEditorPointDataCreator());
		// Teleport, Tile and Tower take 8 to 10, ordered 'Te', 'Ti', 'To'.
		Register(registry, typeof(snake.gameconfig.EditorPointData), 8, typeof(snake.gameconfig.TeleportEditorPointData), new snake.gameconfig.TeleportEditorPointDataCreator());
		// Tile: 'Ti' after 'Te'.
		Register(registry, typeof(snake.gameconfig.EditorPointData), 9, typeof(snake.gameconfig.TileEditorPointData), new snake.gameconfig.TileEditorPointDataCreator());
		// Tower: 'To' last, at 10 of 10 editor point kinds.
		Register(registry, typeof(snake.gameconfig.EditorPointData), 10, typeof(snake.gameconfig.TowerEditorPointData), new snake.gameconfig.TowerEditorPointDataCreator());

		// ItemTO
		Register(registry, typeof(snake.model.items.ItemTO), 1, typeof(snake.model.items.BombermanBombItemTO), new snake.model.items.BombermanBombItemTOCreator());
		// CoinLootItemTO follows BombermanBombItemTO; ItemTemplate numbers its nine classes the
		// same way.
		Register(registry, typeof(snake.model.items.ItemTO), 2, typeof(snake.model.items.CoinLootItemTO), new snake.model.items.CoinLootItemTOCreator());
		// Freeze at 3: F after C.
		Register(registry, typeof(snake.model.items.ItemTO), 3, typeof(snake.model.items.FreezeItemTO), new snake.model.items.FreezeItemTOCreator());
		// Healing: H after F.
		Register(registry, typeof(snake.model.items.ItemTO), 4, typeof(snake.model.items.HealingItemTO), new snake.model.items.HealingItemTOCreator());
		// HeroItem: 'Her' after 'Hea'.
		Register(registry, typeof(snake.model.items.ItemTO), 5, typeof(snake.model.items.HeroItemTO), new snake.model.items.HeroItemTOCreator());
		// Minion: M after H.
		Register(registry, typeof(snake.model.items.ItemTO), 6, typeof(snake.model.items.MinionItemTO), new snake.model.items.MinionItemTOCreator());
		// MysteryBox: 'My' after 'Mi'.
		Register(registry, typeof(snake.model.items.ItemTO), 7, typeof(snake.model.items.MysteryBoxItemTO), new snake.model.items.MysteryBoxItemTOCreator());
		// Shield: S after M.
		Register(registry, typeof(snake.model.items.ItemTO), 8, typeof(snake.model.items.ShieldItemTO), new snake.model.items.ShieldItemTOCreator());
		// SpellCoolDownReduce: 'Sp' after 'Sh', last at 9.
		Register(registry, typeof(snake.model.items.ItemTO), 9, typeof(snake.model.items.SpellCoolDownReduceItemTO), new snake.model.items.SpellCoolDownReduceItemTOCreator());

		// ItemTemplate
		Register(registry, typeof(snake.gameconfig.items.ItemTemplate), 1, typeof(snake.gameconfig.items.BombermanBombItemTemplate), new snake.gameconfig.items.BombermanBombItemTemplateCreator());
		// CoinLootItem takes 2, as CoinLootItemTO.
		Register(registry, typeof(snake.gameconfig.items.ItemTemplate), 2, typeof(snake.gameconfig.items.CoinLootItem), new snake.gameconfig.items.CoinLootItemCreator());
		// FreezeTemplateItem keeps 3, as FreezeItemTO, though its name is built in another order.
		Register(registry, typeof(snake.gameconfig.items.ItemTemplate), 3, typeof(snake.gameconfig.items.FreezeTemplateItem), new snake.gameconfig.items.FreezeTemplateItemCreator());
		// 4, as HealingItemTO.
		Register(registry, typeof(snake.gameconfig.items.ItemTemplate), 4, typeof(snake.gameconfig.items.HealingItem), new snake.gameconfig.items.HealingItemCreator());
		// 5, as HeroItemTO.
		Register(registry, typeof(snake.gameconfig.items.ItemTemplate), 5, typeof(snake.gameconfig.items.HeroItem), new snake.gameconfig.items.HeroItemCreator());
		// 6, as MinionItemTO.
		Register(registry, typeof(snake.gameconfig.items.ItemTemplate), 6, typeof(snake.gameconfig.items.MinionItem), new snake.gameconfig.items.MinionItemCreator());
		// 7, as MysteryBoxItemTO.
		Register(registry, typeof(snake.gameconfig.items.ItemTemplate), 7, typeof(snake.gameconfig.items.MysteryBoxItem), new snake.gameconfig.items.MysteryBoxItemCreator());
		// 8, as ShieldItemTO.
		Register(registry, typeof(snake.gameconfig.items.ItemTemplate), 8, typeof(snake.gameconfig.items.ShieldItem), new snake.gameconfig.items.ShieldItemCreator());
		// 9, as SpellCoolDownReduceItemTO, the last item in both lists.
		Register(registry, typeof(snake.gameconfig.items.ItemTemplate), 9, typeof(snake.gameconfig.items.SpellCoolDownReduceItem), new snake.gameconfig.items.SpellCoolDownReduceItemCreator());

		// PeriodicEffect
		Register(registry, typeof(snake.model.effects.PeriodicEffect), 1, typeof(snake.model.effects.DotDamageEffect), new snake.model.effects.DotDamageEffectCreator());
		// VampireEffect at 2 after DotDamageEffect at 1; these are the two periodic effects
		// registered.
		Register(registry, typeof(snake.model.effects.PeriodicEffect), 2, typeof(snake.model.effects.VampireEffect), new snake.model.effects.VampireEffectCreator());

		// QuestTemplate
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 1, typeof(snake.gameconfig.quests.CompleteAdventureBattlesQuestTemplate), new snake.gameconfig.quests.CompleteAdventureBattlesQuestTemplateCreator());
		// CompleteLevelQuests: 'CompleteL' after 'CompleteA'.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 2, typeof(snake.gameconfig.quests.CompleteLevelQuestsTemplate), new snake.gameconfig.quests.CompleteLevelQuestsTemplateCreator());
		// CompletePvPBattles: 'CompleteP' after 'CompleteL'.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 3, typeof(snake.gameconfig.quests.CompletePvPBattlesQuestTemplate), new snake.gameconfig.quests.CompletePvPBattlesQuestTemplateCreator());
		// CompleteQuests: 'CompleteQ' after 'CompleteP', closing the Complete... run at 4.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 4, typeof(snake.gameconfig.quests.CompleteQuestsTemplate), new snake.gameconfig.quests.CompleteQuestsTemplateCreator());
		// The two Earn... quests take 5 and 6, Currency before Trophies.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 5, typeof(snake.gameconfig.quests.EarnCurrencyQuestTemplate), new snake.gameconfig.quests.EarnCurrencyQuestTemplateCreator());
		// EarnTrophies: T after C.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 6, typeof(snake.gameconfig.quests.EarnTrophiesQuestTemplate), new snake.gameconfig.quests.EarnTrophiesQuestTemplateCreator());
		// The three LevelUp... quests take 7 to 9: Heroes, Player, Spells.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 7, typeof(snake.gameconfig.quests.LevelUpHeroesQuestTemplate), new snake.gameconfig.quests.LevelUpHeroesQuestTemplateCreator());
		// LevelUpPlayer: P after H.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 8, typeof(snake.gameconfig.quests.LevelUpPlayerQuestTemplate), new snake.gameconfig.quests.LevelUpPlayerQuestTemplateCreator());
		// LevelUpSpells: S after P.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 9, typeof(snake.gameconfig.quests.LevelUpSpellsQuestTemplate), new snake.gameconfig.quests.LevelUpSpellsQuestTemplateCreator());
		// Login: 'Lo' after 'Le', so it follows every LevelUp quest.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 10, typeof(snake.gameconfig.quests.LoginQuestTemplate), new snake.gameconfig.quests.LoginQuestTemplateCreator());
		// OpenGachas: O after L.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 11, typeof(snake.gameconfig.quests.OpenGachasQuestTemplate), new snake.gameconfig.quests.OpenGachasQuestTemplateCreator());
		// SpendCurrecny: S after O; registered under that spelling as it stands.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 12, typeof(snake.gameconfig.quests.SpendCurrecnyQuestTemplate), new snake.gameconfig.quests.SpendCurrecnyQuestTemplateCreator());
		// UnlockCharacter: U after S.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 13, typeof(snake.gameconfig.quests.UnlockCharacterQuestTemplate), new snake.gameconfig.quests.UnlockCharacterQuestTemplateCreator());
		// WinPvPBattles last at 14; W sorts after U.
		Register(registry, typeof(snake.gameconfig.quests.QuestTemplate), 14, typeof(snake.gameconfig.quests.WinPvPBattlesQuestTemplate), new snake.gameconfig.quests.WinPvPBattlesQuestTemplateCreator());

		// Requirement
		Register(registry, typeof(snake.gameconfig.requirements.Requirement), 1, typeof(snake.gameconfig.requirements.HeroLevelGateRequirement), new snake.gameconfig.requirements.HeroLevelGateRequirementCreator());
		// LeagueRequirement: L after H.
		Register(registry, typeof(snake.gameconfig.requirements.Requirement), 2, typeof(snake.gameconfig.requirements.LeagueRequirement), new snake.gameconfig.requirements.LeagueRequirementCreator());
		// NotRequirement at 3 and OrRequirement at 4: N before O.
		Register(registry, typeof(snake.gameconfig.requirements.Requirement), 3, typeof(snake.gameconfig.requirements.NotRequirement), new snake.gameconfig.requirements.NotRequirementCreator());
		// Or follows Not.
		Register(registry, typeof(snake.gameconfig.requirements.Requirement), 4, typeof(snake.gameconfig.requirements.OrRequirement), new snake.gameconfig.requirements.OrRequirementCreator());
		// PlayerLevelGate last at 5: P after O, and apart from HeroLevelGate at 1.
		Register(registry, typeof(snake.gameconfig.requirements.Requirement), 5, typeof(snake.gameconfig.requirements.PlayerLevelGateRequirement), new snake.gameconfig.requirements.PlayerLevelGateRequirementCreator());

		// Reward
		Register(registry, typeof(snake.gameconfig.rewards.Reward), 1, typeof(snake.gameconfig.rewards.CurrencyReward), new snake.gameconfig.rewards.CurrencyRewardCreator());
		// GatchaReward at 2 after CurrencyReward at 1; these are the two rewards registered.
		Register(registry, typeof(snake.gameconfig.rewards.Reward), 2, typeof(snake.gameconfig.rewards.GatchaReward), new snake.gameconfig.rewards.GatchaRewardCreator());

		// ScheduledActionTO
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 1, typeof(snake.model.action.CancelSnakeShieldActionTO), new snake.model.action.CancelSnakeShieldActionTOCreator());
		// CollideDizzy: 'Co' after 'Ca'.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 2, typeof(snake.model.action.CollideDizzyActionTO), new snake.model.action.CollideDizzyActionTOCreator());
		// DestroyItem: D after C.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 3, typeof(snake.model.action.DestroyItemActionTO), new snake.model.action.DestroyItemActionTOCreator());
		// Freeze and FreezeTower take 4 and 5: 'FreezeA' before 'FreezeT'.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 4, typeof(snake.model.action.FreezeActionTO), new snake.model.action.FreezeActionTOCreator());
		// FreezeTower follows Freeze.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 5, typeof(snake.model.action.FreezeTowerActionTO), new snake.model.action.FreezeTowerActionTOCreator());
		// The two Respawn... actions take 6 and 7: 'RespawnD' before 'RespawnI'.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 6, typeof(snake.model.action.RespawnDestroyedObstacleActionTO), new snake.model.action.RespawnDestroyedObstacleActionTOCreator());
		// RespawnInvincibleCancel follows RespawnDestroyedObstacle.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 7, typeof(snake.model.action.RespawnInvincibleCancelActionTO), new snake.model.action.RespawnInvincibleCancelActionTOCreator());
		// RollbackTheSpeedToRaw: 'Ro' after 'Re'.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 8, typeof(snake.model.action.RollbackTheSpeedToRawActionTO), new snake.model.action.RollbackTheSpeedToRawActionTOCreator());
		// The six Scheduled... actions fill 9 to 14.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 9, typeof(snake.model.action.ScheduledFlameTileWarningActionTO), new snake.model.action.ScheduledFlameTileWarningActionTOCreator());
		// ScheduledItem: 'ScheduledI' after 'ScheduledF'.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 10, typeof(snake.model.action.ScheduledItemActionTO), new snake.model.action.ScheduledItemActionTOCreator());
		// ScheduledItemTrigger follows ScheduledItem: 'ScheduledItemT' after 'ScheduledItemA'.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 11, typeof(snake.model.action.ScheduledItemTriggerActionTO), new snake.model.action.ScheduledItemTriggerActionTOCreator());
		// ScheduledProjectileSnakeDamage: P after I.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 12, typeof(snake.model.action.ScheduledProjectileSnakeDamageTO), new snake.model.action.ScheduledProjectileSnakeDamageTOCreator());
		// ScheduledTile: T after P.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 13, typeof(snake.model.action.ScheduledTileActionTO), new snake.model.action.ScheduledTileActionTOCreator());
		// ScheduledUnfreezeSnake: U after T, closing the Scheduled... run.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 14, typeof(snake.model.action.ScheduledUnfreezeSnakeActionTO), new snake.model.action.ScheduledUnfreezeSnakeActionTOCreator());
		// TickPeriodicEffect last at 15: 'Ti' after 'Sc'.
		Register(registry, typeof(snake.model.action.ScheduledActionTO), 15, typeof(snake.model.action.TickPeriodicEffectActionTO), new snake.model.action.TickPeriodicEffectActionTOCreator());

		// SpellStats
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 1, typeof(snake.gameconfig.spells.AreaSlowDownSpellStats), new snake.gameconfig.spells.AreaSlowDownSpellStatsCreator());
		// SpellStats has 17 subclasses against SpellTO's 21, so its numbers match SpellTO only up
		// to 3: Assassin is 2 in both.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 2, typeof(snake.gameconfig.spells.AssassinSpellStats), new snake.gameconfig.spells.AssassinSpellStatsCreator());
		// Bomberman is 3 here and in SpellTO; the two lists part after this.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 3, typeof(snake.gameconfig.spells.BombermanSpellStats), new snake.gameconfig.spells.BombermanSpellStatsCreator());
		// DizzyShot is 4 here but 5 in SpellTO, which has DashSpellTO at 4; no Dash stats are
		// registered.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 4, typeof(snake.gameconfig.spells.DizzyShotSpellStats), new snake.gameconfig.spells.DizzyShotSpellStatsCreator());
		// GatlingShot: 5 here, 6 in SpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 5, typeof(snake.gameconfig.spells.GatlingShotSpellStats), new snake.gameconfig.spells.GatlingShotSpellStatsCreator());
		// HealTeam: 6 here, 7 in SpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 6, typeof(snake.gameconfig.spells.HealTeamSpellStats), new snake.gameconfig.spells.HealTeamSpellStatsCreator());
		// HealWeakest: 7 here, 8 in SpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 7, typeof(snake.gameconfig.spells.HealWeakestSpellStats), new snake.gameconfig.spells.HealWeakestSpellStatsCreator());
		// Lightning: 8 here, 10 in SpellTO, which also has InvisibleSnake at 9.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 8, typeof(snake.gameconfig.spells.LightningSpellStats), new snake.gameconfig.spells.LightningSpellStatsCreator());
		// MeleeSwingProjectiles: 9 here, 11 in SpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 9, typeof(snake.gameconfig.spells.MeleeSwingProjectilesSpellStats), new snake.gameconfig.spells.MeleeSwingProjectilesSpellStatsCreator());
		// Mirror: 10 here, 13 in SpellTO, which has MindControl at 12.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 10, typeof(snake.gameconfig.spells.MirrorSpellStats), new snake.gameconfig.spells.MirrorSpellStatsCreator());
		// MissileRain: 11 here, 14 in SpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 11, typeof(snake.gameconfig.spells.MissileRainSpellStats), new snake.gameconfig.spells.MissileRainSpellStatsCreator());
		// MultiProjectiles: 12 here, 15 in SpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 12, typeof(snake.gameconfig.spells.MultiProjectilesSpellStats), new snake.gameconfig.spells.MultiProjectilesSpellStatsCreator());
		// PoisonCloud: 13 here, 16 in SpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 13, typeof(snake.gameconfig.spells.PoisonCloudSpellStats), new snake.gameconfig.spells.PoisonCloudSpellStatsCreator());
		// RollAndBounce: 14 here, 17 in SpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 14, typeof(snake.gameconfig.spells.RollAndBounceSpellStats), new snake.gameconfig.spells.RollAndBounceSpellStatsCreator());
		// SpeedBoost: 15 here, 19 in SpellTO, after ShieldTeam at 18 there.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 15, typeof(snake.gameconfig.spells.SpeedBoostSpellStats), new snake.gameconfig.spells.SpeedBoostSpellStatsCreator());
		// SpinAttack: 16 here, 20 in SpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 16, typeof(snake.gameconfig.spells.SpinAttackSpellStats), new snake.gameconfig.spells.SpinAttackSpellStatsCreator());
		// Vampire: 17 here, 21 in SpellTO, so a stats number and a SpellTO number for the same
		// spell can differ by up to four.
		Register(registry, typeof(snake.gameconfig.spells.SpellStats), 17, typeof(snake.gameconfig.spells.VampireSpellStats), new snake.gameconfig.spells.VampireSpellStatsCreator());

		// SpellTO
		Register(registry, typeof(snake.model.spells.SpellTO), 1, typeof(snake.model.spells.AreaSlowDownSpellTO), new snake.model.spells.AreaSlowDownSpellTOCreator());
		// SpellTO and SpellTemplate number all 21 spells alike, 1 to 21.
		Register(registry, typeof(snake.model.spells.SpellTO), 2, typeof(snake.model.spells.AssassinSpellTO), new snake.model.spells.AssassinSpellTOCreator());
		// Bomberman at 3, the last number on which SpellStats, SpellTO and SpellTemplate all
		// agree.
		Register(registry, typeof(snake.model.spells.SpellTO), 3, typeof(snake.model.spells.BombermanSpellTO), new snake.model.spells.BombermanSpellTOCreator());
		// DashSpellTO at 4 has no SpellStats entry; from here SpellStats runs one or more behind.
		Register(registry, typeof(snake.model.spells.SpellTO), 4, typeof(snake.model.spells.DashSpellTO), new snake.model.spells.DashSpellTOCreator());
		// DizzyShot: 'Di' after 'Da'.
		Register(registry, typeof(snake.model.spells.SpellTO), 5, typeof(snake.model.spells.DizzyShotSpellTO), new snake.model.spells.DizzyShotSpellTOCreator());
		// GatlingShot: G falls between D and H.
		Register(registry, typeof(snake.model.spells.SpellTO), 6, typeof(snake.model.spells.GatlingShotSpellTO), new snake.model.spells.GatlingShotSpellTOCreator());
		// HealTeam before HealWeakest: T before W.
		Register(registry, typeof(snake.model.spells.SpellTO), 7, typeof(snake.model.spells.HealTeamSpellTO), new snake.model.spells.HealTeamSpellTOCreator());
		// HealWeakest at 8.
		Register(registry, typeof(snake.model.spells.SpellTO), 8, typeof(snake.model.spells.HealWeakestSpellTO), new snake.model.spells.HealWeakestSpellTOCreator());
		// InvisibleSnake at 9, a second spell without a stats entry.
		Register(registry, typeof(snake.model.spells.SpellTO), 9, typeof(snake.model.spells.InvisibleSnakeSpellTO), new snake.model.spells.InvisibleSnakeSpellTOCreator());
		// Lightning: L after I.
		Register(registry, typeof(snake.model.spells.SpellTO), 10, typeof(snake.model.spells.LightningSpellTO), new snake.model.spells.LightningSpellTOCreator());
		// MeleeSwingProjectiles: 'Me' before every 'Mi'.
		Register(registry, typeof(snake.model.spells.SpellTO), 11, typeof(snake.model.spells.MeleeSwingProjectilesSpellTO), new snake.model.spells.MeleeSwingProjectilesSpellTOCreator());
		// MindControl, a third spell without stats: 'Min' before 'Mir'.
		Register(registry, typeof(snake.model.spells.SpellTO), 12, typeof(snake.model.spells.MindControlSpellTO), new snake.model.spells.MindControlSpellTOCreator());
		// Mirror: 'Mir' before 'Mis'.
		Register(registry, typeof(snake.model.spells.SpellTO), 13, typeof(snake.model.spells.MirrorSpellTO), new snake.model.spells.MirrorSpellTOCreator());
		// MissileRain at 14.
		Register(registry, typeof(snake.model.spells.SpellTO), 14, typeof(snake.model.spells.MissileRainSpellTO), new snake.model.spells.MissileRainSpellTOCreator());
		// MultiProjectiles: 'Mu' follows every 'Mi'.
		Register(registry, typeof(snake.model.spells.SpellTO), 15, typeof(snake.model.spells.MultiProjectilesSpellTO), new snake.model.spells.MultiProjectilesSpellTOCreator());
		// PoisonCloud: P after M.
		Register(registry, typeof(snake.model.spells.SpellTO), 16, typeof(snake.model.spells.PoisonCloudSpellTO), new snake.model.spells.PoisonCloudSpellTOCreator());
		// RollAndBounce: R after P.
		Register(registry, typeof(snake.model.spells.SpellTO), 17, typeof(snake.model.spells.RollAndBounceSpellTO), new snake.model.spells.RollAndBounceSpellTOCreator());
		// ShieldTeam, the fourth spell without stats: 'Sh' before 'Sp'.
		Register(registry, typeof(snake.model.spells.SpellTO), 18, typeof(snake.model.spells.ShieldTeamSpellTO), new snake.model.spells.ShieldTeamSpellTOCreator());
		// SpeedBoost: 'Spe' before 'Spi'.
		Register(registry, typeof(snake.model.spells.SpellTO), 19, typeof(snake.model.spells.SpeedBoostSpellTO), new snake.model.spells.SpeedBoostSpellTOCreator());
		// SpinAttack at 20.
		Register(registry, typeof(snake.model.spells.SpellTO), 20, typeof(snake.model.spells.SpinAttackSpellTO), new snake.model.spells.SpinAttackSpellTOCreator());
		// Vampire last at 21; a new SpellTO subclass would take 22.
		Register(registry, typeof(snake.model.spells.SpellTO), 21, typeof(snake.model.spells.VampireSpellTO), new snake.model.spells.VampireSpellTOCreator());

		// SpellTemplate
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 1, typeof(snake.gameconfig.spells.AreaSlowDownSpellTemplate), new snake.gameconfig.spells.AreaSlowDownSpellTemplateCreator());
		// 2, as AssassinSpellTO and AssassinSpellStats.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 2, typeof(snake.gameconfig.spells.AssassinSpellTemplate), new snake.gameconfig.spells.AssassinSpellTemplateCreator());
		// 3 in all three spell lists.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 3, typeof(snake.gameconfig.spells.BombermanSpellTemplate), new snake.gameconfig.spells.BombermanSpellTemplateCreator());
		// DashSpellTemplate at 4, as DashSpellTO; SpellStats has no Dash entry.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 4, typeof(snake.gameconfig.spells.DashSpellTemplate), new snake.gameconfig.spells.DashSpellTemplateCreator());
		// 5, as DizzyShotSpellTO; 4 in SpellStats.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 5, typeof(snake.gameconfig.spells.DizzyShotSpellTemplate), new snake.gameconfig.spells.DizzyShotSpellTemplateCreator());
		// 6, as GatlingShotSpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 6, typeof(snake.gameconfig.spells.GatlingShotSpellTemplate), new snake.gameconfig.spells.GatlingShotSpellTemplateCreator());
		// 7, as HealTeamSpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 7, typeof(snake.gameconfig.spells.HealTeamSpellTemplate), new snake.gameconfig.spells.HealTeamSpellTemplateCreator());
		// 8, as HealWeakestSpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 8, typeof(snake.gameconfig.spells.HealWeakestSpellTemplate), new snake.gameconfig.spells.HealWeakestSpellTemplateCreator());
		// 9, as InvisibleSnakeSpellTO, with no stats counterpart.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 9, typeof(snake.gameconfig.spells.InvisibleSnakeSpellTemplate), new snake.gameconfig.spells.InvisibleSnakeSpellTemplateCreator());
		// 10, as LightningSpellTO; 8 in SpellStats.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 10, typeof(snake.gameconfig.spells.LightningSpellTemplate), new snake.gameconfig.spells.LightningSpellTemplateCreator());
		// 11, as MeleeSwingProjectilesSpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 11, typeof(snake.gameconfig.spells.MeleeSwingProjectilesSpellTemplate), new snake.gameconfig.spells.MeleeSwingProjectilesSpellTemplateCreator());
		// 12, as MindControlSpellTO, with no stats counterpart.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 12, typeof(snake.gameconfig.spells.MindControlSpellTemplate), new snake.gameconfig.spells.MindControlSpellTemplateCreator());
		// 13, as MirrorSpellTO; 10 in SpellStats.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 13, typeof(snake.gameconfig.spells.MirrorSpellTemplate), new snake.gameconfig.spells.MirrorSpellTemplateCreator());
		// 14, as MissileRainSpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 14, typeof(snake.gameconfig.spells.MissileRainSpellTemplate), new snake.gameconfig.spells.MissileRainSpellTemplateCreator());
		// 15, as MultiProjectilesSpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 15, typeof(snake.gameconfig.spells.MultiProjectilesSpellTemplate), new snake.gameconfig.spells.MultiProjectilesSpellTemplateCreator());
		// 16, as PoisonCloudSpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 16, typeof(snake.gameconfig.spells.PoisonCloudSpellTemplate), new snake.gameconfig.spells.PoisonCloudSpellTemplateCreator());
		// 17, as RollAndBounceSpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 17, typeof(snake.gameconfig.spells.RollAndBounceSpellTemplate), new snake.gameconfig.spells.RollAndBounceSpellTemplateCreator());
		// 18, as ShieldTeamSpellTO, with no stats counterpart.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 18, typeof(snake.gameconfig.spells.ShieldTeamSpellTemplate), new snake.gameconfig.spells.ShieldTeamSpellTemplateCreator());
		// 19, as SpeedBoostSpellTO; 15 in SpellStats.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 19, typeof(snake.gameconfig.spells.SpeedBoostSpellTemplate), new snake.gameconfig.spells.SpeedBoostSpellTemplateCreator());
		// 20, as SpinAttackSpellTO.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 20, typeof(snake.gameconfig.spells.SpinAttackSpellTemplate), new snake.gameconfig.spells.SpinAttackSpellTemplateCreator());
		// 21, as VampireSpellTO; 17 in SpellStats.
		Register(registry, typeof(snake.gameconfig.spells.SpellTemplate), 21, typeof(snake.gameconfig.spells.VampireSpellTemplate), new snake.gameconfig.spells.VampireSpellTemplateCreator());

		// TileTO
		Register(registry, typeof(snake.model.tiles.TileTO), 1, typeof(snake.model.tiles.EssenceWellTileTO), new snake.model.tiles.EssenceWellTileTOCreator());
		// Flame at 2 after EssenceWell at 1; TileTemplate numbers the same five tiles alike.
		Register(registry, typeof(snake.model.tiles.TileTO), 2, typeof(snake.model.tiles.FlameTileTO), new snake.model.tiles.FlameTileTOCreator());
		// Healing: H after F.
		Register(registry, typeof(snake.model.tiles.TileTO), 3, typeof(snake.model.tiles.HealingTileTO), new snake.model.tiles.HealingTileTOCreator());
		Register(registry, typeof(snake.model.tiles.TileTO), 4, typeof(snake.model.tiles.InvisibleTileTO), new snake.model.tiles.InvisibleTileTOCreator());
		// Lightning last at 5: L after I.
		Register(registry, typeof(snake.model.tiles.TileTO), 5, typeof(snake.model.tiles.LightningTileTO), new snake.model.tiles.LightningTileTOCreator());

		// TileTemplate
		Register(registry, typeof(snake.gameconfig.tiles.TileTemplate), 1, typeof(snake.gameconfig.tiles.EssenceWellTileTemplate), new snake.gameconfig.tiles.EssenceWellTileTemplateCreator());
		// 2, as FlameTileTO.
		Register(registry, typeof(snake.gameconfig.tiles.TileTemplate), 2, typeof(snake.gameconfig.tiles.FlameTileTemplate), new snake.gameconfig.tiles.FlameTileTemplateCreator());
		// 3, as HealingTileTO.
		Register(registry, typeof(snake.gameconfig.tiles.TileTemplate), 3, typeof(snake.gameconfig.tiles.HealingTileTemplate), new snake.gameconfig.tiles.HealingTileTemplateCreator());
		// 4, as InvisibleTileTO.
		Register(registry, typeof(snake.gameconfig.tiles.TileTemplate), 4, typeof(snake.gameconfig.tiles.InvisibleTileTemplate), new snake.gameconfig.tiles.InvisibleTileTemplateCreator());
		// 5, as LightningTileTO, the last tile in both lists.
		Register(registry, typeof(snake.gameconfig.tiles.TileTemplate), 5, typeof(snake.gameconfig.tiles.LightningTileTemplate), new snake.gameconfig.tiles.LightningTileTemplateCreator());

		// WinCondition
		Register(registry, typeof(snake.gameconfig.wins.WinCondition), 1, typeof(snake.gameconfig.wins.CollectLoot), new snake.gameconfig.wins.CollectLootCreator());
		// The four Kill... conditions after CollectLoot take 2 to 6 together with KillTower:
		// Bosses, NPCSnakes, PlayerSnake, PlayerTeam, Tower.
		Register(registry, typeof(snake.gameconfig.wins.WinCondition), 2, typeof(snake.gameconfig.wins.KillBosses), new snake.gameconfig.wins.KillBossesCreator());
		// KillNPCSnakes: 'KillN' after 'KillB'.
		Register(registry, typeof(snake.gameconfig.wins.WinCondition), 3, typeof(snake.gameconfig.wins.KillNPCSnakes), new snake.gameconfig.wins.KillNPCSnakesCreator());
		// KillPlayerSnake: 'KillP' after 'KillN'.
		Register(registry, typeof(snake.gameconfig.wins.WinCondition), 4, typeof(snake.gameconfig.wins.KillPlayerSnake), new snake.gameconfig.wins.KillPlayerSnakeCreator());
		// KillPlayerTeam follows KillPlayerSnake: T after S.
		Register(registry, typeof(snake.gameconfig.wins.WinCondition), 5, typeof(snake.gameconfig.wins.KillPlayerTeam), new snake.gameconfig.wins.KillPlayerTeamCreator());
		// KillTower: 'KillT' follows every 'KillP'.
		Register(registry, typeof(snake.gameconfig.wins.WinCondition), 6, typeof(snake.gameconfig.wins.KillTower), new snake.gameconfig.wins.KillTowerCreator());
		// SurviveWin last at 7: S after K.
		Register(registry, typeof(snake.gameconfig.wins.WinCondition), 7, typeof(snake.gameconfig.wins.SurviveWin), new snake.gameconfig.wins.SurviveWinCreator());
	}

	/// <summary>
	/// Every registration above passes through here with the base type, its number, the concrete
	/// class and a new creator instance.
	/// </summary>
	private static void Register(PolymorphismRegistry registry, Type abstractType, int typeNumber, Type type, InstanceCreator creator)
	{
		// Filed under the concrete class, with an id that pairs base and number: ApplySpellEvent
		// becomes (BattleEvent, 2), distinct from AssassinSpellTO's (SpellTO, 2).
		registry.Register(type, new Polymorphism(new PolymorphismId(abstractType, typeNumber), creator));
	}
}
