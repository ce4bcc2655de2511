/*
 * Bundles the battle view, UI, timing, profile, coroutine and analytics services into one
 * read-only holder, plus a callback that takes two strings. Several fields are not constructor
 * arguments but are read from battleViewService during construction. This means battleViewService
 * and its vfxService must already be set up when the constructor runs. All fields are readonly, so
 * they are fixed for the holder's lifetime.
 */
using System;

public class ActionEventServiceRepository
{
	public readonly BattleRepositoryFactory battleRepositoryFactory;
	public readonly BattleViewService battleViewService;
	public readonly VFXService vfxService;
	public readonly ViewCreatingService viewCreatingService;
	public readonly CoroutineRepository coroutineRepository;
	
	public readonly HeroViewService heroViewService;
	public readonly WeaponViewService weaponViewService;
	public readonly BattleUIService battleUIService;
	public readonly common.unity.PrefabPool prefabPool;
	public readonly BattleTimeMultiplier battleTimeMultiplier;
	public readonly UserProfile localPlayer;
	public readonly AnalyticsHelper analyticsHelper;
	public readonly Action<string, string> logEventOnLoggly;

	public ActionEventServiceRepository(BattleViewService battleViewService, WeaponViewService weaponViewService, 
		BattleUIService battleUIService, BattleTimeMultiplier battleTimeMultiplier, UserProfile localPlayer, 
		CoroutineRepository coroutineRepository, AnalyticsHelper analyticsHelper, Action<string, string> logEventOnLoggly)
	{
		this.battleRepositoryFactory = battleViewService.battleRepositoryFactory;
		this.battleViewService = battleViewService;
		this.vfxService = battleViewService.vfxService;
		this.coroutineRepository = coroutineRepository;

		this.heroViewService = battleViewService.heroViewService;
		this.weaponViewService = weaponViewService;
		this.viewCreatingService = battleViewService.viewCreatingService;
		this.battleUIService = battleUIService;
		// The pool is reached two levels down through battleViewService.vfxService, so it is the
		// same pool instance the VFX service was built with at construction time.
		this.prefabPool = battleViewService.vfxService.prefabPool;
		this.battleTimeMultiplier = battleTimeMultiplier;
		this.localPlayer = localPlayer;
		this.analyticsHelper = analyticsHelper;
		this.logEventOnLoggly = logEventOnLoggly;
	}
}
