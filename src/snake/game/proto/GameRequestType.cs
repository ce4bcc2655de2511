namespace snake.game.proto
{
    // Token: 0x0200028A RID: 650
    public enum GameRequestType
    {
        // Token: 0x04000BAD RID: 2989
        Unknown,
        // Token: 0x04000BAE RID: 2990
        Poll,
        // Token: 0x04000BAF RID: 2991
        Sync = 3,
        // Token: 0x04000BB0 RID: 2992
        JoinBattleLobby,
        // Token: 0x04000BB1 RID: 2993
        GetBattle,
        // Token: 0x04000BB2 RID: 2994
        VerifyBattleResult,
        // Token: 0x04000BB3 RID: 2995
        UpdateLobby,
        // Token: 0x04000BB4 RID: 2996
        LeaveBattleLobby,
        // Token: 0x04000BB5 RID: 2997
        PlayGatcha = 0x10,
        // Token: 0x04000BB6 RID: 2998
        GetHallOfFame,
        // Token: 0x04000BB7 RID: 2999
        GetGlobalLeaderBoard,
        // Token: 0x04000BB8 RID: 3000
        GetLocalLeaderBoard,
        // Token: 0x04000BB9 RID: 3001
        RecordBattle,
        // Token: 0x04000BBA RID: 3002
        CreateBattle,
        // Token: 0x04000BBB RID: 3003
        BattleReady,
        // Token: 0x04000BBC RID: 3004
        GetReplay,
        // Token: 0x04000BBD RID: 3005
        ListReplays,
        // Token: 0x04000BBE RID: 3006
        CreateAlliance,
        // Token: 0x04000BBF RID: 3007
        JoinAlliance,
        // Token: 0x04000BC0 RID: 3008
        LeaveAlliance,
        // Token: 0x04000BC1 RID: 3009
        GetAlliance,
        // Token: 0x04000BC2 RID: 3010
        SearchAlliances,
        // Token: 0x04000BC3 RID: 3011
        RemoveAllianceMember,
        // Token: 0x04000BC4 RID: 3012
        PromoteAllianceMember,
        // Token: 0x04000BC5 RID: 3013
        DemoteAllianceMember,
        // Token: 0x04000BC6 RID: 3014
        TransferAllianceOwner,
        // Token: 0x04000BC7 RID: 3015
        JoinPrivateAlliance,
        // Token: 0x04000BC8 RID: 3016
        CancelJoinPrivateAllianceRequest,
        // Token: 0x04000BC9 RID: 3017
        AcceptJoinAllianceRequest,
        // Token: 0x04000BCA RID: 3018
        VerifySinglePlayerBattleResult,
        // Token: 0x04000BCB RID: 3019
        ChangePlayerName,
        // Token: 0x04000BCC RID: 3020
        ProcessInAppPurchase,
        // Token: 0x04000BCD RID: 3021
        SendGlobalChatMessage = 0x29,
        // Token: 0x04000BCE RID: 3022
        SendBattleChatMessage,
        // Token: 0x04000BCF RID: 3023
        CompleteTutorialStage,
        // Token: 0x04000BD0 RID: 3024
        SendMessageToPlayer = 0x2C,
        // Token: 0x04000BD1 RID: 3025
        GetPlayerInfos = 0x2D,
        // Token: 0x04000BD2 RID: 3026
        ResetBattleMode = 0x2F,
        // Token: 0x04000BD3 RID: 3027
        SendAllianceMessage = 0x30,
        // Token: 0x04000BD4 RID: 3028
        ChangeAllianceIcon,
        // Token: 0x04000BD5 RID: 3029
        GetGlobalBestTrophyLeaderBoard,
        // Token: 0x04000BD6 RID: 3030
        GetPlayerDetails,
        // Token: 0x04000BD7 RID: 3031
        BoostCurrency,
        // Token: 0x04000BD8 RID: 3032
        BuyRevive,
        // Token: 0x04000BD9 RID: 3033
        GetAlliancesLeaderBoard,
        // Token: 0x04000BDA RID: 3034
        CompletePassiveTutorialStage,
        // Token: 0x04000BDB RID: 3035
        ListAllRecentPlayersReplays,
        // Token: 0x04000BDC RID: 3036
        UpdateAlliance,
        // Token: 0x04000BDD RID: 3037
        CreatePrivateRoom,
        // Token: 0x04000BDE RID: 3038
        JoinPrivateRoom,
        // Token: 0x04000BDF RID: 3039
        KickPlayerFromPrivateRoom,
        // Token: 0x04000BE0 RID: 3040
        LeavePrivateRoom,
        // Token: 0x04000BE1 RID: 3041
        UpdatePrivateRoom,
        // Token: 0x04000BE2 RID: 3042
        GetLeagueLeaderboard,
        // Token: 0x04000BE3 RID: 3043
        Login = 0xC8,
        // Token: 0x04000BE4 RID: 3044
        AttachFacebookLogin = 0xCA,
        // Token: 0x04000BE5 RID: 3045
        AttachGooglePlayLogin,
        // Token: 0x04000BE6 RID: 3046
        AttachGameCenterLogin
    }
}
