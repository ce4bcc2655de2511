/*
 * Spawns pooled visual effects for a battle and returns them to the pool when their time is up.
 * Each public spawn method builds a prefab path and calls CreateEffect, which borrows an instance
 * from vfxRepository.pool under that path. The constructor it passes loads and instantiates the
 * prefab. ConfigureEffect then activates and places the effect, picks its lifetime, and starts a
 * MEC coroutine that follows an optional target each frame. When the lifetime ends, the coroutine
 * deactivates the object, returns it under the same name and finally calls the end callback.
 */
using System;
using System.Collections.Generic;
using common.unity;
using MovementEffects;
using snake.gameconfig;
using UnityEngine;

public class VFXService
{
  public static readonly string VFX_PATH = "Particles/";
  public static readonly string BATTLE_PARTICLE_VFX_PATH = "BattleParticles/";

  public delegate GameObject CreateGameObject();

  public readonly PrefabPool prefabPool;
  public readonly VFXRepository vfxRepository;
  /// <summary>
  /// Its HideDamage flag stops damage and heal numbers from spawning.
  /// </summary>
  public readonly FlagsService flagsService;
  /// <summary>
  /// Read on every spawn for the sound effects setting, which enables or disables each effect's
  /// AudioSource.
  /// </summary>
  public readonly UserProfile localPlayer;

  public VFXService(
    PrefabPool prefabPool,
    VFXRepository vfxRepository,
    FlagsService flagsService,
    UserProfile localPlayer)
  {
    this.prefabPool = prefabPool;
    this.vfxRepository = vfxRepository;
    this.flagsService = flagsService;
    this.localPlayer = localPlayer;
  }

  /// <summary>
  /// Nothing spawns for a null or empty prefabName. A positive radius scales the TintVFXView to the
  /// diameter, so radius 1.5 gives 3 by 3; zero or less keeps the prefab's size.
  /// </summary>
  public void SpawnExplosionEffect(string prefabName, Vector2 pos, BattleView battleView, float radius, ViewPlayerRelation viewPlayerRelation)
  {
    if (prefabName != null && prefabName != string.Empty)
    {
      GameObject explosionGo = CreateEffect(VFX_PATH + prefabName, pos, null, battleView.vfxParent, 0, null, null, null, null, viewPlayerRelation);
      if (radius > 0)
      {
        TintVFXView tintExplosion = explosionGo.GetComponent<TintVFXView>();
        tintExplosion.UpdateScale(radius * 2, radius * 2);
      }
    }
  }

  /// <summary>
  /// Effects with a ProjectileView are halved with UpdateScale(0.5, 0.5), and others keep their
  /// size. A durationMs of 0 lets the particle length, or the 2000 ms fallback, decide the
  /// lifetime.
  /// </summary>
  public void SpawnBattleParticleEffect(string prefabName, Vector2 pos, BattleView battleView, int durationMs = 0)
  {
    if (prefabName != null && prefabName != string.Empty)
    {
      GameObject hitEffect = CreateEffect(PrefabPathHelper.GetBattleParticleEffectPath(prefabName), pos, null, battleView.vfxParent, durationMs, null, null);
      ProjectileView tintHitEffect = hitEffect.GetComponent<ProjectileView>();
      if (tintHitEffect != null)
      {
        tintHitEffect.UpdateScale(0.5f, 0.5f);
      }
    }
  }

  public void SpawnBattleParticleEffect(string prefabName, Vector2 pos, BattleView battleView, Action<GameObject> onCreated, int durationMs = 0)
  {
    if (prefabName != null && prefabName != string.Empty)
    {
      // onCreated runs on the borrowed object before it is activated and moved to pos.
      GameObject hitEffect = CreateEffect(PrefabPathHelper.GetBattleParticleEffectPath(prefabName), pos, null, battleView.vfxParent, durationMs, null, onCreated);
      ProjectileView tintHitEffect = hitEffect.GetComponent<ProjectileView>();
      if (tintHitEffect != null)
      {
        tintHitEffect.UpdateScale(0.5f, 0.5f);
      }
    }
  }

