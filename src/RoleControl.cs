using UnityEngine;

/// <summary>
/// The running role in the scene.
/// </summary>
public class RoleControl : MonoBehaviour
{
    public static RoleControl m_pIns;

    private Vector3 startPos;
    private Quaternion startRot;

    void Awake()
    {
        m_pIns = this;
        startPos = transform.localPosition;
        startRot = transform.localRotation;
    }

    /// <summary>
    /// Puts the role back where the run starts, shown, so a new run begins there.
    /// </summary>
    public void Reset()
    {
        transform.localPosition = startPos;
        transform.localRotation = startRot;
        gameObject.SetActive(true);
    }
}
