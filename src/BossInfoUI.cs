/*
 * Shows a boss's name and a health bar. InitDependencies must run before Init, which labels the
 * bar from the level's first boss unit and starts a polling loop. Every 0.2 seconds the loop finds
 * the first snake in the battle marked as a boss and maps its first hero's health to the slider,
 * stopping for good once no boss snake is found.
 */
using snake.gameconfig;
using snake.model;
using System.Collections;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class BossInfoUI : MonoBehaviour {

    [SerializeField]
    private TextMeshProUGUI bossNameText;
    [SerializeField]
    private Slider healthSlider;
    [SerializeField]
    private Image bossImage;

    private BattleContext battleContext;
    private BattleRepositoryFactory battleRepositoryFactory;
    private LocalisationRepository localisationRepository;
    private GameConfigHandler configHandler;
    private UIHelper uiHelper;

    public const float updateIntervalSeconds = 0.2f;

    private Coroutine healthRoutine;

    public void InitDependencies(BattleContext battleContext) {
        this.battleContext = battleContext;
        configHandler = battleContext.globalContext.gameConfigHandler;
        uiHelper = battleContext.globalContext.uiHelper;
        localisationRepository = battleContext.globalContext.localisationRepository;
        battleRepositoryFactory = battleContext.battleRepositoryFactory;
    }

    public void Init(MapLevelTemplate mapLevelTemplate) {
        // Only the first boss unit and its first hero are used for the label; the label is set to
        // the hero template's id.
        NPCSnakeUnit bossUnit = mapLevelTemplate.bossSnake[0];
        if (bossUnit != null && bossUnit.heroes.Count > 0) {
            NPCSpawnUnit spawnUnit = bossUnit.heroes[0];
            if (spawnUnit != null) {
                string templateId = LevelIdHelper.GetTemplateId(spawnUnit.npcHeroLevelTemplateId);
                HeroTemplate bossHero = configHandler.config.HeroById(templateId);
                bossNameText.text = bossHero.id;
            }
        }
        StartCoroutine(UpdateHealthRoutine());
    }

    private SnakeTO GetBossSnake() {
        SnakeTO bossSnake = null;
        // Returns the first snake flagged as boss, or null when there is none.
        for (int i = 0; i < battleContext.battleModel.battle.progress.snakes.Count; i++) {
            SnakeTO snake = battleContext.battleModel.battle.progress.snakes[i];
            if (snake.isBossSnake) {
                bossSnake = snake;
                break;
            }
        }
        return bossSnake;
    }

    private IEnumerator UpdateHealthRoutine() {
        while (true) {
            SnakeTO bossSnake = GetBossSnake();
            if (bossSnake == null) {
                break;
            }

            // A boss snake with no heroes left shows an empty bar through UpdateHealth(0, 1).
            if (bossSnake.heroes.Count > 0) {
                HeroTO hero = bossSnake.heroes[0];
                UpdateHealth(hero.hp, battleContext.battleRepositoryFactory.heroService.GetHeroMaxHealth(hero));
            } else {
                UpdateHealth(0, 1);
            }
            yield return new WaitForSeconds(updateIntervalSeconds);
        }
    }

    public void UpdateHealth(float currentHealth, float maxHealth) {
        // The ratio is clamped to 0..1; for example 250 hp of 1000 fills a quarter of the bar, and
        // an hp above the maximum shows a full bar.
        healthSlider.value = Mathf.Clamp(currentHealth / maxHealth, 0, 1);
    }
}
