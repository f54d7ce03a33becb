/// <summary>
/// One row of CSV/SuitResourcesPath: the texture of a role's suit.
/// </summary>
public class SuitResourcePath
{
    public string RoleTypeName;
    public int SuitIndex;
    public string TexPath;
}
