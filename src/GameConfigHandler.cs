using System;
using System.IO;
using JsonFx.Json;
using protobuf;
using snake.game.proto;
using snake.gameconfig;
using UnityEngine;

/// <summary>
/// Holds the game config. The config bundled with the game (Resources "v-config" with its version in
/// "configVersions") is used unless a newer one, downloaded when the server announced it, sits in the
/// cache folder (persistentDataPath). Deleting the cache goes back to the bundled config.
/// The polymorphism registry must be filled before the first load.
/// </summary>
public class GameConfigHandler
{
    public GameConfig config;

    private ConfigInfo version;

    public GameConfigHandler()
    {
        LoadConfig();
    }

    public ConfigInfo GetVersion()
    {
        return version;
    }

    /// <summary>
    /// A version other than the current one is downloaded from its url into the cache and loaded;
    /// onConfigReady runs in every case, once the config to use is in place.
    /// </summary>
    public void OnNewConfigReceived(ConfigInfo configInfo, Action onConfigReady)
    {
        if (configInfo != null && configInfo.version != version.version && !string.IsNullOrEmpty(configInfo.urlToDownload))
        {
            try
            {
                byte[] configBytes;
                using (var webClient = new System.Net.WebClient())
                {
                    configBytes = webClient.DownloadData(configInfo.urlToDownload);
                }
                Directory.CreateDirectory(Application.persistentDataPath);
                File.WriteAllBytes(CachePath(GameConfigConstants.ConfigBaseFileName), configBytes);
                File.WriteAllText(CachePath(GameConfigConstants.ConfigVersionsFileName),
                    JsonWriter.Serialize(new ConfigInfo { version = configInfo.version }));
                LoadConfig();
            }
            catch (Exception e)
            {
                Debug.LogError("config " + configInfo.version + " could not be downloaded: " + e.Message);
            }
        }
        if (onConfigReady != null)
        {
            onConfigReady();
        }
    }

    public void DeleteCachedConfig()
    {
        File.Delete(CachePath(GameConfigConstants.ConfigBaseFileName));
        File.Delete(CachePath(GameConfigConstants.ConfigVersionsFileName));
        LoadConfig();
    }

    private void LoadConfig()
    {
        TextAsset bundledVersionAsset = Resources.Load<TextAsset>(Path.GetFileNameWithoutExtension(GameConfigConstants.ConfigVersionsFileName));
        ConfigInfo bundledVersion = JsonReader.Deserialize<ConfigInfo>(bundledVersionAsset.text);

        string cachedConfigPath = CachePath(GameConfigConstants.ConfigBaseFileName);
        string cachedVersionPath = CachePath(GameConfigConstants.ConfigVersionsFileName);
        if (File.Exists(cachedConfigPath) && File.Exists(cachedVersionPath))
        {
            ConfigInfo cachedVersion = JsonReader.Deserialize<ConfigInfo>(File.ReadAllText(cachedVersionPath));
            if (CompareVersions(cachedVersion.version, bundledVersion.version) > 0)
            {
                config = MessageReader.MergeFrom<GameConfig>(new GameConfig(), File.ReadAllBytes(cachedConfigPath));
                version = cachedVersion;
                return;
            }
        }

        TextAsset bundledConfigAsset = Resources.Load<TextAsset>(Path.GetFileNameWithoutExtension(GameConfigConstants.ConfigBaseFileName));
        config = MessageReader.MergeFrom<GameConfig>(new GameConfig(), bundledConfigAsset.bytes);
        version = bundledVersion;
    }

    private static string CachePath(string fileName)
    {
        return Application.persistentDataPath + Path.DirectorySeparatorChar + fileName;
    }

    /// <summary>
    /// Versions are dot-separated numbers ("3", "1.2.10"), compared part by part.
    /// </summary>
    private static int CompareVersions(string a, string b)
    {
        string[] partsA = (a ?? "").Split('.');
        string[] partsB = (b ?? "").Split('.');
        for (int i = 0; i < Math.Max(partsA.Length, partsB.Length); i++)
        {
            long partA = 0;
            long partB = 0;
            if (i < partsA.Length) long.TryParse(partsA[i], out partA);
            if (i < partsB.Length) long.TryParse(partsB[i], out partB);
            if (partA != partB)
            {
                return partA.CompareTo(partB);
            }
        }
        return 0;
    }
}
