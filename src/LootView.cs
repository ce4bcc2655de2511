using UnityEngine;

public class LootView : MonoBehaviour
{
}
