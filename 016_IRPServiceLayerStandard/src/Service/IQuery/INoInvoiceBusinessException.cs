/*
 * Exception type with no added members; each constructor passes its message and inner exception to
 * System.Exception unchanged.
 */
using System;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public class INoInvoiceBusinessException : System.Exception
    {
        public INoInvoiceBusinessException()
        {
        }
        public INoInvoiceBusinessException(string message) : base(message)
        {
        }
        /// <summary>
        /// Keeps the causing exception available as InnerException.
        /// </summary>
        public INoInvoiceBusinessException(string message, Exception e) : base(message, e)
        {
        }
    }
}
