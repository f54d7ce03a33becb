/// <summary>
/// The role's run speed.
/// </summary>
public class SpeedManager
{
    private static SpeedManager _pIns;
    /// <summary>
    /// Creates the single instance on first access.
    /// </summary>
    public static SpeedManager m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new SpeedManager();
            }
            return _pIns;
        }
    }

    /// <summary>
    /// The default run speed; it is public and writable, so every reader of m_pIns sees any change.
    /// </summary>
    public float speed = 20f;
}
