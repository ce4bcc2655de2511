using UnityEngine;

public class ObstacleView : MonoBehaviour
{
}
