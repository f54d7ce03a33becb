namespace GameLogicNew.RoleLogicNew
{
    /// <summary>
    /// The upgradable properties of a role.
    /// </summary>
    public static class RolePropertyType
    {
        public static readonly int HP = 1;
    }
}
