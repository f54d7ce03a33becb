/*
 * Keeps a static instance set in Awake and forwards hero activation and unlocking to
 * GameRunningData; activation also reinitialises the character panel.
 */
using GameLogicNew;

public class HeroPanelLogic : UnityEngine.MonoBehaviour {
    public static HeroPanelLogic m_pIns = null;
    private void Awake() {
        m_pIns = this;
    }

    public void Invoke_HeroSkillPanel() {
        
    }

    public void Invoke_HeroItemPanel() {
        
    }

    public int CurRoleType;

    public void Invoke_ActiveHero(int _curRoleType) {
        GameRunningData.m_pIns.ActiveHero(_curRoleType);
        // This runs after ActiveHero, so the character panel is rebuilt from the updated hero
        // state.
        CharacterPanelLogic.m_pIns.Init(false);
    }

    public void Invoke_UnlockHero(int _curRoleType) {
        GameRunningData.m_pIns.UnlockHero(_curRoleType);
    }

    private void Start() {
        init();
    }

    private void init() {
        
    }
}
