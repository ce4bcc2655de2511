// Writes the binary game data the game loads from Resources/ out of its readable source:
//   Resources-src/gameconfig.json   -> Resources/v-config.bytes (snake.gameconfig.GameConfig)
//                                      and Resources/<mapId>.bytes per map (blank MapViewData, gzip)
//   Resources-src/localisation.json -> Resources/localisation.bytes (snake.i18n.TranslationConfiguration)
//   and the replay that the offline backend and the debug console read from Application.dataPath +
//   "/Configs/Resources/replay.bytes" (dataPath: the folder that holds resourcesDir): a battle on map level
//   ReplayMapLevelId that the game's battle code plays between simulated players, recorded as the game records one
// Run from the repository root: dotnet run --project tools/ConfigBuilder [sourceDir] [resourcesDir]
//
// The JSON holds the config classes' public fields by name; enums by name. A field of an abstract
// polymorphic type (spells, behaviours, win conditions, items, ...) names its class in "$type".
// Keyed collections are JSON objects; each entry's id field is set from its key.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;
using protobuf;
using snake.game.model;
using snake.game.proto;
using snake.gameconfig;
using snake.i18n;
using snake.model;
using UnityEngine;

public static class Program
{
    const string ReplayMapLevelId = "default-1";
    const uint ReplaySeed = 1;

    public static int Main(string[] args)
    {
        string sourceDir = args.Length > 0 ? args[0] : "Resources-src";
        string resourcesDir = args.Length > 1 ? args[1] : "Resources";
        Resources.RootFolder = Path.GetFullPath(resourcesDir);

        new SnakePolyRegistry();
        var options = new JsonSerializerOptions
        {
            IncludeFields = true,
            ReadCommentHandling = JsonCommentHandling.Skip,
            AllowTrailingCommas = true,
            UnmappedMemberHandling = JsonUnmappedMemberHandling.Disallow,
        };
        options.Converters.Add(new JsonStringEnumConverter());
        options.Converters.Add(new PolyMessageConverterFactory());

        GameConfig config = JsonSerializer.Deserialize<GameConfig>(File.ReadAllText(Path.Combine(sourceDir, "gameconfig.json")), options);
        SetItemKeys(config, new HashSet<object>(ReferenceEqualityComparer.Instance));
        byte[] configBytes = MessageWriter.ToBytes(config);
        if (!config.Equals(MessageReader.MergeFrom(new GameConfig(), configBytes)))
        {
            Console.Error.WriteLine("the written game config does not read back equal");
            return 1;
        }
        File.WriteAllBytes(Path.Combine(resourcesDir, GameConfigConstants.ConfigBaseFileName), configBytes);
        foreach (MapTemplate map in config.maps.Values)
        {
            File.WriteAllBytes(Path.Combine(resourcesDir, map.id + ".bytes"), Gzip(MessageWriter.ToBytes(new MapViewData())));
        }

        int replayTicks;
        BattleRecordingTO recording = RecordBattle(config, out replayTicks);
        string replayPath = Application.dataPath + "/Configs/Resources/replay.bytes";
        Directory.CreateDirectory(Path.GetDirectoryName(replayPath));
        File.WriteAllBytes(replayPath, Gzip(MessageWriter.ToBytes(recording)));

        LocalisationSource localisation = JsonSerializer.Deserialize<LocalisationSource>(File.ReadAllText(Path.Combine(sourceDir, "localisation.json")), options);
        var translations = new TranslationConfiguration { version = localisation.version, language = localisation.language };
        foreach (KeyValuePair<string, string> label in localisation.labels)
        {
            translations.label[label.Key] = new TranslationString { id = label.Key, translation = label.Value };
        }
        File.WriteAllBytes(Path.Combine(resourcesDir, "localisation.bytes"), MessageWriter.ToBytes(translations));

        Console.WriteLine("game config " + config.root.version + ": " + configBytes.Length + " bytes; " + translations.label.Count + " translations; replay of "
            + replayTicks + " ticks");
        return 0;
    }

