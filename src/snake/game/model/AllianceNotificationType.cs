namespace snake.game.model {
    /// <summary>
    /// Kind of an AllianceNotificationTO. CreateAlliance is 0 and so is the default; the others
    /// follow the order of the sub-message fields of AllianceNotificationTO.
    /// </summary>
    public enum AllianceNotificationType {
        CreateAlliance,
        JoinAlliance,
        LeaveAlliance,
        MessageAlliance,
        PrivateBattleRequest,
        AllianceReplay,
    }
}
