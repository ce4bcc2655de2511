using UnityEngine;

public class TowerView : MonoBehaviour
{
}
