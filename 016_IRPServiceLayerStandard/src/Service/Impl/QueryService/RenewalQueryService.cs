/*
 * Defines the renewal query service: getRenMessages logs its entry and exit through one shared
 * logger, and any exception raised inside its try block is logged as fatal, then rethrown wrapped.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Data;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public class RenewalQueryService : IRenewalQueryService
    {
        /// <summary>
        /// Static, so one logger serves every instance of the class.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(RenewalQueryService));
        /// <summary>
        /// totalCount is passed by ref so the caller's own variable can receive a count alongside
        /// the returned DataSet.
        /// </summary>
        public DataSet getRenMessages(int flExpYr, int flExpMm, int currentIndex, string sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            Applogger.debug("Entering RenewalQueryService.getRenMessages()");

            DataSet dataSet = null;

            try
            {

            }
            catch (Exception ex)
            {
                Applogger.fatal("Exception at RenewalQueryService.getRenMessages(): ", ex);

                // The original exception becomes the inner exception, and concatenation puts the
                // base exception's full ToString text, with type and stack trace, into the
                // message.
                throw new Exception("Exception at RenewalQueryService.getRenMessages(): " + ex.GetBaseException(), ex);
            }

            // Reached only on success, because the catch always rethrows.
            Applogger.debug("exiting RenewalQueryService.getRenMessages()");

            return dataSet;
        }
    }
}
