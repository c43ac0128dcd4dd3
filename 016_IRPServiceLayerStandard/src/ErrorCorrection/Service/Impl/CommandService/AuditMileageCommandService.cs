/*
 * Saves a fleet's correction mileage rows and related comments in one ReadCommitted transaction
 * scope, using the account, fleet and transaction keys held in the session. For an FRP fleet it
 * first adds a zero row to the caller's list for each IRP jurisdiction the list lacks. It then
 * backs out earlier "MIL" log entries for the transaction, inserts each non-null row as a
 * correction mileage record with a log entry, and updates the supplement comment when one is
 * present. It saves the comment list last, and commits only after all of these succeed.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public class AuditMileageCommandService : IAuditMileageCommandService
    {
        private readonly FleetDao _fleetDao;
        private readonly IrpTransLog _irpTransLog;
        private readonly ISupplementCommandService _iSupplementCommandService;
        private readonly ICommentCommandService _iCommentCommandService;
        private readonly ICdJurQueryService _iCdJurQueryService;

        AppLogger Applogger = new AppLogger(typeof(AuditMileageCommandService));
        private readonly CorrectionMileageDao _correctionMileageDao = null;

        public AuditMileageCommandService(FleetDao fleetDao, IrpTransLog irpTransLog, ISupplementCommandService iSupplementCommandService,
           ICommentCommandService iCommentCommandService, ICdJurQueryService iCdJurQueryService, CorrectionMileageDao correctionMileageDao)
        {
            _iSupplementCommandService = iSupplementCommandService;
            _fleetDao = fleetDao;
            _irpTransLog = irpTransLog;
            _iCommentCommandService = iCommentCommandService;
            _iCdJurQueryService = iCdJurQueryService;
            _correctionMileageDao = correctionMileageDao;

        }

        /// <summary>
        /// mileageDtos must not be null, and it is changed in place, because padding rows for FRP
        /// fleets are appended to the caller's list. Null entries are skipped. supdto is optional
        /// and only affects whether the supplement comment update runs.
        /// </summary>
        public void insertToCorrectionMileage(List<MileageDto> mileageDtos,
        SessionContext irpSessionContext, String remoteAddr, List<CommentDtoVO> commentList,
            SupplementDto supdto = null)
        {
            Applogger
                    .debug("Entered AuditMileageQueryService.insertToCorrectionMileage()");
            {
                // lirpTransLog, lIrpTransLog and, further down, lirpTranLogService are all the
                // same _irpTransLog instance.
                CorrectionMileageDao lCorrectionMileageDao = _correctionMileageDao;
                IrpTransLog lirpTransLog = _irpTransLog;
                IrpTransLog lIrpTransLog = _irpTransLog;
                TransactionOptions lTransactionOption = new TransactionOptions();
                lTransactionOption.IsolationLevel = IsolationLevel.ReadCommitted;
                lTransactionOption.Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0);
                try
                {
                    using (TransactionScope lTransactionScope = new TransactionScope(TransactionScopeOption.Required,
                            lTransactionOption))
                    {
                        IrpTransLog lirpTranLogService = _irpTransLog;
                        int accountNumber = Convert.ToInt32(irpSessionContext.getAccountNumber());
                        short fleetNumber = irpSessionContext.getFleetNumber();
                        short fltExpCcyy = irpSessionContext.getFleetExpCcYy();
                        short fleetExpMm = irpSessionContext.getFleetExpMm();
                        short supNbr = irpSessionContext.getSupplementNbr();
                        int sessionNbr = irpSessionContext.getSessionNbr();
                        int transId = irpSessionContext.getTransectionId();
                        int corUid = irpSessionContext.getCorUid();
                        if (irpSessionContext.IsFRPFleet)
                        {
                            // The fleet is used only for the effective year and month of padding
                            // rows; if no jurisdiction is missing, its value is never read.
                            FleetDto fleet = _fleetDao.fetchFleetDto(accountNumber, fleetNumber, fltExpCcyy, fleetExpMm);
                            CdJurDto[] jurisServ = _iCdJurQueryService.getIRPJurisdiction();
                            foreach (CdJurDto jurisDto in jurisServ)
                            {
                                // Matching is case-insensitive and ignores null entries: if the
                                // IRP jurisdictions are X, Y and Z and the list holds only a row
                                // for y, rows are added for X and Z.
                                if (!mileageDtos.Any(a => a != null && StringUtil.equalsIgnoreCase(a.Jur, jurisDto.Jur)))
                                {
                                    MileageDto mileageDto = new MileageDto();
                                    mileageDto.AccountNbr = accountNumber;
                                    mileageDto.FleetNumber = fleetNumber;
                                    mileageDto.FltExpYear = fltExpCcyy;
                                    mileageDto.FltExpMonth = fleetExpMm;
                                    // Padding rows use supplement 0 and type "A" with zero mileage
                                    // and percentage, whatever supplement number the session
                                    // holds.
                                    mileageDto.SuppNumber = (short)0;
                                    mileageDto.Jur = jurisDto.Jur;
                                    mileageDto.MileageType = "A";
                                    mileageDto.MileageTypeString = "A";
                                    mileageDto.MileageNumber = 0;
                                    mileageDto.MileagePercentage = decimal.Zero;
                                    // Year and month are plain ToString values with no zero
                                    // padding, so a March effective date gives "3".
                                    mileageDto.MileageEffYear = fleet.FltEffDate.Year.ToString();
                                    mileageDto.MileageEffMonth = fleet.FltEffDate.Month.ToString();
                                    mileageDto.Within100Per = "N";
                                    mileageDto.MileagePlan = "I";
                                    mileageDto.LastUpdTs = DateTime.Now;
                                    mileageDto.LastUpdUserId = irpSessionContext.getUserId();
                                    mileageDto.OfficeId = irpSessionContext.OfficeId;
                                    mileageDtos.Add(mileageDto);
                                }
                            }

                        }
                        // Runs before the inserts, inside the same scope.
                        lirpTransLog.transLogBackOut(sessionNbr, transId,
                                "MIL", irpSessionContext, null);
                        String userId = irpSessionContext.getUserId();
                        foreach (MileageDto dto in mileageDtos)
                        {
                            if (dto == null)
                                continue;
                            // The converter builds each record; user, timestamp, correction uid,
                            // office and workstation are then stamped from the session.
                            CorrectionMileageDto correctionMileageDto = ConvertDtoToCorrectionDto
                                    .MileageDtoToCorrectionMileageDto(dto);
                            correctionMileageDto.setLastUpdUserId(userId);
                            correctionMileageDto.setLastUpdTs(DateTime.Now);
                            correctionMileageDto.setCorUid(corUid);
                            correctionMileageDto.OfficeId = irpSessionContext.OfficeId;
                            correctionMileageDto.WorkStationId = irpSessionContext.WorkstationId;
                            _correctionMileageDao.insert(correctionMileageDto);
                            lIrpTransLog.insertTransLog(irpSessionContext, transId,
                                    DBTablesNames.MCS_IR_COR_MLG, "I",
                                    "A",
                                    "MIL",
                                    correctionMileageDto.getString());
                        }
                        // Runs when the session holds a supplement comment or a supplement DTO was
                        // passed; both are handed to the supplement service.
                        if (irpSessionContext.getSupComment() != null
                                || supdto != null)
                        {
                            _iSupplementCommandService.UpdateSupplementComment(irpSessionContext, supdto);
                        }
                        // Both customer values are passed as -1, with "MLG" as the comment
                        // category code.
                        int custInput = -1;
                        int custTran = -1;
                        _iCommentCommandService.insertupdateCommentDto(AppType.IRP, irpSessionContext,
                                commentList, custInput, custTran, "MLG", "");
                        // Complete comes after the supplement and comment steps, so an exception
                        // in either leaves the scope uncommitted along with the mileage inserts.
                        lTransactionScope.Complete();
                    }
                }
                catch (Exception exception)
                {
                    // Logged, then rethrown with the original message appended and the original
                    // kept as the inner exception.
                    Applogger.fatal("Exception while fetching AuditMileageQueryService.insertToCorrectionMileage() - ",
                            exception);
                    throw new Exception("Exception in AuditMileageQueryService.insertToCorrectionMileage() -" + exception.Message,
                            exception);
                }
                Applogger
                        .debug("Entered AuditMileageQueryService.insertToCorrectionMileage()");
            }
        }
    }
}
