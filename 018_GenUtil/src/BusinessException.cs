using System;
using System.Runtime.Serialization;

namespace GenUtil
{
    /// <summary>
    /// Thrown by the service and data layers when a business operation fails; carries the
    /// message for the page and the original exception.
    /// </summary>
    [Serializable]
    public class BusinessException : Exception
    {
        public BusinessException()
        {
        }

        public BusinessException(string message) : base(message)
        {
        }

        public BusinessException(string message, Exception innerException) : base(message, innerException)
        {
        }

        protected BusinessException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }
}