  /// <summary>
  /// Starts at target's position and follows it each frame; the Vector2 overload below stays where
  /// it spawned.
  /// </summary>
  public void SpawnHeroAddedEffect(Transform target, BattleView battleView)
  {
    GameObject effect = CreateEffect(VFX_PATH + "HeroAddedEffect", target, battleView.vfxParent);
  }

  public void SpawnHeroAddedEffect(Vector2 pos, BattleView battleView)
  {
    GameObject effect = CreateEffect(VFX_PATH + "HeroAddedEffect", pos, null, battleView.vfxParent, 0);
  }

  public void SpawnHeroRemovedEffect(Vector2 pos, BattleView battleView)
  {
    GameObject effect = CreateEffect(BATTLE_PARTICLE_VFX_PATH + "Character-Death", pos, null, battleView.vfxParent, 0, null, null, null, null, ViewPlayerRelation.None);
  }

  /// <summary>
  /// onEndCallback runs only after the effect has gone back to the pool.
  /// </summary>
  public void SpawnTowerHitEffect(Vector2 pos, BattleView battleView, Action onEndCallback)
  {
    string bubbleShieldName = VFX_PATH + "tower-hit-effect";
    GameObject effect = CreateEffect(bubbleShieldName, pos, null, battleView.vfxParent, 0, null, null, onEndCallback);
  }

  public void SpawnHeroHealEffect(Transform target, BattleView battleView)
  {
    CreateEffect(VFX_PATH + "HeroHealEffect", target, battleView.vfxParent);
  }
  
  public void SpawnDeploy(Transform target, BattleView battleView)
  {
    CreateEffect(VFX_PATH + "DeployEffect", target, battleView.vfxParent);
  }

  public void CollideItem(Transform target, string effectName, BattleView battleView)
  {
    CreateEffect(VFX_PATH + effectName, target, battleView.vfxParent);
  }

  public void SpawnBoxAppearedEffect(Vector2 pos, BattleView battleView)
  {
    GameObject effect = CreateEffect(VFX_PATH + "BoxAppearedEffect", pos, null, battleView.vfxParent, 0, null, null, null, null, ViewPlayerRelation.None);
  }
  
  public void SpawnGenericExplosionEffect(Vector2 pos, BattleView battleView, ViewPlayerRelation viewRelation)
  {
    GameObject effect = CreateEffect(VFX_PATH + "GenericExplosion", pos, null, battleView.vfxParent, 0, null, null, null, null, viewRelation);
    ProjectileView projectileView = effect.GetComponent<ProjectileView>();
    if (projectileView != null)
    {
      projectileView.UpdateScale(0.5f, 0.5f);
    }
  }
  
  public void SpawnMindControlEffect(Vector2 pos, BattleView battleView)
  {
    GameObject effect = CreateEffect(VFX_PATH + "MindControlEffect", pos, null, battleView.vfxParent, 0, null, null, null, null, ViewPlayerRelation.None);
  }

  public void SpawnEssenceSpawnedEffect(Vector2 pos, BattleView battleView)
  {
    GameObject effect = CreateEffect(VFX_PATH + "EssenceSpawned", pos, null, battleView.vfxParent, 0, null, null, null, null, ViewPlayerRelation.None);
  }

  public void SpawnDestructibleObstacleExplosionEffect(Vector2 pos, BattleView battleView)
  {
    CreateEffect(BATTLE_PARTICLE_VFX_PATH + "WallExplosion", pos, null, battleView.vfxParent, 0, null, null, null, null, ViewPlayerRelation.None);
  }

  /// <summary>
  /// When HideDamage is set, nothing spawns and neither onEndCallback nor onEffectUpdate is ever
  /// called, so callers must not rely on them firing.
  /// </summary>
  public void SpawnDamageNumber(Transform target, BattleView battleView, int damage, Action onEndCallback, Action<GameObject> onEffectUpdate)
  {
    if (!flagsService.GetFlag(FlagsService.Flag.HideDamage))
    {
      SpawnNumber(target, battleView.vfxParent, damage, true, onEndCallback, onEffectUpdate);
    }
  }

