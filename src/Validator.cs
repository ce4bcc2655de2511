/*
 * Static checks for map editor points, each requiring data of the expected subtype. Player spawns
 * need positive player and team ids, NPC spawns and towers need non-negative ids, and towers also
 * need a templateId.
 */
using snake.gameconfig;

public static class Validator
{
    public static bool IsValidPlayerSpawnPoint(EditorPoint playerSpawnPoint)
    {
        if (playerSpawnPoint.data == null)
        {
            return false;
        }
        // The `as` cast yields null when data is another point type, so a point of the wrong kind
        // returns false.
        PlayerSpawnEditorPointData playerSpawnPointData = playerSpawnPoint.data as PlayerSpawnEditorPointData;
        if (playerSpawnPointData == null)
        {
            return false;
        }
        if (playerSpawnPointData.playerId <= 0)
        {
            return false;
        }
        if (playerSpawnPointData.teamId <= 0)
        {
            return false;
        }
        return true;
    }

    public static bool IsValidNpcSpawnPoint(EditorPoint npcSpawnPoint, GameConfig gameConfig)
    {
        if (npcSpawnPoint.data == null)
        {
            return false;
        }
        NpcSpawnEditorPointData npcSpawnPointData = npcSpawnPoint.data as NpcSpawnEditorPointData;
        if (npcSpawnPointData == null)
        {
            return false;
        }
        // NPC spawns reject only negative ids. A playerId or teamId of 0 passes here but would
        // fail IsValidPlayerSpawnPoint.
        if (npcSpawnPointData.playerId < 0)
        {
            return false;
        }
        if (npcSpawnPointData.teamId < 0)
        {
            return false;
        }

        return true;
    }

    public static bool IsValidTowerPoint(EditorPoint tower)
    {
        if (tower.data == null)
        {
            return false;
        }
        TowerEditorPointData towerEditorPointData = tower.data as TowerEditorPointData;
        if (towerEditorPointData == null)
        {
            return false;
        }

        // A missing templateId rejects the tower before its playerId is checked.
        if (towerEditorPointData.templateId == null)
        {
            return false;
        }

        if (towerEditorPointData.playerId < 0)
        {
            return false;
        }

        return true;
    }
}
