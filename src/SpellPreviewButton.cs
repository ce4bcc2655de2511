/*
 * Shows the spell of the local snake's hero at one position in its hero list, with a fill for the
 * spell cooldown. RefreshButton looks the hero up by the index set in Init, hides the button when
 * there is no living hero with a spell at that position, and otherwise sets the icon and the fill
 * from tick numbers. InitDependencies and Init must run before RefreshButton.
 */
using snake.gameconfig.spells;
using snake.model;
using UnityEngine;
using UnityEngine.UI;

public class SpellPreviewButton: MonoBehaviour
{
    private BattleRepositoryFactory battleRepositoryFactory;
    private BattleModel             battleModel;

    private UIHelper                uiHelper;
    
    [SerializeField]
    private Image                   icon;

    [SerializeField]
    private Image                   progress;
    
    public int                      spellInventoryIndex { get; private set; }
    
    public void InitDependencies(BattleContext battleContext)
    {
        this.battleRepositoryFactory    = battleContext.battleRepositoryFactory;
        battleModel                     = battleContext.battleModel;
        uiHelper                        = battleContext.globalContext.uiHelper;
    }
    
    public void Init(int index)
    {
        spellInventoryIndex = index;
    }

    private void InitButton(HeroTO hero)
    {
        // A hero counts only if it has a spell and is alive at the current battle tick.
        if (hero != null && hero.spellTemplateId != null && hero.IsAlive(battleModel.battle.progress.tickNum))
        {
            if (!gameObject.activeInHierarchy)
            {
                gameObject.SetActive(true);
            }
            
            SpellTemplate spellTemplate = battleRepositoryFactory.battleConfigHandler.config.GetSpellTemplate(hero.spellTemplateId);
            uiHelper.SetSpellIcon(spellTemplate, icon);
            
        }
        else
        {
            uiHelper.SetSpellIconAsNone(icon);
            gameObject.SetActive(false);
        }
    }

    HeroTO GetHeroAtSpellPosition()
    {
        int playerId = battleModel.localMappedPlayerId;
        SnakeTO selectedSnake = battleModel.battle.progress.GetUniquePlayerSnakeByPlayerId(playerId);

        if (selectedSnake == null)
        {
            return null;
        }

        // Positions past the end of the snake's heroes give no hero, e.g. index 3 on a snake with
        // 3 heroes.
        if (spellInventoryIndex < selectedSnake.heroes.Count)
            return selectedSnake.heroes[spellInventoryIndex];
        else
            return null;
    }

    SpellTemplate GetSpellTemplate()
    {
        HeroTO heroAtIndex = GetHeroAtSpellPosition();
        if (heroAtIndex == null || heroAtIndex.spellTemplateId == null)
        {
            return null;
        }

        return battleRepositoryFactory.battleConfigHandler.config.GetSpellTemplate(heroAtIndex.spellTemplateId);
    }

    public void RefreshButton()
    {
        InitButton(GetHeroAtSpellPosition());

        HeroTO hero = GetHeroAtSpellPosition();
        SpellTemplate spellTemplate = GetSpellTemplate();
        if (hero != null && spellTemplate != null)
        {
            // During the boost period the fill is recoloured; nothing here sets another colour.
            if (battleModel.IsInBoostPeriod())
            {
                progress.color = ColorX.FromHex("00edff");
            }
            int remainingCooldown = hero.nextSpellAvailableTick - battleModel.battle.progress.tickNum;
            if (remainingCooldown > 0)
            {
                // The fill grows as the cooldown runs out: with a 100-tick cooldown and 25 ticks
                // left it is 0.75.
                float maxCooldown = spellTemplate.GetActualCooldownTicks(battleModel.battle.progress.tickNum, battleModel.tickConstants.mapTemplate);
                float value = (maxCooldown - remainingCooldown) / maxCooldown;
                progress.fillAmount = value;
            }
            else
            {
                // Once the available tick is reached or passed the bar shows full.
                progress.fillAmount = 1f;
            }
        }
    }
}
