using UnityEngine;

/// <summary>
/// View of loot dropped on the map, until a snake collects it.
/// </summary>
public class LootView : MonoBehaviour
{
}
