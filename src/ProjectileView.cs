using UnityEngine;

public class ProjectileView : MonoBehaviour
{
}
