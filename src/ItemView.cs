using UnityEngine;

public class ItemView : MonoBehaviour
{
}
