using System;
using System.IO;
using protobuf;
using snake.game.proto;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.gameconfig.wins;
using UnityEngine;
using Xunit;

// Job 8: the game config and translations shipped under Resources/, as the game loads them.
public class GameConfigTests
{
    public GameConfigTests()
    {
        new SnakePolyRegistry();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "snake-config-tests-" + Guid.NewGuid().ToString("N"));
    }

    [Fact]
    public void BundledConfigLoadsAndLookupsAnswer()
    {
        var handler = new GameConfigHandler();
        GameConfig config = handler.config;

        Assert.Equal("1", handler.GetVersion().version);
        Assert.Equal("archer-shot", config.HeroById("archer").autoAttackSpellId);
        Assert.NotNull(config.GetSpellTemplate("archer-shot"));
        Assert.IsType<KillTower>(config.GetMapLevelById("default-1").winCondition);
        Assert.Equal(2, config.MapById("arena").GetTowersOrBases(EditorPointType.Tower).Count);
        Assert.IsType<LightningSpellTemplate>(config.GetSpellTemplate("lightning"));
        Assert.Equal(40, ((LightningSpellStats)config.GetSpellStats("lightning", 1)).damage);
        Assert.NotNull(config.GetPredefinedBehaviourTemplate("bot").behaviourTemplate);
    }

    [Fact]
    public void TranslationsAnswerKeysSpellTextsAndTheSentinel()
    {
        var localisation = new LocalisationRepository();
        GameConfig config = new GameConfigHandler().config;

        Assert.Equal("OK", localisation.GetTranslation("OK_Default"));
        Assert.Equal("Archer", localisation.GetHeroName("archer"));
        Assert.Equal("invalid string", localisation.GetTranslation("NoSuchKey_Anywhere"));
        Assert.Equal("Strikes an enemy for 40 damage and those around it for 15.",
            config.GetSpellTemplate("lightning").GetDescription(config, localisation, 1));
    }

    [Fact]
    public void MockPlayerProfileBuildsANewPlayerFromTheShippedConfig()
    {
        GameConfig config = new GameConfigHandler().config;
        var profile = new UserProfile();

        MockPlayer.MockPlayerProfile(profile, config, "mock");

        Assert.Equal(config.root.newPlayerConfig.initHeroes, profile.player.heroes.unlockedHeroes.Keys);
        Assert.Contains("archer", profile.player.heroes.unlockedHeroes.Keys);
        Assert.Equal("lightning", profile.player.heroes.unlockedHeroes["archer"].currentSpellTemplateId);
        Assert.Equal(config.battleSlots.Count, profile.player.battleProgress.battleSlots.Count);
        Assert.Equal(config.quests.Count, profile.player.questsProgress.questsProgress.Count);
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

        handler.OnNewConfigReceived(new ConfigInfo { version = "2", urlToDownload = new Uri(download).AbsoluteUri }, () => { ready = true; });

        Assert.True(ready);
        Assert.Equal("2", handler.GetVersion().version);
        Assert.Null(handler.config.HeroById("panda"));
        var restarted = new GameConfigHandler();
        Assert.Equal("2", restarted.GetVersion().version);

        restarted.DeleteCachedConfig();

        Assert.Equal("1", restarted.GetVersion().version);
        Assert.NotNull(restarted.config.HeroById("panda"));
    }

    [Fact]
    public void OlderCachedConfigLosesToTheBundledOne()
    {
        File.WriteAllText(Path.Combine(Application.persistentDataPath, GameConfigConstants.ConfigVersionsFileName), "{\"version\":\"0\"}");
        File.WriteAllBytes(Path.Combine(Application.persistentDataPath, GameConfigConstants.ConfigBaseFileName), MessageWriter.ToBytes(new GameConfig()));

        var handler = new GameConfigHandler();

        Assert.Equal("1", handler.GetVersion().version);
        Assert.NotNull(handler.config.HeroById("archer"));
    }
}
