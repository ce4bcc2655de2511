using UnityEngine;

/// <summary>
/// Class used to connect the battle hero with its chest, weapon and shadow objects.
/// </summary>
public class HeroRig : MonoBehaviour
{
	[SerializeField]
	public GameObject chest;
	[SerializeField]
	public GameObject weapon;
    [SerializeField]
    public GameObject shadow;
}