  public void SpawnHealNumber(Transform target, BattleView battleView, int healthPoints, Action onEndCallback, Action<GameObject> onEffectUpdate)
  {
    if (!flagsService.GetFlag(FlagsService.Flag.HideDamage))
    {
      SpawnNumber(target, battleView.vfxParent, healthPoints, false, onEndCallback, onEffectUpdate);
    }
  }

  /// <summary>
  /// The same 1200 ms drives both the pool lifetime and the DamageView rise and fade, so the number
  /// returns to the pool about when its animation ends. It follows target each frame, and
  /// onEffectUpdate sees it every frame.
  /// </summary>
  private void SpawnNumber(Transform target, Transform parent, int damage, bool isDamage, Action onEndCallback = null, Action<GameObject> onEffectUpdate = null)
  {
    int durationMs = 1200;
    // Loaded from World/DamageView, not from the Particles/ folder the other effects use.
    GameObject effect = CreateEffect("World/DamageView", target.position, target, parent, durationMs, null, null, onEndCallback, onEffectUpdate);
    DamageView damageView = effect.GetComponent<DamageView>();
    damageView.Init(damage, durationMs, isDamage);
  }

  /// <summary>
  /// The object goes back to the pool when durationMs runs out, so a reference kept after that may
  /// point to an instance borrowed by another spawn.
  /// </summary>
  public GameObject SpawnHeroAttackEffect(Transform target, BattleView battleView, string vfxName, int durationMs)
  {
    GameObject effect = CreateEffect(VFX_PATH + vfxName, target, battleView.vfxParent, durationMs);
    return effect;
  }

  /// <summary>
  /// target is read for its start position, so it must not be null; the effect then follows it.
  /// </summary>
  public GameObject CreateEffect(string effectName, Transform target, Transform parent, int durationMs = 0, GenericObjectPool<string, GameObject>.CreateObject constructor = null, Action<GameObject> OnCreated = null, Action onEndCallback = null)
  {
    return CreateEffect(effectName, target.position, target, parent, durationMs, constructor, OnCreated, onEndCallback);
  }

  public GameObject CreateEffect(string effectName, Vector2 pos, Transform target, Transform parent, int durationMs, ViewPlayerRelation viewRelation)
  {
    return CreateEffect(effectName, pos, target, parent, durationMs, null, null, null, null, viewRelation);
  }

  private GameObject CreateEffect(string effectName, Vector2 pos, Transform target, Transform parent, int durationMs = 0, GenericObjectPool<string, GameObject>.CreateObject constructor = null, Action<GameObject> OnCreated = null, Action onEndCallback = null, Action<GameObject> onEffectUpdate = null, ViewPlayerRelation viewRelation = ViewPlayerRelation.None)
  {
    // This default constructor is what the pool gets for building a new instance. It loads the
    // prefab by effectName, instantiates it inactive under parent, copies durationMs into any
    // DurationSpecific and restarts the first child ParticleSystem.
    if (constructor == null)
    {
      constructor = () =>
      {
        GameObject effectPrefab = prefabPool.LoadPrefab(effectName);
        GameObject effectGo = UnityEngine.Object.Instantiate(effectPrefab, pos, Quaternion.identity);
        effectGo.transform.SetParent(parent.transform);
        effectGo.SetActive(false);

        DurationSpecific durationSpecific = effectGo.GetComponent<DurationSpecific>();
        if (durationSpecific != null)
        {
          durationSpecific.durationMS = durationMs;
        }

        ParticleSystem particleSystem = effectGo.GetComponentInChildren<ParticleSystem>();
        if (particleSystem != null)
        {
          particleSystem.Stop();
          particleSystem.Play();
        }

        return effectGo;
      };
    }
    
    // effectName is the pool key, and the coroutine later returns the object under the same
    // string.
    GameObject effectFromPool = vfxRepository.pool.Borrow(effectName, constructor);
    
    TintVFXView tintVfxView = effectFromPool.GetComponent<TintVFXView>();
    // The tint changes only for a relation other than None; with None, a reused instance keeps
    // whatever tint it had.
    if (tintVfxView != null && viewRelation != ViewPlayerRelation.None)
    {
      tintVfxView.UpdateTint(viewRelation);
    }
    
    if (OnCreated != null)
    {
      OnCreated(effectFromPool);
    }
    return ConfigureEffect(effectName, pos, target, parent, durationMs, onEndCallback, effectFromPool, onEffectUpdate);
  }

