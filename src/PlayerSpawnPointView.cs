using UnityEngine;

public class PlayerSpawnPointView : MonoBehaviour
{
}
