using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The views of one snake: its heroes' views keyed by hero id, and where the turn indicator of its
/// next turn stands.
/// </summary>
public class Snake3DView
{
  public Dictionary<int, Hero3DView> hero3DView = new Dictionary<int, Hero3DView>();
  public Vector2 turnIndicatorPosition;
}
