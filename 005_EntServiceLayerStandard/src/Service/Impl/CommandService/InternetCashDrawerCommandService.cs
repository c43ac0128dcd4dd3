/*
 * Runs batch jobs that close out cash drawers and roll the business day over for locations. Two
 * public entry points turn selected mode strings into ints and, for each location (or each
 * configured web user entry), dispatch to private steps: hold open drawers, reconcile held
 * drawers, deposit closed drawers, close and reopen the business day, and initialize a new drawer.
 * Every step writes to one shared BatchResponse (Info log, SuccessFlag, counters) and adds its
 * errors to an AppErrors passed in by the caller. Later steps and callers read the SuccessFlag an
 * earlier step left behind. Step exceptions are logged and rethrown wrapped, and the entry points
 * catch them into ErrorMessage.
 */
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class InternetCashDrawerCommandService : IInternetCashDrawerCommandService
    {
        /// <summary>
        /// Debug and fatal messages from every method go through this logger; the Info lines on
        /// BatchResponse are written separately.
        /// </summary>
        private readonly AppLogger logger = new AppLogger(typeof(InternetCashDrawerCommandService));
        /// <summary>
        /// Each collaborator below is injected through the constructor and never reassigned;
        /// validation and persistence happen in these services and DAOs, not in this class.
        /// </summary>
        private readonly MvDepositDao _mvDepositDao;
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly ICashDrawerCommandService _cashDrawerCommandService;
        private readonly IBusinessDayQueryService _businessDayQueryService;
        private readonly IBusinessDayCommandService _businessDayCommandService;

        private readonly MvRoleDao _MvRoleDao;
        private readonly MvUserDao _MvUserDao;
        private readonly MvUserRoleDao _MvUserRoleDao;
        private readonly EntGenerateReport _EntGenerateReport;
        private readonly CdLocationDao _CdLocationDao;
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;

        /// <summary>
        /// Each of the 15 arguments is stored, without checks, in its matching readonly field; a
        /// null dependency shows up only when a step first uses it.
        /// </summary>
        public InternetCashDrawerCommandService(MvDepositDao mvDepositDao, ICashDrawerQueryService cashDrawerQueryService, ICashDrawerCommandService cashDrawerCommandService, IBusinessDayCommandService businessDayCommandService, IBusinessDayQueryService businessDayQueryService, MvRoleDao mvRoleDao, MvUserDao mvUserDao, MvUserRoleDao mvUserRoleDao, EntGenerateReport entGenerateReport, CdLocationDao cdLocationDao, ICdTabQueryService cdTabQueryService, ICodeTableQueryService codeTableQueryService, IMvUserQueryService mvUserQueryService, ICdLocationQueryService cdLocationQueryService, ICorrespondenceCommandService correspondenceCommandService)
        {
            _CorrespondenceCommandService = correspondenceCommandService;
            _CdLocationQueryService = cdLocationQueryService;
            _MvUserQueryService = mvUserQueryService;
            _mvDepositDao = mvDepositDao;
            _cashDrawerQueryService = cashDrawerQueryService;
            _cashDrawerCommandService = cashDrawerCommandService;
            _businessDayQueryService = businessDayQueryService;
            _businessDayCommandService = businessDayCommandService;
            _MvRoleDao = mvRoleDao;
            _MvUserDao = mvUserDao;
            _MvUserRoleDao = mvUserRoleDao;
            _EntGenerateReport = entGenerateReport;
            _CdLocationDao = cdLocationDao;
            _CdTabQueryService = cdTabQueryService;
            _CodeTableQueryService = codeTableQueryService;
        }

        /// <summary>
        /// This Method executes different method with respect to process.
        /// <para>
        ///  1.Hold CashDrawer.
        /// </para>
        /// <para>
        ///  2.Reconcile CashDrawer.
        /// </para>
        /// <para>
        ///  3.Deposit CashDrawer.
        /// </para>
        /// <para>
        ///  4.Manage BusinessDay.
        /// </para>
        /// <para>
        ///  5.Initialize CashDraw.
        /// </para> 
        /// <para>
        ///   6.ALL.
        /// </para>
        /// </summary>
        public AppErrors executeInternetCashDrawerBatchProcess(String[] Selectedmodes, DateTime openBusDt, BatchResponse batchresponse, SessionContext context)
        {
            // The debug and Info text names a different class than this one; searches of the logs
            // have to use the text as written.
            logger.debug("Entered into InternetCashDrawerBatchServiceImpl.executeInternetCashDrawerBatchProcess()");
            batchresponse.Info.AppendLine("Entered in InternetCashDrawerCommandService.executeInternetCashDrawerBatchProcess()");
            // errors collects every message from all entries and is what the method returns, while
            // apperrors is recreated for each configured entry inside the loop.
            AppErrors errors = new AppErrors();
            AppErrors apperrors = new AppErrors();
            // The setting is a comma-separated list whose entries are split on '#' below: the text
            // before '#' goes into webUserId and the text after it into webLocId.
            String[] webLocids = Constants.UtilSettings.LocationsAndWebUsers.Split(',');

            // When the setting yields nothing usable, or its first entry is a single space,
            // ENTPAY169 is recorded but processing still goes on; an entry without '#' then throws
            // on the split below and ends in the catch block.
            if (StringUtil.isNull(webLocids) || webLocids.First() == " ")
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY169"));
            }

            // TotalRecords counts comma-separated entries, whereas SuccessRecords below is raised
            // once per mode pass that finishes without errors.
            batchresponse.TotalRecords = webLocids.Length;
            int[] executionModes = new int[Selectedmodes.Length];
            int i = 0;

            // Modes are converted one by one and then run in the order the caller supplied them.
            foreach (var mode in Selectedmodes)
            {
                executionModes[i++] = StringUtil.ConvertToInt(mode);
            }

            var r = executionModes.OrderBy(a => a);

            try
            {

                String webLocId = String.Empty;
                String webUserId = String.Empty;
                string webUserId1 = string.Empty;

                // One outer pass per comma-separated entry, with every selected mode run inside
                // it.
                for (int j = 0; j < webLocids.Length; j++)//--outer for loop
                {
                    apperrors = new AppErrors();
                    // webUserId1 is the whole second entry whenever the setting has more than one
                    // entry, and empty otherwise.
                    webUserId1 = webLocids.Length > 1 ? webLocids[1] : string.Empty;
                    // Each pass parses the first entry. For "A#B", webLocId becomes "B" and
                    // webUserId becomes "A".
                    webLocId = webLocids[0].Split('#')[1];
                    webUserId = webLocids[0].Split('#')[0];
                    // On even passes webUserId2 is the text after '#'. On odd passes it is the
                    // second entry. With entries "A#B,C", pass 0 gives "B" and pass 1 gives "C".
                    string webUserId2 = j % 2 == 0 ? webLocId : webUserId1;


                    for (int i1 = 0; i1 < executionModes.Length; i1++)//--inner for loop
                    {
                        var mode = executionModes[i1];


                        // The int mode is turned back into its decimal text and compared, ignoring
                        // case, with the execution mode constants. A mode that matches none of
                        // them does nothing but still reaches the success count at the end of the
                        // pass.
                        if (StringUtil.equalsIgnoreCase(mode.ToString(), InternetCashDrawerExecutionModes.HOLD))
                        {
                            // holdInternetCashdrawer takes (user, location), so webUserId2 fills
                            // the user slot and the text before '#' fills the location slot.
                            holdInternetCashdrawer(webUserId2, webUserId, batchresponse, apperrors, context);
                        }

                        else if (StringUtil.equalsIgnoreCase(mode.ToString(), InternetCashDrawerExecutionModes.RECONCILE))
                        {
                            // Reconcile runs only when webUserId2 equals the text after '#', which
                            // holds on even passes or when the second entry happens to equal it.
                            if (webUserId2 == webLocId)
                            {
                                reconcileInternetCashdrawer(webUserId2, webUserId, batchresponse, apperrors, context);
                            }
                        }

                        else if (StringUtil.equalsIgnoreCase(mode.ToString(), InternetCashDrawerExecutionModes.DEPOSIT))
                        {
                            // Deposit follows the same rule as reconcile and runs only when
                            // webUserId2 equals the text after '#'.
                            if (webUserId2 == webLocId)
                            {
                                depositInternetCashdrawer(webUserId2, webUserId, batchresponse, apperrors, context);
                            }
                        }

                        else if (StringUtil.equalsIgnoreCase(mode.ToString(), InternetCashDrawerExecutionModes.MANAGE_BUSINESSDAY))
                        {
                            // manageBusinessDay takes (location, user), so the text before '#'
                            // fills the location slot and webUserId2 fills the user slot.
                            manageBusinessDay(webUserId, webUserId2, openBusDt, batchresponse, apperrors, context);
                        }
                        else if (StringUtil.equalsIgnoreCase(mode.ToString(), InternetCashDrawerExecutionModes.INITIALIZE))
                        {
                            // initializeCashDrawerProcesses also takes location first, so the same
                            // text before '#' is treated as the location here.
                            initializeCashDrawerProcesses(webUserId, webUserId2, openBusDt, batchresponse, apperrors, context);
                        }
                        else if (StringUtil.equalsIgnoreCase(mode.ToString(), InternetCashDrawerExecutionModes.ALL))
                        {
                            // ALL runs hold, then reconcile and deposit, then the business day,
                            // then initialization, in that order. Each later step works on what
                            // the earlier ones left in the database and on the shared SuccessFlag.
                            holdInternetCashdrawer(webUserId2, webUserId, batchresponse, apperrors, context);

                            var webusr = Constants.UtilSettings.SkipReconcileDepositForWebUser;

                            // A SkipReconcileDepositForWebUser setting of "Y", in any case, leaves
                            // out reconcile and deposit. Any other value runs both, but only on
                            // passes where webUserId2 matches the location text.
                            if (!StringUtil.equalsIgnoreCase(webusr, "Y"))
                            {
                                if (webUserId2 == webLocId)
                                {
                                    reconcileInternetCashdrawer(webUserId2, webUserId, batchresponse, apperrors, context);
                                    depositInternetCashdrawer(webUserId2, webUserId, batchresponse, apperrors, context);

                                }
                            }
                            // Within ALL, the business day is managed only on matching passes,
                            // unlike the standalone MANAGE_BUSINESSDAY mode, which runs on every
                            // pass.
                            if (webUserId2 == webLocId)
                            {
                                manageBusinessDay(webUserId, webUserId2, openBusDt, batchresponse, apperrors, context);
                            }

                            // The skip count is taken for the requested date and the text before
                            // '#'. Only a result of 0 or 1 lets initialization run; any other
                            // count leaves the drawer uninitialized on this pass.
                            int noOfDaysToSkip = _businessDayQueryService.getNoOfDaysToSkip(openBusDt.Date, webUserId, true);
                            if (noOfDaysToSkip == 1 || noOfDaysToSkip == 0)
                            {
                                initializeCashDrawerProcesses(webUserId, webUserId2, openBusDt, batchresponse, apperrors, context);
                            }

                        }
                        // A pass counts as a success only if this entry's errors are empty and the
                        // returned collection has no errors yet, so after the first failure no
                        // later pass is counted.
                        if (AppUtil.extractErrors(apperrors) == null)
                            if (!errors.isErrorFound())
                            {
                                batchresponse.SuccessRecords++;
                            }
                        // The entry's AppErrors is merged into the returned collection after each
                        // mode, and the same instance keeps growing across the modes of one entry.
                        errors.addAppErrors(apperrors);

                    }
                }
                
            }
            catch (Exception ex)
            {
                // Any exception raised by a step stops all remaining entries and modes. Its
                // message goes to ErrorMessage, and the errors gathered so far are still returned.
                batchresponse.ErrorMessage.AppendLine("Failure reason: " + ex.Message);
            }
            finally { }
            batchresponse.Info.AppendLine("Exited from InternetCashDrawerBatchServiceImpl.executeInternetCashDrawerBatchProcess()");
            logger.debug("Exited from InternetCashDrawerBatchServiceImpl.executeInternetCashDrawerBatchProcess()");
            return errors;
        }

        /// <summary>
        /// holdInternetCashdrawer method executes the close cash drawer process for the given user and location.
        /// <para>It reads the open cash drawer, its location and balances from the cash drawer init map.</para>
        /// <para>Before holding the cash drawer the validations are executed.</para>
        /// <para>Then holdCashDrawer is executed and the cash drawer report is copied to the output folder.</para>
        /// </summary>
		private void holdInternetCashdrawer(string webUserId, string webLocId, BatchResponse BatchResponse, AppErrors errors, SessionContext context)
        {
            // The steps are: resolve the user's role, build the hold data map, set each pay type's
            // closing amount, validate, hold the drawer, and copy its report. Any missing piece
            // becomes an Info line, not an exception.
            logger.debug("Entered into InternetCashDrawerBatchServiceImpl.holdInternetCashdrawer() method.");
            BatchResponse.Info.AppendLine("Entered in InternetCashDrawerCommandService.holdInternetCashdrawer()");
            // errs holds this drawer's outcome. It is reassigned by validate and again by
            // holdCashDrawer, so only the latest result is merged into the caller's errors.
            AppErrors errs = new AppErrors();
            try
            {

                var keyActions = new List<DenominationVo>();
                var userRole = "";
                string userCorpCode = null;
                var override_ = false;
                var flAmounTAmount = new List<decimal>();
                var begBalLst = new List<decimal>();
                var reportpath = "";
                // Pay types come from the cash drawer tab service and are narrowed to this
                // location by the query service's initializePayType, not by this class's own
                // version.
                var payTypeDtos = _CdTabQueryService.getPayTypeDtos(context);

                List<MvCdReconPayTypeDto> mvCdReconPayType = _cashDrawerQueryService.initializePayType(payTypeDtos, webLocId);

                MvCashDrDto mvCashDrDto = null;
                CdLocationDto locDto = null;

                // The role must be effective at the current moment; without one the drawer is not
                // touched and SuccessFlag is set to false.
                var mvUserRoleDto = _MvUserRoleDao.getUserRoleByUserIdLocIdEffDt(webUserId, webLocId, DateTime.Now);
                if (mvUserRoleDto != null)
                {
                    // The user record is loaded only when the role row exists, so userRole stays
                    // empty and user stays a blank DTO otherwise.
                    var userRoleDto = _MvRoleDao.getMvRoleDto(mvUserRoleDto.RoleId);
                    var user = new MvUserDto();
                    var utype = " ";
                    if (userRoleDto != null)
                    {
                        userRole = userRoleDto.RoleName;
                        user = _MvUserDao.getMvUserDto(webUserId);
                        utype = user.UserType;
                    }

                    // The map is requested for the hold process with no business date and zero
                    // amounts; its keys supply the drawer, location, balances, floats and cheque
                    // details read below.
                    var locTextMapForAllLocations = _cashDrawerQueryService.getCashDrawerInitMap(webUserId, webLocId,
                                      DateTime.MinValue, "CASH_DRAWER_HOLD", 0, 0, mvCdReconPayType);
                    var s = string.Empty;

                    if (locTextMapForAllLocations != null)
                    {
                        mvCashDrDto = (MvCashDrDto)locTextMapForAllLocations.get("MV_CASH_DR");
                        locDto = (CdLocationDto)locTextMapForAllLocations.get("CD_LOCATION");
                        // begBalLst always gets two entries, CAD first and USD second. A missing
                        // balance key counts as zero.
                        begBalLst.Add(locTextMapForAllLocations.get("CURRENTBALANCE_CAD") == null ? decimal.Zero :
                                 (decimal)locTextMapForAllLocations.get("CURRENTBALANCE_CAD"));
                        begBalLst.Add(locTextMapForAllLocations.get("CURRENTBALANCE_USD") == null ? decimal.Zero :
                                  (decimal)locTextMapForAllLocations.get("CURRENTBALANCE_USD"));
                        // If CHECK_DETAILS is absent the cast gives null, and the Count check
                        // throws. The catch below then wraps and rethrows that exception.
                        List<CheckDetailVO> chequeList = (List<CheckDetailVO>)locTextMapForAllLocations.get("CHECK_DETAILS");
                        if (chequeList.Count > 0)
                        {
                            // ObjcheckList keeps only pay types starting with "CI", while
                            // ObjNonIcheckList is a full copy of all cheques. The report receives
                            // both lists plus two empty ones.
                            List<CheckDetailVO> ObjcheckList = chequeList.Where(a => a.PayType.StartsWith("CI")).ToList();
                            List<CheckDetailVO> ObjNonIcheckList = chequeList.ToList();
                            List<CheckDetailVO> regularPmtPrirityChkDtlVOList = new List<CheckDetailVO>();
                            List<CheckDetailVO> nonInterCashPayTypeVos = new List<CheckDetailVO>();
                            bool isAppendedToTerminalInfo = false;
                            // The cheque report is generated only when at least one configured pay
                            // type appears in Constants.CheckDetails. Otherwise s stays empty and
                            // is passed to holdCashDrawer as it is.
                            if (payTypeDtos.Count(a => Constants.CheckDetails.Any(b => a.PayType == (b))) > 0)
                            {
                                s = _EntGenerateReport.generateChequeDetailsReport(ObjcheckList, ObjNonIcheckList,
                                         nonInterCashPayTypeVos, regularPmtPrirityChkDtlVOList, override_ ? 1 : 0,
                                      mvCashDrDto.CashDrId, ref isAppendedToTerminalInfo, AppResources.lblcheckdetail,
                                      context, false);
                            }
                        }

                    }
                    // Everything after this needs an open drawer from the map; without one, an
                    // Info line is written and SuccessFlag is left as the previous step set it.
                    if (mvCashDrDto != null)
                    {
                        foreach (MvCdReconPayTypeDto reconDto in mvCdReconPayType)
                        {
                            decimal closeOutAmt = 0.00m;

                            // UICSH adds the USD float and CICSH the CAD float; every other pay
                            // type gets no float. If the float key is missing, the decimal cast of
                            // null throws.
                            if (reconDto.PayType == "UICSH")
                                closeOutAmt = (decimal)locTextMapForAllLocations.get("FLAOTAMT_USD");
                            if (reconDto.PayType == "CICSH")
                                closeOutAmt = (decimal)locTextMapForAllLocations.get("FLAOTAMT_CAD");

                            // The closing amount is the system total plus the float. For example,
                            // TotSysAmt 120.00 on CICSH with a CAD float of 50.00 gives Amt
                            // 170.00.
                            reconDto.Amt = reconDto.TotSysAmt + closeOutAmt;

                        }
                        if (locDto != null)
                        {

                            // Only the CAD initial amount is passed to validation; without a
                            // location it gets an empty list.
                            flAmounTAmount.Add(locDto.CashDrwrInitAmtCad);
                        }
                        // Validation runs for the hold process with today's date, override off and
                        // an empty report path.
                        errs = _cashDrawerQueryService.validate(mvCashDrDto.CashDrId, webLocId,
                     "CASH_DRAWER_HOLD", webUserId, userRole, keyActions, userCorpCode, DateTime.Today,
                   override_, flAmounTAmount, begBalLst, mvCdReconPayType, reportpath, context);
                        if (locDto != null)
                        {
                            // For locations with BankCodeReqF "Y", any positive combined balance
                            // blocks the hold. CAD 0.00 plus USD 10.00 sums to 10.00, so ENTCASH73
                            // is added and holdCashDrawer is skipped.
                            if (locDto.BankCodeReqF == "Y")
                            {

                                if (begBalLst.Sum(a => a) > 0)
                                {
                                    errs.addAppError((Constants.UtilSettings.ApplicationMessages("ENTCASH73", new string[] { locDto.LocName })));
                                }
                            }
                        }

                        if (AppUtil.extractErrors(errs) == null)
                        {
                            // Empty denomination and comment lists are passed, so the hold records
                            // no counted denominations; s carries the cheque report text, if one
                            // was built.
                            errs = _cashDrawerCommandService.holdCashDrawer(keyActions, new List<DenominationVo>(), mvCashDrDto.CashDrId,
                         "CASH_DRAWER_HOLD", webUserId, context, mvCdReconPayType, DateTime.Today, new List<CommentDtoVO>(),
                         null, s, webLocId);


                            // The report file is copied whenever context.ReportPath is non-blank.
                            // This happens before the hold result is checked, so a copy can exist
                            // for a hold that returned errors.
                            if (StringUtil.isNotBlank(context.ReportPath))
                            {

                                string outPutPath = Constants.UtilSettings.OutPutPath;
                                // Reports go under OutPutPath/OpenBusinessPeriod/<report
                                // label>/yyyy-MM-dd, and the folder is created on first use each
                                // day.
                                string reportFolderPath = outPutPath + "/OpenBusinessPeriod/" + AppResources.btnCashDrawerReport + "/" + DateTime.Now.ToString("yyyy-MM-dd");
                                if (!Directory.Exists(reportFolderPath))
                                {
                                    Directory.CreateDirectory(reportFolderPath);
                                }
                                // The drawer id and a timestamp down to milliseconds are placed in
                                // the name, so two holds of different drawers do not write to the
                                // same file.
                                string reportfileName = reportFolderPath + "/" + AppResources.btnCashDrawerReport + "_" + mvCashDrDto.CashDrId.ToString() + "_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                                reportfileName = AppUtil.getReportFileName(reportfileName, CredentialFileSuffix.PDF, mvCashDrDto.UserId);
                                // The overwrite flag is true, so an existing file with the final
                                // name is replaced rather than causing an exception.
                                File.Copy(context.ReportPath, reportfileName, true);
                            }
                            if (AppUtil.extractErrors(errs) == null)
                            {
                                // SuccessFlag on the shared response is what
                                // executeOpenBusinessPeriodbatchProcess reads right after this
                                // call to count a successful hold.
                                BatchResponse.SuccessFlag = true;
                                // Even a clean result is merged, so informational messages from
                                // holdCashDrawer reach the caller's errors.
                                errors.addAppErrors(errs);
                                BatchResponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));
                            }
                            else
                            {
                                BatchResponse.SuccessFlag = false;
                                errors.addAppErrors(errs);
                                BatchResponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));
                            }
                        }
                        else
                        {
                            BatchResponse.SuccessFlag = false;
                            errors.addAppErrors(errs);
                            // On a validation failure, the Info line also carries the drawer id,
                            // which the other result lines leave out.
                            BatchResponse.Info.AppendLine(webLocId + ":" + mvCashDrDto.CashDrId.ToString() + ";" + AppUtil.extractStringWithComma(errs));
                        }
                    }
                    else
                    {
                        BatchResponse.Info.AppendLine(webLocId + ":No records found for CLOSE CASH DRAWER Process.");
                    }
                }
                else
                {
                    BatchResponse.Info.AppendLine(webLocId + ":Role does not exist for UserID (" + webUserId + ").");
                    BatchResponse.SuccessFlag = false;
                }
            }
            catch (Exception e)
            {
                // Any exception is logged as fatal and rethrown with this method's name in front
                // and the original kept as the inner exception. This ends the caller's whole batch
                // loop.
                logger.fatal("Exception in InternetCashDrawerBatchServiceImpl.holdInternetCashdrawer() : ", e);
                throw new Exception("Exception in InternetCashDrawerBatchServiceImpl.holdInternetCashdrawer()." + e.Message, e);
            }
            BatchResponse.Info.AppendLine("Exited from InternetCashDrawerBatchServiceImpl.holdInternetCashdrawer()");
            logger.debug("Exited from InternetCashDrawerBatchServiceImpl.holdInternetCashdrawer() .");
        }

        /// <summary>
        /// This method executes reconcile cash drawer for the held cash drawers of the location.
        /// <para>This method extracts the cash drawers to reconcile with help of cashDrawersToReconcile method</para>
        /// <para>It sets the amount of every reconcile pay type to its system amount</para>
        /// <para>Then reconcileCashDrawer method is executed for every cash drawer</para>
        /// </summary>
        private void reconcileInternetCashdrawer(String webUserId, String webLocId, BatchResponse batchResponse, AppErrors apperrors, SessionContext context)
        {
            logger.debug("Entered into InternetCashDrawerBatchServiceImpl.reconcileInternetCashdrawer().");
            batchResponse.Info.AppendLine("Entered in InternetCashDrawerCommandService.reconcileInternetCashdrawer()");
            AppErrors errs = new AppErrors();
            // Reconcile uses this class's initializePayType, which produces Vo objects, while hold
            // and initialize use the query service's DTO version.
            var payTypeDtos = _CdTabQueryService.getPayTypeDtos(context);

            List<MvCdReconPayTypeVo> cdReconPayTypeVos = initializePayType(payTypeDtos, webLocId);
            // Only drawers in status "H" at the location are picked up, with no IRP function
            // filter.
            List<ReconcileCashDrawerVO> OpenStatusCashdrawers = _cashDrawerQueryService.cashDrawersToReconcile(webLocId, "H", "", context);
            if (OpenStatusCashdrawers.Count > 0)
            {
                foreach (ReconcileCashDrawerVO reconcileCashDrawerVO in OpenStatusCashdrawers)
                {
                    // The pay type list passed in for each drawer is the one returned for the
                    // previous drawer, because the map's list replaces cdReconPayTypeVos on every
                    // iteration.
                    CelticMap celticMap = _cashDrawerQueryService.getReconcileDetailsMap(reconcileCashDrawerVO.CashDrId, reconcileCashDrawerVO.ReconcileId, cdReconPayTypeVos, context);
                    cdReconPayTypeVos = (List<MvCdReconPayTypeVo>)celticMap.get(Constants.RECONCILE_CASH_DR_PAY_TYPE_VO);
                    foreach (MvCdReconPayTypeVo cdReconPayTypeVO in cdReconPayTypeVos)
                    {
                        // Setting every counted amount equal to its system total means the
                        // reconcile records no overage or shortage. For example, TotSysAmt 85.00
                        // gives Amt 85.00.
                        cdReconPayTypeVO.Amt = cdReconPayTypeVO.TotSysAmt;
                    }
                    // Zero float amounts and empty denomination and comment lists are passed, and
                    // the flag after ReconcileId is true.
                    AppErrors drawerErrs = _cashDrawerCommandService.reconcileCashDrawer(reconcileCashDrawerVO.CashDrId, reconcileCashDrawerVO.ReconcileId, true,
                   0.00m, 0.00m,
                   cdReconPayTypeVos, false, "", new List<DenominationVo>(),
                       new List<DenominationVo>(), new List<CommentDtoVO>(), context, null);
                    // Each drawer's result is logged on its own Info line and also gathered into
                    // errs, so one failing drawer does not stop the rest.
                    errs.addAppErrors(drawerErrs);
                    batchResponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(drawerErrs));
                }

            }
            else
            {
                // With no held drawers, ENTCLT198 is recorded as a non-error AppError.
                errs.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT198"), false));
            }
            // The step counts as successful when errs has no errors, or when it has no messages.
            // Only otherwise are its entries merged into the caller's apperrors.
            if (AppUtil.extractErrors(errs) == null || AppUtil.extractMessages(errs) == null)
            {
                batchResponse.SuccessFlag = true;
            }
            else
            {
                apperrors.addAppErrors(errs);
                batchResponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));
            }
            batchResponse.Info.AppendLine("Exited from InternetCashDrawerBatchServiceImpl.reconcileInternetCashdrawer()");
            logger.debug("Exited from InternetCashDrawerBatchServiceImpl.reconcileInternetCashdrawer().");
        }


        /// <summary>
        /// depositInternetCashdrawer method executes the deposit cash drawer process
        /// <para>This method fetches the open business day of the location and populates the deposit pay type list</para>
        /// <para>It collects the closed cash drawers and deposits them when no deposit exists for the business day</para>
        /// </summary>
        private void depositInternetCashdrawer(String webUserId, String webLocId,
            BatchResponse batchResponse, AppErrors apperrors, SessionContext context)
        {
            logger.debug("Entered into InternetCashDrawerBatchServiceImpl.depositInternetCashdrawer()");
            batchResponse.Info.AppendLine("Entered in InternetCashDrawerCommandService.depositInternetCashdrawer()");
            AppErrors errs = new AppErrors();
            // The IRP function is set here so that cashDrawersToReconcile below reads
            // "CASH_DR_DEPOSIT" back from the context, and it is cleared again at the end.
            context.setIrpFunction("CASH_DR_DEPOSIT");

            List<ReconcileCashDrawerVO> depositCashDrawerVOs = new List<ReconcileCashDrawerVO>();
            List<MvDepositPayTypeDto> mvDepositPayTypeDtos = new List<MvDepositPayTypeDto>();
            List<DepositCashDrawerVO> depositPayTypeList = new List<DepositCashDrawerVO>();

            // Both lists start empty and are filled in matching order with every pay type not
            // marked to skip bank deposit.
            populateDepositPayTypeList(depositPayTypeList, mvDepositPayTypeDtos, context);
            // Only business days in status "O" are fetched, and just the first one returned is
            // used for the deposit.
            List<MvBusinessDayDto> mvBusinessDayDtos = _businessDayQueryService.fetchBusinessDay(webLocId, DateTime.MinValue, new string[] { "O" });
            if (mvBusinessDayDtos.Count > 0)
            {
                // The deposit header always takes the web user location, whatever location the
                // business day belongs to.
                MvDepositDto mvDepositDto = setMvDepositDto(mvBusinessDayDtos[0]);
                // Drawers in status "C" are gathered as deposit candidates, and all of them are
                // marked selected before saving.
                depositCashDrawerVOs = _cashDrawerQueryService.cashDrawersToReconcile(webLocId, "C", context.getIrpFunction(), context);
                // An existing deposit for the same business date and location blocks a second one,
                // and ENTCASH63 is reported instead.
                MvDepositDto depositDVO =
                   _mvDepositDao.getMvDepositListByDepositDtoLocIdBusDate(mvBusinessDayDtos[0].BusDt, mvBusinessDayDtos[0].LocId);
                if (depositDVO == null)
                {
                    if (depositCashDrawerVOs.Count > 0)
                    {
                        depositCashDrawerVOs.ForEach(a => a.SelectedFlag=true);
                        foreach (MvDepositPayTypeDto depositPayTypeDto in mvDepositPayTypeDtos)
                        {
                            // Each pay type's deposit total is set equal to its reconciled total,
                            // in both CAD and USD, so the whole reconciled amount is deposited.
                            depositPayTypeDto.TotalDepositAmtCad = depositPayTypeDto.TotalReconAmtCad;
                            depositPayTypeDto.TotalDepositAmtUsd = depositPayTypeDto.TotalReconAmtUsd;
                        }
                        errs = _cashDrawerCommandService.saveDepositCashDrawer(mvDepositDto, depositCashDrawerVOs, false, webUserId,
                             new List<CommentDtoVO>(), mvBusinessDayDtos[0], mvDepositPayTypeDtos, new List<DenominationVo>(), new List<DenominationVo>(), context, webLocId);
                    }
                    else
                    {

                        // With no closed drawers to deposit, ENTCASH58 is recorded with the
                        // business date.
                        errs.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH58", new string[] { StringUtil.DateToString(mvBusinessDayDtos[0].BusDt) }));
                        batchResponse.SuccessFlag = false;
                    }
                }
                else
                {
                    errs.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCASH63", new string[] { StringUtil.DateToString(mvBusinessDayDtos[0].BusDt) }));
                    batchResponse.SuccessFlag = false;
                }
                // This success test can set SuccessFlag back to true after a branch above set it
                // false, whenever errs carries no errors or no messages.
                if (AppUtil.extractErrors(errs) == null || AppUtil.extractMessages(errs) == null)
                {
                    batchResponse.SuccessFlag = true;
                    batchResponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));
                }
                else
                {
                    apperrors.addAppErrors(errs);
                    batchResponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));
                }
            }
            else
            {
                batchResponse.Info.AppendLine(webLocId + ":BusinessDay does not exist.");
            }
            // The context's IRP function is reset to empty so that later steps sharing the context
            // do not inherit the deposit function.
            context.setIrpFunction("");
            batchResponse.Info.AppendLine("Exited from InternetCashDrawerBatchServiceImpl.depositInternetCashdrawer()");
            logger.debug("Exited from InternetCashDrawerBatchServiceImpl.depositInternetCashdrawer()");
        }


        /// <summary>
        ///   setMvBusinessDayDtoToOpenBusinessDay method
        /// <para>This method reads the location with help of getCdLocationDto method</para>
        /// <para>1.Sets the next business day from getNextBusinessDay() with open status</para>
        /// <para>2.Then executes setStartEndTimeForBusinessDay (mvbusinessDayDto,locationID,"") to set the start and end time of the business day</para>
        /// </summary>
        /// <returns>mvBusinessDayDto</returns>
        private MvBusinessDayDto setMvBusinessDayDtoToOpenBusinessDay(String webLocId, String webUserId, ref bool isError, SessionContext context)
        {
            logger.debug("Entered into InternetCashDrawerBatchServiceImpl.setMvBusinessDayDtoToOpenBusinessDay().");
            MvBusinessDayDto mvBusinessDayDto = new MvBusinessDayDto();

            // If the location is not found, the DTO keeps the id but no LocName.
            CdLocationDto cdLocationDto = _CdLocationDao.getCdLocationDto(webLocId);
            mvBusinessDayDto.LocId = webLocId;
            if (cdLocationDto != null)
            {
                mvBusinessDayDto.LocName = cdLocationDto.LocName;
            }

            // The date part of the service's next business day is used, and the day is marked "O"
            // with a zero float.
            mvBusinessDayDto.BusDt = _businessDayQueryService.getNextBusinessDay(webLocId).Date;
            mvBusinessDayDto.StatusInd = "O";
            mvBusinessDayDto.BusFlAmt = decimal.Zero;

            // isError is passed by reference, so the service can change the caller's flag, which
            // openBusinessDay then hands to validation.
            _businessDayQueryService.setStartEndTimeForBusinessDay(mvBusinessDayDto, webLocId, "", ref isError);
            // The web user location uses its own id as OfficeId, and every other location takes
            // the office from the session context.
            if (StringUtil.equalsIgnoreCase(webLocId, Constants.UtilSettings.WebUserLocation))
            {
                mvBusinessDayDto.OfficeId = webLocId;
            }
            else
            {
                mvBusinessDayDto.OfficeId = context.OfficeId;
            }
            mvBusinessDayDto.BusFlAmt = decimal.Zero;
            logger.debug("Exited from InternetCashDrawerBatchServiceImpl.setMvBusinessDayDtoToOpenBusinessDay() method.");
            return mvBusinessDayDto;
        }


        /// <summary>
        /// This method manages the business day of the location
        /// <para>1. When the latest business day is not for the requested date, it is closed.</para>
        /// <para>2. When a business day already exists for the requested date in open or pending status, an error is recorded.</para>
        /// <para>3. Then the number of days to skip is calculated with getNoOfDaysToSkip method in businessDayService </para>
        /// <para>4. When the day may be run, openBusinessDay method is executed </para>
        /// </summary>
        private void manageBusinessDay(String webLocId, String webUserId, DateTime openBusDt, BatchResponse batchResponseVO, AppErrors errors, SessionContext context)
        {
            // The location is read only to put its name in messages; when it is missing, the id is
            // used instead.
            CdLocationDto cdLocationDto = _CdLocationDao.getCdLocationDto(webLocId);
            AppErrors appErrors = new AppErrors();
            var mvLatestBusinessDayDto = _businessDayQueryService.getLatestBusinessDayForLocId(webLocId);
            if (mvLatestBusinessDayDto != null)
            {
                // Only the date part is compared, so a stored time of day on BusDt does not
                // matter.
                if (mvLatestBusinessDayDto.BusDt.Date.Equals(openBusDt.Date))
                {

                    // A day for the requested date already in "O" or "P", in any case, is reported
                    // as existing, and no new day is opened.
                    if (StringUtil.equalsIgnoreCaseOr(mvLatestBusinessDayDto.StatusInd, "O", "P"))
                    {
                        errors.addAppError("Business Day already exist for requested date for location:" + (cdLocationDto != null ? cdLocationDto.LocName : webLocId));
                        batchResponseVO.Info.AppendLine("Business Day already exist for requested date for location:" + (cdLocationDto != null ? cdLocationDto.LocName : webLocId));
                        batchResponseVO.SuccessFlag = false;
                    }
                    else
                    {
                        batchResponseVO.SuccessFlag = true;
                    }
                }
                else
                {
                    // A latest day for a different date is handed to closeBusinessDay, which sets
                    // SuccessFlag on every path that does not throw.
                    closeBusinessDay(webLocId, webUserId, openBusDt, batchResponseVO, errors, context);
                }
            }
            else
            {
                batchResponseVO.SuccessFlag = true;
            }

            // The latest day is read again because closeBusinessDay may have just changed its
            // status.
            mvLatestBusinessDayDto = _businessDayQueryService.getLatestBusinessDayForLocId(webLocId);
            // Every branch above sets SuccessFlag, so this test sees the outcome of this call, not
            // a value left by an earlier step.
            if (batchResponseVO.SuccessFlag)
            {
                // opendDay defaults to yesterday, including the current time of day. If today is
                // day D and the latest day is D+2, opendDay becomes D+2. If the latest day is D-3,
                // it stays at D-1.
                var opendDay = DateTime.Now;
                opendDay = opendDay.AddDays(-1);
                if (mvLatestBusinessDayDto != null)
                {

                    if (mvLatestBusinessDayDto.BusDt.CompareTo(DateTime.Now.Date) >= 0)
                    {
                        opendDay = mvLatestBusinessDayDto.BusDt;
                    }
                }
                else
                {
                    // With no business day on record, the skip count is taken for the requested
                    // date.
                    opendDay = openBusDt;
                }
                int noOfDaysToSkip = _businessDayQueryService.getNoOfDaysToSkip(opendDay.Date, webLocId, true);
                // As in the ALL mode, only a skip count of 0 or 1 lets a day be opened.
                if ((noOfDaysToSkip == 1 || noOfDaysToSkip == 0))
                {
                    // A day is opened unless the latest one already is the requested date with
                    // status "O". A latest day on the requested date in any other status is still
                    // reopened.
                    if (mvLatestBusinessDayDto != null && (!mvLatestBusinessDayDto.BusDt.Date.Equals(openBusDt.Date) ||
                                                           !mvLatestBusinessDayDto.StatusInd.Equals("O")))
                    {
                        // openBusDt is passed by reference, and openBusinessDay may replace it
                        // with the date it computed.
                        openBusinessDay(webLocId, webUserId, ref openBusDt, batchResponseVO, errors, context);
                    }
                    if (mvLatestBusinessDayDto == null)
                    {
                        openBusinessDay(webLocId, webUserId, ref openBusDt, batchResponseVO, errors, context);
                    }
                }
                else
                {
                    // The message reports the requested date even when the skip count was taken
                    // for opendDay.
                    batchResponseVO.Info.AppendLine("Businessday can not be run for given businessday : " + StringUtil.DateToString(openBusDt) + " Week day value is 'N' for Location:" + (cdLocationDto != null ? cdLocationDto.LocName : webLocId));
                }
            }
        }

        /// <summary>
        /// This method executes the initialize cash drawer process through initializeInternetCashdrawer method
        /// </summary> 
        private void initializeCashDrawerProcesses(string webLocId, string webUserId, DateTime openBusDt, BatchResponse batchResponseVO, AppErrors errors, SessionContext context)
        {
            logger.debug("Entered into InternetCashDrawerBatchServiceImpl.initializeCashDrawerProcesses() method.");
            try
            {
                // The argument order swaps here because initializeInternetCashdrawer takes the
                // user first and the location second.
                initializeInternetCashdrawer(webUserId, webLocId, openBusDt, batchResponseVO, errors, context);
            }
            catch (Exception e)
            {
                // The rethrown exception wraps one that initializeInternetCashdrawer has already
                // logged and wrapped, so the message gets both prefixes.
                logger.fatal("Exception in InternetCashDrawerBatchServiceImpl.initializeCashDrawerProcesses() : ", e);
                throw new Exception("Exception in InternetCashDrawerBatchServiceImpl.initializeCashDrawerProcesses()." + e.Message, e);
            }
            logger.debug("Exited from InternetCashDrawerBatchServiceImpl.initializeCashDrawerProcesses() method.");
        }

        /// <summary>
        /// This method closes the business day of the location
        /// <para>1. firstly execute method returns ,mvLatestBusinessDayDto = _businessDayService.getLatestBusinessDayForLocId(webLocId)</para>
        /// <para>2. when the business day is neither closed nor pending it is validated and set to pending status</para>
        /// </summary>
        private void closeBusinessDay(String webLocId, String webUserId, DateTime openBusDt, BatchResponse batchResponse, AppErrors errors, SessionContext context)
        {
            logger.debug("Entered into InternetCashDrawerBatchServiceImpl.closeBusinessDay().");
            batchResponse.Info.AppendLine("Entered in InternetCashDrawerCommandService.closeBusinessDay()");
            try
            {
                MvBusinessDayDto businessDto = new MvBusinessDayDto();
                AppErrors appErrors = new AppErrors();
                // The latest day is fetched again here rather than taken from manageBusinessDay,
                // so this method also works on its own for any location.
                MvBusinessDayDto mvLatestBusinessDayDto = _businessDayQueryService.getLatestBusinessDayForLocId(webLocId);
                if (mvLatestBusinessDayDto != null)
                {
                    // Days already in "C" or "P" are left alone and count as a success with an
                    // "already closed" line.
                    if (!StringUtil.equalsIgnoreCaseOr(mvLatestBusinessDayDto.StatusInd, "C", "P"))
                    {
                        businessDto = mvLatestBusinessDayDto;
                        // Closing moves the day to "P"; it is validated as an update with open
                        // drawers allowed.
                        businessDto.StatusInd = "P";
                        var cdLocationDto = _CdLocationDao.getCdLocationDto(webLocId);
                        var isAppsOpenCashDrs = true;
                        appErrors.addAppErrors(_businessDayQueryService.validateMvBusinessDayDto(businessDto,
                      "UPDATE_BUSINESS_DAY", isAppsOpenCashDrs, context));
                        // Drawers still in status "O" on that date and location are looked up
                        // while the close is validated.
                        var cashDrawerinqVos = _cashDrawerQueryService.searchByLocIdBusDtStatus(businessDto.BusDt,
                       businessDto.LocId, new string[] { "O" });
                        if (cashDrawerinqVos.Count > 0 && businessDto.StatusInd.Equals("C"))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("FM_590", new string[] { "Open Status for '" + webLocId + "'", "" }));
                        }

                        // Only for location "RO", the day cannot be closed when its start and end
                        // times match the computed Friday-to-Saturday window; ENTBUS10 is added
                        // instead.
                        if (mvLatestBusinessDayDto.LocId == "RO")
                        {
                            var mbSsDtoForFriSat = new MvBusinessDayDto();
                            mbSsDtoForFriSat = _businessDayQueryService.setStartEndTimeForFridayToSaturday(mbSsDtoForFriSat, ref isAppsOpenCashDrs, cdLocationDto);
                            if (mbSsDtoForFriSat.StartTs == mvLatestBusinessDayDto.StartTs && mbSsDtoForFriSat.EndTs == mvLatestBusinessDayDto.EndTs)
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBUS10"));
                            }
                        }

                        // The update happens only when every check above added no errors.
                        if (AppUtil.extractErrors(appErrors) == null)
                        {
                            _businessDayCommandService.updateMvBusinesDtoforWebUser(businessDto, context);
                            batchResponse.SuccessFlag = true;
                            if (cdLocationDto != null)
                            {
                                // The FM_571 confirmation goes into the local collection and the
                                // Info log only, so on success nothing is merged into the caller's
                                // errors.
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("FM_571"), StringUtil.DateToString(businessDto.BusDt), cdLocationDto.LocName), false));
                                batchResponse.Info.AppendLine(webLocId + ":" + Constants.UtilSettings.ApplicationMessages("FM_571", new string[] { StringUtil.DateToString(businessDto.BusDt), cdLocationDto.LocName }).Message);
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("FM_571"), StringUtil.DateToString(businessDto.BusDt), webLocId), false));
                                batchResponse.Info.AppendLine(webLocId + ":" + Constants.UtilSettings.ApplicationMessages("FM_571", new string[] { StringUtil.DateToString(businessDto.BusDt), webLocId }).Message);
                            }

                        }
                        else
                        {
                            batchResponse.SuccessFlag = false;
                            errors.addAppErrors(appErrors);
                            batchResponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(appErrors));
                        }
                    }
                    else
                    {
                        batchResponse.Info.AppendLine(webLocId + ":Business day is already closed.");
                        batchResponse.SuccessFlag = true;
                    }
                }
                else
                {
                    batchResponse.SuccessFlag = true;
                }
            }
            catch (Exception e)
            {
                // Any exception is logged as fatal and rethrown wrapped, which also stops
                // manageBusinessDay before it tries to open the next day.
                logger.fatal("Exception in InternetCashDrawerBatchServiceImpl.closeBusinessDay() : ", e);
                throw new Exception("Exception in InternetCashDrawerBatchServiceImpl.closeBusinessDay()." + e.Message, e);
            }
            logger.debug("Exited from InternetCashDrawerBatchServiceImpl.closeBusinessDay() method.");
            batchResponse.Info.AppendLine("Exited from InternetCashDrawerCommandService.closeBusinessDay()");
        }


        /// <summary>
        /// This method executes openBusiness process 
        /// <para>1. the business day to open is prepared by setMvBusinessDayDtoToOpenBusinessDay() method</para>
        /// <para>2. when the requested date matches the next business day, the location status and the business day are validated</para>
        /// <para>3. then the business day is inserted</para>
        /// </summary>
        private void openBusinessDay(string webLocId, string webUserId, ref DateTime openBusDt,
                BatchResponse batchResponse, AppErrors appErrors, SessionContext context)
        {
            logger.debug("Entered into InternetCashDrawerBatchServiceImpl.openBusinessDay() method.");
            batchResponse.Info.AppendLine("Entered in InternetCashDrawerCommandService.openBusinessDay()");
            try
            {
                AppErrors errs = new AppErrors();                

                // isError starts as true and may be changed by the start and end time setup before
                // being passed to validation.
                bool isError = true;
                MvBusinessDayDto openBusMvCashDrDtoDate = setMvBusinessDayDtoToOpenBusinessDay(webLocId, webUserId, ref isError, context);
                // A requested date of DateTime.MinValue means no date was given, so the computed
                // next business day is accepted. Otherwise the dates must match, and ENTBUS08 is
                // reported when they do not.
                if (openBusDt == DateTime.MinValue || openBusDt.Date.Equals(openBusMvCashDrDtoDate.BusDt.Date))
                {
                    // The caller's openBusDt is overwritten through ref with the date actually
                    // being opened.
                    openBusDt = openBusMvCashDrDtoDate.BusDt;
                    // The location must pass the open-status check before the new day itself is
                    // validated.
                    errs = _businessDayQueryService.checkForOpenStatusForLocation(openBusMvCashDrDtoDate.LocId);
                    //check forstatus of location  
                    if (AppUtil.extractErrors(errs) == null)
                    {
                        errs = _businessDayQueryService.validateMvBusinessDayDto(openBusMvCashDrDtoDate,
                                     "OPEN_BUSINESS_DAY", isError, context);
                        if (AppUtil.extractErrors(errs) == null)
                        {
                            // After the insert, the clean validation result and an FM_591 message
                            // with date, location name, start and end times are added to the
                            // caller's errors.
                            _businessDayCommandService.insertMvBusinesDtoForWebUser(openBusMvCashDrDtoDate, webUserId, webLocId, context);
                            batchResponse.SuccessFlag = true;
                            appErrors.addAppErrors(errs);
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("FM_591"),
                                StringUtil.DateToString(openBusMvCashDrDtoDate.BusDt), openBusMvCashDrDtoDate.LocName, StringUtil.DateTimeToString(openBusMvCashDrDtoDate.StartTs),
                            StringUtil.DateTimeToString(openBusMvCashDrDtoDate.EndTs)), false));
                            batchResponse.Info.AppendLine(webLocId + ":" +
                         Constants.UtilSettings.ApplicationMessages("FM_591", new string[] {
                    StringUtil.DateToString(openBusMvCashDrDtoDate.BusDt), openBusMvCashDrDtoDate.LocName,
                StringUtil.DateTimeToString(openBusMvCashDrDtoDate.StartTs), StringUtil.DateTimeToString(openBusMvCashDrDtoDate.EndTs) }).Message);

                        }
                        else
                        {
                            appErrors.addAppErrors(errs);
                            batchResponse.SuccessFlag = false;
                            batchResponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));
                        }
                    }
                    else
                    {
                        appErrors.addAppErrors(errs);
                        batchResponse.SuccessFlag = false;
                        batchResponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));
                    }

                }

                else
                {
                    // ENTBUS08 carries both the requested date and the computed next business day,
                    // so the log shows why they differ.
                    errs.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBUS08",
           new string[] { StringUtil.DateToString(openBusDt), StringUtil.DateToString(openBusMvCashDrDtoDate.BusDt) }));
                    appErrors.addAppErrors(errs);
                    batchResponse.SuccessFlag = false;
                    batchResponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in InternetCashDrawerBatchServiceImpl.openBusinessDay() : ", e);
                throw new Exception("Exception in InternetCashDrawerBatchServiceImpl.openBusinessDay()." + e.Message, e);
            }
            logger.debug("Exited from InternetCashDrawerBatchServiceImpl.openBusinessDay() method.");
            batchResponse.Info.AppendLine("Exited from InternetCashDrawerCommandService.openBusinessDay()");

        }


        /// <summary>
        /// This method executes initialize cash drawer process 
        /// <para>1.This method reads the role of the user with getMvRoleDto method</para>
        /// <para>2.This method executes validate() with process "CASH_DRAWER_INITIALIZE"</para>
        /// <para>3.This method executes initializerCashDraewer() and sends a notification mail to the cashier</para>
        /// </summary> 
        private void initializeInternetCashdrawer(String webUserId, String webLocId, DateTime openBusDt, BatchResponse batchresponse, AppErrors errors, SessionContext context)
        {
            logger.debug("Entered into InternetCashDrawerBatchServiceImpl.initializeInternetCashdrawer() method.");
            batchresponse.Info.AppendLine("Entered in InternetCashDrawerCommandService.initializeInternetCashdrawer()");
            AppErrors errs = new AppErrors();
            // Drawerid starts at 0 for validation and creation, and is replaced only when the
            // result message reports the new drawer's id.
            int Drawerid = 0;
            try
            {
                var process = "CASH_DRAWER_INITIALIZE";
                var keyActions = new List<DenominationVo>();
                var userRole = "";
                string userCorpCode = null;
                var override_ = false;
                var flAmounTAmount = new List<decimal>();
                var begBalLst = new List<decimal>();
                // The beginning balance is a single zero entry, and begBalLst[0] is passed as the
                // opening amount.
                begBalLst.Add(decimal.Zero);
                var reportpath = "";

                var payTypeDtos = _CdTabQueryService.getPayTypeDtos(context);

                List<MvCdReconPayTypeDto> mvCdReconPayType = _cashDrawerQueryService.initializePayType(payTypeDtos, webLocId);
                MvBusinessDayDto businessDto = _businessDayQueryService.getLatestBusinessDayForLocId(webLocId);

                // With no requested date and the latest business day open, that day's date is used
                // as the drawer's business date.
                if (businessDto != null && businessDto.StatusInd == "O" && openBusDt == DateTime.MinValue)
                {
                    openBusDt = businessDto.BusDt;
                }
                // The role must be effective now; without one, the failure goes to both Info and
                // ErrorMessage.
                var mvUserRoleDto = _MvUserRoleDao.getUserRoleByUserIdLocIdEffDt(webUserId, webLocId, DateTime.Now);
                if (mvUserRoleDto != null)
                {
                    var userRoleDto = _MvRoleDao.getMvRoleDto(mvUserRoleDto.RoleId);
                    var user = new MvUserDto();
                    var utype = " ";
                    // If the role row is missing, user stays a blank DTO, so its email is blank
                    // and no mail can be sent.
                    if (userRoleDto != null)
                    {
                        userRole = userRoleDto.RoleName;
                        user = _MvUserDao.getMvUserDto(webUserId);
                        utype = user.UserType;

                    }
                    // Validation for drawer 0 uses the resolved business date and empty key
                    // actions, with override off.
                    errs = _cashDrawerQueryService.validate(Drawerid, webLocId, process, webUserId,
              userRole, keyActions, userCorpCode, openBusDt, override_, flAmounTAmount,
               begBalLst, mvCdReconPayType, reportpath, context);
                    if (AppUtil.extractErrors(errs) == null)
                    {
                        // The drawer is created with status "O" for this user, location and
                        // business date.
                        errs = _cashDrawerCommandService.initializerCashDraewer(keyActions,
                      new List<DenominationVo>(), begBalLst[0], Drawerid, mvCdReconPayType, context,
                       webUserId, openBusDt, "O", webLocId);
                        if (AppUtil.extractErrors(errs) == null)
                        {
                            // The id is read from the first message containing ENTCASH03, between
                            // its first '(' and the following ')'. A message "... (57) ..." gives
                            // 57. A matching message with no '(' throws.
                            if (errs.getIrpError().Any(a => a.Message.Contains("ENTCASH03")))
                            {
                                AppError err = errs.getIrpError().Where(a => a.Message.Contains("ENTCASH03")).FirstOrDefault();
                                var result = err.Message.Split('(')[1].Split(')')[0];
                                Drawerid = StringUtil.ConvertToInt(result);
                            }
                            batchresponse.SuccessFlag = true;
                            errors.addAppErrors(errs);
                            batchresponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));
                            // Mail goes out only for locations other than the web user location,
                            // the batch office location and "ADM", and only when a drawer id was
                            // found and the user has an email address.
                            if (!StringUtil.equalsIgnoreCaseOr(webLocId, Constants.UtilSettings.WebUserLocation, Constants.UtilSettings.BatchOfficeLocation, "ADM")
                                && Drawerid > 0 && StringUtil.isNotBlank(user.UserEmail))
                            {
                                AppErrors app = sendNotificationMail(Drawerid, webLocId, user.UserEmail, openBusDt, webUserId, context);
                                if (AppUtil.extractString(app) != null)
                                {
                                    batchresponse.Info.AppendLine(AppUtil.extractStringWithComma(app));
                                }
                            }
                            else if (!StringUtil.equalsIgnoreCaseOr(webLocId, Constants.UtilSettings.WebUserLocation, Constants.UtilSettings.BatchOfficeLocation) && StringUtil.isBlank(user.UserEmail))
                            {
                                batchresponse.Info.AppendLine("Email Address is not there for UserId :" + user.UserId);
                            }
                        }
                        else
                        {
                            errors.addAppErrors(errs);
                            batchresponse.SuccessFlag = false;
                            batchresponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));
                        }
                    }

                    else
                    {
                        errors.addAppErrors(errs);
                        batchresponse.SuccessFlag = false;
                        batchresponse.Info.AppendLine(webLocId + ":" + AppUtil.extractStringWithComma(errs));

                    }
                }

                else
                {
                    batchresponse.Info.AppendLine(webLocId + ":Role does not exist.");
                    batchresponse.ErrorMessage.AppendLine("Role does not exist for UserID (" + webUserId + ").");
                    batchresponse.SuccessFlag = false;
                }
            }
            catch (Exception e)
            {
                // Exceptions are logged and rethrown wrapped, and initializeCashDrawerProcesses
                // wraps them a second time.
                logger.fatal("Exception in InternetCashDrawerBatchServiceImpl.initializeInternetCashdrawer() : ", e);
                throw new Exception("Exception in InternetCashDrawerBatchServiceImpl.initializeInternetCashdrawer()." + e.Message, e);
            }
            batchresponse.Info.AppendLine("Exited from InternetCashDrawerCommandService.initializeInternetCashdrawer()");
            logger.debug("Exited from InternetCashDrawerBatchServiceImpl.initializeInternetCashdrawer() method.");
        }

        /// <summary>
        /// This method Initializes reconcilepaytypelist before reconcile and deposit 
        /// <para>1.initialize the reconcile pay types of the location and return that list </para>
        /// </summary>
        private List<MvCdReconPayTypeVo> initializePayType(List<CdPayTypeDto> cdPayTypeDtos, string locationId)
        {
            List<MvCdReconPayTypeVo> cdReconPayTypeVos = new List<MvCdReconPayTypeVo>();
            foreach (CdPayTypeDto cdPayTypeDto in cdPayTypeDtos)
            {
                // A pay type with a blank LocId applies to every location, while one with a LocId
                // is kept only for that exact location.
                if (StringUtil.isBlank(cdPayTypeDto.LocId) || cdPayTypeDto.LocId == locationId)
                {
                    // Only pay type, description and currency are copied; amounts start at their
                    // defaults and are filled in later by the reconcile map.
                    MvCdReconPayTypeVo cdReconPayTypeVO = new MvCdReconPayTypeVo();
                    cdReconPayTypeVO.PayType = cdPayTypeDto.PayType;
                    cdReconPayTypeVO.PayTypeDesc = cdPayTypeDto.PayTypeDesc;
                    cdReconPayTypeVO.CurrencyType = cdPayTypeDto.CurrencyType;
                    cdReconPayTypeVos.Add(cdReconPayTypeVO);
                }
            }
            // TrimExcess only releases spare capacity and does not change the list's contents.
            cdReconPayTypeVos.TrimExcess();
            return cdReconPayTypeVos;
        }

        /// <summary>
        /// This method populates the deposit pay type lists with the pay types that are not skipped for bank deposit
        /// </summary>
        private void populateDepositPayTypeList(List<DepositCashDrawerVO> depositPayTypeList,
              List<MvDepositPayTypeDto> mvDepositPayTypeDtos, SessionContext context)
        {
            // These pay types come from the code table service, not the cash drawer tab service
            // used by the other steps.
            List<CdPayTypeDto> cdPayTypeDtos = _CodeTableQueryService.getPayTypeDtos(context);

            foreach (CdPayTypeDto payTypeDto in cdPayTypeDtos)
            {
                // A pay type is skipped only when SkipBankDepositF is "Y", ignoring case.
                if (!StringUtil.equalsIgnoreCase(payTypeDto.SkipBankDepositF, "Y"))
                {
                    // Each kept pay type is appended to both caller-supplied lists in the same
                    // order, so entries at the same index share a pay type; the lists are added to
                    // and never cleared.
                    DepositCashDrawerVO depositPayTypeDto = new DepositCashDrawerVO();
                    depositPayTypeDto.PayType = payTypeDto.PayType;
                    depositPayTypeDto.PayTypeDesc = payTypeDto.PayTypeDesc;
                    depositPayTypeList.Add(depositPayTypeDto);

                    // Only the pay type is set here, and deposit and reconcile totals keep their
                    // defaults until depositInternetCashdrawer fills them.
                    MvDepositPayTypeDto mvdepositPayTypeDto = new MvDepositPayTypeDto();
                    mvdepositPayTypeDto.PayType = payTypeDto.PayType;
                    mvDepositPayTypeDtos.Add(mvdepositPayTypeDto);
                }
            }
        }

        /// <summary>
        /// This method calculates the total amounts of every deposit pay type
        /// <para>1. the reconciled amounts of all cash drawers are summed per pay type</para>
        /// <para>2. missing deposit amounts are taken from the saved deposit pay type</para>
        /// </summary>
        private void calcTotAmounts(List<MvDepositPayTypeDto> mvDepositPayTypeDtos,
            List<ReconcileCashDrawerVO> depositCashDrawerVOs)
        {
            try
            {
                decimal totalDepositAmountCad = 0.0m;
                decimal totalDepositAmountUsd = 0.0m;
                decimal totalAmount = 0.0m;
                decimal totalAmountUsd = 0.0m;
                foreach (MvDepositPayTypeDto mvDepositPayTypeDto in mvDepositPayTypeDtos)
                {
                    totalAmount = 0.0m;
                    totalAmountUsd = 0.0m;
                    foreach (ReconcileCashDrawerVO reconcileCashDrawerVO in depositCashDrawerVOs)
                    {
                        List<DepositCashDrawerVO> depositCashDrawerTempVOs = reconcileCashDrawerVO.PaymentList;
                        List<DepositCashDrawerVO> depositIntCasTempVOs = depositCashDrawerTempVOs.Where(a => a.PayType.StartsWith("CI")).OrderBy(a => a.PayTypeDesc).ToList();
                        List<DepositCashDrawerVO> NondepositIntCasTempVOs = depositCashDrawerTempVOs.ToList();

                        foreach (DepositCashDrawerVO depositCashDrawerVO in depositIntCasTempVOs)
                        {
                            if (StringUtil.equalsIgnoreCase(depositCashDrawerVO.PayType, mvDepositPayTypeDto.PayType))
                            {
                                totalAmount += depositCashDrawerVO.TotAmt;
                                break;
                            }
                        }

                        foreach (DepositCashDrawerVO depositCashDrawerVO in NondepositIntCasTempVOs)
                        {
                            if (StringUtil.equalsIgnoreCase(depositCashDrawerVO.PayType, mvDepositPayTypeDto.PayType))
                            {
                                totalAmountUsd += depositCashDrawerVO.TotAmtUsd;
                                break;
                            }
                        }
                    }
                    mvDepositPayTypeDto.TotalReconAmtCad = totalAmount;
                    mvDepositPayTypeDto.TotalReconAmtUsd = totalAmountUsd;
                    if (StringUtil.equalsIgnoreCase(mvDepositPayTypeDto.PayType, "CICSH"))
                    {
                        totalDepositAmountCad = totalDepositAmountCad +
                                    mvDepositPayTypeDto.TotalDepositAmtCad;
                    }
                    if (StringUtil.equalsIgnoreCase(mvDepositPayTypeDto.PayType, "UICSH"))
                    {
                        totalDepositAmountUsd = totalDepositAmountUsd +
                                mvDepositPayTypeDto.TotalDepositAmtUsd;
                    }
                    if (depositCashDrawerVOs != null && depositCashDrawerVOs.Count > 0 && mvDepositPayTypeDto.DepId != 0)
                    {
                        MvDepositPayTypeDto depositPayTypeDto = _cashDrawerQueryService.
                                    getMvDepositPayTypeDto(mvDepositPayTypeDto.DepId, mvDepositPayTypeDto.PayType);
                        if (depositPayTypeDto != null && mvDepositPayTypeDto.TotalDepositAmtCad == decimal.Zero)
                        {
                            mvDepositPayTypeDto.TotalDepositAmtCad = depositPayTypeDto.TotalDepositAmtCad;
                        }
                        if (depositPayTypeDto != null && mvDepositPayTypeDto.TotalDepositAmtUsd == decimal.Zero)
                        {
                            mvDepositPayTypeDto.TotalDepositAmtUsd = depositPayTypeDto.TotalDepositAmtUsd;
                        }
                    }
                }
            }
            catch (Exception ae)
            {
                throw new Exception("Exception in DepositCashDrawerAction.calcTotAmounts(): " + ae.Message, ae);
            }
        }

        /// <summary>
        /// This method set values with attributes of mvbusinessDay to mvDeposit and returns it
        /// </summary>
        private MvDepositDto setMvDepositDto(MvBusinessDayDto businessDto)
        {
            MvDepositDto mvDepositDto = new MvDepositDto();
            // The CAD end float comes from BusFlAmt and the USD end float from UsBusFlAmt.
            mvDepositDto.BusDt = businessDto.BusDt;
            mvDepositDto.EndFlAmtUsd = businessDto.UsBusFlAmt;
            mvDepositDto.EndFlAmtCad = businessDto.BusFlAmt;
            // The deposit date is the current moment, while the business date comes from the day
            // being deposited.
            mvDepositDto.DepositDt = DateTime.Now;
            mvDepositDto.LocId = Constants.UtilSettings.WebUserLocation;
            return mvDepositDto;

        }

        /// <summary>
        /// This Method executes different method with respect to process.
        /// <para>1. Hold CashDrawer.</para>
        /// <para>2.  Manage BusinessDay</para>
        /// <para>3.  ALL.</para>
        /// </summary>
        public AppErrors executeOpenBusinessPeriodbatchProcess(String[] locations, String[] Selectedmodes, DateTime openBusDt, BatchResponse batchresponse, SessionContext context)
        {
            logger.debug("Entered into InternetCashDrawerBatchServiceImpl.executeOpenBusinessPeriodbatchProcess()");
            batchresponse.Info.AppendLine("Entered in InternetCashDrawerCommandService.executeOpenBusinessPeriodbatchProcess()");
            AppErrors errors = new AppErrors();
            AppErrors apperrors = new AppErrors();
            // Both counters are written to the response in the finally block, so the totals
            // reflect the work done even when an exception ends the loop early.
            int totalRecords = 0;
            int totalSucessRecords = 0;


            try
            {

                String webUserId = String.Empty;
                string webLocId = string.Empty;
                // Modes are converted in the order given and run in that order for each location.
                int[] executionModes = new int[Selectedmodes.Length];
                int i = 0;

                foreach (var mode in Selectedmodes)
                {
                    executionModes[i++] = StringUtil.ConvertToInt(mode);
                }
                var r = executionModes.OrderBy(a => a);



                // "ALL" is expanded only when it is the sole entry. Any other list is used exactly
                // as passed.
                if (locations.Any(a => a.Equals("ALL")) && locations.Length == 1)
                {
                    var cdlocationDtoList = _CdLocationQueryService.getCdLocationDtoList("F");
                    // Expansion keeps locations whose OffType is not "F" and drops the web user
                    // and batch office locations.
                    locations = cdlocationDtoList.Where(a => !StringUtil.equalsIgnoreCase(a.OffType, "F") && !StringUtil.equalsIgnoreCaseOr(a.LocId, Constants.UtilSettings.WebUserLocation, Constants.UtilSettings.BatchOfficeLocation)).Select(a => a.LocId).ToArray();
                }

                for (int j = 0; j < locations.Length; j++)//--outer for loop
                {
                    webLocId = locations[j];

                    // The location must exist as of now; otherwise ENTCLT94 is added and its modes
                    // are skipped.
                    var cdlocDto = _CdLocationDao.getCdLocation(DateTime.Now, webLocId);
                    if (cdlocDto != null)
                    {
                        var userDto = _MvUserQueryService.getActiveInternalUsersfromLocId(webLocId);
                        for (int i1 = 0; i1 < executionModes.Length; i1++)//--inner for loop
                        {
                            var mode = executionModes[i1];


                            if (StringUtil.equalsIgnoreCase(mode.ToString(), OpenBusinessPeriodModes.HOLD))
                            {
                                // One hold is run per cash drawer in status "O" at the location,
                                // using that drawer's user.
                                var configList = _cashDrawerQueryService.getCashDrByLocIdStatus(webLocId, "O");
                                int totalsuccessCount = 0;
                                foreach (var userconfigDto in configList)
                                {
                                    webUserId = userconfigDto.UserId;
                                    // Each hold gets a fresh AppErrors that is used only to decide
                                    // the count and is never merged into the returned errors.
                                    AppErrors apperrors1 = new AppErrors();
                                    holdInternetCashdrawer(webUserId, webLocId, batchresponse, apperrors1, context);
                                    // Success needs the shared SuccessFlag and no errors. When
                                    // hold finds no drawer map it leaves the flag alone, so the
                                    // value read is whatever the previous step left.
                                    if (batchresponse.SuccessFlag && AppUtil.extractErrors(apperrors1) == null)
                                        totalsuccessCount++;
                                }
                                batchresponse.Info.AppendLine(webLocId + ": Total records for Close Cash Drawer :" + configList.Count().ToString());
                                batchresponse.Info.AppendLine(webLocId + ":Total success records for Close Cash Drawer :" + totalsuccessCount.ToString());
                                // Every open drawer adds one record, and the location's summary
                                // lines show the count and the successes for that location.
                                totalRecords = totalRecords + configList.Count();
                                totalSucessRecords = totalSucessRecords + totalsuccessCount;
                            }

                            else if (StringUtil.equalsIgnoreCase(mode.ToString(), OpenBusinessPeriodModes.MANAGE_BUSINESSDAY))
                            {
                                // The business day is managed with an empty user id and counts as
                                // one record per location, which succeeds when manageBusinessDay
                                // leaves SuccessFlag true.
                                webUserId = "";
                                totalRecords++;
                                manageBusinessDay(webLocId, webUserId, openBusDt, batchresponse, apperrors, context);
                                if (batchresponse.SuccessFlag) totalSucessRecords++;
                            }

                            else if (StringUtil.equalsIgnoreCase(mode.ToString(), OpenBusinessPeriodModes.ALL))
                            {
                                // ALL holds every open drawer first, so that the business day
                                // closed and opened afterwards no longer has open drawers from
                                // holds that succeeded.
                                var configList = _cashDrawerQueryService.getCashDrByLocIdStatus(webLocId, "O");
                                int totalsuccessCount = 0;
                                foreach (var userconfigDto in configList)
                                {
                                    webUserId = userconfigDto.UserId;
                                    AppErrors apperrors1 = new AppErrors();
                                    holdInternetCashdrawer(webUserId, webLocId, batchresponse, apperrors1, context);
                                    if (batchresponse.SuccessFlag && AppUtil.extractErrors(apperrors1) == null)
                                        totalsuccessCount++;
                                }
                                batchresponse.Info.AppendLine(webLocId + ":Total records for Close Cash Drawer :" + configList.Count().ToString());
                                batchresponse.Info.AppendLine(webLocId + ":Total success records for Close Cash Drawer :" + totalsuccessCount.ToString());
                                totalRecords = totalRecords + configList.Count();
                                totalSucessRecords = totalSucessRecords + totalsuccessCount;
                                webUserId = "";
                                totalRecords++;
                                manageBusinessDay(webLocId, webUserId, openBusDt, batchresponse, apperrors, context);
                                if (batchresponse.SuccessFlag) totalSucessRecords++;
                                totalsuccessCount = 0;//for every new location we reset totalsucess count
                            }
                            // The apperrors instance is merged after every mode and then replaced.
                            errors.addAppErrors(apperrors);
                            apperrors = new AppErrors();

                        }
                    }
                    else
                    {
                        // ENTCLT94 names the location with the office location label in front.
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT94", new string[] { AppResources.lblOfficeLoc + "-" + webLocId }));
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception stops all remaining locations and modes, and only its message is
                // kept.
                batchresponse.ErrorMessage.AppendLine("Failure reason: " + ex.Message);
            }
            finally
            {
                batchresponse.TotalRecords = totalRecords;
                batchresponse.SuccessRecords = totalSucessRecords;
            }
            batchresponse.Info.AppendLine("Exited from InternetCashDrawerBatchServiceImpl.executeOpenBusinessPeriodbatchProcess()");
            logger.debug("Exited from InternetCashDrawerBatchServiceImpl.executeOpenBusinessPeriodbatchProcess()");
            return errors;
        }


        private AppErrors sendNotificationMail(int cashDrId, string locId, string emailAddr, DateTime busDate, string cashDrUserId, SessionContext context)
        {
            AppErrors errs = new AppErrors();
            // The notification type is fixed as the open business period originator for every mail
            // from this method.
            string originator = NotificationType.OPEN_BUSINESS_PERIOD;
            CdLocationDto cdLoc = _CdLocationDao.getCdLocationDto(locId);
            //prepparig email Vo
            EmailVo emailVO = new EmailVo();
            emailVO.Subject = AppResources.lblOpenBusinessPeriod;
            emailVO.CashDrId = cashDrId.ToString();
            emailVO.BusinessDate = StringUtil.DateToString(busDate);
            emailVO.ContactEmail = emailAddr;
            emailVO.CashDrUserId = cashDrUserId;
            // The mail shows the location name when the location is found, and falls back to the
            // id.
            emailVO.LocationId = cdLoc != null ? cdLoc.LocName : locId;

            // The link in the mail comes from the notification URL setting, not from the request.
            emailVO.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;


            // The mail is sent for "ENT" through the "Email" channel with an empty list argument.
            // The service's errors are returned as they are, and initializeInternetCashdrawer only
            // logs them.
            errs = _CorrespondenceCommandService.sendEmailForAllApp(context, "ENT", new List<string>(), emailVO, emailAddr, originator, "Email", null);
            return errs;
        }
    }
}
