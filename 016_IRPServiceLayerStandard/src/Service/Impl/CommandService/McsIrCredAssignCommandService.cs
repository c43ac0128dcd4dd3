/*
 * Writes credential-assignment records through McsIrCredAssignDao and, for list inserts, records
 * one transaction-log entry per row through IrpTransLog. Both collaborators come in through the
 * constructor and are kept for the service's lifetime. Each public method logs entry, hands the
 * work to the DAO, and on any exception logs it as fatal and rethrows a new Exception. That
 * exception's message adds the original message, and its inner exception is the original one, so
 * callers only ever see the base Exception type.
 */
using System;
using System.Collections.Generic;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsIrCredAssignCommandService : IMcsIrCredAssignCommandService
    {
        private readonly IrpTransLog _irpTransLog;
        private readonly McsIrCredAssignDao _mcsIrCredAssignDao;

        /// <summary>
        /// Unlike the other command services, the logger here is an instance field, so each service
        /// object creates its own AppLogger.
        /// </summary>
        private AppLogger logger = new AppLogger(typeof(McsIrCredAssignCommandService));

        public McsIrCredAssignCommandService(IrpTransLog irpTransLog, McsIrCredAssignDao mcsIrCredAssignDao)
        {
            _irpTransLog = irpTransLog;
            _mcsIrCredAssignDao = mcsIrCredAssignDao;
        }

        /// <summary>
        /// This method is used to insert McsIrCredAssignDto List.
        /// </summary>
        /// <param name="mcsIrCredAssignDtoList">List of McsIrCredAssignDto</param>
        /// <param name="context">SessionContext</param>
        public void insertMcsIrCredAssignDtoList(List<McsIrCredAssignDto> mcsIrCredAssignDtoList, SessionContext context)
        {
            logger.debug("Entering McsIrCredAssignQueryService.insertMcsIrCredAssignDtoList()");
            IrpTransLog irpTransLog = _irpTransLog;

            try
            {
                // Rows are inserted and logged one at a time in list order, and an empty list
                // writes nothing. No transaction is opened here, so rows written before a failure
                // remain unless a caller's transaction undoes them.
                foreach (McsIrCredAssignDto mcsIrCredAssignDto in mcsIrCredAssignDtoList)
                {
                    _mcsIrCredAssignDao.insertMcsIrCredAssignDto(mcsIrCredAssignDto);
                    // Every log entry uses the same transaction id from the session context, the
                    // table-name constant and the fixed codes given here. The DTO's getString()
                    // text is the logged payload.
                    irpTransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_CRED_ASSIGN, "I", "A",
                      GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, mcsIrCredAssignDto.getString());
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrCredAssignQueryService.insertMcsIrCredAssignDtoList():" + ex);
                throw new Exception("Exception in McsIrCredAssignQueryService.insertMcsIrCredAssignDtoList():" + ex.Message, ex);
            }
            logger.debug("Exiting McsIrCredAssignQueryService.insertMcsIrCredAssignDtoList()");
        }

        /// <summary>
        /// This method is used to update CredAssignDto.
        /// </summary>
        /// <param name="mcsIrcredAssignDto">McsIrCredAssignDto</param>
        public void updateMcsIrCredAssignDto(McsIrCredAssignDto mcsIrcredAssignDto)
        {
            logger.debug("Entering McsIrCredAssignQueryService.updateMcsIrCredAssignDto()");
            try
            {
                // The update writes no transaction-log entry, unlike the list insert above.
                _mcsIrCredAssignDao.updateMcsIrCredAssignDto(mcsIrcredAssignDto);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in McsIrCredAssignQueryService.updateMcsIrCredAssignDto():" + ex);
                throw new Exception("Exception in McsIrCredAssignQueryService.updateMcsIrCredAssignDto():" + ex.Message, ex);
            }
            logger.debug("Exiting McsIrCredAssignQueryService.updateMcsIrCredAssignDto()");
        }
    }
}
