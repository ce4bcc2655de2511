/*
 * Spawns one random item at an editor-placed item spawn point, at most once per point in a battle,
 * using the point's name to find its state in progress.
 */
using snake.gameconfig;
using snake.gameconfig.items;
using snake.model;
using snake.model.items;

public class EditorPointService
{
    private LootService lootService;

    public EditorPointService(LootService lootService)
    {
        this.lootService = lootService;
    }

    public void SpawnRandomItemAt(BattleProcessContext context, EditorPoint point)
    {
        ItemSpawnPointStateTO spawnPointState = context.progress.itemSpawnPoints[point.name];
        // isUsed is set only after an item is created. A point whose data is not item-spawn data,
        // or whose item list is empty, stays unused.
        if (!spawnPointState.isUsed)
        {
            ItemSpawnPointEditorPointData spawnPointData = point.data as ItemSpawnPointEditorPointData;
            if (spawnPointData != null && spawnPointData.itemsToSpawn.Count > 0)
            {
                ItemTemplate spawnedItem = this.lootService.GetRandomDrop(spawnPointData.itemsToSpawn, context);
                ItemTO item = spawnedItem.CreateItemInProgressTO(context);
                // Links the item back to its spawn point by name and places it at the editor
                // point's position before Activate.
                item.spawnPointName = spawnPointState.spawnPointName;
                item.position = point.position;
                item.Activate(context);
                spawnPointState.isUsed = true;
            }
        }
    }
}
