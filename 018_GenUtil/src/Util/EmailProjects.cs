namespace GenUtil.Util;

/// <summary>
///     Provides email related information to calling classes.
/// </summary>
public static class EmailProjects {
    /// <summary>The permit</summary>
    public const string Permit = "O/O";

    /// <summary>The ent</summary>
    public const string Ent = "ENT";
}
