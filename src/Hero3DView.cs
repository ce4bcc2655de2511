/*
 * Keeps a copy of the hero's shown state (hp, loot, visibility, transparency, cooldown) for
 * readers, and turns calls from the model side into changes on child objects and the Animator.
 * Moves and blinks are carried out over time in Update: UpdatePosition sets a target that Update
 * glides toward, and PlayBlinkAnimation starts a countdown during which Update toggles heroAngle.
 * Damage and healing add up through ApplyDamage and ApplyHealing, and ShowDamageIfAny and
 * ShowHealIfAny show them once and then reset them. Each Animator call is skipped while animator
 * is null, and GetWeapon only finds a rig after SetHeroModelGO.
 */
using System.Collections.Generic;
using snake.gameconfig;
using snake.model;
using UnityEngine;

/// <summary>
/// View of one hero of a snake: the 3D model under heroAngle, its health bar, name, shield, dizzy,
/// loot and spell views. BattleViewService moves it from the model each frame; the hero events
/// play its animations.
/// </summary>
public class Hero3DView : BaseHero3DView
{
  /// <summary>
  /// This is a rate per second. At 60 fps, deltaTime * 15 = 0.25, so each frame closes a quarter of
  /// the remaining distance.
  /// </summary>
  private const float LerpSpeed = 15f;
  /// <summary>
  /// A 300 ms blink counts down through 0.3 s, so the model is shown, then hidden, then shown, with
  /// each phase lasting one interval.
  /// </summary>
  private const float BlinkIntervalSecs = 0.1f;

  public int heroId;
  public Animator animator;
  public Direction currentDirection;
  public SpellCastAreaView spellCastAreaView;

  public GameObject healthBar;
  public GameObject nameLabel;
  public GameObject localHeadMarker;
  public GameObject shield;
  public GameObject dizzyEffect;
  public GameObject poisonEffect;
  public GameObject lootLabel;
  public GameObject attackCoolDown;
  public GameObject collisionWarning;
  public GameObject dashReady;
  public AudioSource audioSource;

  /// <summary>
  /// Set by Init and ResyncHeroRelation. IsLocalPlayerView is derived from it, and that gates the
  /// head marker and the shield of an invisible hero.
  /// </summary>
  public ViewPlayerRelation relation { get; private set; }
  public bool IsControlledByModel { get; set; }
  public int hp { get; private set; }
  public int maxHp { get; private set; }
  /// <summary>
  /// Ranges from 0 to 1. UpdateAttackCoolDown hides the cooldown object once it reaches 1.
  /// </summary>
  public float attackCoolDownProgress { get; private set; }
  /// <summary>
  /// ShowLootAmount sets this value. HideLootAmount hides the label but leaves the value as it was.
  /// </summary>
  public int lootAmount { get; private set; }
  public bool isFrozen { get; private set; }
  public bool isVisible { get; private set; }
  public TransparencyLevel transparencyLevel { get; private set; }

  private GameObject heroModelGO;
  private string heroTemplateId;
  private HeroRig heroRig;
  private GameObject tutorialTarget;
  /// <summary>
  /// Damage summed since the last ShowDamageIfAny, so several hits within one frame give a single
  /// blink.
  /// </summary>
  private int pendingDamage;
  private int pendingHealing;
  /// <summary>
  /// The world position that Update glides toward while lerping is true.
  /// </summary>
  private Vector2 targetPosition;
  private bool lerping;
  /// <summary>
  /// Seconds left in the current blink. Update only toggles the model while this is positive.
  /// </summary>
  private float blinkSecsLeft;
  /// <summary>
  /// One view per spell template id. AddSpellView under an id that is already present replaces the
  /// entry.
  /// </summary>
  private readonly Dictionary<string, GameObject> spellViews = new Dictionary<string, GameObject>();

  /// <summary>
  /// Marks the view visible and hides the spell cast area until something activates it.
  /// </summary>
  public void Init(ViewPlayerRelation relation)
  {
    this.relation = relation;
    IsControlledByModel = true;
    isVisible = true;
    spellCastAreaView.gameObject.SetActive(false);
  }

