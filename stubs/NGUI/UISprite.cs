// Stand-in for NGUI's UISprite and UIAtlas: a widget showing one named sprite of an atlas.
using UnityEngine;

/// <summary>A widget showing the sprite <see cref="spriteName"/> of <see cref="atlas"/>. No atlas art
/// exists here, so MakePixelPerfect keeps width and height as they are.</summary>
public class UISprite : UIWidget
{
    public string spriteName { get; set; }
    public UIAtlas atlas { get; set; }
}

/// <summary>What a sprite refers to: an atlas, known by its name (the art itself is absent).</summary>
public class UIAtlas : MonoBehaviour
{
}
