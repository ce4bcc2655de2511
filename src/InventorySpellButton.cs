/*
 * Drives one slot of the bottom-HUD spell bar for the local player's snake. The slot index picks a
 * hero from that snake's hero list, and that hero's spell template sets the icon, the cooldown
 * fill and whether the spell can be aimed. After InitDependencies and Init, RefreshButton rebinds
 * the slot to the current hero, hides it when that hero is missing or dead, and switches between
 * the ready look and the greyed cooldown look. A press shows the cast area through
 * SetSpellReadyToCast; aimable spells also slow the snake leader and open a drag circle, and
 * releasing either casts at the aimed point or cancels over the cancel area. TriggerSpell builds
 * an ApplySpell event, batches it, adds it to the local model and locks the slot until the deploy
 * tick passes.
 */
using JsonFx.Json;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using snake.gameconfig;
using snake.gameconfig.spells;
using snake.model;
using snake.model.events;


/// <summary>
/// Represents a spell button that is part of spell inventory. Spell inventory is part of bottom HUD.
/// </summary>
public class InventorySpellButton : MonoBehaviour
{
    /// <summary>
    /// Index into the local snake's hero list; the hero at this position owns the spell this slot
    /// shows.
    /// </summary>
    public int spellInventoryIndex { get; private set; }

    /// <summary>
    /// Set only by EnableTutorialComponent and null until then.
    /// </summary>
    public TutorialSpellButton tutorialSpellButton { get; private set; }

    private BattleContext battleContext;
    private BattleRepositoryFactory battleRepositoryFactory;
    private BattleModel battleModel;
    private UIHelper uiHelper;
    private BattleEventBatcher battleEventBatcher;
    private BattleEventFactory battleEventFactory;
    private BattleViewService battleViewService;
    private BattleConfigHandler battleConfigHandler;

    [SerializeField] private Image icon;
    [SerializeField] private Button button;
    [SerializeField] private Image progressBar;
    [SerializeField] private Image progressBarBg;


    [Header("Boost")]
    [SerializeField] private Sprite boostReadySprite;
    [SerializeField] private Sprite boostReadyBgSprite;

    [Header("Spell ready")]
    [SerializeField] private GameObject[] spellReadyObjects;

    [Header("Pressed")]
    [SerializeField] private Material greyOutImageMaterial;
    [SerializeField] private SimpleTransformAnimation pressAnimation;
    [SerializeField] private UISpriteAnimation[] pressSpriteAnimations;
    /// <summary>
    /// Aim radius as a multiple of the button's shorter side; with 1 the drag circle's radius
    /// equals that side.
    /// </summary>
    private const float DragAimMaxRange = 1f;

    /// <summary>
    /// Tick until which the last cast is still deploying; IsDeploying compares it with the current
    /// tick.
    /// </summary>
    private int deployTick;

    /// <summary>
    /// Template, hero and 3D view cached for the hero last bound in InitButton; they change only
    /// when a different hero id takes the slot.
    /// </summary>
    private SpellTemplate equippedSpellTemplate;
    private HeroTO spellOwner;
    private Hero3DView spellOwnerView;
    private RectTransform m_Transform;

    /// <summary>
    /// dragging is true while an aimed drag is in progress; overCancelButton tracks the pointer
    /// over the cancel trigger and decides on release whether to cast or cancel.
    /// </summary>
    private bool dragging;
    private bool overCancelButton;

    /// <summary>
    /// Speed amount read from config, subtracted from the leader while aiming and added back once,
    /// guarded by hasSlowDownSpeedWhileAim; the slowed leader's id is stored so the restore hits
    /// the same hero.
    /// </summary>
    private int reducedSpeed;
    private bool hasSlowDownSpeedWhileAim;
    private int leaderIdWhoIsSlowedDownForAmin;

    [Header("Aiming")]
    [SerializeField] private RectTransform aimAreaIndicator;
    [SerializeField] private RectTransform aimTargetIndicator;
    [SerializeField] private EventTrigger cancelEventTrigger;

    [SerializeField] private ObjectColorChanger[] colorChangingGraphics;

