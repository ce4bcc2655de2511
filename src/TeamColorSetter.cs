using UnityEngine;

public class TeamColorSetter : MonoBehaviour
{
}
