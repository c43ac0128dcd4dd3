/*
 * Execution result marked Serializable: 1 success, -1 failure, 0 default, so an unset zero value
 * reads as Default.
 */
using System;

namespace Utility.Standard.Vo.Enterprise
{
    [Serializable]
    public enum ExecutionStatus
    {
        Successful = 1,
        UnSuccessful = -1,
        Default = 0
    }
}
