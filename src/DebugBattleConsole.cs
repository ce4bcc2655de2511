/*
 * Adds battle-only debug menu entries that act on the live battle held by a BattleContext. These
 * cover saving or uploading the battle recording, toggling the debug flag, logging ids and config
 * version, and adding heroes to the local player's snake. Each entry captures the context when
 * InitDependencies runs, so that method must be called once the battle context is ready.
 */
using common;
using snake.game.proto;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class DebugBattleConsole : AbstractDebugConsole {
    BattleContext battleContext;
    private BattleRepositoryFactory battleRepositoryFactory;

    public DebugBattleConsole() { }

    /// <summary>
    /// Caches the repository factory, then registers each entry under its slash-separated menu path
    /// via the base Add.
    /// </summary>
    public void InitDependencies(BattleContext battleContext) {
        var rootUI = battleContext.globalContext.GetRootUI();
        UserProfile localPlayer = battleContext.userProfile;
        EnvBuildConfig buildConfig = battleContext.globalContext.buildConfig;
        battleRepositoryFactory = battleContext.battleRepositoryFactory;

        Add("Net/SendRecording", () => {
            if (!localPlayer.isOnline) {
                // When offline, the recording is serialized, compressed and written to
                // Configs/Resources/replay.bytes, the same file DebugConsole's Game/Replay reads
                // back when offline.
                var filePath = Application.dataPath + "/Configs/Resources/";
                var unzippedData = protobuf.MessageWriter.ToBytes(battleContext.battleSession.GetBattleRecordingRepository().battleRecording);
                var data = net.rpc.Compression.Compress(unzippedData);
                File.WriteAllBytes(filePath + "replay.bytes", data);
            } else {
                var recording = battleContext.battleSession.GetBattleRecordingRepository();
                if (recording == null) return;
                // When online, the upload runs as a coroutine on the battle context against the
                // configured game host on port 8030, and is skipped if there is no recording
                // repository.
                battleContext.StartCoroutine(recording.SendRecording("http://" + buildConfig.gameNetConfig.host + ":8030/debug/battle/record"));
            }
        });

        Add("Flags/Debug", () => {
            battleContext.globalContext.flagsService.SetFlag(FlagsService.Flag.IsDebug, !battleContext.globalContext.flagsService.GetFlag(FlagsService.Flag.IsDebug));
        });

        Add("Debug/ShowBattlePlayerId", () => {
            var player = battleContext.userProfile;
            FPLogger.Debug(player.playerId);
        });

        Add("Debug/ShowBattleConfigVersion", () => {
            FPLogger.Debug("battle config version: " + battleRepositoryFactory.battleConfigHandler.config.root.version);
            FPLogger.Debug("battle config hashcode: " + battleRepositoryFactory.battleConfigHandler.config.GetHashCode());
        });

        Add("Debug/AddTwentyRandomHeroes", () => {
            var battleModel = battleContext.battleModel;
            var heroes = new List<snake.gameconfig.HeroTemplate>(battleRepositoryFactory.battleConfigHandler.config.heroes.Values);

            // Runs 19 iterations, and each one adds one hero with 1000 health and a random
            // template.
            for (var i = 0; i < 19; ++i) {
                var heroInitTO = new snake.model.BattlePlayerInitHeroTO();
                // Random.Range with integer arguments excludes the maximum, so the index stays
                // within 0 to Count−1 of the copied template list.
                heroInitTO.heroTemplateId = heroes[UnityEngine.Random.Range(0, battleRepositoryFactory.battleConfigHandler.config.heroes.Count)].id;
                heroInitTO.heroInitStats = new snake.model.HeroStatsTO();
                heroInitTO.heroInitStats.health = 1000;

                var playerSnake = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(battleModel.localMappedPlayerId);
                var hero = battleRepositoryFactory.heroService.CreateHero(heroInitTO, battleModel.battle.progress.NextHeroId(), playerSnake.mappedPlayerId);
                // The hero is inserted at index heroes.Count, the end of the snake. Positions are
                // then recomputed for the current tick, and an event is queued so the change is
                // announced like a normal hero addition.
                battleRepositoryFactory.snakeService.AddHeroToSnake(playerSnake, hero, null, playerSnake.heroes.Count, 0);
                battleRepositoryFactory.snakeService.UpdateHeroesPosition(playerSnake, battleModel.GetCurrentTickNum());
                battleModel.actionEvents.Enqueue(new NewHeroAddedEvent(hero, playerSnake, 0, null));
            }
        });
    }
}
