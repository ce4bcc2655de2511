using UnityEngine;

public class MapView : MonoBehaviour
{
}
