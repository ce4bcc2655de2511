/*
 * Shows one hero model in the interface: ShowHero finds the hero's template in the game config,
 * instantiates the prefab for its skin under heroParent and replaces any model shown before;
 * InitDependencies must run first.
 */
using snake.game.model;
using snake.gameconfig;
using UnityEngine;

/// <summary>
/// Shows one hero's 3D model (with a skin) in the interface, replacing the one shown before.
/// </summary>
public class UIHeroController : MonoBehaviour
{
	private GameConfigHandler gameConfigHandler;
	private PlayerHeroViewService playerViewService;

	[SerializeField]
	private Transform heroParent;

	private GameObject heroObject;

	public Animator hero3DAnimator { get; private set; }

	public void InitDependencies(GlobalContext globalContext)
	{
		gameConfigHandler = globalContext.gameConfigHandler;
		playerViewService = globalContext.playerViewService;
	}

	public void ShowHero(PlayerHeroTO playerHero)
	{
		ShowHero(playerHero.heroTemplateId, playerHero.currentSkinId);
	}

	public void ShowHero(string heroTemplateId, string skinId = null)
	{
		if (heroObject != null)
		{
			// Destroying the previous instance keeps a single model under the parent.
			Destroy(heroObject);
		}
		HeroTemplate heroTemplate = gameConfigHandler.config.HeroById(heroTemplateId);
		heroObject = Instantiate(playerViewService.LoadHeroPrefab(heroTemplate, skinId));
		// Passing false keeps the prefab's local position, rotation and scale relative to the
		// parent rather than its world placement.
		heroObject.transform.SetParent(heroParent, false);
		hero3DAnimator = heroObject.GetComponentInChildren<Animator>();
		hero3DAnimator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
	}
}
