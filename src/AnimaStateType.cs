/// <summary>
/// The states a character's animation can be in.
/// </summary>
public enum AnimaStateType
{
    AnimaStateIdle,
    AnimaStateMove,
    AnimaStateJump,
    AnimaStateSkill,
    AnimaStateHurt,
    AnimaStateDie,
    AnimaStateAppear,
}
