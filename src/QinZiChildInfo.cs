/// <summary>
/// The child's side of a parent-child game: the goal both rounds play for.
/// </summary>
public class QinZiChildInfo
{
    public QinZiGameTarget CurGoal;
}
