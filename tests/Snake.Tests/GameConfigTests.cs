/*
 * Checks the config, translations and replay bundled under Resources, and how a downloaded config
 * is cached beside them. The constructor gives each test its own persistentDataPath, so a config
 * cached by one test is never seen by another. The first test only reads what ships. The second
 * feeds a cloned config with version "2" through OnNewConfigReceived, then checks that a fresh
 * handler still picks it up until DeleteCachedConfig restores the bundled "1". The third plants a
 * cache marked "0" and expects the bundled config to win.
 */
using System;
using System.IO;
using net.rpc;
using protobuf;
using snake.game.proto;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.gameconfig.tutorial;
using snake.gameconfig.wins;
using snake.model;
using UnityEngine;
using Xunit;

// Job 8: the game config and translations shipped under Resources/, as the game loads them, and the shipped replay.
public class GameConfigTests
{
    public GameConfigTests()
    {
        new SnakePolyRegistry();
        // xUnit builds a new instance for every test, so each one gets a fresh directory named by
        // a 32-digit Guid with no dashes.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "snake-config-tests-" + Guid.NewGuid().ToString("N"));
    }

    // The data ConfigBuilder ships answers the lookups the jobs make, and the replay was made from this config.
    [Fact]
    public void ShippedConfigTranslationsAndReplayAnswerTheJobsLookups()
    {
        var handler = new GameConfigHandler();
        GameConfig config = handler.config;
        var localisation = new LocalisationRepository();
        var profile = new UserProfile();
        MockPlayer.MockPlayerProfile(profile, config, "mock");
        GameTutorialConfig tutorial = config.GetMapLevelById(config.root.tutorialConfig.tutorialMapLevelId).tutorialConfig;
        // The lightning spell is reached through the archer that the mock profile holds unlocked,
        // so this lookup depends on MockPlayerProfile having run first.
        SpellTemplate lightning = config.GetSpellTemplate(profile.player.heroes.unlockedHeroes["archer"].currentSpellTemplateId);

        Assert.Equal("1", handler.GetVersion().version);
        Assert.IsType<KillTower>(config.GetMapLevelById("default-1").winCondition);
        Assert.Equal(2, config.MapById("arena").GetTowersOrBases(EditorPointType.Tower).Count);
        Assert.NotNull(config.GetItemTemplate(tutorial.locationMarkerId));
        Assert.NotNull(config.GetSpellLevelUpMatrix(lightning.rank, 2));
        // Requires at least one world node that has no map level template of its own but lists
        // easy map levels.
        Assert.Contains(config.worldNodes.Values, node => node.mapLevelTemplateId == null && node.easyMapLevels.Count > 0);
        Assert.Contains("LightningStrikes", config.allianceIcons.Keys);
        Assert.Equal("Strikes an enemy for 40 damage and those around it for 15.", lightning.GetDescription(config, localisation, 1));
        Assert.Equal("Archer", localisation.GetHeroName("archer"));
        // An unknown key yields the fixed text "invalid string" rather than null or an exception.
        Assert.Equal("invalid string", localisation.GetTranslation("NoSuchKey_Anywhere"));
        byte[] replay = File.ReadAllBytes(Application.dataPath + "/Configs/Resources/replay.bytes");
        // The replay is decompressed, then parsed as a BattleRecordingTO, and the config stored in
        // it must equal the bundled one, so any change to the shipped config also requires a new
        // replay.bytes.
        Assert.Equal(config, MessageReader.MergeFrom(new BattleRecordingTO(), Compression.Decompress(replay)).gameConfig);
        GameConfig copy = config.Clone();
        Assert.Equal(config.root.GetHashCode(), copy.root.GetHashCode());
        // Quests are matched by id, so each bundled quest must exist in the clone under the same
        // key.
        Assert.All(config.quests.Values, quest => Assert.Equal(quest.GetHashCode(), copy.quests[quest.id].GetHashCode()));
    }

    [Fact]
    public void NewerDownloadedConfigIsCachedAndWinsUntilTheCacheIsDeleted()
    {
        var handler = new GameConfigHandler();
        GameConfig newer = handler.config.Clone();
        newer.root.version = "2";
        newer.heroes.Remove("panda");
        string download = Path.Combine(Path.GetTempPath(), "snake-config-" + Guid.NewGuid().ToString("N") + ".bytes");
        File.WriteAllBytes(download, MessageWriter.ToBytes(newer));
        bool ready = false;

        // The download is given as a file URI to a local temp file. Asserting ready on the very
        // next line requires the callback to have run before OnNewConfigReceived returns.
        handler.OnNewConfigReceived(new ConfigInfo { version = "2", urlToDownload = new Uri(download).AbsoluteUri }, () => { ready = true; });

        Assert.True(ready);
        Assert.Equal("2", handler.GetVersion().version);
        // Removing "panda" shows that the downloaded content is in use, not only its version
        // string.
        Assert.Null(handler.config.HeroById("panda"));
        // The new handler shares the same persistentDataPath, so it can only report "2" by reading
        // the cache left by the download.
        var restarted = new GameConfigHandler();
        Assert.Equal("2", restarted.GetVersion().version);

        restarted.DeleteCachedConfig();

        Assert.Equal("1", restarted.GetVersion().version);
        Assert.NotNull(restarted.config.HeroById("panda"));
    }

    [Fact]
    public void OlderCachedConfigLosesToTheBundledOne()
    {
        // The versions file says "0", below the bundled "1", and the base file holds an empty
        // GameConfig, so a handler that took this cache would find no archer.
        File.WriteAllText(Path.Combine(Application.persistentDataPath, GameConfigConstants.ConfigVersionsFileName), "{\"version\":\"0\"}");
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, GameConfigConstants.ConfigBaseFileName), MessageWriter.ToBytes(new GameConfig()));

        var handler = new GameConfigHandler();

        Assert.Equal("1", handler.GetVersion().version);
        Assert.NotNull(handler.config.HeroById("archer"));
    }
}
