using UnityEngine;

/// <summary>
/// The road point the role follows now; null while it runs straight.
/// </summary>
public class RoadFollowPointManager
{
    public Transform CurFollowPoint4Role;

    private RoadFollowPointManager() { }
}
