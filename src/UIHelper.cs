/*
 * Sets UI images from named spritesheets through the spritesheet pool, and instantiates a few
 * shared UI prefabs through the prefab pool. Setters differ on a missing sprite: hero icons, boss
 * icons and SetSpriteImage keep the image's current sprite; spell, map, battle-mode and
 * empty-player icons log an error and assign null; profile icons try a fallback sprite first. Icon
 * ids that are null, empty or "default" go straight to the default profile or alliance icon.
 */
using System;
using common;
using common.unity;
using snake;
using snake.gameconfig;
using snake.gameconfig.spells;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Vector2 = UnityEngine.Vector2;

public class UIHelper
{
	public readonly SpritePool spritePool;
	public readonly SpritesheetPool spritesheetPool;
	public readonly PrefabPool prefabPool;

	public UIHelper(SpritePool spritePool, SpritesheetPool spritesheetPool, PrefabPool prefabPool)
	{
		this.spritePool = spritePool;
		this.spritesheetPool = spritesheetPool;
		this.prefabPool = prefabPool;
	}

	/// <summary>
	/// A null template returns without touching the image.
	/// </summary>
	public void SetHeroIcon(HeroTemplate heroTemplate, Image icon)
	{
		if (heroTemplate == null)
		{
			return;
		}

		Sprite sprite = spritesheetPool.GetSprite("HeroIcons", heroTemplate.icon);
		if (sprite != null)
		{
			icon.sprite = sprite;
		}
	}

	public void SetHeroHexIcon(HeroTemplate heroTemplate, Image icon)
	{
		if (heroTemplate == null)
		{
			return;
		}

		// Hexagon hero sprites use the icon name plus "_hex", while spell hexagons use "_hexagon".
		Sprite sprite = spritesheetPool.GetSprite("HeroIcons", heroTemplate.icon + "_hex");
		if (sprite != null)
		{
			icon.sprite = sprite;
		}
	}

	/// <summary>
	/// None and any value other than Icon and Hexagon clear the image.
	/// </summary>
	public void SetSpellIcon(SpellTemplate spellTemplate, Image icon, SpellDisplayType spellDisplayType)
	{
		switch (spellDisplayType)
		{
			case SpellDisplayType.Icon:
				SetSpellIcon(spellTemplate, icon);
				break;
			case SpellDisplayType.Hexagon:
				SetSpellHexIcon(spellTemplate, icon);
				break;
			case SpellDisplayType.None:
			default:
				SetSpellIconAsNone(icon);
				break;
		}
	}

	public void SetSpellIcon(SpellTemplate spellTemplate, Image icon)
	{
		if (spellTemplate == null)
		{
			return;
		}

		SetSpellIcon(spellTemplate.spritesheet, icon);
	}

	private void SetSpellIcon(string spellSpriteName, Image icon)
	{
		Sprite sprite = spritesheetPool.GetSprite("SpellIcons", spellSpriteName);
		if (sprite == null)
		{
			FPLogger.Error(FPLogType.Error, "sprite is missing. spellSpriteName: " + spellSpriteName);
		}

		// Assigned even when null, so a missing sprite blanks the image after the error is logged.
		icon.sprite = sprite;
	}

	public void SetSpellHexIcon(SpellTemplate spellTemplate, Image icon)
	{
		if (spellTemplate == null)
		{
			return;
		}

		SetSpellHexIcon(spellTemplate.spritesheet, icon);
	}

	private void SetSpellHexIcon(string spellSpriteName, Image icon)
	{
		Sprite sprite = spritesheetPool.GetSprite("SpellIcons", spellSpriteName + "_hexagon");
		if (sprite == null)
		{
			FPLogger.Error(FPLogType.Error, "sprite is missing. spellSpriteName: " + spellSpriteName + "_hexagon");
		}
		icon.sprite = sprite;
	}

	public void SetSpellIconAsNone(Image icon)
	{
		icon.sprite = null;
	}

	public void SetPlayerProfileIconByID(string iconId, Image image, GameConfigHandler gameConfigHandler)
	{
		if (string.IsNullOrEmpty(iconId) || iconId == "default")
		{
			SetDefaultPlayerProfileIcon(image, gameConfigHandler);
			return;
		}
		// The id is read with the indexer, unlike the alliance path, which uses TryGetValue.
		IconTemplate iconTemplate = gameConfigHandler.config.playerIcons[iconId];
		SetPlayerProfileIcon(iconTemplate, image, gameConfigHandler);
	}

