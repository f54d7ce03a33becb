using UnityEngine;

/// <summary>
/// A hero model's parts.
/// </summary>
public class Hero : MonoBehaviour
{
    public GameObject Wing;
}
