using System;

namespace GenUtil.Util;

/// <summary>
///     Enum for the ExecutionStatus.
/// </summary>
[Serializable]
public enum ExecutionStatus {
    /// <summary>The successful</summary>
    Successful = 1,

    /// <summary>The un successful</summary>
    UnSuccessful = -1,

    /// <summary>The default</summary>
    Default = 0 // used to mark that status of the object is not set yet.
}

/// <summary>
///     Delegate ValidateForFourSeconds
/// </summary>
internal delegate void ValidateForFourSeconds(string Id);
