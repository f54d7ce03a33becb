using UnityEngine;

/// <summary>
/// Base of the full-screen panels that UILogic switches.
/// </summary>
public class BaseWin : MonoBehaviour
{
}
