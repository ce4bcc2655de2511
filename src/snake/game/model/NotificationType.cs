namespace snake.game.model {
    /// <summary>
    /// Kind of a NotificationTO. NOTIF_BATTLE_WAITING is 0 and so is the default; the others follow
    /// the order of the sub-message fields of NotificationTO.
    /// </summary>
    public enum NotificationType {
        NOTIF_BATTLE_WAITING,
        BattleLobby,
        BattleReady,
        BattleCancelled,
        BattleStarted,
        BattleRewards,
        Message,
        UpdateQuestProgress,
        KickedFromAlliance,
        UnlockedBundle,
    }
}
