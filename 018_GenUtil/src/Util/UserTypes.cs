namespace GenUtil.Util;

/// <summary>
///     UserTypes enum has different user types available in the system.
/// </summary>
public enum UserTypes {
    /// <summary>The intranet</summary>
    intranet = 0,

    /// <summary>The internet</summary>
    internet = 1,

    /// <summary>The super</summary>
    super = 2
}
