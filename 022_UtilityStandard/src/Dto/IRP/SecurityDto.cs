/*
 * Holds an error number and message as plain strings with no validation; both stay null until set.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Marked serializable, so runtime serialization captures the private backing fields.
    /// </summary>
    [Serializable]
    public class SecurityDto
    {
        private string errorNumber;
        private string message;

        public string ErrorNumber
        {
            get { return errorNumber; }
            set { errorNumber = value; }
        }

        public string Message
        {
            get { return message; }
            set { message = value; }
        }
    }
}
