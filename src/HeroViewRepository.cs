using System;
using common.unity;
using snake.gameconfig;
using snake.model;
using UnityEngine;

/// <summary>
/// Makes and removes hero views: a hero view is the HERO3DView_PATH holder with the hero's 3D
/// model (its skin's, if it has one) under heroAngle, placed among the battle's views.
/// </summary>
public class HeroViewRepository
{
	public readonly BattleRepositoryFactory battleRepositoryFactory;
	public readonly PrefabPool prefabPool;
	public readonly ViewCreatingService viewCreatingService;

	public HeroViewRepository(BattleRepositoryFactory battleRepositoryFactory, PrefabPool prefabPool, ViewCreatingService viewCreatingService)
	{
		this.battleRepositoryFactory = battleRepositoryFactory;
		this.prefabPool = prefabPool;
		this.viewCreatingService = viewCreatingService;
	}

	public Hero3DView CreateHeroView(BattleModel battleModel, BattleView battleView, HeroTO heroTO, LongPosition position)
	{
		GameObject heroGo = UnityEngine.Object.Instantiate(prefabPool.LoadPrefab(GameConfigConstants.HERO3DView_PATH));
		heroGo.name = "hero" + heroTO.heroId;
		heroGo.transform.SetParent(battleView.viewRoot);
		heroGo.transform.position = position.GetVector();

		Hero3DView hero3DView = heroGo.GetComponent<Hero3DView>();
		hero3DView.heroId = heroTO.heroId;
		GameObject hero3DGo = viewCreatingService.CreateHero3DGameObject(heroTO.templateId, heroTO.skinId);
		viewCreatingService.AddHero3DObjectToHero3DView(battleModel.battle.progress.teams, battleView, hero3DView, hero3DGo, heroTO.mappedPlayerId, heroTO.templateId);
		hero3DView.UpdateRotation(heroTO.direction);
		return hero3DView;
	}

	public void RemoveHeroView(Hero3DView hero3DView)
	{
		RemoveHeroView(hero3DView, (Action<Hero3DView>)null);
	}

	/// <summary>
	/// onRemove (may be null) sees the view before it goes.
	/// </summary>
	public void RemoveHeroView(Hero3DView hero3DView, Action<Hero3DView> onRemove)
	{
		if (hero3DView == null)
		{
			return;
		}
		if (onRemove != null)
		{
			onRemove(hero3DView);
		}
		UnityEngine.Object.Destroy(hero3DView.gameObject);
	}

	/// <summary>
	/// removeEffect (may be null) is left where the hero stood.
	/// </summary>
	public void RemoveHeroView(Hero3DView hero3DView, GameObject removeEffect)
	{
		RemoveHeroView(hero3DView, view =>
		{
			if (removeEffect != null)
			{
				removeEffect.transform.position = view.transform.position;
			}
		});
	}
}
