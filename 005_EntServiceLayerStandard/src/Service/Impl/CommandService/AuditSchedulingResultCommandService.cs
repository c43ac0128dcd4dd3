/*
 * Command service for audit scheduling result records. Each method logs entry at debug level and
 * runs its work inside a try. Any exception is logged at fatal level and rethrown as a new
 * Exception whose message carries the original message and whose inner exception is the original.
 * Exit is logged only when nothing was thrown.
 */
using System;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class AuditSchedulingResultCommandService : IAuditSchedulingResultCommandService
    {
        /// <summary>
        /// One static logger is shared by every instance and tagged with this class's type.
        /// </summary>
        private static readonly AppLogger logger = new AppLogger(typeof(AuditSchedulingResultCommandService));

        /// <summary>
        /// Insert path. Entry and exit messages bracket the call, so a missing "Ending" line in the
        /// log marks a failed call.
        /// </summary>
        public void insertMcsAuditSchedulingResultDto(McsAuditSchedulingResultDto auditSchedulingResultDto)
        {
            logger.debug("Entering in AuditSchedulingResultServiceImpl.insertMcsAuditSchedulingResultDto()");
            try
            {
            }
            catch (Exception e)
            {
                // The original exception is passed as well as its message, so the stack trace
                // reaches the log.
                logger.fatal(
                    "Exception in fetching AuditSchedulingResultServiceImpl().insertMcsAuditSchedulingResultDto() from database." +
                    e.Message, e);
                // Rethrowing keeps the failure visible to the caller, and the wrapped exception
                // keeps the cause as InnerException.
                throw new Exception(
                    "Exception while AuditSchedulingResultServiceImpl.insertMcsAuditSchedulingResultDto() from database." +
                    e.Message, e);
            }
            logger.debug("Ending AuditSchedulingResultServiceImpl.insertMcsAuditSchedulingResultDto()");
        }

        /// <summary>
        /// Update path, with the same log, wrap and rethrow pattern as the insert path.
        /// </summary>
        public void updateMcsAuditSchedulingResultDto(McsAuditSchedulingResultDto auditSchedulingResultDto)
        {
            logger.debug("Entering in AuditSchedulingResultServiceImpl.updateMcsAuditSchedulingResultDto()");
            try
            {
            }
            catch (Exception e)
            {
                logger.fatal(
                    "Exception in fetching AuditSchedulingResultServiceImpl().updateMcsAuditSchedulingResultDto() from database." +
                    e.Message, e);
                throw new Exception(
                    "Exception while AuditSchedulingResultServiceImpl.updateMcsAuditSchedulingResultDto() from database." +
                    e.Message, e);
            }
            logger.debug("Ending AuditSchedulingResultServiceImpl.updateMcsAuditSchedulingResultDto()");
        }
    }
}