  public void ResyncHeroRelation(ViewPlayerRelation relation)
  {
    this.relation = relation;
  }

  public bool IsLocalPlayerView()
  {
    return relation == ViewPlayerRelation.Myself;
  }

  public void SetHeroModelGO(GameObject heroModelGO, string heroTemplateId)
  {
    this.heroModelGO = heroModelGO;
    this.heroTemplateId = heroTemplateId;
    // Taken from the model's children. It stays null when the model has no HeroRig, and
    // HasWeaponRig then returns false.
    heroRig = heroModelGO.GetComponentInChildren<HeroRig>();
  }

  public void DestroyHeroModelGO()
  {
    if (heroModelGO != null)
    {
      // Unity destroys the object at the end of the frame. The fields below are cleared at once,
      // so HasWeaponRig already returns false.
      Destroy(heroModelGO);
    }
    heroModelGO = null;
    heroRig = null;
  }

  public bool HasWeaponRig()
  {
    return heroRig != null && heroRig.weapon != null;
  }

  /// <summary>
  /// Assumes HasWeaponRig returned true. With no rig or no weapon, this dereferences null.
  /// </summary>
  public Transform GetWeapon()
  {
    return heroRig.weapon.transform;
  }

  public void SetMoving(bool moving)
  {
    if (animator != null)
    {
      animator.SetBool("Moving", moving);
    }
  }

  /// <summary>
  /// The boost is in percent of the normal speed: 0 runs the animation at normal speed, 50 at 1.5.
  /// </summary>
  public void SetSpeedMultiplier(int speedBoostPercent)
  {
    if (animator != null)
    {
      // Example: -50 gives a speed of 0.5, and -100 gives 0, which halts the animation.
      animator.speed = 1f + speedBoostPercent / 100f;
    }
  }

  public void SetDizzy(bool dizzy)
  {
    if (animator != null)
    {
      animator.SetBool("Dizzy", dizzy);
    }
  }

  public void ShowHeroDizzy()
  {
    dizzyEffect.SetActive(true);
  }

  public void StopHeroDizzy()
  {
    dizzyEffect.SetActive(false);
  }

  public void UpdateCollisionWarningState(bool state)
  {
    collisionWarning.SetActive(state);
  }

  public void UpdateDashReadyState(bool state)
  {
    dashReady.SetActive(state);
  }

  public void UpdateLocalHead(bool isHead)
  {
    // The marker can only appear on the local player's own view, whatever isHead says.
    localHeadMarker.SetActive(isHead && IsLocalPlayerView());
  }

  /// <summary>
  /// Instant moves jump to the position; Lerp moves glide there over the next frames.
  /// </summary>
  public void UpdatePosition(HeroMoveMode moveMode, LongPosition position)
  {
    targetPosition = position.GetVector();
    // An Instant move also sets lerping to false, so Update stops any glide that was still in
    // progress.
    lerping = moveMode == HeroMoveMode.Lerp;
    if (!lerping)
    {
      transform.position = targetPosition;
    }
  }

  public void UpdateRotation(Direction direction)
  {
    currentDirection = direction;
    // Rotates about the z axis by DirectionAngle. For example, North turns the model 90 degrees.
    heroAngle.transform.localRotation = Quaternion.AngleAxis(DirectionAngle(direction), Vector3.forward);
  }

  private static float DirectionAngle(Direction direction)
  {
    switch (direction)
    {
      case Direction.North:
        return 90;
      case Direction.West:
        return 180;
      case Direction.South:
        return 270;
      // Every direction other than North, West and South, East included, gets 0 degrees.
      default:
        return 0;
    }
  }

  public void UpdateHeroStatus(HeroTO hero, BattleModel battleModel)
  {
    // The shield must be active at the current tick. An invisible hero's shield is shown only on
    // its owner's own view.
    if (hero.HasShield(battleModel.battle.progress.tickNum) && (!hero.IsInvisible() || IsLocalPlayerView()))
    {
      ShowShield();
    }
    else
    {
      HideShield();
    }
  }