	/// <summary>
	/// A null template gives the default icon; a missing sprite falls back to the sprite named by
	/// the new-player profile id, and if that is missing too the image gets null.
	/// </summary>
	public void SetPlayerProfileIcon(IconTemplate iconTemplate, Image image, GameConfigHandler gameConfigHandler)
	{
		if (iconTemplate == null)
		{
			SetDefaultPlayerProfileIcon(image, gameConfigHandler);
			return;
		}
		string spriteName = iconTemplate.spriteName;
		Sprite sprite = spritesheetPool.GetSprite("AllianceAndPlayerIcons", spriteName);
		if (sprite == null)
		{
			FPLogger.Warn(FPLogType.Error, "Cannot find requested profile image: " + spriteName);
			sprite = spritesheetPool.GetSprite("AllianceAndPlayerIcons",
				gameConfigHandler.config.root.newPlayerConfig.initPlayerProfileId);
		}
		if(sprite == null)
		{
			FPLogger.Error(FPLogType.Error, "Default profile sprite is missing: " + gameConfigHandler.config.root.newPlayerConfig.initPlayerProfileId);
		}
		image.sprite = sprite;
	}

	private void SetDefaultPlayerProfileIcon(Image image, GameConfigHandler gameConfigHandler)
	{
		Sprite sprite = spritesheetPool.GetSprite("AllianceAndPlayerIcons",
			gameConfigHandler.config.root.newPlayerConfig.initPlayerProfileId);
		if(sprite == null)
		{
			FPLogger.Error(FPLogType.Error, "Default profile sprite is missing: " + gameConfigHandler.config.root.newPlayerConfig.initPlayerProfileId);
		}
		image.sprite = sprite;
	}

	public void SetAllianceProfileIconByID(string iconId, Image image, GameConfigHandler gameConfigHandler)
	{
		if (String.IsNullOrEmpty(iconId) || iconId == "default")
		{
			SetDefaultAllianceProfileIcon(image);
			return;
		}

		IconTemplate iconTemplate;
		// An unknown id leaves iconTemplate null, so SetAllianceProfileIcon shows the default
		// alliance icon.
		gameConfigHandler.config.allianceIcons.TryGetValue(iconId, out iconTemplate);
		SetAllianceProfileIcon(iconTemplate, image);
	}

	public void SetBossIcon(string iconName, Image image)
	{
		if (string.IsNullOrEmpty(iconName))
		{
			return;
		}

		// Missing boss sprites leave the image unchanged.
		Sprite sprite = spritesheetPool.GetSprite("CommonUI", iconName);
		if (sprite != null && !sprite.Equals(null))
		{
			image.sprite = sprite;
		}
	}

	/// <summary>
	/// Same fallback chain as player icons, but the fallback is a fixed sprite name rather than a
	/// config value.
	/// </summary>
	public void SetAllianceProfileIcon(IconTemplate iconTemplate, Image image)
	{
		if (iconTemplate == null)
		{
			SetDefaultAllianceProfileIcon(image);
			return;
		}
		string spriteName = iconTemplate == null ? "Lightning-Strikes_C" : iconTemplate.spriteName;
		Sprite sprite = spritesheetPool.GetSprite("AllianceAndPlayerIcons", spriteName);
		if (sprite == null)
		{
			FPLogger.Warn(FPLogType.Error, "Cannot find requested alliance image: " + spriteName);
			sprite = spritesheetPool.GetSprite("AllianceAndPlayerIcons", "Lightning-Strikes_C");
		}
		if(sprite == null)
		{
			FPLogger.Error(FPLogType.Error, "Default profile sprite is missing: Lightning-Strikes_C");
		}
		image.sprite = sprite;
	}

	private void SetDefaultAllianceProfileIcon(Image image)
	{
		Sprite sprite = spritesheetPool.GetSprite("AllianceAndPlayerIcons", "Lightning-Strikes_C");
		if(sprite == null)
		{
			FPLogger.Error(FPLogType.Error, "Default alliance profile sprite is missing: Lightning-Strikes_C");
		}
		image.sprite = sprite;
	}

	public void SetEmptyPlayerProfileIcon(Image icon)
	{
		Sprite sprite = spritesheetPool.GetSprite("AllianceAndPlayerIcons", "emptyPlayer");
		if (sprite == null)
		{
			FPLogger.Error(FPLogType.Error, "sprite is missing. sprite name: " + "emptyPlayer");
		}
		icon.sprite = sprite;
	}

