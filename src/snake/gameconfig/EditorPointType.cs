/*
 * Editor point kinds take the values 0–3, 6–9 and 11–13, so 4, 5 and 10 are unnamed.
 */
namespace snake.gameconfig {
    public enum EditorPointType {
        PlayerSpawn,
        BoxSpawn,
        NpcSpawn,
        Obstacle,
        Teleport=6,
        Tower=7,
        Base=8,
        Item=9,
        Tile=11,
        ItemSpawnPoint=12,
        DestroyableObstacle=13,
    }
}