  /// <summary>
  /// Only the head of a visible snake carries the player's name.
  /// </summary>
  public void UpdateName(BattleModel battleModel, bool isHead, int mappedPlayerId, bool isInvisible)
  {
    nameLabel.SetActive(isHead && !isInvisible);
  }

  /// <summary>
  /// Progress runs from 0 when the hero has just attacked to 1 when it can attack again.
  /// </summary>
  public void UpdateAttackCoolDown(long currentTick, int actionAvailableTick, int coolDownTicks)
  {
    long ticksLeft = actionAvailableTick - currentTick;
    // Example: available at tick 110, now tick 100, cooldown 40 gives ticksLeft 10 and progress 1
    // - 10/40 = 0.75. A cooldown of 0 or less counts as finished instead of dividing by zero.
    attackCoolDownProgress = coolDownTicks <= 0 || ticksLeft <= 0 ? 1f : 1f - (float)ticksLeft / coolDownTicks;
    attackCoolDown.SetActive(attackCoolDownProgress < 1f);
  }

  public void UpdateHealth(int hp, int maxHp)
  {
    this.hp = hp;
    this.maxHp = maxHp;
    // The bar width is hp/maxHp clamped to 0..1. For example, 30 of 120 gives 0.25, and maxHp of 0
    // or less gives an empty bar.
    healthBar.transform.localScale = new Vector3(maxHp > 0 ? Mathf.Clamp01((float)hp / maxHp) : 0f, 1f, 1f);
  }

  public void ApplyDamage(int damage)
  {
    pendingDamage += damage;
  }

  public void ApplyHealing(int healthPoints)
  {
    pendingHealing += healthPoints;
  }

  /// <summary>
  /// Damage taken since the last frame is shown once, as a blink.
  /// </summary>
  public void ShowDamageIfAny()
  {
    if (pendingDamage > 0)
    {
      ShowDamageBlinking();
      // Reset so the same damage is not shown again next frame.
      pendingDamage = 0;
    }
  }

  public void ShowHealIfAny()
  {
    if (pendingHealing > 0)
    {
      if (animator != null)
      {
        animator.SetTrigger("Heal");
      }
      // Cleared whether or not an animator is present, so healing never waits for a later frame.
      pendingHealing = 0;
    }
  }

  public void ShowDamageBlinking()
  {
    PlayBlinkAnimation(300);
  }

  public void ShowLootAmount(int lootAmount)
  {
    this.lootAmount = lootAmount;
    lootLabel.SetActive(true);
  }

  public void HideLootAmount()
  {
    lootLabel.SetActive(false);
  }

  public void ShowShield()
  {
    shield.SetActive(true);
  }

  public void HideShield()
  {
    shield.SetActive(false);
  }

  public void HidePoisonEffect()
  {
    poisonEffect.SetActive(false);
  }

  /// <summary>
  /// A semi-transparent hero is drawn at half alpha.
  /// </summary>
  public void SetTransparency(TransparencyLevel transparencyLevel)
  {
    this.transparencyLevel = transparencyLevel;
    // Only SemiTransparent lowers alpha. Every other level is drawn opaque.
    float alpha = transparencyLevel == TransparencyLevel.SemiTransparent ? 0.5f : 1f;
    // Covers the SpriteRenderers present now, spell views and tutorial target included. Renderers
    // added later keep their own alpha.
    foreach (SpriteRenderer spriteRenderer in GetComponentsInChildren<SpriteRenderer>())
    {
      Color color = spriteRenderer.color;
      color.a = alpha;
      spriteRenderer.color = color;
    }
  }

  public void FreezeTint()
  {
    isFrozen = true;
    // Freezing also stops the walk animation. UnFreezeTint does not restart it.
    SetMoving(false);
  }

  public void UnFreezeTint()
  {
    isFrozen = false;
  }

  public void Show(bool isSameTeam)
  {
    // Shows the hero with no shield and no dizzy effect.
    Show(isSameTeam, false, false);
  }

  /// <summary>
  /// Brings the hero back after invisibility with the shield and dizziness it has now.
  /// </summary>
  public void Show(bool isSameTeam, bool hasShield, bool isDizzy)
  {
    isVisible = true;
    heroAngle.SetActive(true);
    healthBar.SetActive(true);
    shield.SetActive(hasShield);
    dizzyEffect.SetActive(isDizzy);
  }

