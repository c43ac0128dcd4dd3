/*
 * Defines an exception type, internal to its assembly, whose constructors pass an optional message
 * and inner exception to Exception.
 */
using System;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    class INoInvoiceBusinessException : Exception
    {
        public INoInvoiceBusinessException()
        {
        }
        public INoInvoiceBusinessException(string message)
            : base(message)
        {
        }
        /// <summary>
        /// Keeps the causing exception as InnerException, so the original failure stays visible.
        /// </summary>
        public INoInvoiceBusinessException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
