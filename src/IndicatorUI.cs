/*
 * Creates and moves edge-of-screen indicators for snakes and mystery box items in a battle.
 * DoUpdate first adds indicators for newly seen snakes and items, then asks each indicator to
 * reposition itself against the camera cached in Awake. Indicators are keyed by snake id and item
 * id, so each target gets at most one. InitDependencies must run before the first DoUpdate, since
 * new indicators need the battle context and UI helper.
 */
using System.Collections.Generic;
using UnityEngine;
using snake.model;
using snake.model.items;

public class IndicatorUI : MonoBehaviour
{
    private BattleContext battleContext;
    private BattleModel battleModel;
    private UIHelper uiHelper;
    private Camera cam;
    private GameObject indicatorPrefab;
    private Dictionary<int, SnakeIndicator> snakeIndicators = new Dictionary<int, SnakeIndicator>();
    private Dictionary<int, ItemIndicator> itemIndicators = new Dictionary<int, ItemIndicator>();

    public void InitDependencies(BattleContext battleContext)
    {
        this.battleContext = battleContext;
        uiHelper = battleContext.globalContext.uiHelper;
    }

    public void Awake()
    {
        cam = Camera.main;
        // The prefab is loaded once here and reused by every CreateIndicatorGameObject call.
        indicatorPrefab = Resources.Load<GameObject>("UI/BattleHud/Indicator");
    }

    public void DoUpdate(BattleModel battleModel)
    {
        SyncIndicators(battleModel);
        UpdateIndicatorPositions();
    }

    private void SyncIndicators(BattleModel battleModel)
    {
        foreach (SnakeTO snake in battleModel.battle.progress.snakes)
        {
            // Skips tracked snakes and the local player's snake; NPC snakes get an indicator only
            // when they are bosses.
            if (!snakeIndicators.ContainsKey(snake.snakeId) && snake.mappedPlayerId != battleModel.tickConstants.localMappedPlayerId && (!snake.isNpcSnake || snake.isBossSnake))
            {
                // Mirror snakes are not stored, so they are checked again on every update and
                // never get an indicator.
                if (!snake.isMirror)
                {
                    GameObject gameObject = CreateIndicatorGameObject();
                    SnakeIndicator indicator = gameObject.AddComponent<SnakeIndicator>();
                    indicator.Init(snake, battleContext);
                    snakeIndicators.Add(snake.snakeId, indicator);
                }
            }
        }
        foreach (ItemTO item in battleModel.battle.progress.items.Values)
        {
            // Only MysteryBoxItemTO items get indicators; other item types are ignored on every
            // pass.
            if (!itemIndicators.ContainsKey(item.id) && item is MysteryBoxItemTO)
            {
                GameObject indicatorObject = CreateIndicatorGameObject();
                // Unlike snakes, the item component is fetched from the instantiated prefab rather
                // than added.
                ItemIndicator itemIndicator = indicatorObject.GetComponent<ItemIndicator>();
                itemIndicator.Init(item, uiHelper);
                itemIndicators.Add(item.id, itemIndicator);
            }
        }
    }

    private void UpdateIndicatorPositions()
    {
        UpdateIndicatorPositionInList(snakeIndicators);
        UpdateIndicatorPositionInList(itemIndicators);
    }

    private void UpdateIndicatorPositionInList<T>(Dictionary<int, T> indicators) where T : Indicator
    {
        foreach (KeyValuePair<int, T> current in indicators)
        {
            current.Value.UpdatePosition(cam);
        }
    }

    private GameObject CreateIndicatorGameObject()
    {
        GameObject gameObject = UnityEngine.Object.Instantiate<GameObject>(indicatorPrefab);
        // Passing false keeps the prefab's local position, rotation and scale under this transform
        // instead of preserving its world placement.
        gameObject.transform.SetParent(base.transform, false);
        return gameObject;
    }

    public void RemoveItemIndicator(int itemId)
    {
        if (itemIndicators.ContainsKey(itemId))
        {
            ItemIndicator indicator = itemIndicators[itemId];
            UnityEngine.Object.Destroy(indicator.gameObject);

            // The entry is removed so a later sync can create a fresh indicator if the same id
            // reappears.
            itemIndicators.Remove(itemId);
        }
    }
}
