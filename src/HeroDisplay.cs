/*
 * Shows a hero from game config as an icon, optional mirrored icons, rarity stars and a class
 * icon, or hides them for an empty slot. InitDependencies must run before ShowHero, because
 * ShowHero reads the config and sprites through the context and helper it stores.
 */
using System;
using snake;
using snake.gameconfig;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class HeroDisplay : MonoBehaviour
{
	protected GlobalContext globalContext;
	protected LocalisationRepository localisationRepository;
	protected UIHelper uiHelper;

	public Image heroIcon;
	[SerializeField] private Image[] additionalHeroIcons;
	[SerializeField] private Image heroClassIcon;
	protected HeroTemplate heroTemplate;

	[SerializeField]
	private RarityDisplay m_RarityDisplay;
	/// <summary>
	/// Falls back to a RarityDisplay on the same object when none is assigned in the inspector;
	/// stays null if neither exists, and callers check for that.
	/// </summary>
	public RarityDisplay rarityDisplay
	{
		get
		{
			if (m_RarityDisplay == null)
			{
				m_RarityDisplay = GetComponent<RarityDisplay>();
			}
			return m_RarityDisplay;
		}
	}

	public bool isEmpty
	{
		get { return heroTemplate == null; }
	}

	public virtual void InitDependencies(GlobalContext globalContext)
	{
		this.globalContext = globalContext;
		localisationRepository = globalContext.localisationRepository;
		uiHelper = globalContext.uiHelper;
		if (rarityDisplay != null)
		{
			rarityDisplay.InitDependencies(globalContext);
		}
	}

	public virtual void ShowHero(string heroTemplateId, bool asHexagon = false)
	{
		gameObject.SetActive(true);
		heroTemplate = globalContext.gameConfigHandler.config.HeroById(heroTemplateId);

		if (heroIcon != null)
		{
			heroIcon.enabled = true;
			if (asHexagon)
			{
				uiHelper.SetHeroHexIcon(heroTemplate, heroIcon);
			}
			else
			{
				uiHelper.SetHeroIcon(heroTemplate, heroIcon);
			}

			// Extra images copy whatever sprite the main icon ended up with, so they match the
			// hexagon or plain choice.
			for (int i = 0; i < additionalHeroIcons.Length; i++)
			{
				additionalHeroIcons[i].enabled = true;
				additionalHeroIcons[i].sprite = heroIcon.sprite;
			}
		}

		if (rarityDisplay != null)
		{
			// Rank is one-based while the rarity enum starts at zero: rank 1 shows rarity value 0.
			rarityDisplay.ShowStars((CurrencyRarity)(heroTemplate.rank - 1));
		}

		if (heroClassIcon != null)
		{
			// The class icon sprite name is the lowercased class enum name.
			uiHelper.SetSpriteImage("HeroIcons", heroTemplate.heroClass.ToString().ToLower(), heroClassIcon);
		}
	}

	public virtual void ShowEmpty()
	{
		if (heroIcon != null)
		{
			heroIcon.enabled = false;
			for (int i = 0; i < additionalHeroIcons.Length; i++)
			{
				additionalHeroIcons[i].enabled = false;
			}
		}

		if (rarityDisplay != null)
		{
			rarityDisplay.ClearStars();
		}
	}
}
