/*
 * Shows the PvE enemy label and a killed/required count of NPC snakes, such as 3/10, refreshed
 * every 0.2 s by a coroutine that starts in Start and loops until Unity stops it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using TMPro;
using snake.gameconfig;
using snake.gameconfig.wins;
using snake.model;

    public class MinionInfoUI : MonoBehaviour
    {
        public const float updateIntervalSeconds = 0.2f;

        private BattleContext battleContext;
        private BattleTO battleTO;
        private MapLevelTemplate mapLevelTemplate;

        [SerializeField]
        private TextMeshProUGUI nameText;
        [SerializeField]
        private TextMeshProUGUI enemyCountText;

        public void InitDependencies(BattleContext battleContext)
        {
            this.battleContext = battleContext;
            this.battleTO = battleContext.battleModel.battle;
        }

        /// <summary>
        /// InitDependencies and Init must both run before Start, because the coroutine's first pass
        /// reads battleTO and mapLevelTemplate at once.
        /// </summary>
        public void Init(MapLevelTemplate mapLevelTemplate)
        {
            this.nameText.text = battleContext.globalContext.localisationRepository.GetTranslation("PVEEnemyName_BattleHud");
            this.enemyCountText.text = string.Empty;
            this.mapLevelTemplate = mapLevelTemplate;
        }

        void Start()
        {
            StartCoroutine(UpdateProgressRoutine());
        }

        private IEnumerator UpdateProgressRoutine()
        {
            while (true)
            {
                // The win condition is cast on every pass and is expected to be KillNPCSnakes.
                var win = this.mapLevelTemplate.winCondition as KillNPCSnakes;
                this.enemyCountText.text = string.Format("{0}/{1}", this.battleTO.progress.numOfKilledNPCSnakes, win.numOfNPCSnakesToKill);
                yield return new WaitForSeconds(updateIntervalSeconds);
            }
        }
    }
