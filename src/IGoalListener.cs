/// <summary>
/// Callbacks for a scored goal and for a score in a goal zone named by a string.
/// </summary>
public interface IGoalListener {
    void goalScored();
    void onGoalZoneScore(string name);

}
