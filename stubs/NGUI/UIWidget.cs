// Stand-in for NGUI's UIWidget: the base of every drawn UI element (size and tint).
using System;
using UnityEngine;

/// <summary>Base of UILabel and UISprite: a size in pixels and a tint.</summary>
public class UIWidget : MonoBehaviour
{
    public int width { get; set; } = 100;
    public int height { get; set; } = 100;
    public Color color { get; set; } = Color.white;

    /// <summary>Snaps the widget onto whole pixels. There is no atlas or font art here to take a
    /// size from, so width and height stay as they were set.</summary>
    public virtual void MakePixelPerfect()
    {
        Vector3 p = transform.localPosition;
        transform.localPosition = new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z));
    }
}
