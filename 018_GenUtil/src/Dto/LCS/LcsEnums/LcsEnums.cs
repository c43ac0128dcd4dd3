namespace GenUtil.Dto.LCS.LcsEnums;

/// <summary>
///     RegType class enumerates the various Registration Types.
///     Note: The constants here match what's in the LRD database and database integer
///     values shouldn't be changed. If we need different ones in the code then we should
///     map them at the code level
/// </summary>
public enum RegType {
    /// <summary>The individual</summary>
    Individual,

    /// <summary>The company</summary>
    Company,

    /// <summary>The joint</summary>
    Joint,

    /// <summary>The prorate fleet</summary>
    ProrateFleet,

    /// <summary>The other fleet</summary>
    OtherFleet,

    /// <summary>The invalid reg type</summary>
    InvalidRegType
}

/// <summary>
///     Enum for specifying Postal Code status.
/// </summary>
public enum PostCodeStatus {
    /// <summary>
    ///     Enum that indicates postal code validation did not take place because it was not defined. (e.g. Outside of North
    ///     America)
    /// </summary>
    NoPostalCode = 0,

    /// <summary>
    ///     Enum that indicates postal code validation took place against Canadian Postal code format.
    /// </summary>
    CanadianPostalCode = 1,

    /// <summary>
    ///     Enum that indicates postal code validation took place against US Zip code format.
    /// </summary>
    USZipCode = 2,

    /// <summary>
    ///     Enum that indicates that the postal code entered was invalid.
    /// </summary>
    InvalidCode = -1
}
