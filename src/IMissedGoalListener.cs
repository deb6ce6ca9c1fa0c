/// <summary>
/// Single callback for listeners that are told a goal was missed.
/// </summary>
public interface IMissedGoalListener {
    void missedGoal();
}
