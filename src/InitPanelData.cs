using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds menu state that other screens share: whether the level route was taken, and tweens to
/// toggle together.
/// </summary>
public class InitPanelData {
    private IList<UIPlayTween> forceColseTweenLst;
    public bool EnterLevel;

    private InitPanelData() {
        // The field is always null when the constructor runs, so the list is always created here.
        if(forceColseTweenLst == null) {
            forceColseTweenLst = new List<UIPlayTween>();
        }
    }

    public void RegistTween(UIPlayTween _playTween) {
        forceColseTweenLst.Add(_playTween);
    }

    public void OpenTween() {
        for(int i = 0; i < forceColseTweenLst.Count; i++) {
            forceColseTweenLst[i].enabled = true;
        }
    }

    public void DisableTween() {
        for(int i = 0; i < forceColseTweenLst.Count; i++) {
            forceColseTweenLst[i].enabled = false;
        }
    }
}
