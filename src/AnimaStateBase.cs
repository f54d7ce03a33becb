/*
 * Base for the animation states. Init records the state's type, which ChangeState compares to skip
 * repeat switches. Begin stores the controller and plays that type's sound, and End runs the end
 * callback stored by SetEndCallback, if there is one.
 */
using UnityEngine;

public class AnimaStateBase
{
    protected AnimaController _animaCtrl;

    protected EventDelegate.Callback _endCallback;
    public EventDelegate.Callback EndCallback
    {
        get { return _endCallback; }
    }

    protected AnimaStateType _animaStateType;
    public AnimaStateType AnimaStateType
    {
        get { return _animaStateType; }
    }

    public virtual void Init(AnimaStateType animaStateType)
    {
        _animaStateType = animaStateType;
    }

    public virtual void Begin(AnimaController animaCtrl)
    {
        // _animaCtrl stays null until the first Begin.
        _animaCtrl = animaCtrl;
        _animaCtrl.PlayAudiosFromStateType(_animaStateType);
    }

    public virtual void Update()
    {

    }

    public virtual void End()
    {
        if (EndCallback != null)
        {
            EndCallback();
        }
    }

    public virtual void SetEndCallback(EventDelegate.Callback callback)
    {
        _endCallback = callback;
    }
}