  private GameObject ConfigureEffect(string effectName, Vector2 pos, Transform target, Transform parent, int durationMs, Action onEndCallback, GameObject effectGo, Action<GameObject> onEffectUpdate)
  {
    
    // The rotation at borrow time is stored so the coroutine can put it back before the object
    // returns to the pool.
    Quaternion originalRotation = effectGo.transform.rotation;
    
    effectGo.SetActive(true);
    effectGo.transform.position = pos;

    ParticleSystem ps = effectGo.GetComponentInChildren<ParticleSystem>();
    int t;
    if (ps != null)
    {
      // A durationMs of -1 means run until something else deactivates the object. Other values of
      // 0 or below take the particle system's duration, so 1.5 s gives 1500 ms. Positive values
      // are used as given.
      t = durationMs <= 0 && durationMs != -1 ? (int)(ps.main.duration * 1000) : durationMs;
    }
    else
    {
      // With no ParticleSystem, the default lifetime is 2000 ms.
      t = durationMs <= 0 && durationMs != -1 ? 2000 : durationMs;
    }

    Timing.RunCoroutine(DeactivateEffectAfterTime_Routine(effectName, effectGo, t, originalRotation, target, onEndCallback, onEffectUpdate));
    
    AudioSource audioSource = effectGo.GetComponentInChildren<AudioSource>();
    
    if (audioSource != null)
    {
      // Sound plays only if the local player's sound effects setting is on, and this is applied
      // again on every borrow.
      audioSource.enabled = localPlayer.player.additionalInfo.settings.soundEffectsOn;
    }
    
    return effectGo;
  }

  private IEnumerator<float> DeactivateEffectAfterTime_Routine(string effectName, GameObject particleSystemObject, int durationMs, Quaternion originalRotation, Transform target = null, Action onEndCallback = null, Action<GameObject> onEffectUpdate = null)
  {
    float t = 0;
    float durationSecs = durationMs / 1000f;

    // For -1, the loop ends only when the object is destroyed or deactivated by other code.
    if (durationMs == -1)
    {
      while (particleSystemObject != null && particleSystemObject.activeSelf)
      {
        UpdateTargetEffect(target, particleSystemObject, onEffectUpdate);

        yield return Timing.WaitForOneFrame;
      }
    }
    else
    {
      // Time accumulates from Time.deltaTime, so the effect can last up to one frame past
      // durationSecs.
      while (t < durationSecs)
      {
        t += Time.deltaTime;
        UpdateTargetEffect(target, particleSystemObject, onEffectUpdate);
        yield return Timing.WaitForOneFrame;
      }
    }

    // A destroyed object is not returned to the pool, but onEndCallback still runs in both cases.
    if (particleSystemObject != null)
    {
      particleSystemObject.SetActive(false);
      particleSystemObject.transform.rotation = originalRotation;
      vfxRepository.pool.Return(effectName, particleSystemObject);
    }

    if (onEndCallback != null)
    {
      onEndCallback();
    }
  }

  /// <summary>
  /// With no target, the effect stays where it was placed; with one, it jumps to target.position
  /// before onEffectUpdate runs.
  /// </summary>
  private void UpdateTargetEffect(Transform target, GameObject particleSystemObject, Action<GameObject> onEffectUpdate)
  {
    if (target != null)
    {
      particleSystemObject.transform.position = target.position;
    }

    if (onEffectUpdate != null)
    {
      onEffectUpdate(particleSystemObject);
    }
  }
}
