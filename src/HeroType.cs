namespace GameLogicNew.RoleLogicNew
{
    /// <summary>
    /// The roles, numbered from 1.
    /// </summary>
    public static class HeroType
    {
        public static readonly int BHSon = 1;
        public static readonly int BHFather = 2;
        public static readonly int BHMother = 3;
        public static readonly int IronFaceMan = 4;
        public static readonly int MeiXian = 5;
        public static readonly int Sugar = 6;
        public static readonly int XiaoMing = 7;

        /// <summary>
        /// The roles' names by role type (0 names no role).
        /// </summary>
        public static readonly string[] Names = { "", "BHSon", "BHFather", "BHMother", "IronFaceMan", "MeiXian", "Sugar", "XiaoMing" };

        /// <summary>
        /// The role named as one of the members above; 0 for any other name.
        /// </summary>
        public static int GetTypeByName(string _name)
        {
            return System.Math.Max(System.Array.IndexOf(Names, _name.Trim()), 0);
        }
    }
}
