/// <summary>
/// Single callback for listeners that are told of a collision with the goal bars.
/// </summary>
public interface IGoalBarsListener
{
	void OnBarCollision();
}
