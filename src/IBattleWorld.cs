using System.Collections;

/// <summary>
/// The world component a battle session adds: it builds the battle's views, then updates them
/// from the model once StartUpdate is called.
/// </summary>
public interface IBattleWorld
{
	void InitDependencies(BattleContext battleContext);

	IEnumerator StartBattle(BattleModel battleModel);

	void StartUpdate();
}
