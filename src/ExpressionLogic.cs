using UnityEngine;

/// <summary>
/// A hero's face: eyes that blink and a mouth picked from the role's mouth shapes.
/// </summary>
public class ExpressionLogic : MonoBehaviour
{
    private const float BLINK_TIME = 0.15f;
    private const int MOUTH_COUNT = 3;

    public bool EyesClosed { get; private set; }

    /// <summary>
    /// Sprite of the current mouth, "Mouth<role>_<1..3>".
    /// </summary>
    public string CurMouth { get; private set; }

    /// <summary>
    /// A blink: the eyes close and open again after a moment.
    /// </summary>
    public void Nictation()
    {
        EyesClosed = true;
        Invoke("openEyes", BLINK_TIME);
    }

    private void openEyes()
    {
        EyesClosed = false;
    }

    public void RandomChangeMouth(int _roleType)
    {
        CurMouth = "Mouth" + _roleType + "_" + Random.Range(1, MOUTH_COUNT + 1);
    }
}
