/*
 * A MonoBehaviour base that gives subclasses a public heroAngle object.
 */
using UnityEngine;

public class BaseHero3DView : MonoBehaviour
{
  public GameObject heroAngle;
}
