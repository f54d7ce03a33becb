/*
 * Forces a 2:3 aspect on this camera and turns fog off only while it renders.
 */
using UnityEngine;

public class CameraUIControl : MonoBehaviour
{
    void Awake()
    {

        camera.aspect = 0.6666667f;

    }
    void OnPreRender()
    {
        RenderSettings.fog = false;
    }

    void OnPostRender()
    {
        RenderSettings.fog = true;
    }
}
