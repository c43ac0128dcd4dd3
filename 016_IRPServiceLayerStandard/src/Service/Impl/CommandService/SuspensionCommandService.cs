/*
 * Runs the batch jobs that warn, lock and suspend accounts with unpaid supplements, and answers
 * reprint lookups of stored suspension letters. GenerateSuspensionLetter fetches letter candidates
 * for each category and passes each one to generateSuspensionLetter, which writes letter rows and,
 * in update mode, account and fleet status, all inside one transaction. generateTearSuspension
 * selects supplements or earlier warning letters by process code and stages letter and lock writes
 * for insertSuspensionLetterDetail inside a transaction. generateSuspensionReport then produces
 * correspondence and e-mails, and generateTextFileWithDetails writes a plain-text summary.
 * generatePrismSuspension moves vehicle rows through "PND", "POS" and "REN" and prints one PDF per
 * account and USDOT number.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Transactions;
using IRPDataLayer.Standard.Dao;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Mobile;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Util;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPUICOutbound.Standard.Service.IQuery;
#endregion

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Holds its collaborators in fields that only the constructor assigns. Each batch method keeps
    /// its running totals in locals, ref parameters or the BatchResponse it builds or receives.
    /// Nothing carries over between calls except what the injected services and the shared
    /// SessionContext hold.
    /// </summary>
    public class SuspensionCommandService : ISuspensionCommandService
    {
        #region member variables

        /// <summary>
        /// Used only to resolve GenerateReport: once at the start of generateTearSuspension and
        /// generateSuspensionReport, and once per printed group in generatePrismSuspension.
        /// </summary>
        private IUnityContainer _iUnityContainer;
        private readonly AccountDao _accountDao;

        private readonly CodeTableDao _codeTableDao;
        private readonly FleetDao _fleetDao;
        private readonly RegistrantDao _registrantDao;
        private readonly SupplementDao _supplementDao;
        private readonly SuspensionLetterDao _suspensionLetterDao;

        private readonly VehicleSupplementDao _vehicleSupplementDao;
        private readonly IAccountCommandService _iAccountCommandService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetCommandService _iFleetCommandService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly TransLog _transLog;
        private readonly ActivityLog _activityLog;
        private readonly CdHolidayDao _cdHolidayDao;
        private readonly McsIrPrismSuspVehDao _mcsIrPrismSuspVehDao;
        private readonly McsPaymentPlanDao _mcsPaymentPlanDao;
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IAlertCommandService _iAlertCommandService;
        private readonly IHolidayQueryService _iHolidayQueryService;
        private readonly CdLocationDao _cdLocationDao;
        private readonly ICorrespondenceCommandService _iCorrespondenceCommandService;
        /// <summary>
        /// Starts as null and the constructor replaces it. It supplies the correction row whose
        /// AuditAdminApprovalDt takes the place of the invoice date as the start of the audit
        /// warning and audit lock periods.
        /// </summary>
        private readonly CorrectionDao _correctionDao = null;
        /// <summary>
        /// Receives entry, exit and null-check messages from the batch methods. It is also the only
        /// record of e-mail failures, because Mailsender logs them and does not rethrow.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(SuspensionCommandService));

        #endregion

        #region constructor

        /// <summary>
        /// Only stores its arguments and calls none of them, so the order of the assignments below
        /// carries no meaning.
        /// </summary>
        public SuspensionCommandService(AccountDao accountDao, FleetDao fleetDao,
            RegistrantDao registrantDao, SupplementDao supplementDao, SuspensionLetterDao suspensionLetterDao,
            VehicleSupplementDao vehicleSupplementDao, CorrectionDao correctionDao, IAccountCommandService iAccountCommandService,
            ISupplementQueryService iSupplementQueryService, IFleetCommandService iFleetCommandService,
               IUnityContainer iUnityContainer, ICustomerQueryService iCustomerQueryService, IEntCustomerQueryService iEntCustomerQueryService,
               TransLog transLog, ActivityLog activityLog, CodeTableDao codeTableDao, CdHolidayDao cdHolidayDao, McsIrPrismSuspVehDao mcsIrPrismSuspVehDao,
            IHolidayQueryService iHolidayQueryService, McsPaymentPlanDao mcsPaymentPlanDao, IEntInvoiceQueryService iEntInvoiceQueryService, ICodeTableQueryService iCodeTableQueryService, IAlertCommandService iAlertCommandService, CdLocationDao cdLocationDao, ICorrespondenceCommandService iCorrespondenceCommandService)
        {
            _iHolidayQueryService = iHolidayQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _iEntInvoiceQueryService = iEntInvoiceQueryService;
            _mcsPaymentPlanDao = mcsPaymentPlanDao;
            _transLog = transLog;
            _activityLog = activityLog;
            _codeTableDao = codeTableDao;
            _cdHolidayDao = cdHolidayDao;
            _mcsIrPrismSuspVehDao = mcsIrPrismSuspVehDao;
            _cdLocationDao = cdLocationDao;
            _iUnityContainer = iUnityContainer;
            _iAccountCommandService = iAccountCommandService;
            _iSupplementQueryService = iSupplementQueryService;
            _iFleetCommandService = iFleetCommandService;
            _iCustomerQueryService = iCustomerQueryService;
            _iEntCustomerQueryService = iEntCustomerQueryService;
            _iAlertCommandService = iAlertCommandService;
            _vehicleSupplementDao = vehicleSupplementDao;
            _fleetDao = fleetDao;
            _accountDao = accountDao;
            _registrantDao = registrantDao;
            _supplementDao = supplementDao;
            _suspensionLetterDao = suspensionLetterDao;
            _correctionDao = correctionDao;
            _iCorrespondenceCommandService = iCorrespondenceCommandService;
        }

        #endregion

        /// <summary>
        /// Counts the supplements in the delinquency selection for TEAR ("T"), final payment ("S"),
        /// audit ("U") or all three ("A") and reports the counts. Every fetched supplement counts
        /// as a success, so TotalRecords and SuccessRecords end up equal. The fetches run inside a
        /// ReadCommitted transaction that is committed only when modetype is exactly "U".
        /// </summary>
        public BatchResponse GenerateDeliquencyReport(DateTime rundate, string modetype, string delinquencyType)
        {
            BatchResponse response = new BatchResponse();
            response.AddPara("rundate", rundate);
            response.AddPara("modetype", modetype);
            response.Info.AppendLine("Entering in SuspensionCommandService.GenerateDeliquencyReport()");
            response.SuccessRecords = 0;

            // Never reassigned in this method, so the "Data while error" line in the catch block
            // carries an empty value.
            string tempData = "";

            // The timeout reads IrpSettings.TransactionTimeout as minutes; every batch method here
            // builds the same options.
            TransactionOptions txOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0)
            };

            try
            {
                // Without a Complete call the scope rolls back when it is disposed, so in any mode
                // other than "U" all work enlisted in it is undone.
                using (var txScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    //Defining the time difference of Days
                    int supplTEARDaysDiff = IrpSettings.DaysDiffForDelinqRepGenTEAR;
                    int supplAUDDaysDiff = IrpSettings.DaysDiffForDelinqAUD;
                    string currentBatchCBPATR = "Delinquency - Order of Suspension - ";
                    String[] suspConvertBy = IrpSettings.ConvertUserId;

                    //Fetching Audit related and TEAR related new supplements data from supplement table.
                    SupplementDto[] _tearSupplementData = new SupplementDto[0];
                    SupplementDto[] _shpSupplementData = new SupplementDto[0];
                    SupplementDto[] _auditSupplementData = new SupplementDto[0];
                    ArrayList _currentYearSupplementData = new ArrayList();

                    // The match ignores case and "A" selects every category, so "a" fetches TEAR,
                    // final payment and audit supplements in that order. Any other value skips all
                    // three, and the run reports zero records.
                    if (StringUtil.equalsIgnoreCaseOr(delinquencyType, new string[] { "T", "A" }))
                    {
                        // The TEAR selection is bounded by the configured day difference from the
                        // run date and by the list of converting user ids.
                        _tearSupplementData = _supplementDao.fetchSuppForDeliquencyReport(supplTEARDaysDiff, rundate,
                                        suspConvertBy);
                        currentBatchCBPATR += "TEAR";
                        if (_tearSupplementData.Length != 0)
                            _currentYearSupplementData.AddRange(_tearSupplementData);
                        _currentYearSupplementData.Clear();

                    }
                    if (StringUtil.equalsIgnoreCaseOr(delinquencyType, new string[] { "S", "A" }))
                    {
                        // Final-payment candidates come from a separate query that takes only the
                        // run date and the converting user ids, with no day difference.
                        _shpSupplementData = _supplementDao.fetchSHPSuppForDeliquencyReport(rundate, suspConvertBy);
                        currentBatchCBPATR += "Final Payment";
                        if (_shpSupplementData.Length != 0)
                        {
                            foreach (var suple in _shpSupplementData)
                            {
                                _currentYearSupplementData.Add(suple);
                            }
                        }
                        _currentYearSupplementData.Clear();

                    }
                    // Audit candidates use their own configured day difference from the run date.
                    if (StringUtil.equalsIgnoreCaseOr(delinquencyType, new string[] { "U", "A" }))
                    {
                        _auditSupplementData = _supplementDao.fetchAUDSuppForDeliquencyReport(supplAUDDaysDiff, rundate,
                                                                                  suspConvertBy);
                        currentBatchCBPATR += "Audit";
                        if (_auditSupplementData.Length != 0)
                            _currentYearSupplementData.AddRange(_auditSupplementData);
                        _currentYearSupplementData.Clear();
                    }

                    // Example: 4 TEAR, 0 final payment and 2 audit supplements give TotalRecords
                    // 6. A category that was not selected keeps its empty array and adds 0.
                    response.TotalRecords = _tearSupplementData.Length + _shpSupplementData.Length + _auditSupplementData.Length;
                    response.Info.Append("Delinquency letter generated for--- ");

                    var totalsucess = (_tearSupplementData.Length + _shpSupplementData.Length +
                                        _auditSupplementData.Length);
                    response.SuccessRecords = totalsucess;
                    // When nothing is found, the GEN1100 message is set for the user, yet
                    // SuccessFlag is still set to true below, so an empty selection is not treated
                    // as a failure.
                    if (totalsucess == 0)
                    {
                        response.MessageToUser = UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1100);
                    }

                    // The report path line is written only when at least one supplement was found.
                    if (response.SuccessRecords > 0)
                    {
                        response.Info.AppendLine();
                        response.Info.AppendLine("Path of Reports is " + ReportFolderPath.IRP.DeliquencypdfReportFilePath);
                    }

                    response.SuccessFlag = true;
                    // The comparison is exact, so "u" or " U" leaves the transaction uncommitted;
                    // GenerateSuspensionLetter trims and upper-cases the mode instead.
                    if (modetype == "U")
                    {

                        txScope.Complete();

                    }
                }


            }
            catch (Exception ex)
            {
                // The caller receives a new Exception built from the message text only. The
                // response filled in here is not returned.
                response.SuccessFlag = false;
                response.Info.AppendLine("Data while error:" + tempData);
                response.Info.Append("Exception in fetching SuspensionCommandService.GenerateDeliquencyReport() from database." +
                                   ex.Message);
                response.InsertException(ex);
                throw new Exception("Exception in fetching SuspensionCommandService.GenerateDeliquencyReport() from database." +
                                    ex.Message);
            }
            finally
            {
                // Runs on success and on failure; on failure it only adds to the response that is
                // not returned.
                response.Info.Append("Ending SuspensionCommandService.GenerateDeliquencyReport()");
            }

            return response;
        }

        /// <summary>
        /// Selects suspension candidates for TEAR ("T"), final payment ("S"), audit ("U") or all
        /// three ("A"). It feeds them to generateSuspensionLetter in that category order, TEAR
        /// first. Letter rows are inserted in every mode, but the transaction is committed only
        /// when modetype, trimmed and upper-cased, is "U". Any other mode therefore rolls back all
        /// inserts and status changes and yields a report-only run. A failure on any record rolls
        /// back the whole run.
        /// </summary>
        public BatchResponse GenerateSuspensionLetter(DateTime rundate,
                                                        string modetype, string suspensionType, string userLanguagePref, SessionContext context)
        {

            BatchResponse response = new BatchResponse();
            response.AddPara("rundate", rundate);
            response.AddPara("modetype", modetype);
            response.Info.AppendLine("Entering in SuspensionCommandService.GenerateSuspensionLetter()");
            response.SuccessRecords = 0;

            TransLog translog = _transLog;
            var suspensionLetterDao = _suspensionLetterDao;
            // Holds the serialized form of the letter being processed. generateSuspensionLetter
            // updates it through ref before it touches the database, so the catch block reports
            // the record that failed.
            string tempData = "";

            TransactionOptions txOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0)
            };

            try
            {
                using (var txScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                {
                    //Defining the time difference of Days
                    int supplSHPDaysDiff = Utility.Standard.Util.Constants.IrpSettings.DaysDiffForSupsRepGenSHP;
                    int supplTEARDaysDiff = Utility.Standard.Util.Constants.IrpSettings.DaysDiffForSupsRepGenTEAR;
                    int supplAUDDaysDiff = Utility.Standard.Util.Constants.IrpSettings.DaysDiffForSuspAUD;
                    string currentBatchCBPATR = "Suspension Process - Order of Suspension - ";

                    // The enforcement start date comes from the description of code table entry
                    // "SUSPIRP"/"SNIR" in the caller's language. Each category search receives it
                    // together with the run date and its own day difference.
                    string nextStartDate = _iCodeTableQueryService.getCodeTableDesc("SUSPIRP", "SNIR", userLanguagePref);
                    // The trimmed description must be at least nine characters long. From its
                    // tenth character onward it must hold a date that DateTime.Parse accepts under
                    // the current culture. A shorter or unparsable description throws before any
                    // record is fetched, and the run fails.
                    DateTime enforceStartDate = DateTime.Parse(nextStartDate.Trim().Substring(9).Trim());
                    //Fetching Audit related and TEAR related new supplements data from supplement table.
                    SuspensionLetterDto[] _tearSupplementData = new SuspensionLetterDto[] { };
                    SuspensionLetterDto[] _shpSupplementData = new SuspensionLetterDto[] { };
                    SuspensionLetterDto[] _auditSupplementData = new SuspensionLetterDto[] { };
                    ArrayList _currentYearSupplementData = new ArrayList();

                    // Case-insensitive; "A" runs all three searches. The same DAO instance does
                    // the searching and, through generateSuspensionLetter, the letter inserts, all
                    // inside this one transaction scope.
                    if (StringUtil.equalsIgnoreCaseOr(suspensionType, new string[] { "A", "T" }))
                    {
                        // The TEAR search takes its own configured day difference, the run date
                        // and the enforcement start date parsed above.
                        _tearSupplementData = suspensionLetterDao.SearchSuspensionRecordsForTEAR(supplTEARDaysDiff, rundate, enforceStartDate);
                        currentBatchCBPATR += "TEAR";
                        if (_tearSupplementData.Length != 0)
                            _currentYearSupplementData.AddRange(_tearSupplementData);

                        response.Info.Append("Suspended Supplements for TEAR: " + _tearSupplementData.Length.ToString());

                        _currentYearSupplementData.Clear();
                    }

                    if (StringUtil.equalsIgnoreCaseOr(suspensionType, new string[] { "A", "S" }))
                    {
                        _shpSupplementData = suspensionLetterDao.SearchSuspensionRecordsForSHPSup(supplSHPDaysDiff, rundate, enforceStartDate);
                        currentBatchCBPATR += "Final Payment";
                        if (_shpSupplementData.Length != 0)
                            _currentYearSupplementData.AddRange(_shpSupplementData);
                        response.Info.Append("Suspended Supplements for SHP: " + _shpSupplementData.Length.ToString());

                        _currentYearSupplementData.Clear();
                    }

                    if (StringUtil.equalsIgnoreCaseOr(suspensionType, new string[] { "A", "U" }))
                    {
                        _auditSupplementData = suspensionLetterDao.SearchSuspensionRecordsForAUDSup(supplAUDDaysDiff, rundate, enforceStartDate);
                        currentBatchCBPATR += "Audit";
                        if (_auditSupplementData.Length != 0)
                            _currentYearSupplementData.AddRange(_auditSupplementData);
                        response.Info.Append("Suspended Supplements for AUD: " + _auditSupplementData.Length.ToString());

                        _currentYearSupplementData.Clear();
                    }
                    // Example: 3 TEAR, 1 final payment and 0 audit rows give TotalRecords 4.
                    // SuccessRecords is raised later, one row at a time, by
                    // generateSuspensionLetter.
                    int totalRecordsTEAR = _tearSupplementData.Length + _shpSupplementData.Length + _auditSupplementData.Length;
                    response.TotalRecords = totalRecordsTEAR;
                    // An empty selection sets the GEN1100 user message but still ends with
                    // SuccessFlag true.
                    if (totalRecordsTEAR == 0)
                    {
                        response.MessageToUser = UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.GEN1100);
                    }

                    // These four values are the key of the last row actually processed. They pass
                    // by ref through all three loops, so a row that repeats the key of the row
                    // just before it is counted without a second letter, even across a category
                    // boundary.
                    int prevAccountNumber = 0;
                    short prevFleetNumber = 0;
                    short prevFleetExpiryYear = 0;
                    short prevSupplementNumber = 0;

                    // Holds the accounts whose status generateSuspensionLetter switched to "P"
                    // during this run. Later rows for such an account are still processed although
                    // the account now reads "P". Accounts that were already "P" before the run are
                    // skipped, apart from the repeat count.
                    List<int> accountNbrSuspendedNow = new List<int>();
                    // The report code passed from each loop decides which letter branch
                    // generateSuspensionLetter takes: CBPATR for TEAR, CBJ for final payment and
                    // CBPATR9 for audit.
                    for (int i = 0; i < _tearSupplementData.Length; i++)
                    {
                        generateSuspensionLetter(rundate, modetype, response, suspensionLetterDao,
                            ref tempData, ref prevAccountNumber, ref prevFleetNumber, ref prevFleetExpiryYear, ref prevSupplementNumber, _tearSupplementData[i], SuspensionReportDto.ReportCode.CBPATR, accountNbrSuspendedNow, context);
                    }

                    // Final-payment rows run after all TEAR rows, so their repeat check starts
                    // from the key of the last TEAR row processed.
                    for (int i = 0; i < _shpSupplementData.Length; i++)
                    {
                        generateSuspensionLetter(rundate, modetype, response, suspensionLetterDao,
                            ref tempData, ref prevAccountNumber, ref prevFleetNumber, ref prevFleetExpiryYear, ref prevSupplementNumber, _shpSupplementData[i], SuspensionReportDto.ReportCode.CBJ, accountNbrSuspendedNow, context);
                    }

                    // Audit rows come last and take the CBPATR9 branch.
                    for (int i = 0; i < _auditSupplementData.Length; i++)
                    {
                        generateSuspensionLetter(rundate, modetype, response, suspensionLetterDao,
                            ref tempData, ref prevAccountNumber, ref prevFleetNumber, ref prevFleetExpiryYear, ref prevSupplementNumber, _auditSupplementData[i], SuspensionReportDto.ReportCode.CBPATR9, accountNbrSuspendedNow, context);
                    }

                    // SuccessRecords here counts rows processed or counted as repeats, not the
                    // number of letter rows inserted.
                    if (response.SuccessRecords > 0)
                    {
                        response.Info.AppendLine();
                        response.Info.AppendLine("Path of Reports is " + ReportFolderPath.IRP.SuspensionpdfReportFilePath);
                    }

                    response.SuccessFlag = true;
                    response.Info.Append("Total Suspension reports are: " + response.SuccessRecords.ToString());
                    // A null modetype throws here, after all letters were written, and the catch
                    // path then rolls back the whole scope.
                    if (modetype.ToUpper().Trim() == "U")
                    {
                        txScope.Complete();
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the delinquency report, only the message text reaches the caller.
                response.SuccessFlag = false;
                response.Info.AppendLine("Data while error:" + tempData);
                response.Info.Append("Exception in fetching SuspensionCommandService.GenerateSuspensionLetter() from database." +
                                   ex.Message);
                response.InsertException(ex);
                throw new Exception("Exception in fetching SuspensionCommandService.GenerateSuspensionLetter() from database." +
                                    ex.Message);
            }
            finally
            {
            }

            return response;
        }

        /// <summary>
        /// Handles one candidate letter row. It goes ahead only when three conditions hold: the
        /// account exists; the account is not yet "P" or was set to "P" earlier in this run; and
        /// the account, fleet, expiry year and supplement differ from the previously processed row.
        /// It then counts the row, writes letter rows for the report code, and in update mode sets
        /// account and fleet status to "P". The expiry month is not part of the repeat key.
        /// </summary>
        private void generateSuspensionLetter(DateTime rundate, string modetype, BatchResponse batchResponse,
                        SuspensionLetterDao suspensionLetterDao, ref string tempData, ref int prevacc, ref short prevFltNbr,
                        ref short prevFltExpYear, ref short prevSupNbr, SuspensionLetterDto suspensionLetter, SuspensionReportDto.ReportCode reportCode,
                        List<int> accountNbrSuspendedNow, SessionContext irpSessionContext)
        {
            batchResponse.Info.Append("Suspension report generated for--- ");

            // Set before any database call, so a failure on this row is reported with its data by
            // the caller's catch block.
            tempData = SerializationUtil.InvokeMethods(suspensionLetter);

            int accountNbr = suspensionLetter.AccountNbr;
            short fltNbr = suspensionLetter.FlNbr;
            short fltExpYear = suspensionLetter.FlExpCcyy;
            short supNbr = suspensionLetter.SupNbr;

            short fltExpMonth = suspensionLetter.FlExpMm;
            // A supplement row must exist for the letter's key. Its temporary authority flag and
            // invoice date are read from it without a null check.
            SupplementDto supDto = _iSupplementQueryService.getSupplement(accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr);
            DateTime batchStartDate = supDto.InvoiceD;


            // Account and fleet are fetched again for every row; the fleet is used only by the
            // update-mode branch.
            AccountDto accountDto = _accountDao.fetchAccount(Convert.ToInt64(accountNbr));
            FleetDto fleetDto = _fleetDao.fetchFleet(accountNbr, fltNbr, fltExpYear, fltExpMonth);

            // Example: three rows for account 100 with supplements 1, 1 and 2, in that order. The
            // first row passes. The second repeats the key and falls to the else branch, which
            // only counts it. The third differs in supplement and is processed, which is allowed
            // because in update mode the first row listed the account as suspended now; in report
            // mode the status was never changed.
            if (accountDto != null && (accountDto.AcStatusInd != "P" || accountNbrSuspendedNow.Contains(accountNbr))
                && (prevacc != accountNbr || prevFltNbr != fltNbr || prevFltExpYear != fltExpYear ||
                prevSupNbr != supNbr))
            {
                // Counted before any letter is written, so a TEAR row whose vehicles all fail the
                // checks below still counts as a success.
                batchResponse.SuccessRecords++;

                Dictionary<string, object> keyIngredients = new Dictionary<string, object>();
                keyIngredients.Add("accountNo", accountNbr);
                keyIngredients.Add("fltNo", fltNbr);
                keyIngredients.Add("fltExpYear", fltExpYear);
                keyIngredients.Add("suppNbr", supNbr);

                // Recorded before the letter work, so the next row is compared against this one
                // even if this row writes no letter.
                prevacc = accountNbr;
                prevFltNbr = fltNbr;
                prevFltExpYear = fltExpYear;
                prevSupNbr = supNbr;

                // TEAR letters are written once per qualifying vehicle. A vehicle qualifies when
                // its service type is not AXF, VCF, AFF or DEV and either the supplement or that
                // vehicle has its temporary authority flag "Y". The same DTO is inserted each
                // time, so three qualifying vehicles produce three rows with identical values.
                if (reportCode == SuspensionReportDto.ReportCode.CBPATR)
                {
                    VehicleSupplementDto[] vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(
                        accountNbr, fltNbr, fltExpYear, fltExpMonth, supNbr);
                    foreach (var vehDto in vehicleSupplementDto)
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(vehDto.getSrvcTypeInd(), new string[] { "AXF", "VCF", "AFF", "DEV" }))
                        {
                            if (StringUtil.equalsIgnoreCase(supDto.getTempAuthF(), "Y") ||
                            StringUtil.equalsIgnoreCase(vehDto.getTmpAuthF(), "Y"))
                            {
                                suspensionLetter.LetterType = SuspensionLetterTypes.SuspensionTear;
                                suspensionLetter.LetterDt = rundate;
                                // Looks up non-suspended TEAR letters for the same key and invoice
                                // and copies LetterVariable2 from the first one found. When none
                                // is found, the value already on the row is kept.
                                List<SuspensionLetterDto> nonSuspendedSuspLetterData = _suspensionLetterDao.fetchNonSuspendedSuspensionLetterDtosForTear(suspensionLetter.AccountNbr, suspensionLetter.FlNbr, suspensionLetter.FlExpCcyy, suspensionLetter.FlExpMm, suspensionLetter.SupNbr, suspensionLetter.InvoiceNbr);
                                if (nonSuspendedSuspLetterData.Count > 0)
                                {
                                    suspensionLetter.LetterVariable2 = nonSuspendedSuspLetterData[0].LetterVariable2;
                                }

                                suspensionLetter.LastUpdTs = DateTime.Now;
                                // Each letter branch sets its own update user id, which keeps the
                                // rows of the three categories apart.
                                suspensionLetter.LastUpdUserid = "OOSTEARSTATUS";
                                // OfficeId comes from the session context of the batch caller, not
                                // from the account.
                                suspensionLetter.OfficeId = irpSessionContext.OfficeId;
                                suspensionLetterDao.InsertIntoSuspensionLetter(suspensionLetter);
                            }
                        }
                    }
                    // Set in memory on every TEAR row, even one that wrote no letter. It reaches
                    // the database only through the update-mode updateAccount call below.
                    accountDto.NoTear = "Y";
                }
                else if (reportCode == SuspensionReportDto.ReportCode.CBJ)
                {
                    // Final-payment rows get one letter each, with no vehicle checks.
                    suspensionLetter.LetterType = SuspensionLetterTypes.SuspensionFinalPayment;
                    suspensionLetter.LetterDt = rundate;
                    suspensionLetter.LastUpdTs = DateTime.Now;
                    suspensionLetter.LastUpdUserid = "OOSFPSTATUS";
                    suspensionLetter.OfficeId = irpSessionContext.OfficeId;
                    suspensionLetterDao.InsertIntoSuspensionLetter(suspensionLetter);
                    // Like NoTear above, this flag is saved only in update mode.
                    accountDto.NoSplitYear = "Y";
                }
                else if (reportCode == SuspensionReportDto.ReportCode.CBPATR9)
                {
                    // Audit rows get one letter each; unlike the other two branches, this branch
                    // does not assign OfficeId.
                    suspensionLetter.LetterType = SuspensionLetterTypes.SuspensionAudit;
                    suspensionLetter.LetterDt = rundate;
                    suspensionLetter.LastUpdTs = DateTime.Now;
                    suspensionLetter.LastUpdUserid = "OOSAUDSTATUS";
                    suspensionLetterDao.InsertIntoSuspensionLetter(suspensionLetter);
                }

                //updating account and fleet tables if mode is update
                if (modetype.ToUpper().Trim() == "U")
                {
                    // Only an actual change of status adds the account to accountNbrSuspendedNow.
                    // An account that is already "P" keeps its status and timestamps, but
                    // updateAccount below still saves the flag changes.
                    if (!(StringUtil.equalsIgnoreCase(accountDto.AcStatusInd, "P")))
                    {
                        accountDto.AcStatusInd = "P";
                        accountDto.LastUpdTs = DateTime.Now;
                        // User and workstation come from the batch session, so the account records
                        // the batch operator as its last updater.
                        accountDto.LastUpdUserId = irpSessionContext.UserId;
                        accountDto.WorkStationId = irpSessionContext.WorkstationId;
                        if (!accountNbrSuspendedNow.Contains(accountNbr))
                        {
                            // Each account is added only once, so later rows need only a simple
                            // membership test.
                            accountNbrSuspendedNow.Add(accountNbr);
                        }
                    }
                    // The fleet is updated only when it is not already "P", and its status
                    // effective date is today's date, not the run date.
                    if (!StringUtil.equalsIgnoreCase(fleetDto.getFltStatus(), "P"))
                    {
                        fleetDto.setFltStatus("P");
                        fleetDto.setFltStEffDate(DateTime.Today);
                        fleetDto.setLastUpdTs(DateTime.Now);
                        fleetDto.setUserId(irpSessionContext.getUserId());
                        _iFleetCommandService.updateFleet(irpSessionContext, fleetDto, irpSessionContext.IPAddress, true, false);
                    }
                    // Writes the account number into the shared session context before saving, so
                    // after the run the context holds the last account processed.
                    irpSessionContext.AccountNumber = accountDto.AccountNbr;
                    _iAccountCommandService.updateAccount(accountDto, irpSessionContext.IPAddress, irpSessionContext, null, null, null, null);
                }
                // Each processed account is appended to the Info log with a "#" separator.
                batchResponse.Info.Append("Account No. :"
                                     + suspensionLetter.AccountNbr.ToString() + "#");
            }
            else if (accountDto != null && prevacc == accountNbr)
            {
                // Reached for a row of the same account as the previous processed row that is
                // either an exact repeat or blocked by the status check. The row is counted but
                // writes nothing.
                batchResponse.SuccessRecords++;
            }
        }

        /// <summary>
        /// Runs the one locking process that batchProcessType selects. Warning codes ending in "1"
        /// select supplements; lock codes ending in "2" select earlier warning letters. Each record
        /// is checked against its due date and for existing letters, and qualifying ones become
        /// report tuples. In update mode the tuples are also staged and written by
        /// insertSuspensionLetterDetail in one transaction, before generateSuspensionReport creates
        /// correspondence and e-mails. Both modes then produce a summary report and a text listing.
        /// </summary>
        public BatchResponse generateTearSuspension(DateTime runDt, SessionContext context, BatchLogger batchLogger, string batchProcessType, string eleDelType, string processMode)
        {
            logger.info("Entering into SuspsensionServiceImp.generateTearSuspension()");
            BatchResponse response = new BatchResponse();
            AppErrors errors = new AppErrors();
            // Dropping the time part makes every date comparison below work on whole days.
            runDt = runDt.Date;
            response.AddPara("Rundate:", runDt.ToString(DateFormat));
            // getSuspensionLetterDesc returns its argument, so the "SUSLIST" lookup uses the
            // process code itself. When no row exists, the code is shown as the process name.
            CodeTableDto batchProcessDesc = _codeTableDao.getCodeTableDtoByCode("SUSLIST", getSuspensionLetterDesc(batchProcessType));
            response.AddPara(" Selected Process:", batchProcessDesc == null ? getSuspensionLetterDesc(batchProcessType) : batchProcessDesc.TableE);
            response.AddPara(" Selected Process Mode:", (processMode == SuspensionProcessMode.REPORT) ? AppResources.lblReportMode : AppResources.lblUpdateMode);
            response.Info.AppendLine("Entering in SuspensionCommandService.generateTearSuspension()");
            response.SuccessRecords = 0;

            string tempData = "";

            var suspensionLetterDao = _suspensionLetterDao;

            TransactionOptions txOptions = new TransactionOptions
            {
                IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, IrpSettings.TransactionTimeout, 0)
            };

            try
            {
                // Resolved once per run, so the run gets whatever lifetime the container registers
                // for GenerateReport.
                GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
                SuspensionLetterDto sletter = new SuspensionLetterDto();
                ArrayList _currentYearSupplementData = new ArrayList();

                string suppNumber = string.Empty;
                string installmentLetterType = string.Empty;
                string monthText = string.Empty;
                bool generateTearSuspensionWithOutLockNotificationUndue = false;
                bool isSendUndueUnliquidatedFinalLockedNotice = false;
                bool isSendUndueUnliquidatedAuditWarningNotice = false;
                bool isSendUndueUnliquidatedAuditLockedNotice = false;
                bool isSendUndueUnliquidated2290WarningNotice = false;
                bool isSendUndueUnliquidated2290LockedNotice = false;
                bool isSendInstallmentWarningNotice = false;
                bool isSendInstallmentLockedNotice = false;
                bool isNationWideAccount = false;
                int installmentPlanNo = 0;
                DateTime selectedinstalmentdate = DateTime.MinValue;
                int ProcessedAccountCount = 0;
                int finalWarrnedRecords = 0;
                int finalAccountSuspendedRecords = 0;
                int selectedSupType = 0;
                string letterVar2 = string.Empty;
                List<SupplementDto> lstsuppdata = new List<SupplementDto>();
                List<SuspensionLetterDto> suspensionLetterData = new List<SuspensionLetterDto>();

                // Report tuple layout: Item1 is the supplement, Item2 a "Y"/"N" flag that is
                // always "Y" because only flagged records add tuples, Item3 the letter code, and
                // Item4 "W" for a warning or "L" for a lock. Item5 is letterVar2 (registration ids
                // or installment plan number), Item6 the account's lock flag at selection time,
                // and Item7 the account's EmailInd.
                List<System.Tuple<SupplementDto, string, string, string, string, string, string>> fullReportDtos = new List<System.Tuple<SupplementDto, string, string, string, string, string, string>>();
                // Update tuple layout: Item1 supplement, Item2 fleet, Item3 letter code, Item4 the
                // monthText date string, Item5 account, Item6 letterVar2.
                // insertSuspensionLetterDetail consumes them in this order after both loops
                // finish.
                List<System.Tuple<SupplementDto, FleetDto, string, string, AccountDto, string>> updateTuple = new List<System.Tuple<SupplementDto, FleetDto, string, string, AccountDto, string>>();
                // Caches each account once per run. Every tuple for an account shares the same
                // AccountDto instance, so lock flags set by insertSuspensionLetterDetail for one
                // supplement are already present when a later supplement of the same account is
                // written.
                List<AccountDto> accountDtos = new List<AccountDto>();

                // Each known code raises exactly one flag and sets selectedSupType to the matching
                // UtilSettings value. That value is used later both as a DAO argument and as a
                // number of days. An unknown code raises no flag, fetches nothing and produces an
                // empty report.
                switch (batchProcessType)
                {
                    case "SUSPRO1":
                        generateTearSuspensionWithOutLockNotificationUndue = true;
                        selectedSupType = UtilSettings.SUSPROC1;
                        break;
                    case "SUSPRO2":
                        isSendUndueUnliquidatedFinalLockedNotice = true;
                        selectedSupType = UtilSettings.SUSPROC2;
                        break;
                    case "AUDPRO1":
                        isSendUndueUnliquidatedAuditWarningNotice = true;
                        selectedSupType = UtilSettings.AUDPROC1;
                        break;
                    case "AUDPRO2":
                        isSendUndueUnliquidatedAuditLockedNotice = true;
                        selectedSupType = UtilSettings.AUDPROC2;
                        break;
                    case "2290PRO1":
                        isSendUndueUnliquidated2290WarningNotice = true;
                        selectedSupType = UtilSettings._2290PRO1;
                        break;
                    case "2290PRO2":
                        isSendUndueUnliquidated2290LockedNotice = true;
                        selectedSupType = UtilSettings._2290PRO2;
                        break;
                    case "INSTPRO1":
                        isSendInstallmentWarningNotice = true;
                        selectedSupType = UtilSettings.INSTPRO1;
                        break;
                    case "INSTPRO2":
                        isSendInstallmentLockedNotice = true;
                        selectedSupType = UtilSettings.INSTPRO2;
                        break;
                    default:
                        break;
                }

                // Warning codes start from supplements. Lock codes start from the rows
                // FetchRecordAfterSuspensionWarrniNg returns, and the code below compares each
                // row's LetterType with the matching warning code before a lock is chosen.
                if (StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "SUSPRO1", "AUDPRO1", "2290PRO1", "INSTPRO1" }))
                {
                    lstsuppdata = _supplementDao.fetchSuppForSuspension(runDt, selectedSupType.ToString(), batchProcessType);
                }
                else if (StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "SUSPRO2", "AUDPRO2", "2290PRO2", "INSTPRO2" }))
                {
                    suspensionLetterData = _suspensionLetterDao.FetchRecordAfterSuspensionWarrniNg(runDt, batchProcessType);
                }

                foreach (var supDto in lstsuppdata)
                {
                    // Cleared for each supplement, so a blank suppNumber later means no letter was
                    // chosen for this one.
                    letterVar2 = string.Empty;
                    suppNumber = string.Empty;
                    installmentLetterType = string.Empty;
                    isNationWideAccount = false;

                    FleetDto fleetDto = _fleetDao.fetchFleetDto(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm);
                    logger.info("Fleet Dto is null? : " + (fleetDto == null).ToString());
                    // Sets IsTrailerFleet on the shared session context for each supplement, so
                    // later calls that receive the context see the value of the last supplement
                    // read. A missing fleet row throws here and fails the whole run.
                    context.IsTrailerFleet = fleetDto.CMVFleetType == CMV_FLEET_TYPES.RESTRICTED;
                    // Both dates default to the invoice date. startDt becomes the due date that is
                    // tested against runDt; sendDt is the date quoted in audit warnings.
                    DateTime startDt = supDto.InvoiceD;
                    DateTime sendDt = supDto.InvoiceD;

                    // For audit warnings, the correction's admin approval date replaces the
                    // invoice date as the start of the period when a correction exists.
                    if (isSendUndueUnliquidatedAuditWarningNotice)
                    {
                        CorrectionDto correctionDto = _correctionDao.get(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.UId);
                        logger.info("corr Dto is null? : " + (correctionDto == null).ToString());
                        startDt = correctionDto != null ? correctionDto.AuditAdminApprovalDt : startDt;
                        sendDt = correctionDto != null ? correctionDto.AuditAdminApprovalDt : startDt;
                    }
                    // SUSPRO1 is due once the invoice date plus SUSPROC1 days falls strictly
                    // before runDt. Example: with SUSPROC1 = 30 and invoice day D, the supplement
                    // qualifies from D + 31 and startDt becomes D + 30. If the supplement's
                    // effective date is still after runDt, the record is skipped entirely.
                    if (generateTearSuspensionWithOutLockNotificationUndue && startDt.AddDays(UtilSettings.SUSPROC1).Date < runDt.Date)
                    {
                        if (supDto.SuppEffDate.Date <= runDt.Date)
                        {
                            isNationWideAccount = true;
                            startDt = startDt.AddDays(UtilSettings.SUSPROC1).Date;
                        }
                        else
                        {
                            continue;
                        }
                    }
                    else if (isSendUndueUnliquidatedFinalLockedNotice && startDt.AddDays(UtilSettings.SUSPROC2).Date < runDt.Date)
                    {
                        isNationWideAccount = true;
                        startDt = startDt.AddDays(UtilSettings.SUSPROC2).Date;
                    }
                    else if (isSendUndueUnliquidatedAuditWarningNotice && startDt.AddDays(UtilSettings.AUDPROC1).Date <= runDt.Date)
                    {
                        // The audit warning test is inclusive. With AUDPROC1 = 10 and approval day
                        // D, the record qualifies on D + 10 itself, one day earlier than the
                        // strict tests around it would allow.
                        isNationWideAccount = true;
                        startDt = startDt.AddDays(UtilSettings.AUDPROC1).Date;
                    }
                    else if (isSendUndueUnliquidatedAuditLockedNotice && startDt.AddDays(UtilSettings.AUDPROC2).Date < runDt.Date)
                    {
                        isNationWideAccount = true;
                        startDt = startDt.AddDays(UtilSettings.AUDPROC2).Date;
                    }
                    else if (isSendUndueUnliquidated2290WarningNotice)
                    {
                        // 2290 warnings are flagged without a day test, and the due date is the
                        // earliest registrant purchase date. The registrant list must not be
                        // empty, because First throws on an empty sequence. letterVar2 lists every
                        // registration id, comma-separated, for the letter.
                        isNationWideAccount = true;
                        List<RegistrantDto> regList = _registrantDao.getRegDtoFor2290Suspension(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr, selectedSupType, runDt);
                        logger.info("regList Dto is null? : " + (regList == null).ToString() + ", RegList count : " + regList.Count.ToString());
                        startDt = regList.OrderBy(x => x.PurchaseDt).First().PurchaseDt;
                        letterVar2 = StringUtil.getCommaSeparatedStringFromArray(regList.Select(a => a.RegID).ToArray());
                    }
                    else if (isSendInstallmentWarningNotice)
                    {
                        // Installment warnings take the first plan that is not "P" and whose
                        // number is not 1, so plan 1 is never chosen here. The record qualifies
                        // only when such a plan exists and the supplement's QuatPaymF is "Y". The
                        // due date is that plan's PayDueDate plus selectedSupType days; for
                        // example, plan 3 due on day D with INSTPRO1 = 5 gives D + 5.
                        List<McsPaymentPlanDto> paymentPlans = _mcsPaymentPlanDao.getMcsPaymentPlanDtos(supDto.AccountNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.FltNbr, supDto.SuppNbr);
                        if (paymentPlans != null && paymentPlans.Count > 0)
                        {
                            var paymentplan = paymentPlans.Where(x => x.PayPlanStatus != "P" && x.PlanNo != 1)
                                .FirstOrDefault();

                            installmentPlanNo = paymentplan == null ? 0 : paymentplan.PlanNo;
                            selectedinstalmentdate = paymentplan == null ? DateTime.MinValue : paymentplan.PayDueDate;
                            if (installmentPlanNo > 0 && StringUtil.equalsIgnoreCase(supDto.QuatPaymF, "Y") && StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "INSTPRO1" }))
                            {
                                isNationWideAccount = true;
                                startDt = selectedinstalmentdate.AddDays(selectedSupType);
                            }
                        }
                        else
                        {
                            isNationWideAccount = false;
                        }
                    }

                    // Only flagged records reach the letter checks. The account comes from the run
                    // cache or is fetched once and cached.
                    if (isNationWideAccount)
                    {
                        AccountDto accountDto = null;
                        if (accountDtos.Any(x => x.AccountNbr == supDto.AccountNbr))
                            accountDto = accountDtos.Where(x => x.AccountNbr == supDto.AccountNbr).Select(x => x).LastOrDefault();
                        else
                        {
                            accountDto = _accountDao.fetchAccount(Convert.ToInt64(supDto.AccountNbr));
                            accountDtos.Add(accountDto);
                        }
                        // A SUSPRO1 tuple is added when runDt is on or after startDt and no
                        // SUSPRO1 letter already exists for this supplement and invoice. Once an
                        // update run has committed such a letter, later runs skip the supplement.
                        // Because runDt is never before startDt here, monthText always ends up as
                        // runDt's string.
                        if (runDt.CompareTo(StringUtil.ConvertToDateTime(startDt)) >= 0 && StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "SUSPRO1" }) && !_suspensionLetterDao.SearchLetterDtoIfExist(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr, "SUSPRO1", supDto.InvoiceNbrInd))
                        {
                            suppNumber = "SUSPRO1";
                            if (startDt > runDt)
                            {
                                monthText = startDt.ToString();
                            }
                            else
                            {
                                monthText = runDt.ToString();
                            }
                            ProcessedAccountCount++;
                            fullReportDtos.Add(new System.Tuple<SupplementDto, string, string, string, string, string, string>(supDto, isNationWideAccount ? "Y" : "N", "SUSPRO1", "W", letterVar2, accountDto.AcLockF, accountDto.EmailInd));
                        }

                        // Audit warnings quote sendDt, which is the approval or invoice date, and
                        // carry the account's AuditLockF instead of AcLockF as Item6.
                        if (runDt.CompareTo(StringUtil.ConvertToDateTime(startDt)) >= 0 && StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "AUDPRO1" }) && !_suspensionLetterDao.SearchLetterDtoIfExist(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr, "AUDPRO1", supDto.InvoiceNbrInd))
                        {
                            suppNumber = "AUDPRO1";
                            monthText = sendDt.ToString();
                            ProcessedAccountCount++;
                            fullReportDtos.Add(new System.Tuple<SupplementDto, string, string, string, string, string, string>(supDto, isNationWideAccount ? "Y" : "N", "AUDPRO1", "W", letterVar2, accountDto.AuditLockF, accountDto.EmailInd));
                        }
                        // Plan numbers 1 to 4 map to INSTP1Q1 to INSTP1Q4. Any other number,
                        // including 0 when no plan was found, leaves the letter type empty.
                        if (installmentPlanNo.ToString() == "1")
                        {
                            installmentLetterType = "INSTP1Q1";

                        }
                        else if (installmentPlanNo.ToString() == "2")
                        {
                            installmentLetterType = "INSTP1Q2";

                        }
                        else if (installmentPlanNo.ToString() == "3")
                        {
                            installmentLetterType = "INSTP1Q3";

                        }
                        else if (installmentPlanNo.ToString() == "4")
                        {
                            installmentLetterType = "INSTP1Q4";

                        }

                        // This lookup runs for every flagged record whatever the process code, so
                        // each warning run makes the extra query even when it is not an
                        // installment run.
                        bool SearchLetterDtoIfExistForInstallmentplan = _suspensionLetterDao.SearchLetterDtoIfExistForInstallmentplan(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr, installmentLetterType, installmentPlanNo.ToString());
                        // Installment tuples carry the plan number as letterVar2.
                        // insertSuspensionLetterDetail stores it in LetterVariable2, where the
                        // INSTPRO2 lock run reads it back to find the plan.
                        if (runDt.CompareTo(StringUtil.ConvertToDateTime(startDt)) >= 0 && StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "INSTPRO1" }) && !SearchLetterDtoIfExistForInstallmentplan)
                        {

                            letterVar2 = installmentPlanNo.ToString();
                            suppNumber = installmentLetterType;
                            monthText = startDt > runDt ? startDt.ToString() : runDt.ToString();
                            ProcessedAccountCount++;
                            fullReportDtos.Add(new System.Tuple<SupplementDto, string, string, string, string, string, string>(supDto, isNationWideAccount ? "Y" : "N", suppNumber, "W", letterVar2, accountDto.AcLockF, accountDto.EmailInd));
                        }
                        // 2290 warnings quote the earliest purchase date and carry the
                        // registration id list built above.
                        if (runDt.CompareTo(StringUtil.ConvertToDateTime(startDt)) >= 0 && StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "2290PRO1" }) && !_suspensionLetterDao.SearchLetterDtoIfExist(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr, "2290PRO1", supDto.InvoiceNbrInd))
                        {
                            suppNumber = "2290PRO1";
                            monthText = startDt.ToString();
                            ProcessedAccountCount++;
                            fullReportDtos.Add(new System.Tuple<SupplementDto, string, string, string, string, string, string>(supDto, isNationWideAccount ? "Y" : "N", "2290PRO1", "W", letterVar2, accountDto.AcLockF, accountDto.EmailInd));
                        }
                        // Only update mode stages writes. In report mode the tuples feed the
                        // report and the text listing, but nothing is inserted or locked. A blank
                        // suppNumber means none of the code checks above matched.
                        if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                        {
                            if (StringUtil.isNotBlank(suppNumber))
                            {
                                updateTuple.Add(new System.Tuple<SupplementDto, FleetDto, string, string, AccountDto, string>(supDto, fleetDto, suppNumber, monthText, accountDto, letterVar2));
                            }
                        }
                    }
                }

                // Lock run: each earlier warning letter leads back to its supplement and fleet,
                // and then the lock due date is tested.
                foreach (var item in suspensionLetterData)
                {
                    letterVar2 = string.Empty;
                    suppNumber = string.Empty;
                    installmentLetterType = string.Empty;
                    isNationWideAccount = false;
                    monthText = string.Empty;
                    // The letter's supplement and fleet rows must exist, because both are
                    // dereferenced right after the log lines.
                    SupplementDto supDto = _supplementDao.getSupplement(item.AccountNbr, item.FlNbr, item.FlExpCcyy, item.FlExpMm, item.SupNbr);
                    logger.info("supDto is null? : " + (supDto == null).ToString());

                    FleetDto fleetDto = _fleetDao.fetchFleetDto(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm);
                    logger.info("fleetDto is null? : " + (fleetDto == null).ToString());
                    // The lock period starts at the invoice date, or at the correction's approval
                    // date for audit locks.
                    DateTime lockingStartDt = supDto.InvoiceD;

                    if (isSendUndueUnliquidatedAuditLockedNotice)
                    {
                        CorrectionDto corr = _correctionDao.get(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.UId);
                        logger.info("corr is null? : " + (corr == null).ToString());
                        lockingStartDt = corr != null ? corr.AuditAdminApprovalDt : lockingStartDt;
                    }
                    // Example: with SUSPROC2 = 45 and invoice day D, a SUSPRO2 lock qualifies from
                    // D + 46, and lockingStartDt becomes D + 45.
                    if (isSendUndueUnliquidatedFinalLockedNotice && lockingStartDt.AddDays(UtilSettings.SUSPROC2).Date < runDt.Date)
                    {
                        isNationWideAccount = true;
                        lockingStartDt = lockingStartDt.AddDays(UtilSettings.SUSPROC2).Date;
                    }
                    else if (isSendUndueUnliquidatedAuditLockedNotice && lockingStartDt.AddDays(UtilSettings.AUDPROC2).Date < runDt.Date)
                    {
                        isNationWideAccount = true;
                        lockingStartDt = lockingStartDt.AddDays(UtilSettings.AUDPROC2).Date;
                    }
                    else if (isSendUndueUnliquidated2290LockedNotice)
                    {
                        // 2290 locks are flagged without a day test. lockingStartDt stays the
                        // invoice date, and letterVar2 again lists the registration ids.
                        isNationWideAccount = true;
                        List<RegistrantDto> regList = _registrantDao.getRegDtoFor2290Suspension(supDto.AccountNbr, supDto.FltNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.SuppNbr, selectedSupType, runDt);
                        logger.info("regList is null? : " + (regList == null).ToString());
                        letterVar2 = StringUtil.getCommaSeparatedStringFromArray(regList.Select(a => a.RegID).ToArray());
                    }
                    else if (isSendInstallmentLockedNotice)
                    {
                        // The plan number comes from the warning letter's LetterVariable2. The
                        // plan must exist and must not be "P" for the lock to go ahead, and the
                        // lock date is its PayDueDate plus selectedSupType days.
                        McsPaymentPlanDto paymentPlan = _mcsPaymentPlanDao.getMcsPaymentPlanDto(supDto.AccountNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.FltNbr, StringUtil.ConvertToShort(item.LetterVariable2), supDto.SuppNbr);
                        if (paymentPlan != null && !StringUtil.equalsIgnoreCase(paymentPlan.PayPlanStatus, "P"))
                        {
                            installmentPlanNo = paymentPlan.PlanNo;
                            lockingStartDt = paymentPlan.PayDueDate.AddDays(selectedSupType);
                            isNationWideAccount = true;
                        }
                        else
                        {
                            isNationWideAccount = false;
                        }
                    }
                    if (isNationWideAccount)
                    {
                        AccountDto accountDto = null;
                        if (accountDtos.Any(x => x.AccountNbr == supDto.AccountNbr))
                            accountDto = accountDtos.Where(x => x.AccountNbr == supDto.AccountNbr).Select(x => x).LastOrDefault();
                        else
                        {
                            accountDto = _accountDao.fetchAccount(Convert.ToInt64(supDto.AccountNbr));
                            logger.info("accDto is null? : " + (accountDto == null).ToString());
                            accountDtos.Add(accountDto);
                        }

                        // Any processMode other than report or update adds no tuples at all.
                        if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT) || StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                        {
                            // SUSPRO2 locks only follow SUSPRO1 letters. An account whose NoLockF
                            // is "Y" is reported in Info and left out.
                            if (runDt.CompareTo(StringUtil.ConvertToDateTime(lockingStartDt)) >= 0 && StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "SUSPRO2" }) && StringUtil.equalsIgnoreCase(item.LetterType, "SUSPRO1"))
                            {
                                if (!StringUtil.equalsIgnoreCase(accountDto.NoLockF, "Y"))
                                {
                                    suppNumber = "SUSPRO2";
                                    monthText = string.Empty;
                                    ProcessedAccountCount++;
                                    fullReportDtos.Add(new System.Tuple<SupplementDto, string, string, string, string, string, string>(supDto, isNationWideAccount ? "Y" : "N", "SUSPRO2", "L", string.Empty, accountDto.AcLockF, accountDto.EmailInd));
                                }
                                else
                                {
                                    response.Info.AppendLine(string.Format("Cannot be Locked flag set to 'Y' for account {0}.", accountDto.AccountNbr.ToString()));
                                }
                            }

                            if (runDt.CompareTo(StringUtil.ConvertToDateTime(lockingStartDt)) >= 0 && StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "AUDPRO2" }) && StringUtil.equalsIgnoreCase(item.LetterType, "AUDPRO1"))
                            {
                                if (!StringUtil.equalsIgnoreCase(accountDto.NoLockF, "Y"))
                                {
                                    suppNumber = "AUDPRO2";

                                    monthText = string.Empty;
                                    ProcessedAccountCount++;
                                    fullReportDtos.Add(new System.Tuple<SupplementDto, string, string, string, string, string, string>(supDto, isNationWideAccount ? "Y" : "N", "AUDPRO2", "L", string.Empty, accountDto.AuditLockF, accountDto.EmailInd));
                                }
                                else
                                {
                                    response.Info.AppendLine(string.Format("Cannot be Locked flag set to 'Y' for account {0}.", accountDto.AccountNbr.ToString()));
                                }
                            }
                            // Plan numbers 1 to 4 map to INSTP2Q1 to INSTP2Q4; any other number
                            // leaves the letter type empty.
                            if (installmentPlanNo.ToString() == "1")
                            {
                                installmentLetterType = "INSTP2Q1";

                            }
                            else if (installmentPlanNo.ToString() == "2")
                            {
                                installmentLetterType = "INSTP2Q2";
                            }
                            else if (installmentPlanNo.ToString() == "3")
                            {
                                installmentLetterType = "INSTP2Q3";

                            }
                            else if (installmentPlanNo.ToString() == "4")
                            {
                                installmentLetterType = "INSTP2Q4";

                            }
                            // Installment locks need runDt on or after the lock date, and
                            // isAccountLockreturn must find runDt past the grace period counted
                            // from the day before the lock date. This branch checks neither the
                            // warning letter type nor NoLockF. Example: for lock date L the due
                            // date passed is L - 1; if daysToSkip returns 3 from there, the lock
                            // applies only when runDt is after L + 2.
                            if (runDt.CompareTo(StringUtil.ConvertToDateTime(lockingStartDt)) >= 0 && isAccountLockreturn(runDt, lockingStartDt.AddDays(-1)) && StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "INSTPRO2" }))
                            {

                                letterVar2 = item.LetterVariable2;
                                suppNumber = installmentLetterType;
                                monthText = lockingStartDt.ToString();
                                ProcessedAccountCount++;
                                fullReportDtos.Add(new System.Tuple<SupplementDto, string, string, string, string, string, string>(supDto, isNationWideAccount ? "Y" : "N", suppNumber, "L", letterVar2, accountDto.AcLockF, accountDto.EmailInd));
                            }

                            // 2290 locks follow only 2290PRO1 letters, respect NoLockF, and carry
                            // AuditLockF as Item6.
                            if (runDt.CompareTo(StringUtil.ConvertToDateTime(lockingStartDt)) >= 0 && StringUtil.equalsIgnoreCaseOr(batchProcessType, new string[] { "2290PRO2" }) && StringUtil.equalsIgnoreCase(item.LetterType, "2290PRO1"))
                            {
                                if (!StringUtil.equalsIgnoreCase(accountDto.NoLockF, "Y"))
                                {
                                    suppNumber = "2290PRO2";
                                    ProcessedAccountCount++;
                                    fullReportDtos.Add(new System.Tuple<SupplementDto, string, string, string, string, string, string>(supDto, isNationWideAccount ? "Y" : "N", suppNumber, "L", letterVar2, accountDto.AuditLockF, accountDto.EmailInd));
                                }
                                else
                                {
                                    response.Info.AppendLine(string.Format("Cannot be Locked flag set to 'Y' for account {0}.", accountDto.AccountNbr.ToString()));
                                }
                            }
                        }
                        if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                        {
                            if (StringUtil.isNotBlank(suppNumber))
                            {
                                updateTuple.Add(new System.Tuple<SupplementDto, FleetDto, string, string, AccountDto, string>(supDto, fleetDto, suppNumber, monthText, accountDto, letterVar2));
                            }

                        }

                    }
                }
                // All staged letters and account changes are written in one transaction. If one
                // supplement fails, every write of the run rolls back and the exception is
                // rethrown, so a failed update run generates no correspondence.
                if (updateTuple.Count > 0)
                {
                    try
                    {
                        using (var txScope = new TransactionScope(TransactionScopeOption.Required, txOptions))
                        {
                            foreach (var indData in updateTuple)
                            {
                                // letterVar2 is passed in as regIds and the monthText string as
                                // letterVariable4.
                                insertSuspensionLetterDetail(indData.Item3, context, indData.Item1, indData.Item2, indData.Item6, runDt, indData.Item4, indData.Item5);
                            }
                            txScope.Complete();
                        }
                    }
                    catch (Exception insertEx)
                    {
                        response.SuccessFlag = false;
                        response.Info.AppendLine("Data while error:" + tempData);
                        response.Info.Append("Exception in insert SuspensionLetterDetail in SuspensionCommandService.generateTearSuspension()." +
                                           insertEx.Message);
                        response.InsertException(insertEx);
                        throw new Exception("Exception in insert SuspensionLetterDetail in SuspensionCommandService.generateTearSuspension()." +
                                            insertEx.Message);
                    }
                }

                // Returns the tuples with Item6 and Item7 replaced by the client's e-mail address
                // and display name, and adds the warnings and locks to the two counters.
                List<System.Tuple<SupplementDto, string, string, string, string, string, string>> commonReportDtosAfterUpdation = generateSuspensionReport(fullReportDtos, context, runDt, eleDelType, ref finalWarrnedRecords, ref finalAccountSuspendedRecords, processMode);
                response.TotalRecords = ProcessedAccountCount;
                response.SuccessRecords = finalWarrnedRecords + finalAccountSuspendedRecords;
                // SuccessFlag is set only when every processed record was counted as warned or
                // locked. Example: 5 tuples with 3 warnings and 2 locks give 5 - 5 = 0. Restricted
                // INSTP1Qn and INSTP2Qn codes are not counted by generateSuspensionReport, which
                // leaves the difference above zero.
                if (ProcessedAccountCount - response.SuccessRecords == 0)
                {
                    response.SuccessFlag = true;
                }
                logger.info("commonReportDtosAfterUpdation is null? : " + (commonReportDtosAfterUpdation == null).ToString());
                logger.info("commonReportDtosAfterUpdation count : " + commonReportDtosAfterUpdation.Count.ToString());

                // Sorted by account number, so the summary report and the text listing read in
                // account order.
                commonReportDtosAfterUpdation = commonReportDtosAfterUpdation.OrderBy(a => a.Item1.AccountNbr).ToList();
                string reportTitle = string.Empty;
                // Several codes share a title: the 2290 and installment warnings reuse the SUSPRO1
                // header, and their locks reuse the SUSPRO2 one.
                switch (batchProcessType)
                {
                    case "SUSPRO1":
                        reportTitle = AppResources.hdtSuspro01 + " " + AppResources.hdrLockingsummaryRpt;
                        break;
                    case "SUSPRO2":
                        reportTitle = AppResources.hdrSuspro02;
                        break;
                    case "AUDPRO1":
                        reportTitle = AppResources.hdrAudpro01 + " " + AppResources.hdrLockingsummaryRpt;
                        break;
                    case "AUDPRO2":
                        reportTitle = AppResources.hdrAudpro02 + " " + AppResources.hdrLockingsummaryRpt;
                        break;
                    case "2290PRO1":
                        reportTitle = AppResources.hdtSuspro01 + " " + AppResources.hdrLockingsummaryRpt;
                        break;
                    case "2290PRO2":
                        reportTitle = AppResources.hdrSuspro02 + " " + AppResources.hdrLockingsummaryRpt;
                        break;
                    case "INSTPRO1":
                        reportTitle = AppResources.hdtSuspro01 + " " + AppResources.hdrLockingsummaryRpt;
                        break;
                    case "INSTPRO2":
                        reportTitle = AppResources.hdrSuspro02 + " " + AppResources.hdrLockingsummaryRpt;
                        break;

                    default:
                        break;
                }
                // The summary report and text listing are produced in report mode as well, from
                // the tuples returned above.
                string merged = generateReport.summaryreportForLockingBatchProcess(commonReportDtosAfterUpdation, context, reportTitle);
                generateTextFileWithDetails(commonReportDtosAfterUpdation, response, batchProcessType, processMode);
            }
            catch (Exception ex)
            {
                response.SuccessFlag = false;
                response.Info.AppendLine("Data while error:" + tempData);
                response.Info.Append("Exception in fetching SuspensionCommandService.generateTearSuspension() from database." +
                                   ex.Message);
                response.InsertException(ex);
                throw new Exception("Exception in fetching SuspensionCommandService.generateTearSuspension() from database." +
                                    ex.Message);
            }
            finally
            {
                response.Info.Append("Ending SuspensionCommandService.generateTearSuspension()");
                logger.info("Exiting from SuspsensionServiceImp.generateTearSuspension()");
            }
            return response;
        }

        /// <summary>
        /// Returns the code unchanged, so callers that use it as a lookup key search with the raw
        /// process code.
        /// </summary>
        public string getSuspensionLetterDesc(string lettetTypeCD)
        {
            return lettetTypeCD;
        }

        /// <summary>
        /// This method wiil take two dates and will check if these both dates are not equal and there is no holiday between 
        /// these two given dates.
        /// </summary>
        /// <param name="PaymentReciptDate">Payment receipt date</param>
        /// <param name="InstallmentDuedate">Installment due date</param>
        /// <returns>true or false</returns>
        public bool isAccountLockreturn(DateTime PaymentReciptDate, DateTime InstallmentDuedate)
        {
            bool flag = false;

            bool PRHoliday = _iHolidayQueryService.isHoliday(PaymentReciptDate, "F");

            if (PaymentReciptDate.CompareTo(InstallmentDuedate) >= 0)
            {
                int daysToAdd = daysToSkip(InstallmentDuedate, true);
                if (PaymentReciptDate.CompareTo(InstallmentDuedate.AddDays(daysToAdd)) > 0)
                {
                    flag = true;
                }
            }
            return flag;
        }

        /// <summary>
        /// This method will return no. of days to be added to a given date.
        /// </summary>
        /// <param name="InstallmentDuedate">Installment due date</param>
        /// <param name="Holiday">check for date holiday or weekend</param>
        /// <returns>Days to skip</returns>
        public int daysToSkip(DateTime InstallmentDuedate, bool Holiday)
        {
            DateTime nextDate = DateTime.MinValue;
            int totDays = 1;
            int t = 0;
            if (StringUtil.contains(Constants.WeekDaysForInstallmentPenalty, "Y") && StringUtil.contains(Constants.WeekDaysForInstallmentPenalty, "N"))
            {
                nextDate = InstallmentDuedate.AddDays(totDays);
                int currentDay = (int)nextDate.DayOfWeek;
                // IndexOf searches from the current weekday's position to the end of the week. A
                // result of -1 means no "Y" is left this week, so the search wraps to the first
                // "Y" of the next week.
                int nextYDay = Constants.WeekDaysForInstallmentPenalty.IndexOf('Y', currentDay);
                if (nextYDay == -1)
                {
                    // Example with the pattern "NYYYYYN" and a Friday due date: nextDate is
                    // Saturday (6) and there is no "Y" at or after 6. The first "Y" is at 1, so
                    // nextYDay = 1 + (7 - 6) = 2 and totDays = 1 + 2 = 3, which lands on Monday.
                    nextYDay = Constants.WeekDaysForInstallmentPenalty.IndexOf('Y');
                    nextYDay = nextYDay + (7 - currentDay);
                    totDays = totDays + nextYDay;
                }
                else
                {
                    // Example with the same pattern and a Tuesday due date: nextDate is Wednesday
                    // (3), which is itself "Y", so totDays stays 1.
                    totDays = totDays + (nextYDay - currentDay);
                }
                nextDate = InstallmentDuedate.AddDays(totDays);
            }
            if (Holiday)
            {
                CdHolidayDto HolydayDto;
                // Each holiday found moves nextDate on by the weekday offset from that date, and
                // the loop repeats until the new date is not a holiday. Example: with a Friday due
                // date and Monday a holiday, the call from Monday returns 1, so nextDate becomes
                // Tuesday and totDays becomes 4.
                do
                {
                    HolydayDto = _cdHolidayDao.getCdHolidayDto(nextDate, "F");
                    if (HolydayDto != null)
                    {
                        t = 0;
                        // Passing false makes the inner call compute only the weekday offset; only
                        // this loop keeps checking for holidays.
                        t = daysToSkip(nextDate, false);
                        if (totDays == 0)
                        {
                            nextDate.AddDays(t);
                        }
                        else
                        {
                            nextDate = nextDate.AddDays(t);
                            totDays = totDays + t;
                        }
                    }
                } while (HolydayDto != null);
            }
            // The result is the weekday offset plus the offsets from every holiday pass, which
            // are already added to totDays.
            return totDays;
        }

        /// <summary>
        /// This method is used for the generatePrismSuspension
        /// </summary>     
        public BatchResponse generatePrismSuspension(SessionContext context, DateTime rundate, ref BatchResponse batchResponse, string eleDelType)
        {
            AppErrors errors = new AppErrors();
            string tempData = "";
            List<string> pdfFiles = new List<string>();
            batchResponse.Info.AppendLine("");
            batchResponse.Info.AppendLine("Entering in SuspensionCommandService.generateprismSuspension()");
            string return_pdf_name = "";
            string mergedFile = "";

            TransLog translog = _transLog;

            try
            {
                var vehicleList = _mcsIrPrismSuspVehDao.getMcsIrPrismSuspVehDtosForPrismText("PND", rundate);
                foreach (var x in vehicleList)
                {
                    RegistrantDto registrantDto = _registrantDao.getAllRegDetails(x.AccountNo, x.FleetNbr, x.FltExpYear, x.FltExpMonth, x.SupNo, x.VehId);
                    // Vehicles without a registrant record get USDOT number 0, so they are printed
                    // together in one group per account.
                    x.UsdotNo = registrantDto != null ? registrantDto.UsdotNo : 0;
                }
                // Example: pending vehicles of account 7 with USDOT numbers 11, 11 and 22 produce
                // two PDFs, one for the two vehicles under 11 and one for the vehicle under 22.
                var accc = vehicleList.GroupBy(a => a.AccountNo);
                foreach (var accgrp in accc)
                {
                    int accountNo = accgrp.Key;

                    var data = accgrp.GroupBy(a => a.UsdotNo);
                    foreach (var grp in data)
                    {
                        List<string> pdfNames = new List<string>();
                        int usdotnbr = grp.Key;

                        var toPrintVehData = grp.ToList();
                        if (toPrintVehData.Count > 0)
                        {
                            // A GenerateReport is resolved for every group, and
                            // generateprismoosfinal returns the PDF name that is merged below.
                            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
                            pdfNames.Add(generateReport.generateprismoosfinal(toPrintVehData, rundate, eleDelType, context));
                            // The name combines account, USDOT number and a timestamp down to
                            // ten-thousandths of a second, so groups printed within the same
                            // second still get different file names.
                            return_pdf_name = "PrismOOS_" + accountNo.ToString() + "_" + usdotnbr.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.ffff");
                            return_pdf_name = Constants.AppUtil.getReportFileName(return_pdf_name, CredentialFileSuffix.PDF, context.getUserId());
                            // Each merge takes only this group's single PDF and writes it under a
                            // "Merged/" folder named after today's date, not the run date.
                            mergedFile = Constants.AppUtil.mergePdfFiles(pdfNames, ReportFolderPath.IRP.PrismSuspensionFile + "Merged/" + DateTime.Now.ToString("MM-dd-yyyy") + "/", return_pdf_name, false);

                            foreach (var k in toPrintVehData)
                            {
                                // Rows are marked "POS" only after their PDF was merged. A failure
                                // while printing leaves this group at "PND" and ends the run
                                // through the catch block.
                                k.ProcStatus = "POS";
                                k.LastUpdTs = DateTime.Now;
                                k.LastUpdUserid = context.UserId;
                                k.WorkStationId = context.WorkstationId;
                                _mcsIrPrismSuspVehDao.updateMcsIrPrismSuspVehDto(k);
                                batchResponse.SuccessRecords++;
                            }
                        }
                    }
                }
                // Read after the first pass, so rows just marked "POS" are included along with
                // older ones.
                var vehiclePostList = _mcsIrPrismSuspVehDao.getMcsIrPrismSuspVehDtosForPrismText("POS", rundate);
                List<McsIrPrismSuspVehDto> finalList = new List<McsIrPrismSuspVehDto>();
                foreach (var x in vehiclePostList)
                {
                    RegistrantDto registrantDto = _registrantDao.getAllRegDetails(x.AccountNo, x.FleetNbr, x.FltExpYear, x.FltExpMonth, x.SupNo, x.VehId);
                    x.UsdotNo = registrantDto != null ? registrantDto.UsdotNo : 0;
                    x.RegstatDt = registrantDto != null ? registrantDto.RegStsDt : DateTime.MinValue;
                    // RegstatDt is filled for every row, but only rows whose registrant status
                    // code is exactly "ACT" go on.
                    if (registrantDto != null)
                    {
                        if (registrantDto.RegStsCd.Equals("ACT"))
                        {
                            finalList.Add(x);
                        }
                    }
                }

                // Grouping here does not change the outcome: every row in finalList is marked
                // "REN", and none is counted in SuccessRecords.
                var acc = finalList.GroupBy(a => a.AccountNo);
                foreach (var accgrp in acc)
                {
                    int accountNo = accgrp.Key;

                    var data = accgrp.GroupBy(a => a.UsdotNo); //with account limit with usdotno
                    foreach (var grp in data)
                    {
                        List<string> pdfNames = new List<string>();
                        int usdotnbr = grp.Key;

                        var toPrintVehData = grp.ToList();
                        if (toPrintVehData.Count > 0)
                        {
                            foreach (var k in toPrintVehData)
                            {
                                k.ProcStatus = "REN";
                                k.LastUpdTs = DateTime.Now;
                                k.LastUpdUserid = context.UserId;
                                k.WorkStationId = context.WorkstationId;
                                _mcsIrPrismSuspVehDao.updateMcsIrPrismSuspVehDto(k);
                            }
                        }
                    }
                }
                batchResponse.SuccessFlag = true;
                // TotalRecords counts only the pending rows of the first pass.
                batchResponse.TotalRecords = vehicleList.Count;
                batchResponse.Info.AppendLine("");
                batchResponse.Info.AppendLine("No of Records for Prism Suspension : " + vehicleList.Count);
            }
            catch (Exception ex)
            {
                batchResponse.SuccessFlag = false;
                batchResponse.Info.AppendLine("Data while error:" + tempData);
                batchResponse.Info.Append("Exception in fetching SuspensionCommandService.generateprismSuspension() from database." +
                                   ex.Message);
                batchResponse.InsertException(ex);
                throw new Exception("Exception in fetching SuspensionCommandService.generateprismSuspension() from database." +
                                    ex.Message);
            }
            finally
            {
                batchResponse.Info.Append("Ending SuspensionCommandService.generateprismSuspension()");
            }
            return batchResponse;
        }

        /// <summary>
        /// Builds and inserts one suspension letter row for a staged tuple and applies any lock it
        /// implies to the shared AccountDto. The amount due comes from the installment plan for
        /// INSTP codes and from the invoice otherwise. LetterVariable1 is "WRNG" or "LOCK", and
        /// LetterVariable4 is a due date derived from letterVariable4. The account is saved before
        /// the letter is inserted, and both run inside the caller's transaction.
        /// </summary>
        public void insertSuspensionLetterDetail(string letterType, SessionContext context, SupplementDto supDto, FleetDto fleetDto, string regIds, DateTime runDt, string letterVariable4, AccountDto accountDto)
        {
            SuspensionLetterDto suspensionLetterDto = new SuspensionLetterDto();

            EntInvoiceDto inv = _iEntInvoiceQueryService.fetchInvDtls(supDto.getInvoiceNbrInd());
            // For installment letters regIds carries the installment plan number; for other letter
            // types the result of this lookup is not used.
            McsPaymentPlanDto mcsPaymentPlanDto = _mcsPaymentPlanDao.getMcsPaymentPlanDto(supDto.AccountNbr, supDto.FltExpCcYy, supDto.FltExpMm, supDto.FltNbr, StringUtil.ConvertToShort(regIds), supDto.SuppNbr);

            suspensionLetterDto.AccountNbr = supDto.AccountNbr;
            suspensionLetterDto.FlNbr = supDto.FltNbr;
            suspensionLetterDto.FlExpMm = supDto.getFltExpMm();
            suspensionLetterDto.FlExpCcyy = supDto.getFltExpCcYy();
            suspensionLetterDto.InvoiceNbr = supDto.InvoiceNbrInd;
            if (StringUtil.equalsIgnoreCaseOr(letterType, new string[] { "INSTP1Q1", "INSTP1Q2", "INSTP1Q3", "INSTP1Q4", "INSTP2Q1", "INSTP2Q2", "INSTP2Q3", "INSTP2Q4" }))
            {
                // A missing plan or invoice gives a zero amount rather than an error.
                suspensionLetterDto.TotalAmtDue = mcsPaymentPlanDto == null ? decimal.Zero : mcsPaymentPlanDto.AmountDue;
            }
            else
            {
                suspensionLetterDto.TotalAmtDue = inv == null ? decimal.Zero : inv.InvoiceAmtDueUsd;
            }
            suspensionLetterDto.LastUpdTs = DateTime.Now;
            suspensionLetterDto.LastUpdUserid = context.getUserId();
            // LetterDt is the time of writing, not runDt.
            suspensionLetterDto.LetterDt = DateTime.Now;
            suspensionLetterDto.LetterType = letterType;
            suspensionLetterDto.OfficeId = context.getOfficeId();
            suspensionLetterDto.SupNbr = supDto.SuppNbr;
            suspensionLetterDto.WorkStationId = context.WorkstationId;
            bool isSBLetterGenerate = false;
            bool isPPLetterGenerate = false;
            bool isCVLetterGenerate = false;
            bool statusUpdated = false;
            EntClientDto client;
            switch (letterType)
            {
                case "SUSPRO1":
                    suspensionLetterDto.LetterVariable1 = "WRNG";
                    suspensionLetterDto.LetterVariable2 = string.Empty;
                    suspensionLetterDto.LetterVariable3 = string.Empty;
                    // Example: monthText is runDt for SUSPRO1, so with SUSPROC1 = 30 the letter
                    // states runDt + 30 days.
                    suspensionLetterDto.LetterVariable4 = StringUtil.DateToString(StringUtil.ConvertToDateTime(letterVariable4).AddDays(UtilSettings.SUSPROC1));
                    break;
                case "SUSPRO2":
                    suspensionLetterDto.LetterVariable1 = "LOCK";
                    suspensionLetterDto.LetterVariable2 = string.Empty;
                    suspensionLetterDto.LetterVariable3 = string.Empty;
                    suspensionLetterDto.LetterVariable4 = string.Empty;
                    isSBLetterGenerate = true;
                    break;
                case "AUDPRO1":
                    suspensionLetterDto.LetterVariable1 = "WRNG";
                    suspensionLetterDto.LetterVariable2 = string.Empty;
                    suspensionLetterDto.LetterVariable3 = string.Empty;
                    // The audit warning date is the approval or invoice date passed in as
                    // monthText plus AUDPROC2 days, which is the lock period rather than the
                    // warning period.
                    suspensionLetterDto.LetterVariable4 = StringUtil.DateToString(StringUtil.ConvertToDateTime(letterVariable4).AddDays(UtilSettings.AUDPROC2));
                    break;
                case "AUDPRO2":
                    suspensionLetterDto.LetterVariable1 = "LOCK";
                    suspensionLetterDto.LetterVariable2 = string.Empty;
                    suspensionLetterDto.LetterVariable3 = string.Empty;
                    suspensionLetterDto.LetterVariable4 = string.Empty;
                    // Outside base jurisdiction "ID", the business client decides the kind of lock
                    // letter: a positive USDOT number selects the PP path, otherwise the CV path.
                    // In "ID" neither path is chosen and the account is not changed.
                    if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                    {
                        EntClientDto bussClientAuditBatchLock = _iEntCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                        if (bussClientAuditBatchLock.usdotNo > 0)
                        {
                            isPPLetterGenerate = true;
                        }
                        else
                        {
                            isCVLetterGenerate = true;
                        }
                    }
                    break;
                case "2290PRO1":
                    suspensionLetterDto.LetterVariable1 = "WRNG";
                    suspensionLetterDto.LetterVariable2 = regIds;
                    suspensionLetterDto.LetterVariable3 = string.Empty;
                    // The 2290 warning date is the earliest purchase date plus _2290PRO2 days.
                    suspensionLetterDto.LetterVariable4 = StringUtil.DateToString(StringUtil.ConvertToDateTime(letterVariable4).AddDays(UtilSettings._2290PRO2));
                    break;
                case "2290PRO2":
                    suspensionLetterDto.LetterVariable1 = "LOCK";
                    suspensionLetterDto.LetterVariable2 = regIds;
                    suspensionLetterDto.LetterVariable3 = string.Empty;
                    suspensionLetterDto.LetterVariable4 = string.Empty;
                    isSBLetterGenerate = true;
                    break;
                // The plain INSTPRO1 and INSTPRO2 codes share the quarter branches;
                // generateTearSuspension itself passes only the quarter codes.
                case "INSTPRO1":
                case "INSTP1Q1":
                case "INSTP1Q2":
                case "INSTP1Q3":
                case "INSTP1Q4":
                    suspensionLetterDto.LetterVariable1 = "WRNG";
                    suspensionLetterDto.LetterVariable2 = regIds;
                    suspensionLetterDto.LetterVariable3 = string.Empty;
                    // The installment warning date is the monthText date unchanged, as the caller
                    // already chose it.
                    suspensionLetterDto.LetterVariable4 = StringUtil.DateToString(StringUtil.ConvertToDateTime(letterVariable4));
                    break;
                case "INSTPRO2":
                case "INSTP2Q1":
                case "INSTP2Q2":
                case "INSTP2Q3":
                case "INSTP2Q4":
                    // This lookup goes through _iCustomerQueryService, while the audit lock uses
                    // _iEntCustomerQueryService. Both choose PP for a positive USDOT number and SB
                    // otherwise.
                    client = _iCustomerQueryService.getEntClientDtoByCan(accountDto.Can);
                    if (client.usdotNo > 0)
                    {
                        suspensionLetterDto.LetterVariable1 = "LOCK";
                        suspensionLetterDto.LetterVariable2 = regIds;
                        suspensionLetterDto.LetterVariable3 = string.Empty;
                        suspensionLetterDto.LetterVariable4 = StringUtil.DateToString(StringUtil.ConvertToDateTime(letterVariable4));
                        isPPLetterGenerate = true;
                    }
                    else
                    {
                        suspensionLetterDto.LetterVariable1 = "LOCK";
                        suspensionLetterDto.LetterVariable2 = regIds;
                        suspensionLetterDto.LetterVariable3 = string.Empty;
                        suspensionLetterDto.LetterVariable4 = StringUtil.DateToString(StringUtil.ConvertToDateTime(letterVariable4));
                        isSBLetterGenerate = true;
                    }
                    break;
                default:
                    break;
            }

            //update account status.
            //without usdot number
            if ((isSBLetterGenerate || isCVLetterGenerate) && StringUtil.equalsIgnoreCaseOr(accountDto.AcLockF, new string[] { "N", string.Empty }))
            {
                // SB and CV letters set AcLockF to "Y" only when it is "N" or empty. A second
                // supplement of the same account sees "Y" on the shared AccountDto and changes
                // nothing.
                accountDto.AcLockF = "Y";
                statusUpdated = true;
            }
            //with usdot number
            if (isPPLetterGenerate && StringUtil.equalsIgnoreCaseOr(accountDto.AcLockF, new string[] { "N", string.Empty }))
            {
                // PP letters change the account status instead of the lock flag, under the same
                // "N"-or-empty test.
                accountDto.AcStatusInd = EntClientStatusCodes.SUSPENDEDPAYMENT;
                statusUpdated = true;
            }
            // Runs after the AcLockF block. A CV letter that just set AcLockF to "Y" makes the
            // second half false, so AuditLockF is then set only when it is itself "N" or empty.
            if (isCVLetterGenerate && (StringUtil.equalsIgnoreCaseOr(accountDto.AuditLockF.Trim(), new string[] { "N", string.Empty }) || StringUtil.equalsIgnoreCaseOr(accountDto.AcLockF, new string[] { "N", string.Empty })))
            {
                accountDto.AuditLockF = "Y";
                statusUpdated = true;
            }
            // The account is saved only when one of the flags changed, and it is stamped with the
            // batch caller's office id.
            if (statusUpdated)
            {
                accountDto.OfficeId = context.OfficeId;
                _iAccountCommandService.updateAccount(accountDto, context.getipAddress(), context, null, null, null, null);
            }
            // The letter row is inserted after any account update, through the supplement DAO,
            // within the transaction opened by generateTearSuspension.
            _supplementDao.InsertIntoSuspensionLetter(suspensionLetterDto);
            // With mobile integration on, each letter also queues an alert for the account.
            if (Constants.UtilSettings.MobileIntegration)
            {
                fillAlertDtoForSuspensionLetter(suspensionLetterDto, fleetDto, context);
            }
        }
        /// <summary>
        /// Queues a pending warning alert for the account on the mobile channel, with its text
        /// filled in for every configured language. The fleet expiry date is built from the fleet's
        /// year, month and day, so an invalid combination throws.
        /// </summary>
        public void fillAlertDtoForSuspensionLetter(SuspensionLetterDto suspLetterDto, FleetDto fleetDto, SessionContext irpSessionContext)
        {
            logger.info("Entering into fillAlertDtoForSuspensionLetter()");
            DateTime fleetExpDate = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, fleetDto.FltExpDay);
            AlertDto alertDto = new AlertDto();
            alertDto.AlertType = "SUSPENSION";
            alertDto.AlertLevel = "WAR";
            alertDto.EmailStatus = "PEND";
            alertDto.TextStatus = "PEND";
            alertDto.MobileStatus = "PEND";
            // Supplement and fleet numbers are padded to three digits; for example, supplement 7
            // and fleet 12 become "007" and "012".
            alertDto.Content = string.Format(UtilSettings.ErrorMessages(ErrorMessages.IRPALT009, false, true), suspLetterDto.SupNbr.ToString("000"), suspLetterDto.FlNbr.ToString("000"));
            alertDto.ContentMultiLang = UtilSettings.GetMultiLanguageErrorMessages(ErrorMessages.IRPALT009, false, true).Select(x => new MAlertMessageDto { LANGUAGE_PREFERENCE = x.LANGUAGE_PREFERENCE, MESSAGE = string.Format(x.MESSAGE, suspLetterDto.SupNbr.ToString("000"), suspLetterDto.FlNbr.ToString("000")) }).ToList();
            alertDto.CommunicationType = "MBL";
            alertDto.AccountNbr = suspLetterDto.AccountNbr;
            alertDto.AppType = "IRP";
            // The program transaction area is derived from the app type, alert type, account,
            // fleet number, fleet expiry date and supplement.
            alertDto.ProgrameTxnArea = Constants.AppUtil.GetProgramTxnArea(alertDto.AppType, alertDto.AlertType, alertDto.AccountNbr, fleetDto.FleetNbr, fleetExpDate, suspLetterDto.SupNbr, -1, -1, string.Empty);
            alertDto.ModuleId = "SUP";
            alertDto.EmailFailureMessage = string.Empty;
            alertDto.TextFailureMessage = string.Empty;
            alertDto.MobileFailureMessage = string.Empty;
            alertDto.CreateTs = DateTime.Now;
            alertDto.CreateUserid = irpSessionContext.getUserId();
            alertDto.LastUpdTs = DateTime.Now;
            alertDto.LastUpdUserid = irpSessionContext.getUserId();
            alertDto.WorkstationId = irpSessionContext.WorkstationId;
            alertDto.OfficeId = irpSessionContext.getOfficeId();
            _iAlertCommandService.insertAlertDto(alertDto);
            logger.info("Exiting from fillAlertDtoForSuspensionLetter()");
        }

        /// <summary>
        /// Writes the plain-text summary for one process code into batchResponse.Info. Warning
        /// codes list the tuples marked "W" and lock codes list those marked "L". Each block has a
        /// header, a notice line that depends on the mode, a table from generateTableInTextFile and
        /// a count. Only the block whose code matches letterType is written; an unknown code writes
        /// nothing.
        /// </summary>
        public void generateTextFileWithDetails(List<System.Tuple<SupplementDto, string, string, string, string, string, string>> commonReportDtos, BatchResponse batchResponse, string letterType, string processMode)
        {
            logger.info("Entering into SuspensionCommandService.generateTextFileWithDetails()");
            try
            {
                // SuppNbr >= 0 keeps every supplement with a non-negative number; the "W"/"L"
                // value is the Item4 set in generateTearSuspension.
                var regularSupplements = commonReportDtos.Where(x => x.Item1.SuppNbr >= 0 && x.Item4 == "W").ToList();
                var malformedSuppelements = commonReportDtos.Where(x => x.Item1.SuppNbr >= 0 && x.Item4 == "L").ToList();
                StringBuilder builder = new StringBuilder();
                int len = 74;
                // The separator is 74 dashes, the same width used to center the header.
                string separator = builder.Append('-', len).ToString();
                StringBuilder builder1 = new StringBuilder();
                int len1 = 88;
                string separator1 = builder1.Append('-', len1).ToString();
                if (StringUtil.equalsIgnoreCaseOr(letterType, new string[] { "SUSPRO1" }))
                {
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(separator);
                    batchResponse.Info.AppendLine(StringUtil.center(AppResources.hdrFleetDetails, 74));
                    batchResponse.Info.AppendLine(separator);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblLockingWarningNoticeShouldSend);
                    else
                        batchResponse.Info.AppendLine(AppResources.lblLockingWarningNoticeSent);
                    generateTableInTextFile(batchResponse, regularSupplements, "SUSPRO1");
                    batchResponse.Info.AppendLine(string.Empty);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountsShouldWarned + " " + regularSupplements.Count.ToString());
                    else
                        batchResponse.Info.AppendLine(AppResources.lblTotalWarnedAccounts + " " + regularSupplements.Count.ToString());
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(string.Empty);
                }
                if (StringUtil.equalsIgnoreCaseOr(letterType, new string[] { "SUSPRO2" }))
                {
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(separator);
                    batchResponse.Info.AppendLine(StringUtil.center(AppResources.hdrFleetDetails, 74));
                    batchResponse.Info.AppendLine(separator);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblAccountLockedNoticeShouldSend);//Account locked notice should be sent for the following/completed
                    else
                        batchResponse.Info.AppendLine(AppResources.lblAccountLockedNoticeSend);
                    generateTableInTextFile(batchResponse, malformedSuppelements, "SUSPRO2");
                    batchResponse.Info.AppendLine(string.Empty);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountShouldLocked + " " + malformedSuppelements.Count.ToString());
                    else
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountLocked + " " + malformedSuppelements.Count.ToString());
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(string.Empty);
                }
                if (StringUtil.equalsIgnoreCaseOr(letterType, new string[] { "AUDPRO1", }))
                {
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(separator);
                    batchResponse.Info.AppendLine(StringUtil.center(AppResources.hdrFleetDetails, 74));
                    batchResponse.Info.AppendLine(separator);
                    // The audit blocks word their lines as in report mode whenever the base
                    // jurisdiction is "ID". This matches generateSuspensionReport, which sends no
                    // audit correspondence there.
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT) || StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                    {
                        batchResponse.Info.AppendLine(AppResources.lblLockingWarningNoticeShouldSend);
                    }
                    else
                    {
                        batchResponse.Info.AppendLine(AppResources.lblLockingWarningNoticeSent);
                    }
                    generateTableInTextFile(batchResponse, regularSupplements, "AUDPRO1");
                    batchResponse.Info.AppendLine(string.Empty);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT) || StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountsShouldWarned + " " + regularSupplements.Count.ToString());
                    else
                        batchResponse.Info.AppendLine(AppResources.lblTotalWarnedAccounts + " " + regularSupplements.Count.ToString());
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(string.Empty);
                }
                if (StringUtil.equalsIgnoreCaseOr(letterType, new string[] { "AUDPRO2", }))
                {
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(separator);
                    batchResponse.Info.AppendLine(StringUtil.center(AppResources.hdrFleetDetails, 74));
                    batchResponse.Info.AppendLine(separator);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT) || StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                    {
                        // The AUDPRO2 block writes the total-locked label, with a trailing space,
                        // as its notice line.
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountShouldLocked + " ");
                    }
                    else
                    {
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountLocked + " ");
                    }
                    generateTableInTextFile(batchResponse, malformedSuppelements, "AUDPRO2");
                    batchResponse.Info.AppendLine(string.Empty);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT) || StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountShouldLocked + " " + malformedSuppelements.Count.ToString());
                    else
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountLocked + " " + malformedSuppelements.Count.ToString());
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(string.Empty);
                }
                if (StringUtil.equalsIgnoreCaseOr(letterType, new string[] { "2290PRO1" }))
                {
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(separator);
                    batchResponse.Info.AppendLine(StringUtil.center(AppResources.hdrFleetDetails, 74));
                    batchResponse.Info.AppendLine(separator);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblLockingWarningNoticeShouldSend);
                    else
                        batchResponse.Info.AppendLine(AppResources.lblLockingWarningNoticeSent);
                    generateTableInTextFile(batchResponse, regularSupplements, "2290PRO1");
                    batchResponse.Info.AppendLine(string.Empty);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountsShouldWarned + " " + regularSupplements.Count.ToString());
                    else
                        batchResponse.Info.AppendLine(AppResources.lblTotalWarnedAccounts + " " + regularSupplements.Count.ToString());
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(string.Empty);
                }
                if (StringUtil.equalsIgnoreCaseOr(letterType, new string[] { "2290PRO2" }))
                {
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(separator);
                    batchResponse.Info.AppendLine(StringUtil.center(AppResources.hdrFleetDetails, 74));
                    batchResponse.Info.AppendLine(separator);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblAccountLockedNoticeShouldSend);
                    else
                        batchResponse.Info.AppendLine(AppResources.lblAccountLockedNoticeSend);
                    generateTableInTextFile(batchResponse, malformedSuppelements, "2290PRO2");
                    batchResponse.Info.AppendLine(string.Empty);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountShouldLocked + " " + malformedSuppelements.Count.ToString());
                    else
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountLocked + " " + malformedSuppelements.Count.ToString());
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(string.Empty);
                }
                // The installment blocks also accept the quarter codes, so any of INSTP1Q1 to
                // INSTP1Q4 writes the same block as INSTPRO1.
                if (StringUtil.equalsIgnoreCaseOr(letterType, new string[] { "INSTPRO1", "INSTP1Q1", "INSTP1Q2", "INSTP1Q3", "INSTP1Q4" }))
                {
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(separator);
                    batchResponse.Info.AppendLine(StringUtil.center(AppResources.hdrFleetDetails, 74));
                    batchResponse.Info.AppendLine(separator);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblLockingWarningNoticeShouldSend);
                    else
                        batchResponse.Info.AppendLine(AppResources.lblLockingWarningNoticeSent);
                    generateTableInTextFile(batchResponse, regularSupplements, "INSTPRO1");
                    batchResponse.Info.AppendLine(string.Empty);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountsShouldWarned + " " + regularSupplements.Count.ToString());
                    else
                        batchResponse.Info.AppendLine(AppResources.lblTotalWarnedAccounts + " " + regularSupplements.Count.ToString());
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(string.Empty);
                }
                if (StringUtil.equalsIgnoreCaseOr(letterType, new string[] { "INSTPRO2", "INSTP2Q1", "INSTP2Q2", "INSTP2Q3", "INSTP2Q4" }))
                {
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(separator);
                    batchResponse.Info.AppendLine(StringUtil.center(AppResources.hdrFleetDetails, 74));
                    batchResponse.Info.AppendLine(separator);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblAccountLockedNoticeShouldSend);//Account locked notice should be sent for the following/completed
                    else
                        batchResponse.Info.AppendLine(AppResources.lblAccountLockedNoticeSend);
                    generateTableInTextFile(batchResponse, malformedSuppelements, "INSTPRO2");
                    batchResponse.Info.AppendLine(string.Empty);
                    if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.REPORT))
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountShouldLocked + " " + malformedSuppelements.Count.ToString());
                    else
                        batchResponse.Info.AppendLine(AppResources.lblTotalAccountLocked + " " + malformedSuppelements.Count.ToString());
                    batchResponse.Info.AppendLine(string.Empty);
                    batchResponse.Info.AppendLine(string.Empty);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged as fatal and passed on, so an error in the listing fails the
                // calling batch run.
                logger.fatal("exception occurred into SuspensionCommandService.generateTextFileWithDetails()" + ex.Message, ex);
                throw ex;
            }
            finally
            { }
            logger.info("Exiting from SuspensionCommandService.generateTextFileWithDetails()");
        }

        /// <summary>
        /// Appends a header, an underline and one fixed-width row per tuple. The account is
        /// right-aligned in 10 characters, fleet and supplement are padded to three digits, and the
        /// month to two. Example: account 12345, fleet 3, month 4 and supplement 5 give "
        /// 12345", "003", "04" and "005" inside their padded columns.
        /// </summary>
        public void generateTableInTextFile(BatchResponse batchResponse, List<System.Tuple<SupplementDto, string, string, string, string, string, string>> fullDetailDtos, string batchMode)
        {
            logger.info("Entering into SuspensionCommandService.generateTableInTextFile()");
            batchResponse.Info.AppendLine();
            // Header columns are 14, 12, 14, 15 and 17 characters wide, 72 in all. Data rows use
            // 14, 11, 14, 15 and 13, so the columns line up only roughly.
            batchResponse.Info.AppendLine(StringUtil.center("ACCOUNT NO.", 14)
                                         + StringUtil.center("FLEET NO.", 12)
                                         + StringUtil.center("FL EXP YEAR", 14)
                                         + StringUtil.center("FL EXP MONTH", 15)
                                         + StringUtil.center("SUPPLEMENT NO.", 17));

            batchResponse.Info.AppendLine(StringUtil.center("___________", 14)
                + StringUtil.center("_________", 12)
                + StringUtil.center("___________", 14)
                + StringUtil.center("____________", 15)
                + StringUtil.center("______________", 17));
            foreach (var supplementsForFleet in fullDetailDtos)
            {
                string relationalStr = string.Empty;
                relationalStr = StringUtil.leftPad(supplementsForFleet.Item1.AccountNbr.ToString(), 10)
                                + StringUtil.leftPad(string.Empty, 4)
                                + StringUtil.leftPad(supplementsForFleet.Item1.FltNbr.ToString("000"), 7)
                                + StringUtil.leftPad(string.Empty, 4)
                                  + StringUtil.leftPad(supplementsForFleet.Item1.FltExpCcYy.ToString(), 8)
                                  + StringUtil.leftPad(string.Empty, 6)
                                   + StringUtil.leftPad(supplementsForFleet.Item1.FltExpMm.ToString("00"), 7)
                                   + StringUtil.leftPad(string.Empty, 8)
                                   + StringUtil.leftPad(supplementsForFleet.Item1.SuppNbr.ToString("000"), 9)
                                   + StringUtil.leftPad(string.Empty, 4);
                batchResponse.Info.AppendLine(relationalStr);
            }
            logger.info("Exiting from SuspensionCommandService.generateTableInTextFile()");
        }

        /// <summary>
        /// Produces correspondence for each report tuple and counts it, looking up the client by
        /// account number. Codes listed in RestrictSuspensionLetterTypes get no correspondence or
        /// e-mail, and only the base codes among them are counted. Other codes, in update mode, get
        /// a PDF and, when every e-mail condition holds, an e-mail; in report mode they are only
        /// counted. Each tuple is returned with Item6 replaced by the client's e-mail address and
        /// Item7 by the display name.
        /// </summary>
        public List<System.Tuple<SupplementDto, string, string, string, string, string, string>> generateSuspensionReport(List<System.Tuple<SupplementDto, string, string, string, string, string, string>> commonReportDtos, SessionContext context, DateTime runDt, string eleDelType, ref int othrWarrnedRecords, ref int otherAccountSuspendedRecords, string processMode)
        {
            logger.info("Entering into SuspensionCommandService.generateSuspensionReport()");
            GenerateReport generateReport = _iUnityContainer.Resolve<GenerateReport>();
            CdLocationDto cdlocationdto = _cdLocationDao.getCdLocationDto(Constants.UtilSettings.PrintLocation);
            logger.info("cdLocationDto " + (cdlocationdto == null).ToString());
            // Setting ElectronicDeliveryType on the shared GenerateReport instance applies it to
            // every document generated in the loop.
            generateReport.ElectronicDeliveryType = eleDelType;
            List<System.Tuple<SupplementDto, string, string, string, string, string, string>> commonReportDtosAfterUpdation = new List<System.Tuple<SupplementDto, string, string, string, string, string, string>>();
            string return_pdf_name = string.Empty;
            bool sendEmail = false;
            logger.info("commonReportDtos loop" + commonReportDtos.Count.ToString());
            int loopcount = 0;
            foreach (var fullReportDto in commonReportDtos)
            {
                logger.info("commonReportDtos loop count" + loopcount++);
                return_pdf_name = string.Empty;
                sendEmail = false;
                System.Tuple<SupplementDto, string, string, string, string, string, string> fullReportDtoAfterUpdation = null;
                // The call must return a client with a bussClient, because both are dereferenced
                // for every tuple.
                EntClientDto client = _iEntCustomerQueryService.getEntClientDtoByCan(fullReportDto.Item1.AccountNbr);
                // A blank business name is replaced by the name parts joined without spaces; for
                // example, the parts "A", "", "B" and "" give "AB".
                string bussname = (client.bussClient.BussName.Trim() == string.Empty ?
                                    client.bussClient.FirstName + client.bussClient.MiddleName + client.bussClient.LastName + client.bussClient.NameSuffix :
                                    client.bussClient.BussName);
                var bussnametext = AppResources.hdrLockingBatchProcess;
                // The setting is split on commas without trimming and matched case-sensitively. So
                // "SUSPRO1, AUDPRO1" restricts SUSPRO1 but not AUDPRO1, whose entry keeps its
                // leading space.
                var arrayofSuspensionLetterTypes = Constants.UtilSettings.RestrictSuspensionLetterTypes.Split(',');
                if (!arrayofSuspensionLetterTypes.Contains(fullReportDto.Item3))
                {
                    switch (fullReportDto.Item3)
                    {
                        case "SUSPRO1":
                            // A warning e-mail needs five conditions: update mode, a lock flag
                            // (Item6) of "N" or empty, SendLockingEmailNotification "Y", a
                            // non-blank client e-mail and EmailInd (Item7) "Y". The lock codes
                            // below drop the lock-flag condition.
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE) && StringUtil.equalsIgnoreCaseOr(fullReportDto.Item6.Trim(), new string[] { "N", string.Empty }) && StringUtil.equalsIgnoreCase(UtilSettings.SendLockingEmailNotification, "Y") && StringUtil.isNotBlank(client.bussClient.emailId) && StringUtil.equalsIgnoreCase(fullReportDto.Item7, "Y"))
                            {
                                sendEmail = true;
                            }
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                            {
                                // The PDF is generated before the e-mail so its path can be
                                // attached; in report mode return_pdf_name stays empty.
                                return_pdf_name = generateReport.generateCorrespodenceForWarningAccountLocking(fullReportDto.Item1, context, runDt, fullReportDto.Item3, sendEmail);
                            }
                            if (sendEmail)
                            {
                                // The warning e-mail quotes the invoice date plus SUSPROC2 days as
                                // the payment due date.
                                Mailsender(bussnametext, fullReportDto.Item1, AppResources.lblwarningnoticeforaccount, true, client.bussClient.emailId, fullReportDto.Item1.InvoiceD.AddDays(UtilSettings.SUSPROC2).ToString(), bussname, return_pdf_name, context);
                            }
                            othrWarrnedRecords++;
                            break;
                        case "SUSPRO2":
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE) && StringUtil.equalsIgnoreCase(UtilSettings.SendLockingEmailNotification, "Y") && StringUtil.isNotBlank(client.bussClient.emailId) && StringUtil.equalsIgnoreCase(fullReportDto.Item7, "Y"))
                            {
                                sendEmail = true;
                            }
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                            {
                                return_pdf_name = generateReport.generateCorrespodenceForAccountLocking(fullReportDto.Item1, context, runDt, fullReportDto.Item3, sendEmail);
                            }
                            if (sendEmail)
                            {
                                Mailsender(bussnametext, fullReportDto.Item1, AppResources.lblaccountlocked, false, client.bussClient.emailId, string.Empty, bussname, return_pdf_name, context);
                            }
                            otherAccountSuspendedRecords++;
                            break;
                        case "AUDPRO1":
                            // In base jurisdiction "ID", audit warnings produce no correspondence
                            // or e-mail but are still counted.
                            if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                            {
                                if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE) && StringUtil.equalsIgnoreCaseOr(fullReportDto.Item6.Trim(), new string[] { "N", string.Empty }) && StringUtil.equalsIgnoreCase(UtilSettings.SendLockingEmailNotification, "Y") && StringUtil.isNotBlank(client.bussClient.emailId) && StringUtil.equalsIgnoreCase(fullReportDto.Item7, "Y"))
                                {
                                    sendEmail = true;
                                }
                                if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                                {
                                    return_pdf_name = generateReport.generateCorrespodenceForWarningAccountLocking(fullReportDto.Item1, context, runDt, fullReportDto.Item3, sendEmail);
                                }
                                if (sendEmail)
                                {
                                    var correctionDto = _correctionDao.get(fullReportDto.Item1.AccountNbr, fullReportDto.Item1.FltNbr, fullReportDto.Item1.FltExpCcYy, fullReportDto.Item1.FltExpMm, fullReportDto.Item1.UId);

                                    // The quoted date is the correction's approval date plus
                                    // AUDPROC2 days, or the invoice date plus AUDPROC2 days when
                                    // there is no correction.
                                    string auditDate = correctionDto == null ? fullReportDto.Item1.InvoiceD.AddDays(UtilSettings.AUDPROC2).ToString() : correctionDto.AuditAdminApprovalDt.AddDays(UtilSettings.AUDPROC2).ToString();

                                    Mailsender(bussnametext, fullReportDto.Item1, AppResources.lblwarningnoticeforaccount, true, client.bussClient.emailId, auditDate, bussname, return_pdf_name, context);
                                }
                            }
                            othrWarrnedRecords++;
                            break;
                        case "AUDPRO2":
                            if (!StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID"))
                            {
                                // An audit lock e-mail is also sent in update mode to a non-blank
                                // address whenever the audit lock flag is already "Y".
                                if ((StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE) && StringUtil.equalsIgnoreCase(UtilSettings.SendLockingEmailNotification, "Y") && StringUtil.isNotBlank(client.bussClient.emailId) && StringUtil.equalsIgnoreCase(fullReportDto.Item7, "Y"))
                                    || (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE) && StringUtil.isNotBlank(client.bussClient.emailId) && StringUtil.equalsIgnoreCaseOr(fullReportDto.Item6.Trim(), new string[] { "Y" }))
                                    )
                                {
                                    sendEmail = true;
                                }
                                if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                                {
                                    return_pdf_name = generateReport.generateCorrespodenceForAccountLocking(fullReportDto.Item1, context, runDt, fullReportDto.Item3, sendEmail);
                                }
                                if (sendEmail)
                                {
                                    Mailsender(bussnametext, fullReportDto.Item1, AppResources.lblaccountlocked, false, client.bussClient.emailId, string.Empty, bussname, return_pdf_name, context);
                                }
                            }
                            otherAccountSuspendedRecords++;
                            break;
                        case "INSTPRO1":
                        case "INSTP1Q1":
                        case "INSTP1Q2":
                        case "INSTP1Q3":
                        case "INSTP1Q4":
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE) && StringUtil.equalsIgnoreCaseOr(fullReportDto.Item6.Trim(), new string[] { "N", string.Empty }) && StringUtil.equalsIgnoreCase(UtilSettings.SendLockingEmailNotification, "Y") && StringUtil.isNotBlank(client.bussClient.emailId) && StringUtil.equalsIgnoreCase(fullReportDto.Item7, "Y"))
                            {
                                sendEmail = true;
                            }
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                            {

                                return_pdf_name = generateReport.generateForAccountLockingWarningForInstallment(fullReportDto.Item1, context, runDt, fullReportDto.Item3, sendEmail);
                            }
                            if (sendEmail)
                            {
                                // Installment warnings quote the invoice date plus INSTPRO1 days,
                                // not the plan's due date.
                                Mailsender(bussnametext, fullReportDto.Item1, AppResources.lblwarningnoticeforaccount, true, client.bussClient.emailId, fullReportDto.Item1.InvoiceD.AddDays(UtilSettings.INSTPRO1).ToString(), bussname, return_pdf_name, context);
                            }
                            othrWarrnedRecords++;
                            break;
                        case "INSTPRO2":
                        case "INSTP2Q1":
                        case "INSTP2Q2":
                        case "INSTP2Q3":
                        case "INSTP2Q4":
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE) && StringUtil.equalsIgnoreCaseOr(fullReportDto.Item6.Trim(), new string[] { "N", string.Empty }) && StringUtil.equalsIgnoreCase(UtilSettings.SendLockingEmailNotification, "Y") && StringUtil.isNotBlank(client.bussClient.emailId) && StringUtil.equalsIgnoreCase(fullReportDto.Item7, "Y"))
                            {
                                sendEmail = true;
                            }
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                            {
                                return_pdf_name = generateReport.generateForAccountLockingForInstallment(fullReportDto.Item1, context, runDt, fullReportDto.Item3, sendEmail);
                            }
                            if (sendEmail)
                            {
                                Mailsender(bussnametext, fullReportDto.Item1, AppResources.lblaccountlocked, true, client.bussClient.emailId, fullReportDto.Item1.InvoiceD.AddDays(UtilSettings.INSTPRO2).ToString(), bussname, return_pdf_name, context);
                            }
                        othrWarrnedRecords++;
                            break;
                        case "2290PRO1":
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE) && StringUtil.equalsIgnoreCaseOr(fullReportDto.Item6.Trim(), new string[] { "N", string.Empty }) && StringUtil.equalsIgnoreCase(UtilSettings.SendLockingEmailNotification, "Y") && StringUtil.isNotBlank(client.bussClient.emailId) && StringUtil.equalsIgnoreCase(fullReportDto.Item7, "Y"))
                            {
                                sendEmail = true;
                            }
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                            {
                                return_pdf_name = generateReport.generateCorrespodenceForWarningAccountLocking2290(fullReportDto.Item1, context, runDt, fullReportDto.Item3, sendEmail, fullReportDto.Item5);
                            }
                            if (sendEmail)
                            {
                                Mailsender(bussnametext, fullReportDto.Item1, AppResources.lblwarningnoticeforaccount, true, client.bussClient.emailId, fullReportDto.Item1.InvoiceD.AddDays(UtilSettings._2290PRO2).ToString(), bussname, return_pdf_name, context);
                            }
                            othrWarrnedRecords++;
                            break;
                        case "2290PRO2":
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE) && StringUtil.equalsIgnoreCase(UtilSettings.SendLockingEmailNotification, "Y") && StringUtil.isNotBlank(client.bussClient.emailId) && StringUtil.equalsIgnoreCase(fullReportDto.Item7, "Y"))
                            {
                                sendEmail = true;
                            }
                            if (StringUtil.equalsIgnoreCase(processMode, SuspensionProcessMode.UPDATE))
                            {
                                return_pdf_name = generateReport.generateCorrespodenceForWarningAccountLocking2290(fullReportDto.Item1, context, runDt, fullReportDto.Item3, sendEmail, fullReportDto.Item5);
                            }
                            if (sendEmail)
                            {
                                Mailsender(bussnametext, fullReportDto.Item1, AppResources.lblaccountlocked, false, client.bussClient.emailId, string.Empty, bussname, return_pdf_name, context);
                            }
                            otherAccountSuspendedRecords++;
                            break;
                        default:
                            break;
                    }
                    // Item6 and Item7 now hold the client's e-mail address and display name in
                    // place of the lock flag and EmailInd.
                    fullReportDtoAfterUpdation = new System.Tuple<SupplementDto, string, string, string, string, string, string>(fullReportDto.Item1, fullReportDto.Item2, fullReportDto.Item3, fullReportDto.Item4, fullReportDto.Item5, client.bussClient.emailId, bussname);

                }
                else
                {
                    // Restricted codes are counted only by their base code; INSTP1Q1 to INSTP2Q4
                    // fall to the default case and are not counted.
                    switch (fullReportDto.Item3)
                    {
                        case "SUSPRO1":
                        case "AUDPRO1":
                        case "2290PRO1":
                        case "INSTPRO1":
                            othrWarrnedRecords++;
                            break;
                        case "SUSPRO2":
                        case "AUDPRO2":
                        case "2290PRO2":
                        case "INSTPRO2":
                            otherAccountSuspendedRecords++;
                            break;
                        default:
                            break;
                    }
                    fullReportDtoAfterUpdation = new System.Tuple<SupplementDto, string, string, string, string, string, string>(fullReportDto.Item1, fullReportDto.Item2, fullReportDto.Item3, fullReportDto.Item4, fullReportDto.Item5, client.bussClient.emailId, bussname);
                }

                // Both branches above assign a result, so every tuple is added.
                if (fullReportDtoAfterUpdation != null) commonReportDtosAfterUpdation.Add(fullReportDtoAfterUpdation);
            }
            logger.info("Exiting from SuspensionCommandService.generateSuspensionReport()");
            return commonReportDtosAfterUpdation;
        }

        /// <summary>
        /// Builds one e-mail with the report PDF attached and sends it through the correspondence
        /// service. Warning e-mails use the warning notification type and carry fleet, supplement
        /// and the payment due date; others carry only the name and account. Any exception is
        /// logged and swallowed, so a failed e-mail never stops the batch. The AppErrors the
        /// service returns are not examined.
        /// </summary>
        public void Mailsender(string AssignedUser, SupplementDto suppDto, string subject, bool isWarning, string emailId, string paymentDueDate, string accountHolderName, string reportPath, SessionContext context)
        {
            try
            {
                EmailVo emailVo = new EmailVo();

                emailVo.Subject = subject;
                emailVo.setLegalName(accountHolderName);
                emailVo.setAccountNbr(suppDto.AccountNbr);

                List<string> mailTo = new List<string>();
                mailTo.Add(emailId);
                string fromMailAddress = string.Empty;
                string emailType = string.Empty;
                if (isWarning)
                {
                    emailType = NotificationType.SUSPENSION_NOTIFICATION_WARNING;
                    emailVo.setFleetNo(suppDto.FltNbr.ToString());
                    emailVo.setFleetExpyr(suppDto.FltExpCcYy);
                    emailVo.setFleetExpMonth(suppDto.FltExpMm.ToString());
                    emailVo.setSuppNo(suppDto.SuppNbr.ToString());
                    // The payment due date is parsed, reformatted as a date string and passed
                    // through the permit-type field.
                    emailVo.setPermitType(StringUtil.DateToString(StringUtil.ConvertToDateTime(paymentDueDate)));
                }
                else
                {
                    emailType = NotificationType.SUSPENSION_NOTIFICATION;
                }
                // The recipient list holds only the single address passed in.
                foreach (string emailTo in mailTo)
                {
                    AppErrors errors = new AppErrors();
                    errors = _iCorrespondenceCommandService.sendEmailForAllApp(context, "IRP",
                         new List<string>() { reportPath }, emailVo, emailTo, emailType,
                        "Email", null);
                }
            }
            catch (Exception sendEx)
            { logger.info("Error While Sending mail-" + sendEx.Message); }
        }
        /// <summary>
        /// Passes through the DAO's suspension letters for the account with no filtering.
        /// </summary>
        public List<SuspensionLetterDto> FetchSuspLetterDtoForChekothersupplement(int accNo)
        {
            List<SuspensionLetterDto> list = new List<SuspensionLetterDto>();
            try
            {
                list = _suspensionLetterDao.FetchSuspLetterDtoForChekothersupplement(accNo);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }
        /// <summary>
        /// The placeholder DTO is replaced by whatever the DAO returns for the supplement key and
        /// letter type.
        /// </summary>
        public SuspensionLetterDto getSuspensionLetterDto(int accNo, short flNo, short flExpyr, short flExpMM, short supNo, string letterType)
        {
            SuspensionLetterDto suspensionLetterDto = new SuspensionLetterDto();
            try
            {
                suspensionLetterDto = _suspensionLetterDao.getSupplementforsuspension(accNo, flNo, flExpyr, flExpMM, supNo, letterType);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return suspensionLetterDto;
        }
        /// <summary>
        /// Returns runDate unchanged and ignores the context, so callers get no holiday adjustment
        /// from it.
        /// </summary>
        public DateTime checkForholiDay(DateTime runDate, SessionContext context)
        {
            return runDate;
        }

        /// <summary>
        /// Returns one page of reprint data for the filters, and the DAO sets totalCount through
        /// ref. Unlike the batch methods, this method rethrows failures with the original exception
        /// kept as InnerException.
        /// </summary>
        public DataSet getReprintSuspensiondata(int accountno, short fleetno, short fleetyear, short fleetmm, short suppno, string lettertype, int invoiceNum, int currentindex, string sortExpression, Utility.Standard.Vo.Enterprise.SortDirection sortDirection, Int32 count, ref Int32 totalCount)
        {
            DataSet dt = new DataSet();
            logger.debug("Entering in SuspensionCommandService.getReprintSuspensiondata()");
            try
            {
                dt = _suspensionLetterDao.getReprintSuspensiondata(accountno, fleetno, fleetyear, fleetmm, suppno, lettertype, invoiceNum, currentindex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching SuspensionCommandService.getReprintSuspensiondata() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching SuspensionCommandService.getReprintSuspensiondata()" +
                                    "from database." + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Ending SuspensionCommandService.getReprintSuspensiondata()");
            return dt;
        }
        /// <summary>
        /// List form of the same reprint query, with the same paging, ref totalCount and error
        /// wrapping.
        /// </summary>
        public List<SuspensionLetterDto> getReprintSuspensiondataList(int accountno, short fleetno, short fleetyear, short fleetmm, short suppno, string lettertype, int invoiceNum, int currentindex, string sortExpression, Utility.Standard.Vo.Enterprise.SortDirection sortDirection, Int32 count, ref Int32 totalCount)
        {
            List<SuspensionLetterDto> dt = new List<SuspensionLetterDto>();
            logger.debug("Entering in SuspensionCommandService.getReprintSuspensiondataList()");
            try
            {
                dt = _suspensionLetterDao.getReprintSuspensiondataList(accountno, fleetno, fleetyear, fleetmm, suppno, lettertype, invoiceNum, currentindex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in fetching SuspensionCommandService.getReprintSuspensiondataList() from database." + ex.Message, ex);
                throw new Exception("Exception while Fetching SuspensionCommandService.getReprintSuspensiondataList()" +
                                    "from database." + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Ending SuspensionCommandService.getReprintSuspensiondataList()");
            return dt;
        }
    }
}
