using System;
using protobuf;
using snake.game.proto;
using snake.i18n;
using UnityEngine;

/// <summary>
/// Translations of the game's text keys for the game language: the table bundled with the game
/// (Resources "localisation", a TranslationConfiguration), replaced by a newer one when the server
/// announces it. Names of config entries are looked up under their id with a suffix naming the kind
/// ("archer_HeroName"). A key without a translation gives "invalid string".
/// </summary>
public class LocalisationRepository
{
    private const string InvalidString = "invalid string";

    public Language gameLanguage = Language.ENGLISH;

    private TranslationConfiguration translations;

    public LocalisationRepository()
    {
        TextAsset bundledTranslations = Resources.Load<TextAsset>("localisation");
        translations = MessageReader.MergeFrom<TranslationConfiguration>(new TranslationConfiguration(), bundledTranslations.bytes);
        gameLanguage = translations.language;
    }

    /// <summary>
    /// A version other than the current one is downloaded from its url and replaces the table.
    /// </summary>
    public void OnNewLocalisationReceived(ConfigInfo localisationInfo)
    {
        if (localisationInfo == null || localisationInfo.version == translations.version || string.IsNullOrEmpty(localisationInfo.urlToDownload))
        {
            return;
        }
        try
        {
            byte[] translationBytes;
            using (var webClient = new System.Net.WebClient())
            {
                translationBytes = webClient.DownloadData(localisationInfo.urlToDownload);
            }
            translations = MessageReader.MergeFrom<TranslationConfiguration>(new TranslationConfiguration(), translationBytes);
            gameLanguage = translations.language;
        }
        catch (Exception e)
        {
            Debug.LogError("localisation " + localisationInfo.version + " could not be downloaded: " + e.Message);
        }
    }

    public string GetTranslation(string key)
    {
        TranslationString translationString;
        if (key != null && translations.label.TryGetValue(key, out translationString))
        {
            return translationString.translation;
        }
        return InvalidString;
    }

    public string GetEnum(string enumValueName)
    {
        return GetTranslation(enumValueName + "_Enum");
    }

    public string GetTypedEnum<T>(T enumValue)
    {
        return GetTranslation(typeof(T).Name + "_" + enumValue + "_Enum");
    }

    public string GetBattleModeLabel(string battleMode)
    {
        return GetTranslation(battleMode + "_BattleMode");
    }

    public string GetHeroName(string heroTemplateId)
    {
        return GetTranslation(heroTemplateId + "_HeroName");
    }

    public string GetSpellName(string spellTemplateId)
    {
        return GetTranslation(spellTemplateId + "_SpellName");
    }

    public string GetSpellDescription(string spellTemplateId)
    {
        return GetTranslation(spellTemplateId + "_SpellDescription");
    }

    public string GetCurrencyName(string currencyTemplateId)
    {
        return GetTranslation(currencyTemplateId + "_CurrencyName");
    }

    public string GetProductName(string productId)
    {
        return GetTranslation(productId + "_ProductName");
    }

    public string GetMapLevelName(string mapLevelId)
    {
        return GetTranslation(mapLevelId + "_MapLevelName");
    }

    public string GetWorldMapNodeName(string worldMapNodeId)
    {
        return GetTranslation(worldMapNodeId + "_WorldMapNodeName");
    }

    public string GetGachaName(string gachaId)
    {
        return GetTranslation(gachaId + "_GachaName");
    }

    public string GetGachaDescription(string gachaId)
    {
        return GetTranslation(gachaId + "_GachaDescription");
    }
}
