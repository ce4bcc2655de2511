/*
 * Fills a player row from any of three transfer objects. Each Init maps its fields onto ShowPlayer
 * and then ShowClan. Every UI field except the name in ShowEmpty is null-checked, so one prefab
 * can leave out the level, trophies, portrait or clan widgets. InitDependencies must run first,
 * because the show methods use the cached UI helper, localisation and config. ShowEmpty blanks the
 * whole row, and the Update methods each rewrite one field while leaving the others as they are.
 */
using System;
using snake.game.model;
using snake.model;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class PlayerElement : MonoBehaviour
{
	protected GlobalContext globalContext;
	protected GameConfigHandler gameConfigHandler;
	protected UIHelper uiHelper;
	protected LocalisationRepository localisationRepository;

	public TextMeshProUGUI playerNameText;
	public TextMeshProUGUI playerLevelText;
	public Image playerProfileIcon;

	public TextMeshProUGUI biggestTrophyScoreText;

	[Header("Alliance")]
	[SerializeField] private Image clanIcon;
	[SerializeField] private TextMeshProUGUI clanNameText;
	[SerializeField] private bool showMessageWhenNoClan;

	/// <summary>
	/// Holds the id of the player shown, so callers can tell which player the row displays.
	/// ShowEmpty resets it to an empty string.
	/// </summary>
	public string playerId { get; protected set; }

	public virtual void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		uiHelper = globalContext.uiHelper;
		localisationRepository = globalContext.localisationRepository;
		gameConfigHandler = globalContext.gameConfigHandler;
	}

	public virtual void Init(PlayerInfoTO playerInfo)
	{
		ShowPlayer(playerInfo.playerId, playerInfo.name, playerInfo.level, playerInfo.portrait, playerInfo.trophyCount);
		// This transfer object carries no alliance, so the clan widgets are cleared or show the
		// no-clan message.
		ShowClan(null);
	}

	public virtual void Init(BattlePlayerInitTO playerInfo)
	{
		// Battle init data has no trophy count, so the row shows 0.
		ShowPlayer(playerInfo.id, playerInfo.playerName, playerInfo.playerLevel, playerInfo.playerProfileIconId, 0);
		ShowClan(null);
	}

	public virtual void Init(PlayerTO playerTo)
	{
		ShowPlayer(playerTo.playerId, playerTo.coreInfo.playerName, playerTo.coreInfo.level, playerTo.coreInfo.playerProfileIconId, playerTo.battleProgress.totalTrophyScore);
		ShowClan(playerTo.playerAlliance);
	}

	public virtual void ShowPlayer(string playerId, string playerName, int playerLevel, string playerPortrait, int biggestTrophyScore)
	{
		this.playerId = playerId;
		if (playerNameText != null && !playerNameText.Equals(null))
		{
			// A null or empty name shows the placeholder "empty player" rather than blank text.
			playerNameText.text = string.IsNullOrEmpty(playerName) ? "empty player" : playerName;
		}

		if (playerLevelText != null)
		{
			// Trim drops the separating space when the translated prefix is empty. For example, an
			// empty prefix with level 5 gives "5" instead of " 5".
			playerLevelText.text = string.Format("{0} {1}", localisationRepository.GetTranslation("PlayerLevelPrefix"), playerLevel.ToString()).Trim();
		}

		if (biggestTrophyScoreText != null)
		{
			biggestTrophyScoreText.text = biggestTrophyScore.ToString();
		}

		if (playerProfileIcon != null)
		{
			uiHelper.SetPlayerProfileIconByID(playerPortrait, playerProfileIcon, gameConfigHandler);
		}
	}

	public virtual void ShowClan(AllianceTO alliance)
	{
		if (alliance != null)
		{
			if (clanNameText != null)
			{
				clanNameText.text = alliance.coreInfo.name;
			}

			if (clanIcon != null)
			{
				clanIcon.gameObject.SetActive(true);
				var badgeId = alliance.coreInfo.badgeId;
				// A missing badge falls back to the "LightningStrikes" icon key.
				if (badgeId == null || badgeId == string.Empty)
				{
					badgeId = "LightningStrikes";
				}
				IconTemplate iconTemplate = null;
				// If the key is not found, TryGetValue leaves iconTemplate null, and that null is
				// still passed to SetAllianceProfileIcon.
				gameConfigHandler.config.allianceIcons.TryGetValue(badgeId, out iconTemplate);
				uiHelper.SetAllianceProfileIcon(iconTemplate, clanIcon);
			}
		}
		else
		{
			if (clanIcon != null)
			{
				clanIcon.gameObject.SetActive(false);
			}
			if (clanNameText != null)
			{
				// The inspector flag chooses between the localised "NoClan" text and an empty
				// label.
				if (showMessageWhenNoClan)
				{
					clanNameText.text = localisationRepository.GetTranslation("NoClan");
				}
				else
				{
					clanNameText.text = string.Empty;
				}
			}
		}
	}

	public void ShowEmpty()
	{
		playerId = string.Empty;
		// Unlike the other widgets, the name text is written without a null check, so it must be
		// assigned when ShowEmpty is used.
		playerNameText.text = string.Empty;

		if (playerLevelText != null)
		{
			playerLevelText.text = string.Empty;
		}
		if (clanNameText != null)
		{
			clanNameText.text = string.Empty;
		}
		if (playerProfileIcon != null)
		{
			uiHelper.SetEmptyPlayerProfileIcon(playerProfileIcon);
		}
		if (clanIcon != null)
		{
			clanIcon.gameObject.SetActive(false);
		}
		if (biggestTrophyScoreText != null)
		{
			biggestTrophyScoreText.text = string.Empty;
		}
	}

	/// <summary>
	/// Changes only the level text. The prefix and text are built as in ShowPlayer, but without the
	/// Trim.
	/// </summary>
	public void UpdatePlayerLevel(int playerLevel)
	{
		if (playerLevelText != null)
		{
			playerLevelText.text = string.Format("{0} {1}", localisationRepository.GetTranslation("PlayerLevelPrefix"), playerLevel.ToString());
		}
	}

	public void UpdatePlayerTrophies(int biggestTrophyScore)
	{
		if (biggestTrophyScoreText != null)
		{
			biggestTrophyScoreText.text = biggestTrophyScore.ToString();
		}
	}

	/// <summary>
	/// Writes the name as given, with no "empty player" placeholder for empty input.
	/// </summary>
	public void UpdatePlayerName(string playerName)
	{
		if (playerNameText != null && !playerNameText.Equals(null))
		{
			playerNameText.text = playerName;
		}
	}
}
