using UnityEngine;

public class TileView : MonoBehaviour
{
}
