/// <summary>
/// Single callback for listeners that are told the ball was kicked.
/// </summary>
public interface IKickListener {
    void kickedBall();
}
