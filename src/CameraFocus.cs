/// <summary>
/// The camera's follow state: it follows the role once the run has truly started.
/// </summary>
public static class CameraFocus
{
    public static bool GameStartTruly;
}