    private const string aimCancelColor = "#FF3030";

    /// <summary>
    /// Logical lock checked before casting and dragging; DisableWithoutFading clears it without
    /// touching the Unity button's interactable state or visuals.
    /// </summary>
    bool isButtonInteractable = true;

    /// <summary>
    /// Must run before Init and RefreshButton: caches services from the battle context and reads
    /// the aiming speed reduction from battle config.
    /// </summary>
    public void InitDependencies(BattleContext battleContext)
    {
        this.battleContext = battleContext;
        battleModel = battleContext.battleModel;
        uiHelper = battleContext.globalContext.uiHelper;
        battleEventBatcher = battleContext.battleEventBatcher;
        battleViewService = battleContext.battleViewService;
        battleRepositoryFactory = battleContext.battleRepositoryFactory;
        battleEventFactory = battleRepositoryFactory.battleEventFactory;
        battleConfigHandler = battleRepositoryFactory.battleConfigHandler;
        reducedSpeed = battleConfigHandler.config.root.battleConfig.reducedSpeedWhenAim;
        m_Transform = GetComponent<RectTransform>();
    }

    /// <summary>
    /// Stores the slot index, wires the click handler and adds pointer enter and exit entries to
    /// the cancel trigger; the aim graphics start hidden.
    /// </summary>
    public void Init(int index)
    {
        spellInventoryIndex = index;
        button.onClick.AddListener(OnSpellButtonClicked);

        SetAimGraphicVisibility(false);
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerEnter;
        entry.callback.AddListener((data) => { OnCancelButtonEntered(); });
        cancelEventTrigger.triggers.Add(entry);

        entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerExit;
        entry.callback.AddListener((data) => { OnCancelButtonExited(); });
        cancelEventTrigger.triggers.Add(entry);
    }

    public bool aiming
    {
        get { return dragging; }
    }

    /// <summary>
    /// Binds the slot to hero when it is non-null, has a spell template id and is alive at the
    /// current tick, and returns the template's canAim flag; otherwise it clears the icon, hides
    /// the slot and returns false.
    /// </summary>
    private bool InitButton(HeroTO hero) //true if spell can aim
    {
        if (hero != null && hero.spellTemplateId != null && hero.IsAlive(battleModel.battle.progress.tickNum))
        {
            if (!gameObject.activeSelf)
            {
                Show();
            }
            // Rebinding only on a new hero id or a missing cache keeps the template and icon
            // lookups out of every refresh.
            if (spellOwner == null || spellOwnerView == null || spellOwner.heroId != hero.heroId)
            {
                // Restores any aiming slow-down before switching owner, so the reduction taken
                // while aiming with the previous hero is not left in place.
                ResetSpeedAfterAim();

                spellOwner = hero;
                spellOwnerView = battleViewService.GetHero3DViewById(battleContext.battleView, spellOwner.heroId);

                var spell = battleRepositoryFactory.battleConfigHandler.config.GetSpellTemplate(hero.spellTemplateId);
                // An existing template means a previous hero was bound, so its drag and cast area
                // are cancelled before switching.
                if (equippedSpellTemplate != null)
                {
                    CancelDragging();
                }


                equippedSpellTemplate = spell;

                uiHelper.SetSpellIcon(equippedSpellTemplate, icon);
            }

            // Re-applies the icon if its sprite was cleared while the same hero stayed bound.
            if (icon.sprite == null)
                uiHelper.SetSpellIcon(equippedSpellTemplate, icon);
            
            return equippedSpellTemplate.canAim;
        }
        else
        {
            uiHelper.SetSpellIconAsNone(icon);
            Hide();
            return false;
        }
    }

    public bool IsInteractable()
    {
        return isButtonInteractable;
    }

    public bool IsDeploying()
    {
        // True while the current tick is before deployTick; a cast at tick 200 with delay 10 gives
        // deployTick 210, so ticks 200 to 209 count as deploying.
        return deployTick > battleModel.battle.progress.tickNum;
    }

