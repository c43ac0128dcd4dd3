/*
 * Loads an audit upload file into audit header and detail tables inside a single transaction. Each
 * header line gives an account, a fleet, a jurisdiction count and a total amount, and the next
 * lines up to that count each give a jurisdiction and an amount. Every jurisdiction in a block is
 * checked through the mileage DAO, and repeats within the block are detected, before anything for
 * that header is written. Unpaid audit rows already held for the same account and fleet are then
 * deleted and the new header and details are inserted. A BatchResponse collects counts, a
 * printable report and lists of bad jurisdictions, and it is returned even when an exception ends
 * the load.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Transactions;
using static IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Util;
using IRPDataLayer.Standard.dao;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Util;
using static Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using Utility.Standard.Vo.IRP;
using IRPDataLayer.ErrorCorrection.Dao;
using GenDataLayer.Standard.Dao;
using IRPUICOutbound.Standard.Service.IQuery;
using GenOutbound.Standard.Service.IQuery;
using IRPUICOutbound.Standard.Service.ICommand;
using IRPUICOutbound.Standard.Service.Impl;
using IRPServiceLayer.Standard.Service.IQuery;

using IAuditCommandService = IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService;
using IEntCustomerQueryService = IRPUICOutbound.Standard.Service.IQuery.IEntCustomerQueryService;
namespace IRPServiceLayer.Standard.ErrorCorrection.Service.Impl.CommandService
{
    public partial class AuditCommandService : IAuditCommandService
    {
        /// <summary>
        /// Every readonly collaborator below is assigned in the constructor, so the null
        /// initializers never survive construction. Of these, the upload method in this part of the
        /// class reads only _mileageDao, _mcsIrAuditHdrDao and _mcsIrAuditDtlDao.
        /// </summary>
        private readonly FleetDao _fleetDao = null;
        private readonly VehSupFeeDao _vehSupFeeDao = null;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;
        private readonly CorrectionDao _correctionDao = null;
        private readonly CorrectionFleetDao _correctionFleetDao = null;
        private readonly OnlineBatchProcessDao _onlineBatchProcessDao = null;
        private readonly IrpTransLog _irpTransLog;
        private readonly McsIrAuditDtlDao _mcsIrAuditDtlDao = null;
        private readonly McsFileUploadDao _mcsFileUploadDao = null;
        private readonly McsIrAuditHdrDao _mcsIrAuditHdrDao = null;
        private readonly MileageDao _mileageDao = null;
        private readonly CorrectionOriginalMileageDao _correctionOriginalMileageDao = null;
        private readonly CorrectionMileageDao _correctionMileageDao = null;
        private readonly RegistrantDao _registrantDao = null;
        private readonly SupplementDao _supplementDao = null;
        private readonly AccountHistDao _iaccountHistDao = null;
        private readonly IFleetCommandService _iFleetCommandService;
        private readonly VehicleDao _vehicleDao = null;
        private readonly CorrectionVehicleDao _correctionVehicleDao = null;
        private readonly McsIrOnaudRequestDao _mcsIrOnaudRequestDao = null;
        private readonly CorrectionOriginalFleetDao _correctionOriginalFleetDao = null;
        private readonly CorrectionOriginalWeightGroupDao _correctionOriginalWeightGroupDao = null;
        private readonly CorrectionOriginalSupplementDao _correctionOriginalSupplementDao = null;
        private readonly CorrectionOriginalVehicleDao _correctionOriginalVehicleDao = null;
        private readonly CorrectionOriginalVehicleFeeDao _correctionOriginalVehicleFeeDao = null;
        private readonly CorrectionOriginalVehicleSuppFeeDao _correctionOriginalVehicleSuppFeeDao = null;
        private readonly CorrectionOriginalWeightDao _correctionOriginalWeightDao = null;
        private readonly CorrectionOriginalVehicleSupplementDao _correctionOriginalVehicleSupplementDao = null;
        private readonly CorrectionVehicleFeeDao _correctionVehicleFeeDao = null;
        private readonly CorrectionRegistrantDao _correctionRegistrantDao = null;
        private readonly CorrectionVehicleSupplementDao _correctionVehicleSupplementDao = null;
        private readonly TransLog _transLog;
        private readonly VehicleFeeDao _vehicleFeeDao;
        private readonly CorrectionSupplementDao _correctionSupplementDao = null;
        private readonly CorrectionVehicleSuppFeeDao _correctionVehicleSuppFeeDao = null;
        private readonly SuppFeeDao _suppFeeDao = null;
        private readonly CorrectionWeightDao _correctionWeightDao = null;
        private readonly CorrectionWeightGroupDao _correctionWeightGroupDao = null;
        private readonly WeightGroupDao _weightGroupDao = null;
        private readonly CorrectionBaseVehFeesDao _correctionBaseVehFeesDao = null;
        private readonly CorrectionOriginalBaseVehFeesDao _correctionOriginalBaseVehFeesDao = null;
        private readonly McsIrCorOriVehSpecialFeesDao _mcsIrCorOriVehSpecialFeesDao;
        private readonly VehicleSupplementDao _vehicleSupplementDao = null;
        private readonly WeightGroupSelectionDao _weightGroupSelectionDao = null;
        private readonly IMcsSessionActivityCommandService _iMcsSessionActivityCommandService;
        private readonly McsIrAuditcontrolDao _mcsIrAuditcontrolDao = null;
        private readonly IBatchProcessUtiltiyCommandService _iBatchProcessUtiltiyCommandService;
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly ICorrespondenceQueryService _iCorrespondenceQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService _iCustomerQueryService;
        private readonly IMvUserQueryService _iMvUserQueryService;
        private readonly IAccountCommandService _iAccountCommandService;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IWeightGroupQueryService _iWeightGroupQueryService;
        private readonly IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
        private readonly IMcsDenialFeeDetailQueryService _iMcsDenialFeeDetailQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrRegOwnerAddrQueryService _iMcsIrRegOwnerAddrQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IAddressQueryService _iAddressQueryService;
        private readonly McsIrAuditsDao _imcsIrAuditsDao;
        private readonly McsIrAuditfeesDao _imcsIrAuditfeesDao;
        private readonly McsIrAuditjurisdictionsDao _imcsIrAuditjurisdictionsDao;
        private readonly IEntInvoiceCommandService _iEntInvoiceCommandService;
        private readonly IIRPUICPaymentCommandService _iIRPUICPaymentCommandService;
        /// <summary>
        /// Not readonly, unlike the injected fields; it writes the entry and exit debug lines
        /// around the upload.
        /// </summary>
        private AppLogger Applogger = new AppLogger(typeof(AuditCommandService));
        /// <summary>
        /// Stores each injected dependency in its field. iSupplementQueryService is accepted but
        /// not assigned to anything here.
        /// </summary>
        public AuditCommandService(FleetDao fleetDao, IrpTransLog irpTransLog, McsIrAuditDtlDao mcsIrAuditDtlDao, McsIrOnaudRequestDao mcsIrOnaudRequestDao, McsIrAuditHdrDao mcsIrAuditHdrDao, MileageDao mileageDao, RegistrantDao registrantDao, SupplementDao supplementDao, AccountHistDao accountHistDao, VehicleDao vehicleDao, VehicleFeeDao vehicleFeeDao, VehicleSupplementDao vehicleSupplementDao, VehSupFeeDao vehSupFeeDao, WeightGroupDao weightGroupDao, WeightGroupSelectionDao weightGroupSelectionDao, SuppFeeDao suppFeeDao, McsFileUploadDao mcsFileUploadDao, CorrectionBaseVehFeesDao correctionBaseVehFeesDao, CorrectionDao correctionDao, CorrectionFleetDao correctionFleetDao, CorrectionMileageDao correctionMileageDao, CorrectionOriginalBaseVehFeesDao correctionOriginalBaseVehFeesDao, McsIrAuditfeesDao mcsIrAuditfeesDao, CorrectionOriginalFleetDao correctionOriginalFleetDao, CorrectionOriginalMileageDao correctionOriginalMileageDao, CorrectionOriginalSupplementDao correctionOriginalSupplementDao, CorrectionOriginalVehicleDao correctionOriginalVehicleDao, CorrectionOriginalVehicleFeeDao correctionOriginalVehicleFeeDao, CorrectionOriginalVehicleSuppFeeDao correctionOriginalVehicleSuppFeeDao, CorrectionOriginalVehicleSupplementDao correctionOriginalVehicleSupplementDao, CorrectionOriginalWeightDao correctionOriginalWeightDao, CorrectionOriginalWeightGroupDao correctionOriginalWeightGroupDao, CorrectionRegistrantDao correctionRegistrantDao, McsIrAuditjurisdictionsDao mcsIrAuditjurisdictionsDao, CorrectionSupplementDao correctionSupplementDao, CorrectionVehicleDao correctionVehicleDao, CorrectionVehicleFeeDao correctionVehicleFeeDao, IAccountCommandService iAccountCommandService, CorrectionVehicleSuppFeeDao correctionVehicleSuppFeeDao, CorrectionVehicleSupplementDao correctionVehicleSupplementDao, IAccountQueryService iAccountQueryService, IWeightGroupQueryService iWeightGroupQueryService, IIRPUICPaymentQueryService iIRPUICPaymentQueryService, GenServiceLayer.Standard.Service.IQuery.IAddressQueryService iAddressQueryService, IMcsDenialFeeDetailQueryService iMcsDenialFeeDetailQueryService, GenServiceLayer.Standard.Service.IQuery.IMcsIrRegOwnerAddrQueryService iMcsIrRegOwnerAddrQueryService, IIRPUICPaymentCommandService IRPUICPaymentCommandService, IRPServiceLayer.Standard.Enterprise.Service.IQuery.ICustomerQueryService iCustomerQueryService, IMvUserQueryService iMvUserQueryService, ISupplementQueryService iSupplementQueryService, IEntInvoiceCommandService iEntInvoiceCommandService, CorrectionWeightDao correctionWeightDao, CorrectionWeightGroupDao correctionWeightGroupDao, McsIrCorOriVehSpecialFeesDao mcsIrCorOriVehSpecialFeesDao, IFleetCommandService iFleetCommandService, TransLog transLog, IBatchProcessUtiltiyCommandService iBatchProcessUtiltiyCommandService, McsIrAuditsDao mcsIrAuditsDao, IMcsSessionActivityCommandService iMcsSessionActivityCommandService, ICorrespondenceQueryService iCorrespondenceQueryService, IEntCustomerQueryService iEntCustomerQueryService, GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService, IVehicleQueryService iVehicleQueryService, OnlineBatchProcessDao onlineBatchProcessDao, McsIrAuditcontrolDao imcsIrAuditcontrolDao)
        {
            _transLog = transLog;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iEntInvoiceCommandService = iEntInvoiceCommandService;
            _iFleetCommandService = iFleetCommandService;
            _fleetDao = fleetDao;
            _correctionFleetDao = correctionFleetDao;
            _irpTransLog = irpTransLog;
            _vehicleFeeDao = vehicleFeeDao;
            _correctionOriginalMileageDao = correctionOriginalMileageDao;
            _correctionDao = correctionDao;
            _correctionMileageDao = correctionMileageDao;
            _correctionVehicleDao = correctionVehicleDao;
            _correctionOriginalFleetDao = correctionOriginalFleetDao;
            _correctionOriginalWeightGroupDao = correctionOriginalWeightGroupDao;
            _correctionOriginalSupplementDao = correctionOriginalSupplementDao;
            _correctionOriginalVehicleDao = correctionOriginalVehicleDao;
            _correctionOriginalVehicleFeeDao = correctionOriginalVehicleFeeDao;
            _correctionOriginalVehicleSuppFeeDao = correctionOriginalVehicleSuppFeeDao;
            _correctionOriginalWeightDao = correctionOriginalWeightDao;
            _correctionOriginalVehicleSupplementDao = correctionOriginalVehicleSupplementDao;
            _correctionVehicleFeeDao = correctionVehicleFeeDao;
            _correctionRegistrantDao = correctionRegistrantDao;
            _correctionVehicleSupplementDao = correctionVehicleSupplementDao;
            _mcsIrAuditDtlDao = mcsIrAuditDtlDao;
            _mcsIrAuditHdrDao = mcsIrAuditHdrDao;
            _registrantDao = registrantDao;
            _correctionSupplementDao = correctionSupplementDao;
            _mileageDao = mileageDao;
            _suppFeeDao = suppFeeDao;
            _supplementDao = supplementDao;
            _vehicleDao = vehicleDao;
            _vehSupFeeDao = vehSupFeeDao;
            _vehicleSupplementDao = vehicleSupplementDao;
            _weightGroupSelectionDao = weightGroupSelectionDao;
            _weightGroupDao = weightGroupDao;
            _correctionBaseVehFeesDao = correctionBaseVehFeesDao;
            _correctionOriginalBaseVehFeesDao = correctionOriginalBaseVehFeesDao;
            _correctionVehicleSuppFeeDao = correctionVehicleSuppFeeDao;
            _correctionWeightDao = correctionWeightDao;
            _correctionWeightGroupDao = correctionWeightGroupDao;
            _mcsIrCorOriVehSpecialFeesDao = mcsIrCorOriVehSpecialFeesDao;
            _iMcsSessionActivityCommandService = iMcsSessionActivityCommandService;
            _iBatchProcessUtiltiyCommandService = iBatchProcessUtiltiyCommandService;
            _iVehicleQueryService = iVehicleQueryService;
            _onlineBatchProcessDao = onlineBatchProcessDao;
            _iCorrespondenceQueryService = iCorrespondenceQueryService;
            _mcsIrOnaudRequestDao = mcsIrOnaudRequestDao;
            _mcsFileUploadDao = mcsFileUploadDao;
            _iCustomerQueryService = iCustomerQueryService;
            _iMvUserQueryService = iMvUserQueryService;
            _iWeightGroupQueryService = iWeightGroupQueryService;
            _iIRPUICPaymentQueryService = iIRPUICPaymentQueryService;
            _iMcsDenialFeeDetailQueryService = iMcsDenialFeeDetailQueryService;
            _iMcsIrRegOwnerAddrQueryService = iMcsIrRegOwnerAddrQueryService;
            _iAddressQueryService = iAddressQueryService;
            _mcsIrAuditcontrolDao = imcsIrAuditcontrolDao;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iAccountQueryService = iAccountQueryService;
            _imcsIrAuditsDao = mcsIrAuditsDao;
            _imcsIrAuditfeesDao = mcsIrAuditfeesDao;
            _iAccountCommandService = iAccountCommandService;
            _iaccountHistDao = accountHistDao;

            _imcsIrAuditjurisdictionsDao = mcsIrAuditjurisdictionsDao;
            _iIRPUICPaymentCommandService = IRPUICPaymentCommandService;
        }

        /// <summary>
        /// To upload the Jurisdiction 
        /// </summary>   
        /// <returns>Message</returns> 
        public Utility.Standard.Vo.Enterprise.BatchResponse initializeAuditUploadFile(string docPath, AppErrors apperrors,string UserId, string OfficeId, string WorkstationId)
        {
            Applogger.debug("Entering in AuditServiceImpl.initializeAuditUploadFile()");
            BatchResponse batchResponse = new();
            // Records the source path on the response, so a caller can tell which file a report
            // belongs to.
            batchResponse.AddPara("uploadfilepath", docPath);
            batchResponse.Info.AppendLine("Entering in AuditServiceImpl.initializeAuditUploadFile()");
            // Counts headers whose whole block was stored. TotalRecords, in contrast, counts every
            // header line seen, stored or not.
            batchResponse.SuccessRecords = 0;
            // A fresh local. The IRPAUD35 message below is added to the apperrors parameter
            // instead, so the caller sees it.
            AppErrors apperror = new();
            // Shared across all headers in the file, so the final report lists every unknown
            // jurisdiction, formatted as code and amount, from every block.
            List<string> listInvalidJuri = new();
            // TimeSpan(0, n, 0) means hours, minutes and seconds, so the configured timeout value
            // is read as minutes. ReadCommitted keeps the upload from reading uncommitted rows of
            // other work.
            System.Transactions.TransactionOptions options = new()
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Utility.Standard.Util.Constants.IrpSettings.TransactionTimeout, 0)
            };
            try
            {
                // Required joins an ambient transaction if one exists. Because Complete is reached
                // only at the end of the try block, any exception disposes the scope uncommitted
                // and undoes every delete and insert made so far.
                using (TransactionScope scope = new(TransactionScopeOption.Required, options))
                {
                    // The file read is not part of the transaction. A missing or unreadable file
                    // throws here and lands in the catch with nothing written.
                    string[] readText = File.ReadAllText(docPath).Split('\n');

                    McsFileUploadDto mcsFileUpload = new();

                    // Holds the jurisdiction count of the last header parsed, as text. The summary
                    // lines print it as "Total Jurisdiction count", so it reflects that one
                    // header, not the whole file.
                    string count = string.Empty;
                    GenServiceLayer.Standard.Util.TransLog transLog = _transLog;

                    // Declared outside the header loop and never reset. Once any block has an
                    // unknown or repeated jurisdiction, every later header in the file also fails
                    // the store condition and is skipped.
                    bool isInvalidCode = false;
                    bool isRepeated = false;
                    List<string> listJurisdiction = new();
                    List<string> listRepeatedJuri = new();

                    // x is moved inside the body to consume detail lines. Only lines with exactly
                    // four pipe-separated fields are treated as headers, and any other line
                    // reached here is skipped.
                    for (int x = 0; x < readText.Count(); x++)
                    {
                        string text = readText[x];
                        string[] messages = null;
                        // A detail line is recognised only by its position after a header, never
                        // by its shape. A header whose count is too small therefore leaves the
                        // extra detail lines to be skipped or misread as headers here.
                        if (text.Split('|').Count() == 4)
                        {
                            batchResponse.TotalRecords = batchResponse.TotalRecords + 1;
                            messages = text.Split('|');
                            count = messages[2];

                            McsIrAuditHdrDto mcsIrAuditHdrDto = new();
                            mcsIrAuditHdrDto.Uid = 0;
                            // Field order is account, fleet, jurisdiction count, total amount. For
                            // example, "1001|2|2|150.00" gives account 1001, fleet 2, two
                            // jurisdictions and a total of 150.00. The total is stored as given
                            // and is not compared with the detail amounts.
                            mcsIrAuditHdrDto.AccountNbr = messages[0].ConvertToInt();
                            mcsIrAuditHdrDto.FlNbr = messages[1].ConvertToShort();
                            mcsIrAuditHdrDto.TotalJur = messages[2].ConvertToShort();
                            mcsIrAuditHdrDto.TotalAmt = messages[3].ConvertToDecimal();
                            mcsIrAuditHdrDto.UpldDt = System.DateTime.Now;
                            mcsIrAuditHdrDto.CreateTs = System.DateTime.Now;
                            mcsIrAuditHdrDto.CreateUserid = UserId;
                            mcsIrAuditHdrDto.LastUpdTs = System.DateTime.Now;
                            mcsIrAuditHdrDto.LastUpdUserid = UserId;
                            mcsIrAuditHdrDto.OfficeId = OfficeId;
                            mcsIrAuditHdrDto.WorkStationId = WorkstationId;
                            // Reset for each header and overwritten by every non-blank detail
                            // line. At the store check it reflects only the last jurisdiction
                            // checked, and it stays false when the count is zero or every detail
                            // line is blank.
                            bool isAvailable = false;
                            int lastJur = mcsIrAuditHdrDto.TotalJur;
                            x = x + 1;
                            lastJur = lastJur + x;

                            // Remembers the first detail index so the same block can be walked a
                            // second time to insert rows once validation has passed.
                            int tempLoop = x;
                            listJurisdiction.Clear();
                            for (; x < lastJur; x++)
                            {
                                text = readText[x];
                                if (text.isNotBlank())
                                {
                                    messages = text.Split('|');
                                    // Checks the jurisdiction code (first field) against this
                                    // header's account and fleet. A miss marks the file invalid
                                    // but does not stop the scan, so all unknown codes in the
                                    // block are collected.
                                    isAvailable = _mileageDao.IsJursAvailable(mcsIrAuditHdrDto.AccountNbr, mcsIrAuditHdrDto.FlNbr, messages[0]);
                                    if (!isAvailable)
                                    {
                                        // Split never returns null elements, so the second branch
                                        // is the one that runs. It needs at least two
                                        // pipe-separated fields on the detail line, or the index
                                        // throws and the upload rolls back.
                                        listInvalidJuri.Add(messages[0] == null ? string.Empty : messages[0] + " - " + messages[1]);
                                        isInvalidCode = true;
                                    }
                                    // listJurisdiction holds only this header's jurisdictions, so
                                    // only a jurisdiction listed twice under the same account/fleet
                                    // header is reported as repeated.
                                    if (listJurisdiction.Contains(messages[0]))
                                    {
                                        isRepeated = true;
                                        listRepeatedJuri.Add(messages[0]);
                                    }
                                    else listJurisdiction.Add(messages[0]);
                                }
                            }

                            // Step back one line so the outer loop's x++ lands on lastJur, even
                            // when this header is not stored.
                            x = x - 1;

                            // All three must hold. A block is stored only when its last checked
                            // jurisdiction was found and no unknown or repeated code has appeared
                            // anywhere earlier in the file.
                            if (isAvailable && !isInvalidCode && !isRepeated)
                            {
                                //Deleting existing unprocessed audit records for same combination of account and fleet 
                                McsIrAuditHdrDto dto = _mcsIrAuditHdrDao.getMcsIrAuditHdrDtoforcheck(mcsIrAuditHdrDto.AccountNbr, mcsIrAuditHdrDto.FlNbr);
                                // An existing header with a payment date set is not deleted. The
                                // IRPAUD35 message is recorded, and execution still continues to
                                // the insert below, so the new header is added next to the paid
                                // one.
                                if (dto != null && !dto.PaymentDt.Equals(DateTime.MinValue))
                                {
                                   apperrors.addAppError(string.Format(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPAUD35), dto.AccountNbr.ToString(), dto.FlNbr.ToString()));
                                }
                                else if (dto!=null)
                                {
                                    // Details are removed by the old header's Uid before the
                                    // header itself. An unpaid earlier upload for this account and
                                    // fleet is thus fully replaced by the new block.
                                    _mcsIrAuditDtlDao.deleteMcsIrAuditDtlDto(dto.Uid);
                                    _mcsIrAuditHdrDao.deleteMcsIrAuditHdrDto(dto.Uid);
                                }

                                // Set per stored header. It can still be cleared at the end if any
                                // unknown or repeated jurisdiction was found anywhere in the file.
                                batchResponse.SuccessFlag = true;
                                batchResponse.SuccessRecords = batchResponse.SuccessRecords + 1;
                                // Uid was set to 0 above and is read again after this call for
                                // each detail row. Whatever the insert leaves in Uid becomes the
                                // key linking the details to this header.
                                _mcsIrAuditHdrDao.insertMcsIrAuditHdrDto(mcsIrAuditHdrDto);
                                x = tempLoop;

                                batchResponse.Info.AppendLine("Account/Fleet which uploaded are : ");
                                batchResponse.Info.AppendLine();

                                batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14) + StringUtil.center("FLEET NO", 10));
                                batchResponse.Info.AppendLine(StringUtil.center("___________", 14) + StringUtil.center("________", 10));
                                batchResponse.Info.AppendLine(StringUtil.center(mcsIrAuditHdrDto.AccountNbr.ToString(), 14) + StringUtil.center(mcsIrAuditHdrDto.FlNbr.ToString(), 10));

                                batchResponse.Info.AppendLine("Jurisdictions for above account/fleet :");
                                batchResponse.Info.AppendLine(StringUtil.center("JUR", 5) + StringUtil.center("AMT", 10));
                                batchResponse.Info.AppendLine(StringUtil.center("___", 5) + StringUtil.center("__________", 10));

                                // Unlike the validation pass, this loop does not skip blank lines.
                                // Every line in the block is split and inserted as a detail row.
                                for (; x < lastJur; x++)
                                {
                                    text = readText[x];
                                    messages = text.Split('|');
                                    McsIrAuditDtlDto mcsIrAuditDtlDto = new();
                                    mcsIrAuditDtlDto.Uid = mcsIrAuditHdrDto.Uid;
                                    mcsIrAuditDtlDto.Jur = messages[0];
                                    mcsIrAuditDtlDto.Amt = messages[1].ConvertToDecimal();
                                    mcsIrAuditDtlDto.CreateTs = System.DateTime.Now;
                                    mcsIrAuditDtlDto.CreateUserid = UserId;
                                    mcsIrAuditDtlDto.LastUpdTs = System.DateTime.Now;
                                    mcsIrAuditDtlDto.LastUpdUserid = UserId;
                                    mcsIrAuditDtlDto.OfficeId = OfficeId;
                                    mcsIrAuditDtlDto.WorkStationId = WorkstationId;

                                    // Each inserted jurisdiction is echoed into the report under
                                    // the account and fleet heading written above.
                                    batchResponse.Info.AppendLine(StringUtil.center(mcsIrAuditDtlDto.Jur, 5) + StringUtil.rightPad(mcsIrAuditDtlDto.Amt.ToString(), 10));

                                    // Inserted in file order within the same transaction as the
                                    // header, so a failure on any detail also undoes the header.
                                    _mcsIrAuditDtlDao.insertMcsIrAuditDtlDto(mcsIrAuditDtlDto);
                                }
                                // Same step-back as after validation. x ends at lastJur - 1, so
                                // the outer x++ moves to the line after the block. In the example,
                                // x is 3 here, becomes 2, and the outer loop resumes at 3.
                                x = x - 1;
                            }
                        }
                    }

                    // Runs after the whole file has been scanned, so the list covers every block.
                    // Headers stored before the first unknown code stay stored, because the scope
                    // is still completed below.
                    if (isInvalidCode)
                    {
                        StringBuilder invalidCodeMsg = new ();
                        // Width of the dashed rule drawn above and below the centred report title.
                        int StringHyphenLength = 88;
                        string lineText = invalidCodeMsg.Append('-', StringHyphenLength).ToString();
                        batchResponse.SuccessFlag = false;
                        batchResponse.Info.AppendLine(string.Empty);
                        batchResponse.Info.AppendLine("There are Invalid Jurisdictions in file.");
                        batchResponse.Info.AppendLine(lineText);
                        batchResponse.Info.AppendLine(StringUtil.center("List of invalid Jurisdictions.", 88));
                        batchResponse.Info.AppendLine(lineText);
                        batchResponse.Info.AppendLine(StringUtil.center("JURSIDICITON", 12));
                        batchResponse.Info.AppendLine(StringUtil.center("____________", 12));
                        foreach (string temp in listInvalidJuri)
                        {
                            string lineTemp = string.Empty;
                            lineTemp = temp.leftPad(10);
                            batchResponse.Info.AppendLine(lineTemp);
                        }
                        // Prints the last header's count, not a sum over the file.
                        batchResponse.Info.AppendLine("Total Jurisdiction count:" + count);
                        batchResponse.Info.AppendLine("Invalid Jurisdiction Count: " + listInvalidJuri.Count.ToString());
                        batchResponse.Info.AppendLine(string.Empty);

                    }

                    // Built the same way as the invalid-code section. Its list holds one entry per
                    // extra occurrence, so a code that appears three times in one block is listed
                    // twice.
                    if (isRepeated)
                    {
                        StringBuilder isRepeateCountMsg = new ();
                        int StringHyphenLength = 88;
                        string lineText = isRepeateCountMsg.Append('-', StringHyphenLength).ToString();
                        batchResponse.SuccessFlag = false;
                        batchResponse.Info.AppendLine(string.Empty);
                        batchResponse.Info.AppendLine("There are Repeated Jurisdictions in file.");
                        batchResponse.Info.AppendLine(lineText);
                        batchResponse.Info.AppendLine(StringUtil.center("List of Repeated Jurisdictions.", 88));
                        batchResponse.Info.AppendLine(lineText);
                        batchResponse.Info.AppendLine(StringUtil.center("JURSIDICITON", 12));
                        batchResponse.Info.AppendLine(StringUtil.center("____________", 12));
                        foreach (string temp in listRepeatedJuri)
                        {
                            string lineTemp = string.Empty;
                            lineTemp = temp.rightPad(10);
                            batchResponse.Info.AppendLine(lineTemp);
                        }
                        batchResponse.Info.AppendLine("Total Jurisdiction count:" + count);
                        batchResponse.Info.AppendLine("Invalid Jurisdiction Count: " + listRepeatedJuri.Count.ToString());
                        batchResponse.Info.AppendLine(string.Empty);

                    }
                    // Reached whenever no exception occurred, even with invalid or repeated
                    // jurisdictions. Any headers stored before the first failing block are
                    // committed.
                    scope.Complete();
                }
            }
            catch (Exception ex)
            {
                // Only the message is kept. The scope is disposed without Complete, so every
                // delete and insert in this call is rolled back. The caller learns of the failure
                // from ErrorMessage, because the response is still returned normally.
                batchResponse.ErrorMessage.AppendLine(ex.Message);
            }
            finally
            {
            }
            // Appended after both success and failure, so the report always ends with the exit
            // marker.
            batchResponse.Info.AppendLine("Exiting from AuditServiceImpl.initializeAuditUploadFile()");
            Applogger.debug("Exiting in AuditServiceImpl.initializeAuditUploadFile()");
            return batchResponse;
        }


    }
}
