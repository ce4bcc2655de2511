/*
 * Keeps a ring of three kill bars under this object and shows each kill on the next bar in turn,
 * fading out the previous one if it is still visible. InitDependencies creates the bars and must
 * run before ShowSnakeKilled.
 */
using UnityEngine;

public class SnakeKilledDisplay : MonoBehaviour
{
	private BattleContext battleContext;
	[SerializeField] private SnakeKilledBar barPrefab;
	
	private SnakeKilledBar[] snakeKilledBars;
	private int nextBarIndex;
	private const int numBarsToStore = 3;
	private SnakeKilledBar lastUsedBar;

	public void InitDependencies(BattleContext battleContext)
	{
		this.battleContext = battleContext;
		snakeKilledBars = new SnakeKilledBar[numBarsToStore];

		for (int i = 0; i < snakeKilledBars.Length; i++)
		{
			snakeKilledBars[i] = Instantiate(barPrefab);
			snakeKilledBars[i].transform.SetParent(transform, false);
			// Bars start inactive and are activated on first use; after that they stay active and
			// hide through alpha.
			snakeKilledBars[i].gameObject.SetActive(false);
			snakeKilledBars[i].InitDependencies(battleContext);
		}
	}

	public void ShowSnakeKilled(int attackerPlayerMappedId, int victimPlayerMappedId)
	{
		if (lastUsedBar != null && lastUsedBar.isActive)
		{
			lastUsedBar.Disappear();
		}

		lastUsedBar = GetNextKilledBar();
		lastUsedBar.gameObject.SetActive(true);
		lastUsedBar.ShowSnakeKilled(attackerPlayerMappedId, victimPlayerMappedId);
	}

	SnakeKilledBar GetNextKilledBar()
	{
		int foundIndex = nextBarIndex;
		// Round robin: index 2 is returned and the next index wraps to 0, so the fourth kill
		// reuses the first bar.
		nextBarIndex = (nextBarIndex + 1) % snakeKilledBars.Length;
		return snakeKilledBars[foundIndex];
	}
}