    public void DisableWithoutFading()
    {
        isButtonInteractable = false;
    }
    /// <summary>
    /// Undoes any aim slow-down, drag, cast area and cancel highlight before deactivating, so none
    /// of them stays active for a hidden slot.
    /// </summary>
    private void Hide()
    {
        ResetSpeedAfterAim();
        CancelDragging();
        OnCancelButtonExited();
        gameObject.SetActive(false);
    }

    private void Show()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Cooldown look: greys the icon, hides the ready objects, shows the progress bar and drops any
    /// aim in progress. The press animation object is hidden only when it is not playing, so a
    /// running press effect can finish.
    /// </summary>
    private void Disable()
    {
        isButtonInteractable = false;

        button.interactable = false;

        if (!pressAnimation.isPlaying)
        {
            pressAnimation.gameObject.SetActive(false);
        }
        icon.material = greyOutImageMaterial;
        for (int i = 0; i < spellReadyObjects.Length; i++)
        {
            spellReadyObjects[i].SetActive(false);
        }

        progressBar.enabled = true;
        progressBarBg.enabled = true;

        CancelDragging();
        SetAimGraphicVisibility(false);
    }

    /// <summary>
    /// Ready look: reverses Disable's visuals and unlocks both the flag and the Unity button.
    /// </summary>
    private void Enable(bool canAim)
    {
        isButtonInteractable = true;

        button.interactable = true;

        icon.material = null;
        for (int i = 0; i < spellReadyObjects.Length; i++)
        {
            spellReadyObjects[i].SetActive(true);
        }

        progressBar.enabled = false;
        progressBarBg.enabled = false;

        if (!pressAnimation.isPlaying)
        {
            pressAnimation.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Locks the slot for the cast: sets the deploy tick, clears the interactable flag, rebinds
    /// through InitButton and plays the press animations.
    /// </summary>
    private void DeploySpell(int spellCastDelayTicks, HeroTO hero)
    {
        //Hide spell cast area We spell immediately switches to last position
        var localSnake = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(battleModel.localMappedPlayerId);
        if(localSnake != null)
        {
            HideSpellCastAreaOnHero(hero, localSnake.snakeId, battleModel.localMappedPlayerId);
        }

        SetDeployTick(spellCastDelayTicks);
        DisableWithoutFading();
        InitButton(hero);

        pressAnimation.gameObject.SetActive(true);
        pressAnimation.Play();

        for (int i = 0; i < pressSpriteAnimations.Length; i++)
        {
            pressSpriteAnimations[i].Play();
        }
    }

    private void SetDeployTick(int spellCastDelayTicks)
    {
        deployTick = battleModel.battle.progress.tickNum + spellCastDelayTicks;
    }

    public void RefreshButton()
    {
        bool canAim = InitButton(GetHeroAtSpellPosition());

        // During the boost period the progress bar sprites switch to the boost versions; the
        // comparison makes the swap happen once, and nothing here switches them back.
        if (battleModel.IsInBoostPeriod())
        {
            if (progressBar.overrideSprite != boostReadySprite)
            {
                progressBar.overrideSprite = boostReadySprite;
                progressBarBg.overrideSprite = boostReadyBgSprite;
            }
        }


        if (IsApplySpellAvailable())
        {
            // While the slot is interactable and the press animation is playing, the look is left
            // as it is; otherwise the ready look is applied only after deployment ends, so a
            // just-cast spell stays locked until deployTick.
            if (IsInteractable() && pressAnimation.isPlaying)
            {
            }
            else
            {
                if (!IsDeploying())
                {
                    Enable(canAim);
                }
            }
        }
        else
        {
            Disable();
        }

        if (spellOwner != null && equippedSpellTemplate != null)
        {
            // Fill is the elapsed fraction of the cooldown: with a 100-tick cooldown and 25 ticks
            // left it is (100 - 25) / 100 = 0.75, and with no ticks left it is full.
            var castTicks = spellOwner.nextSpellAvailableTick - battleModel.battle.progress.tickNum;
            if (castTicks > 0)
            {
                float cooldown = equippedSpellTemplate.GetActualCooldownTicks(battleModel.battle.progress.tickNum, battleModel.tickConstants.mapTemplate);
                float progress = (cooldown - castTicks) / cooldown;
                progressBar.fillAmount = progress;
            }
            else progressBar.fillAmount = 1f;
        }
    }

    /// <summary>
    /// The spell is available when a hero holds this slot and its next spell tick is at or before
    /// the current tick.
    /// </summary>
    private bool IsApplySpellAvailable()
    {
        HeroTO hero = GetHeroAtSpellPosition();

        if (hero == null)
            return false;

        if (hero.nextSpellAvailableTick <= battleModel.battle.progress.tickNum)
            return true;
        else
            return false;
    }

    private HeroTO GetHeroAtSpellPosition()
    {
        int mappedPlayerId = battleModel.localMappedPlayerId;

        SnakeTO snake = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(mappedPlayerId);
        return GetHeroAtSpellPosition(snake);
    }

    /// <summary>
    /// Returns null for a missing snake or an index past the end of its hero list; RefreshButton
    /// then hides slots beyond the snake's length.
    /// </summary>
    private HeroTO GetHeroAtSpellPosition(SnakeTO snake)
    {
        if (snake == null)
        {
            return null;
        }

        if (spellInventoryIndex < snake.heroes.Count)
        {
            return snake.heroes[spellInventoryIndex];
        }

        return null;
    }

    /// <summary>
    /// Tap cast without an aim point; clicks are ignored while dragging is true, so the drag
    /// release decides the cast.
    /// </summary>
    private void OnSpellButtonClicked()
    {
        if (!dragging)
        {
            TriggerSpell();
            ResetSpeedAfterAim();

            SetAimGraphicVisibility(false);
        }
    }

    /// <summary>
    /// Drag handler that needs an unlocked, bound, aimable spell; each call moves the aim target to
    /// the pointer.
    /// </summary>
    public void OnSpellDrag(BaseEventData eventData)
    {
        if (!isButtonInteractable || spellOwner == null || spellOwnerView == null || !equippedSpellTemplate.canAim)
            return;

        dragging = true;

        SetAimTarget(eventData as PointerEventData);
    }

    /// <summary>
    /// Aim graphics and speed are restored on every release, even when no drag was active. An aimed
    /// release casts at the cast area view's target world position unless the pointer is over the
    /// cancel trigger.
    /// </summary>
    public void OnSpellDraggingEnded()
    {
        SetAimGraphicVisibility(false);
        ResetSpeedAfterAim();

        if (!equippedSpellTemplate.canAim || !dragging)
            return;

        if (overCancelButton)
        {
            CancelDragging();
        }
        else
        {
            if (isButtonInteractable && spellOwnerView != null)
            {
                TriggerSpell(new LongPosition(spellOwnerView.spellCastAreaView.GetTargetWorldPosition()));
            }
        }
        OnCancelButtonExited();
    }

    /// <summary>
    /// Clears dragging and queues a hide of the cast area for the hero now in the slot, when both
    /// the snake and the hero exist.
    /// </summary>
    private void CancelDragging()
    {
        dragging = false;

        var spellSnake = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(battleModel.localMappedPlayerId);
        var spellHero = GetHeroAtSpellPosition();
        if (spellSnake != null && spellHero != null)
            HideSpellCastAreaOnHero(spellHero, spellSnake.snakeId, battleModel.localMappedPlayerId);
    }

    /// <summary>
    /// Marks the cast as cancelled: tints the graphics with the cancel color and tells the cast
    /// area view that the spell would not succeed.
    /// </summary>
    public void OnCancelButtonEntered()
    {
        overCancelButton = true;
        for (int i = 0; i < colorChangingGraphics.Length; i++)
        {
            colorChangingGraphics[i].ChangeColor(ColorX.FromHex(aimCancelColor));
        }
        if (spellOwnerView != null)
            spellOwnerView.spellCastAreaView.SetSpellSuccessDisplay(!overCancelButton);
    }

    public void OnCancelButtonExited()
    {
        overCancelButton = false;

        for (int i = 0; i < colorChangingGraphics.Length; i++)
        {
            colorChangingGraphics[i].ResetColor();
        }
        if (spellOwnerView != null)
            spellOwnerView.spellCastAreaView.SetSpellSuccessDisplay(!overCancelButton);
    }
    /// <summary>
    /// Applies the negative speed change once per aim; the leader id is remembered so
    /// ResetSpeedAfterAim restores the same hero even if leadership changes.
    /// </summary>
    private void SlowDownSpeedForAim()
    {
        if (!hasSlowDownSpeedWhileAim)
        {
            hasSlowDownSpeedWhileAim = true;
            leaderIdWhoIsSlowedDownForAmin = FindSnakeLeaderId();
            battleContext.snakeWorldService.ChangeSnakeSpeed(battleModel, leaderIdWhoIsSlowedDownForAmin, -reducedSpeed, battleConfigHandler, battleEventBatcher);
        }
    }

    private void ResetSpeedAfterAim()
    {
        if (hasSlowDownSpeedWhileAim)
        {
            hasSlowDownSpeedWhileAim = false;
            battleContext.snakeWorldService.ChangeSnakeSpeed(battleModel, leaderIdWhoIsSlowedDownForAmin, reducedSpeed, battleConfigHandler, battleEventBatcher);
            leaderIdWhoIsSlowedDownForAmin = 0;
        }
    }

    /// <summary>
    /// Looks up the leader of the snake the bound hero belongs to, so spellOwner must already be
    /// set.
    /// </summary>
    private int FindSnakeLeaderId()
    {
        SnakeTO snake = battleModel.battle.progress.GetSnake(spellOwner.belongsTOSnakeId);
        HeroTO leader = snake.GetSnakeLeader();
        return leader.heroId;
    }

    /// <summary>
    /// Offset from the aim circle center to the pointer, in screen pixels. The button's shorter
    /// side times the root UI scale turns the radius into pixels: side 100 at scale 0.5 gives 50,
    /// and a pointer 80 pixels away gives factor 1.6. The cast area view gets the unclamped factor,
    /// while the target indicator is clamped to 50 pixels along the same direction.
    /// </summary>
    private void SetAimTarget(PointerEventData pointerEventData)
    {
        Vector2 delta = pointerEventData.position - (Vector2)aimAreaIndicator.position;
        float minSide = Mathf.Min(m_Transform.rect.width, m_Transform.rect.height) * battleContext.globalContext.GetRootUI().transform.localScale.x;
        float factor = delta.magnitude / (DragAimMaxRange * minSide);

        spellOwnerView.spellCastAreaView.SetTarget(delta, factor);
        float max = DragAimMaxRange * minSide;
        delta = Vector2.ClampMagnitude(delta, max);
        aimTargetIndicator.position = aimAreaIndicator.position + (Vector3)delta;
    }

    /// <summary>
    /// Clears dragging first so that a rejected cast still ends the drag. The cast then needs an
    /// unlocked slot, the bound hero still in the slot, a template, no deployment in progress and a
    /// finished cooldown.
    /// </summary>
    public void TriggerSpell(LongPosition aimPosition = null)
    {
        dragging = false;

        if (!isButtonInteractable)
            return;

        var hero = GetHeroAtSpellPosition();
        if (hero == null || spellOwner == null || hero.heroId != spellOwner.heroId)
            return;

        if (equippedSpellTemplate == null)
            return;

        if (IsInteractable() &&
            !IsDeploying() &&
            IsApplySpellAvailable())
        {
            // The delay is at least one batch of ticks: with 3 ticks per batch, a 10-tick cast
            // delay stays 10 and a 0-tick delay becomes 3.
            int delay = battleRepositoryFactory.battleConfigHandler.config.root.battleConfig.battleTicksPerBatch;

            if (equippedSpellTemplate.castDelayTicks > delay)
                delay = equippedSpellTemplate.castDelayTicks;

            DeploySpell(delay, hero);

            // The event goes through the batcher when one is present and is added to the local
            // model's events in every case.
            BattleEvent spellEvent = battleEventFactory.ApplySpell(battleModel.localMappedPlayerId, battleModel.GetCurrentTickNum(), delay,
                battleModel.NextEventSeqId(), equippedSpellTemplate.id, spellInventoryIndex, hero.heroId, aimPosition);

            if (battleEventBatcher != null)
                battleEventBatcher.BatchEvent(spellEvent);
            battleModel.AddLocalBattleEvent(spellEvent);
        }
    }
    /// <summary>
    /// Press start: shows the cast area on the slot's hero and, for aimable spells, slows the
    /// leader and opens an aim circle twice the aim radius across.
    /// </summary>
    public void SetSpellReadyToCast()
    {
        if (!isButtonInteractable)
            return;

        int mappedPlayerId = battleModel.localMappedPlayerId;
        SnakeTO snake = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(mappedPlayerId);
        HeroTO hero = GetHeroAtSpellPosition(snake);
        if (hero == null)
            return;
        ShowSpellCastAreaOnHero(hero, snake.snakeId, mappedPlayerId);

        if (equippedSpellTemplate.canAim)
        {
            SlowDownSpeedForAim();

            SetAimGraphicVisibility(true);
            OnCancelButtonExited();

            // sizeDelta is in the indicator's own units, so the unscaled side is used here, unlike
            // the pixel radius in SetAimTarget.
            float minSide = Mathf.Min(m_Transform.rect.width, m_Transform.rect.height);
            aimAreaIndicator.sizeDelta = Vector2.one * (DragAimMaxRange * minSide * 2);

            // If aim area is outside of screen area we need to fix position
            Vector2 aimPosition = aimAreaIndicator.position;
            Rect aimWorldRect = CanvasHelper.GetWorldRect(aimAreaIndicator);
            // The clamp bounds shift the center so the rect's edges meet 0 and the screen size: y
            // 100 with yMin -20, yMax 220 and height 1000 gives bounds 120 and 880, which moves
            // the circle up 20 pixels.
            aimPosition.y = Mathf.Clamp(aimPosition.y, aimPosition.y - aimWorldRect.yMin, aimPosition.y - (aimWorldRect.yMax - Screen.height));
            aimPosition.x = Mathf.Clamp(aimPosition.x, aimPosition.x - aimWorldRect.xMin, aimPosition.x - (aimWorldRect.xMax - Screen.width));
            aimAreaIndicator.position = aimPosition;
        }
    }


    /// <summary>
    /// Skipped when the equipped template has no cast radius; otherwise queues a
    /// ShowSpellCastAreaEvent on the model's action events.
    /// </summary>
    private void ShowSpellCastAreaOnHero(HeroTO spellHero, int snakeId, int mappedPlayerId)
    {
        if (equippedSpellTemplate != null && !equippedSpellTemplate.DoesSpellHaveCastRadius())
            return;

        this.battleModel.actionEvents.Enqueue(new ShowSpellCastAreaEvent(mappedPlayerId, spellHero.heroId, snakeId, spellHero.spellTemplateId, 0));
    }

    /// <summary>
    /// Also hides the aim graphics, then queues the matching hide event.
    /// </summary>
    private void HideSpellCastAreaOnHero(HeroTO spellHero, int snakeId, int mappedPlayerId)
    {
        SetAimGraphicVisibility(false);
        this.battleModel.actionEvents.Enqueue(new HideSpellCastAreaEvent(mappedPlayerId, spellHero.heroId, snakeId));
    }

    /// <summary>
    /// Adds a TutorialSpellButton initialised with the progress's tutorialSM; InitDependencies must
    /// have run first.
    /// </summary>
    public void EnableTutorialComponent()
    {
        tutorialSpellButton = gameObject.AddComponent<TutorialSpellButton>();
        tutorialSpellButton.Init(battleModel.battle.progress.tutorialSM);
    }

    /// <summary>
    /// When visibility changes, the target indicator snaps back to the aim circle center so that a
    /// new aim starts centered.
    /// </summary>
    private void SetAimGraphicVisibility(bool visible)
    {
        if (aimTargetIndicator.gameObject.activeSelf != visible)
            aimTargetIndicator.position = aimAreaIndicator.position;
        aimAreaIndicator.gameObject.SetActive(visible);
        aimTargetIndicator.gameObject.SetActive(visible);
    }
}
