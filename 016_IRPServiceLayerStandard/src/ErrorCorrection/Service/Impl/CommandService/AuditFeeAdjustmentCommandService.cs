/*
 * Saves audit fee adjustments. The public method turns each view object into a DTO through the
 * query service and hands the list to the private overload. The private overload opens one
 * ReadCommitted transaction scope and backs out "FADJ" log entries for the session's transaction
 * before the inserts. It then inserts each DTO with user, time, office and workstation stamps,
 * adding one "FADJ" transaction-log row per insert. Failures are logged and rethrown wrapped, with
 * the original as the inner exception.
 */
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Transactions;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public class AuditFeeAdjustmentCommandService : IAuditFeeAdjustmentCommandService
    {
        private readonly IrpTransLog _irpTransLog;
        private readonly IAuditFeeAdjustmentQueryService _iAuditFeeAdjustmentQueryService;

        AppLogger logger = new AppLogger(typeof(AuditFeeAdjustmentCommandService));
        private readonly McsIrAuditFeeAdjustmentDao _mcsIrAuditFeeAdjustmentDao = null;
        private readonly McsIrClientAuditPercentDao _mcsIrClientAuditPercentDao = null;

        public AuditFeeAdjustmentCommandService(IrpTransLog irpTransLog,
         McsIrClientAuditPercentDao mcsIrClientAuditPercentDao, McsIrAuditFeeAdjustmentDao mcsIrAuditFeeAdjustmentDao,
         IAuditFeeAdjustmentQueryService iAuditFeeAdjustmentQueryService)
        {
            _iAuditFeeAdjustmentQueryService = iAuditFeeAdjustmentQueryService;
            _irpTransLog = irpTransLog;
            _mcsIrAuditFeeAdjustmentDao = mcsIrAuditFeeAdjustmentDao;
            _mcsIrClientAuditPercentDao = mcsIrClientAuditPercentDao;
        }

        /// <summary>
        /// The scope timeout is TimeSpan(0, TransactionTimeout, 0), which is hours, minutes,
        /// seconds, so a setting of 5 gives a 5-minute timeout.
        /// </summary>
        private void insertToAuditFeeAdjustment(List<McsIrAuditFeeAdjustmentDto> auditFeeAdjustmentDtos, SessionContext irpSessionContext)
        {
            logger.debug("Entered AuditFeeAdjustmentCommandService.insertToAuditFeeAdjustment()");
            TransactionOptions lTransactionOption = new TransactionOptions();
            lTransactionOption.IsolationLevel = IsolationLevel.ReadCommitted;
            lTransactionOption.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);

            try
            {
                using (TransactionScope lTransactionScope = new TransactionScope(TransactionScopeOption.Required, lTransactionOption))
                {
                    int transectionId = irpSessionContext.getTransectionId();
                    String userId = irpSessionContext.getUserId();
                    long sessionNbr = irpSessionContext.getSessionNbr();
                    // Runs before any insert and inside the same scope as the inserts.
                    _irpTransLog.transLogBackOut(sessionNbr, transectionId, "FADJ",
                          irpSessionContext, null);
                    McsIrAuditFeeAdjustmentDto auditFeeAdjustmentDto = null;
                    // A null list skips the loop, but the backout has already run and the scope
                    // still completes.
                    for (int i = 0; auditFeeAdjustmentDtos != null && i < auditFeeAdjustmentDtos.Count; i++)
                    {
                        auditFeeAdjustmentDto = auditFeeAdjustmentDtos[i];
                        auditFeeAdjustmentDto.CreateUserid = userId;
                        // CreateTs and LastUpdTs come from separate DateTime.Now calls, so they
                        // can differ slightly.
                        auditFeeAdjustmentDto.CreateTs = DateTime.Now;
                        auditFeeAdjustmentDto.LastUpdUserid = userId;
                        auditFeeAdjustmentDto.LastUpdTs = DateTime.Now;
                        auditFeeAdjustmentDto.OfficeId = irpSessionContext.OfficeId;
                        auditFeeAdjustmentDto.WorkStationId = irpSessionContext.WorkstationId;
                        _mcsIrAuditFeeAdjustmentDao.insertMcsIrAuditFeeAdjustmentDto(auditFeeAdjustmentDto);
                        // One log row per inserted DTO, holding the table name, the "I" and "A"
                        // codes, the "FADJ" type and the DTO's string form.
                        _irpTransLog.insertTransLog(irpSessionContext, transectionId,
                                  DBTablesNames.MCS_IR_AUDIT_FEE_ADJUSTMENT, "I",
                                  "A", "FADJ",
                                  auditFeeAdjustmentDto.getString());
                    }
                    // Reached only when every insert and log call succeeds; an exception leaves
                    // the using block without Complete, so disposing the scope does not commit.
                    lTransactionScope.Complete();
                }
            }
            catch (Exception lException)
            {
                logger.fatal("Exception while fetching AuditMileageServiceImpl.insertToAuditFeeAdjustment() - ",
                        lException);
                throw new Exception("Exception in AuditMileageServiceImpl.insertToAuditFeeAdjustment() -"
                        + lException.Message, lException);

            }
            logger.debug("Entered AuditMileageServiceImpl.insertToAuditFeeAdjustment()");
        }

        /// <summary>
        /// A null list makes the foreach throw, and the exception is wrapped like any other. An
        /// empty list still calls the overload, so the backout runs with no inserts. Exceptions
        /// from the overload arrive already wrapped and are wrapped a second time here.
        /// </summary>
        public void insertToAuditFeeAdjustment(List<FeeAdjustmentVo> feeAdjustmentVos, SessionContext irpSessionContext)
        {
            logger.debug("Entered AuditFeeAdjustmentCommandService.insertToAuditFeeAdjustment()");
            try
            {
                List<McsIrAuditFeeAdjustmentDto> lauditFeeAdjustmentDtos = new List<McsIrAuditFeeAdjustmentDto>();
                foreach (FeeAdjustmentVo feeAdjustmentVo in feeAdjustmentVos)
                {
                    lauditFeeAdjustmentDtos.Add(_iAuditFeeAdjustmentQueryService.convertFeeAdjustmentVoToAuditFeeAdjustmentDto(
                       feeAdjustmentVo, irpSessionContext));
                }
                insertToAuditFeeAdjustment(lauditFeeAdjustmentDtos, irpSessionContext);
            }
            catch (Exception lException)
            {
                logger.fatal("Exception while fetching AuditMileageServiceImpl.insertToAuditFeeAdjustment() - ",
                        lException);
                throw new Exception("Exception in AuditMileageServiceImpl.insertToAuditFeeAdjustment() -" + lException.Message,
                        lException);
            }
            logger.debug("Entered AuditMileageServiceImpl.insertToAuditFeeAdjustment()");
        }


    }
}
