using UnityEngine;

/// <summary>
/// A suit's button on the character panel; its sprite shows the suit, locked or not, and is lit
/// while the suit is previewed.
/// </summary>
[RequireComponent(typeof(UISprite))]
public class SuitButtonItem : MonoBehaviour
{
    /// <summary>
    /// The hero the character panel shows.
    /// </summary>
    public int Hero { get { return CharacterPanelLogic.m_pIns.CurRoleType; } }
    public CLOTH_INDEX_TYPE Suit = CLOTH_INDEX_TYPE.SECOND;

    public void Init()
    {
        UISprite sprite = GetComponent<UISprite>();
        sprite.spriteName = "Suit" + Hero + "_" + ExMethod.GetSuitIndex(Suit) + (SuitManager.Instance.SuitIsUnlock(Hero, Suit) ? "" : "_Lock");
        sprite.color = SuitManager.Instance.PreviewSuit(Hero) == Suit ? Color.white : Color.gray;
    }

    public void Invoke_ClickSuitBtn()
    {
        SuitPreviewLogic.m_pIns.DressThisSuit(Hero, Suit);
        SoundController.m_pIns.PlaySoundByName("Button");
    }
}
