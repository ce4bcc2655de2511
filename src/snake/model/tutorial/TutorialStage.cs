/*
 * Tutorial stages in declared order, from None 0 through HeroLevelUp 24, then End pinned at 100.
 */
namespace snake.model.tutorial {
    public enum TutorialStage {
        None,
        WaitingToStartTutorial,
        SwipeInput,
        AttackWave,
        TriggerSpell,
        MoveToMarker,
        DefendTower,
        Dash,
        DestroyEnemyTower,
        PickHero,
        AutoAttackKill,
        Collide,
        EatHero,
        /// <summary>
        /// EndBattleTutorial is pinned to 20, so 13 through 19 are unnamed, ChangeName becomes 21
        /// and HeroLevelUp becomes 24.
        /// </summary>
        EndBattleTutorial = 20,
        ChangeName,
        OpenFirstGatcha,
        EquipFullTeam,
        HeroLevelUp,
        End = 100
    }
}