    /// <summary>
    /// The offline player (MockPlayer) with its deck joins the level's battle as a simulated player; the battle creation
    /// fills the other spawn points with bots. The battle is ticked to its end as the game ticks it and its result is
    /// taken as the result dialog takes it.
    /// </summary>
    static BattleRecordingTO RecordBattle(GameConfig config, out int ticks)
    {
        var profile = new UserProfile();
        MockPlayer.MockPlayerProfile(profile, config, "mock");
        MapLevelTemplate mapLevel = config.GetMapLevelById(ReplayMapLevelId);
        WorldMapNode node = config.worldNodes.Values.First(n => n.mapLevelTemplateId == ReplayMapLevelId);
        BattleParticipantTO participant = profile.player.AsParticipantInBattle(node.battleMode);
        participant.isBot = true;

        var factory = new BattleRepositoryFactory();
        factory.battleConfigHandler.config = config;
        BattleTO battle = factory.battleCreationService.CreateNewBattle("replay", node.id, ReplaySeed, new List<BattleParticipantTO> { participant },
            mapLevel, new ConfigInfo { version = config.root.version }, false);
        var recording = new BattleRecordingRepository();
        recording.RecordLocalPlayer(participant.playerId);
        recording.RecordInitBattle(battle);
        recording.RecordGameConfig(config);

        var model = new BattleModel(battle, factory.battleConfigHandler, participant.playerId, factory.battleInitializerHelper, 100);
        model.OnReceivedBattleEvent = recording.RecordEvent;
        factory.randomNumberGenerator.Seed((uint)model.battle.progress.randomSeed);
        var simulator = new BattleSimulator(new common.SimulatedTime(), factory, null);
        bool ended = false;
        while (!ended && model.GetCurrentTickNum() <= model.battle.initSettings.durationInTicks)
        {
            simulator.TickNumOfTimes(1, model);
            while (model.actionEvents.Count > 0)
            {
                ended |= model.actionEvents.Dequeue() is BattleEndEvent;
            }
        }
        var context = new BattleProcessContext(factory, model.heroesCollisionRepository, model.nonMovableCollisionRepository,
            model.attackBlockingCollisionRepository, model.tickConstants, model.battle.progress, model.actionEvents,
            new Dictionary<int, HeroTO>(), new Dictionary<int, SnakeTO>(), new Dictionary<int, ObstacleTO>());
        recording.RecordBattleResult(model.mapLevelTemplate.winCondition.GetBattleResult(context));
        ticks = model.GetCurrentTickNum();
        return recording.battleRecording;
    }

    /// <summary>
    /// The game's gzip (net.rpc.Compression) with the header's time stamp left out, so the same data makes the same file.
    /// </summary>
    static byte[] Gzip(byte[] data)
    {
        byte[] gzip = net.rpc.Compression.Compress(data);
        Array.Clear(gzip, 4, 4);
        return gzip;
    }

    public class LocalisationSource
    {
        public string version;
        public Language language;
        public Dictionary<string, string> labels = new Dictionary<string, string>();
    }

    /// <summary>
    /// Calls the generated static Set{field}ItemKey(item, key) for every entry of every keyed
    /// collection, so an entry's id is its key in the JSON.
    /// </summary>
    static void SetItemKeys(object message, HashSet<object> seen)
    {
        if (message == null || message is string || message.GetType().IsPrimitive || message.GetType().IsEnum || !seen.Add(message))
        {
            return;
        }
        if (message is IEnumerable collection)
        {
            foreach (object element in collection)
            {
                SetItemKeys(element, seen);
            }
            return;
        }
        foreach (FieldInfo field in message.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            object value = field.GetValue(message);
            if (value is IDictionary dictionary)
            {
                MethodInfo setKey = field.DeclaringType.GetMethod("Set" + field.Name + "ItemKey", BindingFlags.Public | BindingFlags.Static);
                foreach (DictionaryEntry entry in dictionary)
                {
                    if (setKey != null)
                    {
                        setKey.Invoke(null, new[] { entry.Value, entry.Key });
                    }
                    SetItemKeys(entry.Value, seen);
                }
            }
            else if (!field.FieldType.IsValueType)
            {
                SetItemKeys(value, seen);
            }
        }
    }

    /// <summary>
    /// Reads an abstract polymorphic message as the subclass named in its "$type".
    /// </summary>
    class PolyMessageConverterFactory : JsonConverterFactory
    {
        public override bool CanConvert(Type typeToConvert)
        {
            return typeToConvert.IsAbstract && typeof(IPolyMessage).IsAssignableFrom(typeToConvert);
        }

        public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
        {
            return (JsonConverter)Activator.CreateInstance(typeof(PolyMessageConverter<>).MakeGenericType(typeToConvert));
        }
    }

    class PolyMessageConverter<T> : JsonConverter<T>
    {
        public override T Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
        {
            using (JsonDocument document = JsonDocument.ParseValue(ref reader))
            {
                JsonElement typeName;
                if (!document.RootElement.TryGetProperty("$type", out typeName))
                {
                    throw new JsonException(typeof(T).Name + " needs a \"$type\"");
                }
                Type subclass = typeof(T).Assembly.GetTypes().SingleOrDefault(t => !t.IsAbstract && typeof(T).IsAssignableFrom(t) && t.Name == typeName.GetString());
                if (subclass == null)
                {
                    throw new JsonException("no " + typeof(T).Name + " named " + typeName.GetString());
                }
                var fields = new Dictionary<string, JsonElement>();
                foreach (JsonProperty property in document.RootElement.EnumerateObject())
                {
                    if (property.Name != "$type")
                    {
                        fields[property.Name] = property.Value;
                    }
                }
                return (T)JsonSerializer.Deserialize(JsonSerializer.Serialize(fields), subclass, options);
            }
        }

        public override void Write(Utf8JsonWriter writer, T value, JsonSerializerOptions options)
        {
            throw new NotSupportedException();
        }
    }
}
