using snake.gameconfig;
using snake.model;
using UnityEngine;

/// <summary>
/// View of a tower: health bar in the relation's colour, attack cool down, frozen look and the hit
/// effect when damaged.
/// </summary>
public class TowerView : MonoBehaviour
{
  public GameObject healthBar;
  public GameObject attackCoolDown;
  public GameObject frozenEffect;
  public SpriteRenderer towerRenderer;

  public int heroId;
  public int hp { get; private set; }
  public int maxHp { get; private set; }
  public float attackCoolDownProgress { get; private set; }
  public ViewPlayerRelation relation { get; private set; }
  public bool isDamaging { get; private set; }

  private UIHelper uiHelper;
  private VFXService vfxService;

  public void InitDependencies(UIHelper uiHelper, VFXService vfxService)
  {
    this.uiHelper = uiHelper;
    this.vfxService = vfxService;
  }

  public void Init(Color playerColor, ViewPlayerRelation relation, HeroTemplate towerTemplate, HeroTO tower)
  {
    heroId = tower.heroId;
    this.relation = relation;
    towerRenderer.color = playerColor;
    frozenEffect.SetActive(false);
  }

  public void UpdateHealth(int hp, int maxHp)
  {
    this.hp = hp;
    this.maxHp = maxHp;
    healthBar.transform.localScale = new Vector3(maxHp > 0 ? Mathf.Clamp01((float)hp / maxHp) : 0f, 1f, 1f);
  }

  /// <summary>
  /// Progress runs from 0 when the tower has just attacked to 1 when it can attack again.
  /// </summary>
  public void UpdateAttackCoolDown(long currentTick, int actionAvailableTick, int coolDownTicks)
  {
    long ticksLeft = actionAvailableTick - currentTick;
    attackCoolDownProgress = coolDownTicks <= 0 || ticksLeft <= 0 ? 1f : 1f - (float)ticksLeft / coolDownTicks;
    attackCoolDown.SetActive(attackCoolDownProgress < 1f);
  }

  public void UpdateTowerView(bool freezing, HeroTO tower)
  {
    frozenEffect.SetActive(freezing);
    UpdateHealth(tower.hp, maxHp);
  }

  /// <summary>
  /// One hit effect at a time; the next hit shows once it has ended.
  /// </summary>
  public void ShowDamaging(BattleView battleView)
  {
    if (!isDamaging)
    {
      isDamaging = true;
      vfxService.SpawnTowerHitEffect(transform.position, battleView, () => isDamaging = false);
    }
  }
}
