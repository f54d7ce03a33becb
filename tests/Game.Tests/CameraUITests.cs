/*
 * Checks that the scene's UI camera has a 2:3 aspect, and that fog is off while it renders but
 * restored afterwards.
 */
using UnityEngine;
using Xunit;

public class CameraUITests
{
    [Fact]
    public void UICameraIsTwoByThreeAndRendersWithoutFog()
    {
        TestEnv.Fresh();
        // Fog is turned on first, so the probe can show that it is off during this camera's render
        // and the last assert can show that it is back on afterwards.
        RenderSettings.fog = true;
        Program.BuildScene();
        GameObject go = GameObject.Find("UICamera");
        Assert.Equal(2f / 3f, go.GetComponent<Camera>().aspect, 4);

        bool fogDuringRender = true;
        go.AddComponent<FogProbe>().Seen = f => fogDuringRender = f;
        Engine.Frame(0.03f);
        Assert.False(fogDuringRender);
        Assert.True(RenderSettings.fog);
    }

    // Renders after CameraUIControl on the same camera and records the fog it sees.
    private class FogProbe : MonoBehaviour
    {
        public System.Action<bool> Seen;
        void OnPreRender() { Seen(RenderSettings.fog); }
    }
}