  /// <summary>
  /// An invisible hero stays in sight of its own team (drawn as seen through); enemies lose it.
  /// </summary>
  public void Hide(bool isSameTeam)
  {
    // The dizzy effect is left as it was. Show sets it again.
    isVisible = isSameTeam;
    heroAngle.SetActive(isSameTeam);
    healthBar.SetActive(isSameTeam);
    shield.SetActive(false);
  }

  public void Attack()
  {
    if (animator != null)
    {
      animator.SetTrigger("Attack");
    }
  }

  public void CastSpell()
  {
    if (animator != null)
    {
      // The bool stays true until EndSpell clears it.
      animator.SetBool("CastSpell", true);
    }
  }

  public void EndSpell()
  {
    if (animator != null)
    {
      animator.SetBool("CastSpell", false);
    }
  }

  public void PlayCoolDownAnimation()
  {
    attackCoolDown.SetActive(true);
  }

  public void StopCoolDownAnimation()
  {
    attackCoolDown.SetActive(false);
  }

  public void PlayBlinkAnimation(int durationMS)
  {
    // A new blink replaces the time left rather than adding to it.
    blinkSecsLeft = durationMS / 1000f;
  }

  public void PlayFadeInAnimation(int durationMS)
  {
    PlayBlinkAnimation(durationMS);
  }

  public void PlaySound(string clipName, float volume)
  {
    // The clip is loaded from Resources on every call. A name with no clip plays nothing.
    AudioClip clip = Resources.Load<AudioClip>("SFX/" + clipName);
    if (clip != null)
    {
      audioSource.volume = volume;
      // PlayOneShot lets several clips overlap on this one AudioSource.
      audioSource.PlayOneShot(clip);
    }
  }

  public void AddSpellView(GameObject spellView, string spellTemplateId, int width, int height)
  {
    // Parented at the hero's origin so the view moves with the hero. For example, width 2000 and
    // height 1000 give a 2 by 1 scale.
    spellView.transform.SetParent(transform);
    spellView.transform.localPosition = Vector3.zero;
    // Sizes are in thousandths of a world unit.
    spellView.transform.localScale = new Vector3(width / 1000f, height / 1000f, 1f);
    spellViews[spellTemplateId] = spellView;
  }

  public bool HasSpellView(string spellTemplateId)
  {
    return spellViews.ContainsKey(spellTemplateId);
  }

  public void RemoveSpellView(string spellTemplateId)
  {
    GameObject spellView;
    if (spellViews.TryGetValue(spellTemplateId, out spellView))
    {
      // An id with no view is ignored.
      spellViews.Remove(spellTemplateId);
      Destroy(spellView);
    }
  }

  public void AddTutorialTarget(GameObject target)
  {
    // Only one tutorial target is kept. Adding a new one destroys the previous one.
    RemoveTutorialTarget();
    tutorialTarget = target;
    target.transform.SetParent(transform);
    target.transform.localPosition = Vector3.zero;
  }

  public void RemoveTutorialTarget()
  {
    if (tutorialTarget != null)
    {
      Destroy(tutorialTarget);
    }
    tutorialTarget = null;
  }

  private void Update()
  {
    if (lerping)
    {
      // Exponential smoothing that approaches the target without landing exactly on it. In frames
      // longer than about 67 ms, Clamp01 caps the step at 1, which snaps to the target.
      transform.position = Vector2.Lerp(transform.position, targetPosition, Mathf.Clamp01(Time.deltaTime * LerpSpeed));
    }
    if (blinkSecsLeft > 0)
    {
      // Counted down by frame time, so the blink lasts its duration in real seconds whatever the
      // frame rate.
      blinkSecsLeft -= Time.deltaTime;
      // Toggles the model every blink interval; it is always shown again when the blink ends.
      heroAngle.SetActive(blinkSecsLeft <= 0 || ((int)(blinkSecsLeft / BlinkIntervalSecs)) % 2 == 0);
    }
  }
}
