using UnityEngine;

/// <summary>
/// Places the main camera for the run view and for the character panel's view of the role.
/// </summary>
public class CameraController
{
    private static CameraController _pIns;
    public static CameraController m_pIns
    {
        get
        {
            if (_pIns == null)
            {
                _pIns = new CameraController();
            }
            return _pIns;
        }
    }

    // Behind and above the role while running; in front of it on the character panel.
    public Vector3 RunCameraPos = new Vector3(0f, 2.5f, -4f);
    public float RunFieldOfView = 60f;
    public float CharacterFieldOfView = 40f;

    /// <summary>
    /// The camera behind the role, as the main (running) panel shows it.
    /// </summary>
    public void MainPanelRoleSetCamera()
    {
        place(RunCameraPos, Quaternion.identity, RunFieldOfView);
    }

    /// <summary>
    /// Takes the camera back from the character panel's close-up, so the next run starts from the run
    /// view.
    /// </summary>
    public void CharacterPanelRoleResetCamera()
    {
        Camera cam = Camera.main;
        if (cam != null && cam.fieldOfView == CharacterFieldOfView)
        {
            cam.fieldOfView = RunFieldOfView;
        }
    }

    private void place(Vector3 _pos, Quaternion _rot, float _fov)
    {
        Camera cam = Camera.main;
        if (cam == null)
        {
            return;
        }
        cam.transform.position = _pos;
        cam.transform.rotation = _rot;
        cam.fieldOfView = _fov;
    }
}
