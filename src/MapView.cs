using UnityEngine;

/// <summary>
/// The map's background: MapViewService puts one layer of tile sprites under root, drawn with
/// material.
/// </summary>
public class MapView : MonoBehaviour
{
  public GameObject root;
  public Material material;
}
