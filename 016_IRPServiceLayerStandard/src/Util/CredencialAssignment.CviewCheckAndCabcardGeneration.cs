/*
 * Runs CVIEW safety checks for a batch of vehicle supplements and records each result on the
 * registrant rows, and for unsafe MCSIP levels also on the vehicles' cab card flag. It also checks
 * client and fleet status before credentials are issued, and generates cab card and TEAR files
 * through a freshly resolved TaCabCardPrint. Finally it merges the generated report files into one
 * PDF whose path and title are stored on the SessionContext. The methods share class fields such
 * as accountNo, fltNo, vehicleIdsToGenerateCabcards, vehicleIdsToGenerateTears and message, so
 * those must be set before the methods that read them are called.
 */
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPUICOutbound.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants.CredentialFileSuffix;
using static Utility.Standard.Util.Constants.ErrorMessages;
using StringUtil = Utility.Standard.Util.StringUtil;
using Utility.Standard.Dto;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class CredencialAssignment
    {
        /// <summary>
        /// Makes one CVIEW call for each distinct USDOT among the given vehicles, and only when
        /// IsCVIEWPrismAvailable is "Y" or PROXY. It returns every error and warning gathered along
        /// the way. An empty array returns an empty AppErrors and does no lookups at all. When the
        /// setting is off, the loop still runs but no call is made and no registrant or vehicle is
        /// updated.
        /// </summary>
        public AppErrors checkIfUSDOTSafeFromCVIEW(SessionContext irpSessionContext, VehicleSupplementDto[] vehicleSuppDtosForCVIEWCall)
        {
            AppErrors retVal = new AppErrors();
            if (vehicleSuppDtosForCVIEWCall.Length > 0)
            {
                AppErrors errors = new AppErrors();
                // The fleet is read only for the intrastate downgrade at the end. The account
                // number is turned into a string and back into an int before the lookup.
                FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(StringUtil.ConvertToInt(irpSessionContext.getAccountNumber().ToString()), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm());
                // Registrant rows for every vehicle are fetched in one call here and then filtered
                // per USDOT inside the loop, so there is no query per USDOT.
                var regTmp = _registrantDao.fetchRegistrantDetailsArray(vehicleSuppDtosForCVIEWCall.Select(a => a.RegId).ToArray()).ToList();
                var distinctUsdots = _iIRPCViewQueryService.getDistinctUsdotandTinList(vehicleSuppDtosForCVIEWCall.ToList(), true);
                // Declared outside the loop, so it only ever holds the response for the USDOT
                // currently being processed.
                UICOutput uicOut = null;
                if (distinctUsdots.Count > 0)
                {
                    foreach (var usdot in distinctUsdots)
                    {
                        var usdotNo = usdot.Key;
                        CviewRequestObj cviewReq = new CviewRequestObj();
                        // A USDOT of zero or less is sent as an empty string rather than as "0".
                        cviewReq.USDOT = usdotNo > 0 ? usdotNo.ToString() : string.Empty;
                        cviewReq.TIN = string.Empty;
                        cviewReq.VIN = string.Empty;
                        cviewReq.APPTYPE = "IRP";
                        cviewReq.OFFICEID = irpSessionContext.OfficeId;
                        UICInput inputObj = new UICInput
                        {
                            ParameterDto = cviewReq,
                            InterfaceName = "CVIEW",
                            OperationName = "GetSingleUSDOTSearchData",
                            UNAME = irpSessionContext.UserId,
                            Enitity = Utility.Standard.Util.Constants.Entity.CREDENTIAL_ASSIGNMENT
                        };

                        CVIEWSingleUSDOTSearch cviewResponse = null;
                        if (UtilSettings.IsCVIEWPrismAvailable.equalsIgnoreCaseOr("Y", PROXY))
                        {
                            // Separator placed between entries in the CviewError text stored on
                            // each registrant.
                            string by = "{##}";
                            uicOut = _iUICConnectorQueryService.execute(inputObj, irpSessionContext);
                            string mot = string.Empty;
                            // Intrastate validation results go into errors rather than retVal.
                            // They are merged into retVal after the loop, where the intrastate
                            // override handling runs.
                            errors.addAppErrors(_iCViewQueryService.validateIntrastateUsdotTinForCView(uicOut, irpSessionContext, false, true, ref mot));

                            // The response may be null. Each later use checks for null first.
                            cviewResponse = (CVIEWSingleUSDOTSearch)uicOut.ResponseDto;

                            bool flagCviewCalled = false;
                            string cviewError = "";

                            var regDtostoUpdate = regTmp.Where(a => a.UsdotNo == usdotNo).ToList();
                            // The copying of CVIEW messages and the unsafe cab card flag update
                            // both happen only when the UIC output carries errors. A response
                            // without errors leaves vehicles untouched.
                            if (Constants.AppUtil.extractErrors(uicOut.AppErrors) != null)
                            {
                                foreach (var error in uicOut.AppErrors.getIrpError())
                                {
                                    // Each CVIEW error is returned to the caller as well as being
                                    // written into the registrant's CviewError text.
                                    retVal.addAppError(new AppError(error.getMessage(), true));
                                    if (cviewError.isNotBlank())
                                    {
                                        cviewError += by;
                                    }
                                    string updatedErrorMessage = error.getMessage();
                                    string errorMessageType = Constants.AppUtil.getErrorMessageType(error, ref updatedErrorMessage);
                                    // Each entry has the form FieldName#message, using the message
                                    // text as getErrorMessageType may have rewritten it through
                                    // ref. For example, errors A and B give "A#msgA{##}B#msgB".
                                    cviewError = cviewError + error.FieldName + '#' + updatedErrorMessage;
                                    // If any error comes from CVIEW itself, the registrants'
                                    // CviewCheckDt is set to DateTime.MinValue instead of today's
                                    // date below.
                                    if (error.FieldName == CviewErrorCodes.ERROR_FROM_CVIEW)
                                    {
                                        flagCviewCalled = true;
                                    }
                                }
                                if (cviewResponse != null)
                                {
                                    if (cviewResponse.CVIEWSingleUSDOTSearchData != null
                                        && cviewResponse.CVIEWSingleUSDOTSearchData.MCSIPLevel != null)
                                    {
                                        // The MCSIP level is compared case-insensitively with the
                                        // keys of the unsafe code table. The matching value
                                        // becomes the new CabCardF for every vehicle of this
                                        // USDOT.
                                        if (cviewResponse.CVIEWSingleUSDOTSearchData.MCSIPLevel.ToString().equalsIgnoreCaseOr(VehicleUnsafeCode.UnsafeCode.Keys))
                                        {
                                            string levelFCode = VehicleUnsafeCode.UnsafeCode[cviewResponse.CVIEWSingleUSDOTSearchData.MCSIPLevel.ToString()];

                                            // Picks the vehicles whose RegId belongs to any
                                            // registrant with the current USDOT.
                                            var vehSuppList = vehicleSuppDtosForCVIEWCall.Where(a => regDtostoUpdate.Any(b => a.RegId == b.RegID)).ToList();
                                            foreach (VehicleSupplementDto veh in vehSuppList)
                                            {
                                                // Writes a before image ("B") and an after image
                                                // ("A") of the row under the same transaction id
                                                // around the update. The order matters because the
                                                // first log must capture the row before CabCardF
                                                // changes.
                                                IrpTransLog irpTransLog = _irpTransLog;
                                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "U", "B", TransLog.MICRO_PAYMENT_PROCESS, veh.getString());
                                                veh.CabCardF = levelFCode;
                                                veh.LastUpdTs = DateTime.Now;
                                                veh.LastUpdUserId = irpSessionContext.getUserId();
                                                _vehicleSupplementDao.updateVehSupp(veh);
                                                irpTransLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUPP, "U", "A", TransLog.MICRO_PAYMENT_PROCESS, veh.getString());
                                            }
                                        }
                                    }
                                }
                            }

                            // Keyed by RegID. Add throws if the same RegID appears twice in the
                            // registrants for one USDOT.
                            Dictionary<int, string> cviewErrorForRegId = new Dictionary<int, string>();
                            if (cviewResponse != null && cviewResponse.CVIEWSingleUSDOTSearchData != null)
                            {
                                // CVIEW's TIN is converted with StringUtil.ConvertToInt, while the
                                // registrant TIN below goes through Convert.ToInt32 after
                                // trimming.
                                int cviewTin = StringUtil.ConvertToInt(cviewResponse.CVIEWSingleUSDOTSearchData.CviewTIN);

                                for (int i = 0; i < regDtostoUpdate.Count; i++)
                                {
                                    // The TIN is compared only when the registrant has a TIN and
                                    // CVIEW's ValidationFlag is exactly "Y". For example, CVIEW
                                    // TIN 123456789 against registrant TIN 987654321 adds warning
                                    // ENTCLT135, formatted with the USDOT and the registrant TIN,
                                    // and records "#message" for that RegID.
                                    if (regDtostoUpdate[i].TIN.ToString().isNotBlank()
                                        && cviewResponse.CVIEWSingleUSDOTSearchData.ValidationFlag == "Y")
                                    {
                                        if (cviewTin != Convert.ToInt32(regDtostoUpdate[i].TIN.ToString().trimToEmpty()))
                                        {
                                            string errorCode = CviewErrorCodes.WARNING_ON_VEHICLE_PAGE;
                                            string errorMessage = UtilSettings.ErrorMessages("ENTCLT135");
                                            AppError appError = new AppError(errorCode, String.Format(errorMessage, new string[] { regDtostoUpdate[i].UsdotNo.ToString(), regDtostoUpdate[i].TIN.ToString() }), true, false, irpSessionContext.IsInternal);
                                            retVal.addAppError(appError);
                                            cviewErrorForRegId.Add(regDtostoUpdate[i].RegID, "#" + appError.getMessage());
                                        }
                                    }
                                }
                            }
                            // Every registrant of this USDOT is stamped and saved, whether or not
                            // any errors were found.
                            foreach (var reg in regDtostoUpdate)
                            {
                                string cviewerrorDisp = string.Empty;
                                if (flagCviewCalled)
                                {
                                    reg.CviewCheckDt = DateTime.MinValue;
                                }
                                else
                                {
                                    reg.CviewCheckDt = DateTime.Today.Date;
                                }
                                if (cviewErrorForRegId != null && cviewErrorForRegId.Count > 0)
                                {
                                    // Null when this registrant had no TIN mismatch. The isBlank
                                    // checks below treat null as blank.
                                    cviewerrorDisp = cviewErrorForRegId.Where(x => x.Key == reg.RegID).Select(x => x.Value).FirstOrDefault();
                                }
                                if (cviewError.isNotBlank())
                                {
                                    // CVIEW errors come first and the TIN warning follows after
                                    // the separator, e.g. "X#msg{##}#warn". With no CVIEW errors
                                    // only the warning, or an empty string, is stored.
                                    reg.CviewError = cviewError + (cviewerrorDisp.isBlank() ? string.Empty : by + cviewerrorDisp);
                                }
                                else
                                {
                                    reg.CviewError = cviewerrorDisp.isBlank() ? string.Empty : cviewerrorDisp;
                                }
                                reg.LastUpdUserId = irpSessionContext.getUserId();
                                reg.LastUpdTs = DateTime.Now;
                                _registrantDao.updateRegistrant(reg);
                            }
                        }
                    }
                }

                // errors collects the intrastate USDOT/TIN validation results from the loop above.
                // The intrastate override branch only runs if extractString reports content in it.
                if (errors != null && errors.IrpError != null && Constants.AppUtil.extractString(errors) != null)
                {
                    // All intrastate validation results are merged first. Any
                    // INTRASTATE_NOT_ALLOWED_USDOT entry is then added a second time as a
                    // non-overridable, non-error message, and an activity log entry and an
                    // override event log entry are written for it.
                    retVal.addAppErrors(errors);
                    foreach (var error in errors.IrpError)
                    {
                        if (CviewErrorCodes.INTRASTATE_NOT_ALLOWED_USDOT == error.FieldName)
                        {
                            ActivityLog activityLog = _activityLog;
                            retVal.addAppError(new AppError(error.FieldName, error.getMessage(), false, false, irpSessionContext.IsInternal));
                            activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet),
                                                                            irpSessionContext.UserId,
                                                                            irpSessionContext.OfficeId,
                                                                            irpSessionContext.getWorkstationId(),
                                                                            irpSessionContext.IPAddress,
                                                                            error.FieldName,
                                                                            irpSessionContext.AccountNumber,
                                                                            irpSessionContext.FleetNumber,
                                                                            irpSessionContext.FleetExpCcYy,
                                                                            irpSessionContext.FleetExpMm,
                                                                            irpSessionContext.SupplementNbr, string.Empty,
                                                                            0,
                                                                            irpSessionContext);
                            // Built with the fixed reason text and then saved through the command
                            // service with the session context.
                            var mcsEventLogDto = makeEventLogForOverride("CRD CVIEW OVERRIDE INTRASTATE", irpSessionContext.AccountNumber, irpSessionContext.FleetNumber,
                                                                                     irpSessionContext.FleetExpCcYy,
                                                                                     irpSessionContext.FleetExpMm,
                                                                                     irpSessionContext.SupplementNbr, irpSessionContext.IrpFunction);
                            _iMcsEventLogCommandService.insertMcsEventLogDto(mcsEventLogDto, irpSessionContext);
                        }
                    }
                }
                
                // For intrastate fleets, when the global flag is on, every collected message
                // becomes a non-overridable warning. This covers CVIEW errors, TIN mismatches and
                // the intrastate entries added above.
                if (fleetDto.CMVFleetType.equalsIgnoreCase(CMV_FLEET_TYPES.INTRASTATE) && Constants.ShowAllCviewErrorsAsWarningForIntrastate)
                {
                    if (retVal.IrpError != null)
                    {
                        foreach (var error in retVal.IrpError)
                        {
                            error.IsOverridable = false;
                            error.IsError = false;
                        }
                    }
                }
            }
            return retVal;

        }

        /// <summary>
        /// Builds an OVERRIDE_REASON event record stamped with the current time, but does not save
        /// it. SupType keeps the trimmed irpFunction only when it is at most three characters, so
        /// "ADD" is kept and "RENEW" becomes empty.
        /// </summary>
        private static McsEventLogDto makeEventLogForOverride(string overrideReason, int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm, short supplementNbr, string irpFunction)
        {
            McsEventLogDto mcsEventLogDto = new McsEventLogDto();
            mcsEventLogDto.AccountNbr = accountNumber;
            mcsEventLogDto.ApplicationType = "IRP";
            mcsEventLogDto.FlExpCcyy = fleetExpCcYy;
            mcsEventLogDto.FlExpMm = fleetExpMm;
            mcsEventLogDto.FlNbr = fleetNumber;
            mcsEventLogDto.SupNbr = supplementNbr;
            mcsEventLogDto.SupType = irpFunction.trimToEmpty().Length > 3 ? string.Empty : irpFunction.trimToEmpty();
            mcsEventLogDto.Eventdata = overrideReason;
            mcsEventLogDto.EventTs = DateTime.Now;
            mcsEventLogDto.EventType = EventLog.OVERRIDE_REASON;
            return mcsEventLogDto;
        }


        /// <summary>
        /// Checks whether credentials may be issued. It reads the client status through the
        /// account's CAN, the IRP fleet status from the accountNo, fltNo, fltExpCcYy and fltExpMm
        /// fields, and the optional IF fleet status from the argument. Each code is turned into a
        /// display name through the ENTCLSTS, FLTSTS and IFFLTSTS code tables. A name stays null
        /// when its code is not found.
        /// </summary>
        private AppErrors checkStatusErrors(FleetDto ifFleetDto)
        {
            string clientStatus = null;
            string irpStatus = null;
            string irpStatusName = null;
            string clientStatusName = null;
            string irpStatusNameInt = null;
            string irpStatusInt = null;
            AppErrors retVal = new AppErrors();


            CodeTableDao dao = _codeTableDao;

            int can = _iAccountQueryService.getCan(accountNo);
            // retVal is passed in so that problems in the client status lookup are recorded in it.
            // The check at the end relies on this.
            clientStatus = _iCustomerQueryService.getClientStatus(can, retVal);
            var prodCodeTable1 = dao.getCodeTableDtoByCode("ENTCLSTS", clientStatus);
            if (prodCodeTable1 != null)
            {
                clientStatusName = prodCodeTable1.getTableE();
            }

            irpStatus = _iFleetQueryService.getIrpStatus(accountNo, fltNo, fltExpCcYy, fltExpMm);
            var prodCodeTable2 = dao.getCodeTableDtoByCode("FLTSTS", irpStatus);
            if (prodCodeTable2 != null)
            {
                irpStatusName = prodCodeTable2.getTableE();
            }

            if (ifFleetDto != null)
            {
                irpStatusInt = ifFleetDto.getFltStatus();
                var prodCodeTable3 = dao.getCodeTableDtoByCode("IFFLTSTS", irpStatusInt);
                if (prodCodeTable3 != null)
                {
                    irpStatusNameInt = prodCodeTable3.getTableE();
                }
            }




            // If the lookup left errors in retVal, IRPCRED7 is added and the allow rule is
            // skipped. Otherwise, a refusal from Allow_IRP_Credentials adds GEN1184, formatted
            // with the client name, the IRP name and the IF name in that order.
            if (Constants.AppUtil.extractErrors(retVal) != null)
            {
                retVal.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPCRED7)));
            }
            else if (!statusCheck.Allow_IRP_Credentials(irpStatus, irpStatusInt, clientStatus))
            {
                retVal.addAppError(new AppError(String.Format(UtilSettings.ErrorMessages(ErrorMessages.GEN1184), clientStatusName, irpStatusName, irpStatusNameInt)));

            }

            return retVal;
        }

        /// <summary>
        /// Fetches CVIEW data for the vehicles into the caller's dictionary, except for "DEV"
        /// supplements. The validated dictionary given to the printer is local to this method, so
        /// only cviewSingleSearchResponseDtos reaches the caller.
        /// </summary>
        public void populateCviewInformation(SupplementDto suppDto, ref Dictionary<int, CVIEWSingleUSDOTSearch> cviewSingleSearchResponseDtos, List<VehicleSupplementDto> vehicleSupplementDtosList, SessionContext context)
        {
            Dictionary<int, CVIEWSingleUSDOTSearch> usdotAndCViewDtoValidated = new Dictionary<int, CVIEWSingleUSDOTSearch>();
            if (!suppDto.SuppTypeInd.equalsIgnoreCaseOr("DEV"))
            {
                TaCabCardPrint taPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
                // Init receives a null vehicle list here, unlike the generation methods, which
                // pass their field lists.
                taPrint.Init(context, 0, null);
                taPrint.callCviewToFetchData(context, vehicleSupplementDtosList, ref cviewSingleSearchResponseDtos, ref usdotAndCViewDtoValidated);
            }
        }

        /// <summary>
        /// Prints cab cards for the vehicles in vehicleIdsToGenerateCabcards and adds the printer's
        /// counters to the context. If the supplement's creator is a user of type "E" and the
        /// location has a printer, delivery is forced to "D" and the first listed printer is used,
        /// so "P1,P2" gives "P1". In that case the files are not returned, although the counters
        /// are still updated.
        /// </summary>
        private List<string> generateCabcardsAndSetTotalCredentialAssignmentSuccesful(SupplementDto suppDto, ref Dictionary<int, CVIEWSingleUSDOTSearch> usdotAndCViewDtoValidated, ref AppErrors AppErrors, bool checkCabcardIssueDate, SessionContext context)
        {
            List<String> totalFiles = new List<string>();
            TaCabCardPrint taPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
            taPrint.Init(context, 0, vehicleIdsToGenerateCabcards);
            taPrint.CheckCabcardIssueDate = checkCabcardIssueDate;
            string elecDeliveryType = "";
            string rprntComment = "";
            MvUserDto MvUserDto = null;
            bool printCabcard = true;
            if (suppDto != null)
            {
                elecDeliveryType = suppDto.ElecDeliveryType;
                rprntComment = suppDto.RprntComment;
            }
            if (suppDto != null && suppDto.CreateUserId != null)
            {
                MvUserDto = _iMvUserQueryService.getMvUserDto(suppDto.CreateUserId);
                if (MvUserDto != null && MvUserDto.UserType.isNotBlank() && MvUserDto.UserType.equalsIgnoreCase("E"))
                {
                    CdLocationDto mvLoc = _iCdLocationQueryService.getCdLocationDto(context.LocId);
                    if (mvLoc != null && mvLoc.PrinterName.isNotBlank())
                    {
                        elecDeliveryType = "D";
                        rprntComment = mvLoc.PrinterName.Split(',', StringSplitOptions.None).ToList().FirstOrDefault();
                        printCabcard = false;
                    }
                }
            }

            // The shared message field is filled by reference. When it is not empty afterwards it
            // is added to the caller's errors.
            taPrint.print4Supplement(TaCabCardPrint.CAB_CARD, "", ref AppErrors, context, elecDeliveryType, rprntComment, string.Empty, ref message, ref usdotAndCViewDtoValidated, false);
            if (message.isNotEmpty())
            {
                AppErrors.addAppError(message);
            }
            // The files are returned only when some were produced and the printer override above
            // was not applied. Otherwise an empty list is returned.
            if (taPrint.getTaCabcardFiles().Count > 0 & printCabcard)
            {
                totalFiles = taPrint.getTaCabcardFiles();
            }
            // These counters are added to the context on each call, so totals build up across
            // supplements.
            context.VehWithCredAssignSuccessfull += taPrint.TotReportGenerated;
            context.VehWithPrintCredential += taPrint.CabcardsSuccessfullyPrinted;
            return totalFiles;
        }


        /// <summary>
        /// Prints TEAR documents for the vehicles in vehicleIdsToGenerateTears, using the
        /// supplement's delivery type and reprint comment. Unlike cab cards, there is no user
        /// printer override here.
        /// </summary>
        private List<string> generateTear(SupplementDto suppDto, ref Dictionary<int, CVIEWSingleUSDOTSearch> usdotAndCViewDtoValidated, ref AppErrors AppErrors, bool checkCabcardIssueDate, SessionContext context)
        {

            List<String> totalFiles = new List<string>();
            TaCabCardPrint taPrint = _iUnityContainer.Resolve<TaCabCardPrint>();
            taPrint.Init(context, 0, vehicleIdsToGenerateTears);
            string elecDeliveryType = "";
            string rprntComment = "";
            if (suppDto != null)
            {
                elecDeliveryType = suppDto.ElecDeliveryType;
                rprntComment = suppDto.RprntComment;
            }
            taPrint.print4Supplement(TaCabCardPrint.TA, "", ref AppErrors, context, elecDeliveryType, rprntComment, string.Empty, ref message, ref usdotAndCViewDtoValidated, false);
            if (message.isNotEmpty())
            {
                AppErrors.addAppError(message);
            }
            if (taPrint.getTaCabcardFiles().Count > 0)
            {
                totalFiles = taPrint.getTaCabcardFiles();
                // For "D" delivery, a non-error GEN1239 notice naming TEAR is added alongside the
                // returned files.
                if (elecDeliveryType.equalsIgnoreCase("D"))
                    AppErrors.addAppError(new AppError(String.Format(UtilSettings.ErrorMessages(GEN1239), AppResources.lstItmTEAR), false));
            }

            return totalFiles;
        }


        /// <summary>
        /// Chooses, for each supplement, which generated files go into one merged PDF for display.
        /// The choice depends on the supplement's electronic delivery type and on whether its
        /// payment record is marked "D". Cab card sets for "E" or "F" delivery are merged
        /// separately and sent by fax or email. At the end the method sets ReportPath,
        /// DisplayPageInCredential and ReportTitle on the context.
        /// </summary>
        private void printOrShowReports(Dictionary<SupplementDto, List<string>> totalReport, string reportTitleForGear, ref AppErrors errors, SessionContext context)
        {
            List<string> std = new List<string>();
            List<string> paths = new List<string>();
            string fileName = string.Empty;
            bool isCredentialReport = false;
            bool isPaymentReport = false;
            bool isTvcReport = false;
            fileName = "Credential";
            string mFilePath = Constants.IrpSettings.MergeFilePath;
            string mFileName = "CredenetialReport_" + context.getAccountNumber() + "." + context.getFleetNumber() + "." + context.getFleetExpCcYy() + "." + context.getSupplementNbr() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
            string mergedReportFile = string.Empty;
            foreach (KeyValuePair<SupplementDto, List<string>> keyValues in totalReport)
            {
                SupplementDto suppDto = keyValues.Key;
                std = keyValues.Value;
                foreach (string reportFileName in std)
                {
                    // The file kind is judged from substrings of the file name. The flags are
                    // never cleared, so one matching file in any supplement sets them for the
                    // whole report.
                    if (reportFileName.Contains("CabCard"))
                        isCredentialReport = true;
                    if (reportFileName.Contains("Payment"))
                        isPaymentReport = true;
                    if (reportFileName.Contains("TEAR"))
                        isTvcReport = true;
                }

                bool isCollectionRecipt = false;
                // The supplement's payment counts as an electronic collection receipt only when
                // its MvFinPay record has ElecDelTypeInd "D".
                MvFinPayDto mvfin = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(suppDto.FinancialTrans);
                if (mvfin != null && mvfin.ElecDelTypeInd.equalsIgnoreCase("D"))
                {
                    isCollectionRecipt = true;
                }

                // A blank delivery type, or "D" or "M" with an electronic receipt, takes every
                // file. Any other type with an electronic receipt takes only the non-credential
                // files. "D" or "M" without a receipt takes only cab card, shipping and TEAR
                // files. Any other case adds nothing here.
                if ((suppDto.ElecDeliveryType.equalsIgnoreCase("D") && isCollectionRecipt) || String.IsNullOrWhiteSpace(suppDto.ElecDeliveryType))
                {
                    paths.AddRange(std);
                }
                else if (suppDto.ElecDeliveryType.equalsIgnoreCase("M") & isCollectionRecipt)
                {
                    paths.AddRange(std);
                }
                else if (isCollectionRecipt)
                {
                    paths.AddRange(std.Where(a => !a.Contains("CabCard_") && !a.Contains("Shipping_Document") && !a.Contains("TEAR")).ToList());

                    // Remembers the single collected path so that no merge is needed. paths
                    // accumulates across supplements, so a later supplement can still push the
                    // count past one.
                    if (paths.Count == 1)
                        mergedReportFile = paths[0];
                }
                else if (suppDto.ElecDeliveryType.equalsIgnoreCaseOr(new string[] { "D", "M" }))
                {
                    paths.AddRange(std.Where(a => a.Contains("CabCard_") || a.Contains("Shipping_Document") || a.Contains("TEAR")).ToList());
                }

                // For "E" and "F" delivery, each supplement's cab card, shipping document and TEAR
                // files are merged into their own PDF and sent with the supplement's RprntComment.
                // This happens alongside whatever was added to paths above.
                if (suppDto.ElecDeliveryType.equalsIgnoreCaseOr(new string[] { "E", "F" }))
                {
                    var CabcardAndDealerPickSummary = std.Where(a => a.Contains("CabCard_") || a.Contains("Shipping_Document") || a.Contains("TEAR")).ToList();
                    if (CabcardAndDealerPickSummary != null && CabcardAndDealerPickSummary.Count > 0)
                    {
                        string cabcardAndDealerMergedPdfFileName = "CredenetialReport_" + context.getAccountNumber() + "." + context.getFleetNumber() + "." + context.getFleetExpCcYy() + "." + context.getSupplementNbr() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
                        cabcardAndDealerMergedPdfFileName = Constants.AppUtil.getReportFileName(cabcardAndDealerMergedPdfFileName, PDF, context != null ? context.UserId : string.Empty);
                        var cabcardAndDealerPick = Constants.AppUtil.mergePdfFiles(CabcardAndDealerPickSummary, mFilePath, cabcardAndDealerMergedPdfFileName, false);
                        sendCredentialThroughFaxEmail(suppDto.ElecDeliveryType, suppDto.RprntComment, cabcardAndDealerPick, context);
                    }
                }
            }
            // The merged file is named TVCReport only when TEAR files exist without cab cards. In
            // every other case it keeps the CredenetialReport prefix, with a freshly taken
            // timestamp.
            if (isTvcReport && !isCredentialReport)
            {
                mFileName = "TVCReport_" + context.getAccountNumber() + "." + context.getFleetNumber() + "." + context.getFleetExpCcYy() + "." + context.getSupplementNbr() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
            }
            else if (isTvcReport & isCredentialReport)
            {
                mFileName = "CredenetialReport_" + context.getAccountNumber() + "." + context.getFleetNumber() + "." + context.getFleetExpCcYy() + "." + context.getSupplementNbr() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss-fff");
            }

            // Adds the PDF extension and the user id through getReportFileName before the merge.
            mFileName = Constants.AppUtil.getReportFileName(mFileName, PDF, context != null ? context.UserId : string.Empty);
            // A single file chosen earlier skips merging unless later supplements added more
            // paths. When no paths were collected, ReportPath is set to an empty string.
            if (paths.Count > 1 || (String.IsNullOrWhiteSpace(mergedReportFile) && paths.Count > 0))
                mergedReportFile = Constants.AppUtil.mergePdfFiles(paths, mFilePath, mFileName, false);
            context.ReportPath = mergedReportFile;
            context.DisplayPageInCredential = "D";

            // Later assignments win, so "TVC Report" beats "Credential", which beats "Payment
            // Receipt". The payment-plus-credential case then resets the title to "Credential".
            // For example, payment plus TEAR gives "TVC Report", while payment plus cab card plus
            // TEAR gives "Credential".
            if (isPaymentReport)
            {
                context.ReportTitle = "Payment Receipt";
            }

            if (isCredentialReport)
            {
                context.ReportTitle = fileName;

            }
            if (isTvcReport)
            {
                context.ReportTitle = "TVC Report";
            }
            if (isPaymentReport && isCredentialReport)
            {
                {
                    context.ReportTitle = fileName;
                    // When payment and credential reports are shown together, the IRPPAY64 message
                    // is attached as a non-error notice.
                    AppError invalidMonthYear = Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY64);
                    invalidMonthYear.IsError = false;
                    errors.addAppError(invalidMonthYear);
                }
            }
        }


    }

}
