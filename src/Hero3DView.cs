using UnityEngine;

public class Hero3DView : BaseHero3DView
{
}
