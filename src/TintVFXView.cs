using UnityEngine;

public class TintVFXView : MonoBehaviour
{
}
