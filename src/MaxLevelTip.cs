/*
 * Shows the max-level popup for one role, with its picture and name. Closing it notifies
 * PopPackageLogic and then hides the popup.
 */
using UnityEngine;

public class MaxLevelTip : MonoBehaviour
{
    [SerializeField]
    public GameObject[] rolePicArrObj;
    [SerializeField]
    public UILabel roleNameTxt;
    [SerializeField]
    public TweenScale maxLevelTween;

    public void ShowMaxLevel(int _index, string _roleName)
    {
        for (int _i = 0; _i < rolePicArrObj.Length; ++_i)
        {
            rolePicArrObj[_i].SetActive(false);
        }
        // _index is 0-based into rolePicArrObj, and only that picture stays visible.
        rolePicArrObj[_index].SetActive(true);

        ExMethod.SetText(roleNameTxt, _roleName);

        // Resetting first makes the scale animation replay from its start on every showing.
        maxLevelTween.ResetToBeginning();
        maxLevelTween.PlayForward();

        gameObject.SetActive(true);
    }

    public void Invoke_CloseMaxLevel()
    {
        PopPackageLogic.m_pIns.Invoke_CloseMaxLevel();

        gameObject.SetActive(false);
    }
}
