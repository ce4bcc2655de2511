using UnityEngine;

public class Snake3DView : MonoBehaviour
{
}
