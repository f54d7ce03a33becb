using UnityEngine;

/// <summary>
/// The role's move while it follows a road point: it turns towards RotatePos.
/// </summary>
public class RoleMoveFollowPoint
{
    public Vector3 RotatePos;

    public RoleMoveFollowPoint(Vector3 _rotatePos)
    {
        RotatePos = _rotatePos;
    }
}