	/// <summary>
	/// Missing sprites leave the current sprite in place; the SpriteRenderer overload below behaves
	/// the same.
	/// </summary>
	public void SetSpriteImage(string spritesheetName, string imageName, Image image)
	{
		Sprite sprite = spritesheetPool.GetSprite(spritesheetName, imageName);
		if (sprite != null && !sprite.Equals(null))
		{
			image.sprite = sprite;
		}
	}

	public void SetSpriteImage(string spritesheetName, string imageName, SpriteRenderer spriteRenderer)
	{
		Sprite sprite = spritesheetPool.GetSprite(spritesheetName, imageName);
		if (sprite != null && !sprite.Equals(null))
		{
			spriteRenderer.sprite = sprite;
		}
	}

	public void SetToTeamColor(Image icon, bool isLocalPlayerTeam)
	{
		// The color comes from the local-player or enemy hex constant.
		icon.color = ColorX.FromHex(isLocalPlayerTeam ? GameConfigConstants.LocalPlayerColor : GameConfigConstants.EnemyPlayerColor);
	}

	public void AddHexagonBackground(Transform parent)
	{
		GameObject prefab = prefabPool.LoadPrefab("UI/Background/Background");
		// Each call creates a new instance; nothing here destroys earlier ones.
		GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
		var background = gameObject.GetComponent<UIBackground>();
		// Placement under parent is left to UIBackground.Init.
		background.Init(parent);
	}

	public void ShowLoadingIcon(Transform parent)
	{
		GameObject prefab = prefabPool.LoadPrefab("UI/Common/LoadingSpinner");
		GameObject gameObject = UnityEngine.Object.Instantiate(prefab);
		// With worldPositionStays false, the prefab's local position, rotation and scale are kept
		// relative to the new parent.
		gameObject.transform.SetParent(parent, false);
	}

	public void SetMapIcon(string mapSpriteName, Image icon)
	{
		Sprite sprite = spritesheetPool.GetSprite("WorldMapNodeImages", mapSpriteName);
		if (sprite == null)
		{
			FPLogger.Error(FPLogType.Error, "sprite is missing. mapSpriteName: " + mapSpriteName);
		}

		icon.sprite = sprite;
	}

	public void SetBattleModeIcon(string spriteName, Image icon)
	{
		Sprite sprite = spritesheetPool.GetSprite("CommonUI", spriteName);
		if (sprite == null)
		{
			FPLogger.Error(FPLogType.Error, "sprite is missing. SpriteName: " + spriteName);
		}
		icon.sprite = sprite;
	}

	public void SetControlLabel(GameObject control, string labelNameInLocalisation, LocalisationRepository localisationRepository)
	{
		// Takes the first label on the control or its active children; controls without one are
		// left alone.
		TextMeshProUGUI label = control.GetComponentInChildren<TextMeshProUGUI>();
		if (label != null)
		{
			label.text = localisationRepository.GetTranslation(labelNameInLocalisation);
		}
	}

	public void HighlightListItem(Image image)
	{
		Sprite sprite = spritesheetPool.GetSprite("Popups", "Graphic_Scroll_Item_Selected");
		if (sprite != null && !sprite.Equals(null))
		{
			// Uses overrideSprite, so the item's own sprite stays set and shows again once the
			// override is cleared.
			image.overrideSprite = sprite;
		}
	}

	public void PlayParticleSystemHierarchy(GameObject parentParticles)
	{
		// An active object restarts its own particle system and those on its direct children,
		// clearing them first so the effect plays from the beginning.
		if (parentParticles != null && !parentParticles.Equals(null) && parentParticles.activeInHierarchy)
		{
			var partSys = parentParticles.GetComponent<ParticleSystem>();
			if(partSys != null)
			{
				partSys.Clear();
				partSys.Stop(true);
				partSys.Play();
			}

			foreach (Transform childPart in parentParticles.transform)
			{
				if (childPart.TryGetComponent(out ParticleSystem childPartSys))
				{
					childPartSys.Clear();
					childPartSys.Stop(true);
					childPartSys.Play();
				}
			}
		}

		if (parentParticles != null && !parentParticles.Equals(null) && !parentParticles.activeInHierarchy)
		{
			// An inactive object is only activated, without the explicit restart above.
			parentParticles.SetActive(true);
		}
	}

	public void SetImageAlpha(Image icon, byte alpha)
	{
		// Round-trips through Color32, so red, green and blue are quantized to 0-255 as well;
		// alpha 128 gives about half opacity.
		Color32 color32 = icon.color;
		color32.a = alpha;
		icon.color = color32;
	}
}
