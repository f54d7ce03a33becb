/*
 * Reports that the level's time has run out and shows the seconds value. Its OK button then
 * finishes the run as a failed level.
 */
using UnityEngine;

public class LevelTimeUpTip : MonoBehaviour
{
    [SerializeField]
    UILabel timeTxt;

	public void Show(int _time)
    {
        ExMethod.SetText(timeTxt, _time + "秒");

        gameObject.SetActive(true);

        Singleton<UpgradeTutorial>.Instance.LevelLoseTutorial(null);
    }
	
    public void Invoke_OK()
    {
        // The death is finalised and the finish panel is brought in before the score is computed
        // and the level is recorded as failed. The pool is destroyed last, once those steps have
        // run.
        GameUIController.m_pIns.RealDeath();

        UILogic.m_pIns.ExPanel();
        UILogic.m_pIns.RegistPanel(PANEL_NAME.LEVELFINISH_PANEL, "LevelFinishPanel");
        UILogic.m_pIns.BringIn(PANEL_NAME.LEVELFINISH_PANEL);
        GameUIController.m_pIns.ComputeScore(false);

        Singleton<LevelRunningInfoManager>.Instance.FailLevel(LevelStatistic.m_pIns.CurLevelRunningInfo);

        LevelFinishPanel.m_pIns.Init(false);

        PoolManager.Instance.Destroy();

        gameObject.SetActive(false);

        SoundController.m_pIns.PlaySoundByName("Button");
    }
}
