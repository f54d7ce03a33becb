/*
 * Singleton holding the enter-level flag and a list of registered UIPlayTweens that OpenTween and
 * DisableTween switch on or off together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class InitPanelData {
    private IList<UIPlayTween> forceCloseTweenLst;
    public bool EnterLevel;

    private InitPanelData() {
        if(forceCloseTweenLst == null) {
            forceCloseTweenLst = new List<UIPlayTween>();
        }
    }

    /// <summary>
    /// Duplicates are not checked, so a tween registered twice is simply toggled twice per call.
    /// </summary>
    public void RegistTween(UIPlayTween _playTween) {
        forceCloseTweenLst.Add(_playTween);
    }

    public void OpenTween() {
        for(int i = 0; i < forceCloseTweenLst.Count; i++) {
            forceCloseTweenLst[i].enabled = true;
        }
    }

    public void DisableTween() {
        for(int i = 0; i < forceCloseTweenLst.Count; i++) {
            forceCloseTweenLst[i].enabled = false;
        }
    }
}
