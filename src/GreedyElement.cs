using snake.gameconfig;

/// <summary>
/// An element of a map grid that Greedy breaks into cells and merges into boxes.
/// </summary>
public interface GreedyElement
{
	LongPosition GetBounds();

	void SetBounds(LongPosition bounds);

	LongPosition GetPosition();

	void SetPosition(LongPosition position);

	EditorPointType GetEditorPointType();

	void SetEditorPointType(EditorPointType type);

	int GetPlayerId();

	void SetPlayerId(int playerId);
}
