using UnityEngine;

/// <summary>
/// Builds the running scene's roads; the object lives in the game scene.
/// </summary>
public class SceneBuilder : MonoBehaviour
{
    public static SceneBuilder m_pIns;

    /// <summary>
    /// The kind of road the next run starts on.
    /// </summary>
    public RoadType FirstRoadType;

    void Awake()
    {
        m_pIns = this;
    }
}
