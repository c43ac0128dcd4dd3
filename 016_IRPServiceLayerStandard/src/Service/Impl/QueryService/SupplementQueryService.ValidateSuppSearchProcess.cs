/*
 * Validates whether a supplement may be started for an account's fleet, and fetches customer data
 * from the CMVS service through the UIC connector. ValidateSuppSearchProcess is the main path. It
 * checks the account, loads the fleet through searchFleetDtoToGetFleetDtos and, only if those
 * first checks raise no error, runs fleet, CVIEW, document, vehicle, date and next-year supplement
 * checks. Blocking problems are collected in the returned AppErrors, while some advisory messages
 * go into context.AppErrors instead. It also writes fleet state into the SessionContext
 * (IsTrailerFleet, IsFRPFleet, old and new expiration year and month), and later checks in the
 * same call read those values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.CMVS;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using AccountStatus = Utility.Standard.Util.Constants.AccountStatus;
using ErrorMessages = Utility.Standard.Util.Constants.ErrorMessages;
using FleetTypes = Utility.Standard.Util.Constants.FleetTypes;
using StringUtil = Utility.Standard.Util.StringUtil;
using GenOutbound.Standard.UICService.Service.IQuery;
using IUICConnectorQueryService = GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class SupplementQueryService : ISupplementQueryService
    {
        #region CMVS
        /// <summary>
        /// Returns true only when GetCustomerByCan gives back a customer; only then are the address
        /// list and the organisation or individual details fetched. When no customer is found, the
        /// address, individual and organisation ref arguments keep whatever the caller passed in.
        /// The same request object, which carries only the CAN, is reused for every connector call.
        /// Each response is cast directly to the expected DTO type, so a response of another type
        /// throws InvalidCastException, while a null response becomes null.
        /// </summary>
        public bool GetCustomerInformationFromCMVS(int can, SessionContext context,ref CmvsCustomerDto cmvsCustomer, ref List<CmvsMvCustAddrDto> cmvsMvCustAddrDtos, ref CmvsCustomerIndividualResponseDto _CmvsCustomerIndividualResponseDto,ref CmvsCustomerOrganisationResponseDto cmvsCustomerOrganisationResponseDto)
        {
            bool customerFound = false;
            UICOutput uICOutput = null;
            CmvsGetCustomerDtoRequest cmvsGetCustomerDtoRequest=new CmvsGetCustomerDtoRequest();
            cmvsGetCustomerDtoRequest.Can = can;
            UICInput uICInput=new UICInput();
            uICInput.ParameterDto = cmvsGetCustomerDtoRequest;
            uICInput.OperationName = "GetCustomerByCan";
            uICInput.InterfaceName = "CMVSCustomerService";
            uICInput.UNAME = context.UserId;
            uICInput.Enitity = Constants.Entity.ACCOUNT_CREATE;
            uICOutput = _iUICConnectorQueryService.execute(uICInput, context);
            cmvsCustomer = (CmvsCustomerDto)uICOutput.ResponseDto;
            if (cmvsCustomer != null)
            {
                customerFound = true;
                uICInput = new UICInput();
                uICInput.ParameterDto = cmvsGetCustomerDtoRequest;
                uICInput.OperationName = "GetCustomerAddressDetails";
                uICInput.UNAME = context.UserId;
                uICInput.InterfaceName = "CMVSCustomerService";
                uICInput.Enitity = Constants.Entity.ACCOUNT_CREATE;
                uICOutput = _iUICConnectorQueryService.execute(uICInput, context);
                cmvsMvCustAddrDtos = (List<CmvsMvCustAddrDto>)uICOutput.ResponseDto;

                // Both detail outputs are cleared before the branch, so after it at most one of
                // them can be non-null, matching the customer type.
                _CmvsCustomerIndividualResponseDto = null;
                cmvsCustomerOrganisationResponseDto = null;
                // Customer type "B", compared case-insensitively, is treated as an organisation;
                // every other value, including null, takes the individual lookup.
                if (StringUtil.equalsIgnoreCase(cmvsCustomer.CustType, "B"))
                {
                    uICInput = new UICInput();
                    uICInput.ParameterDto = cmvsGetCustomerDtoRequest;
                    uICInput.OperationName = "GetCustomerOrganisation";
                    uICInput.InterfaceName = "CMVSCustomerService";
                    uICInput.UNAME = context.UserId;
                    uICInput.Enitity = Constants.Entity.ACCOUNT_CREATE;
                    uICOutput = _iUICConnectorQueryService.execute(uICInput, context);
                    cmvsCustomerOrganisationResponseDto = (CmvsCustomerOrganisationResponseDto)uICOutput.ResponseDto;
                }
                else
                {
                    uICInput = new UICInput();
                    uICInput.ParameterDto = cmvsGetCustomerDtoRequest;
                    uICInput.OperationName = "GetCustomerIndividual";
                    uICInput.InterfaceName = "CMVSCustomerService";
                    uICInput.UNAME = context.UserId;
                    uICInput.Enitity = Constants.Entity.ACCOUNT_CREATE;
                    uICOutput = _iUICConnectorQueryService.execute(uICInput, context);
                    _CmvsCustomerIndividualResponseDto = (CmvsCustomerIndividualResponseDto)uICOutput.ResponseDto;
                }              

                
            }

            return customerFound;
        }
        /// <summary>
        /// Returns an empty error collection unless the client's NSF flag is "Y" in any letter
        /// case.
        /// </summary>
        public AppErrors CheckCustomerforCurrentNSFCheck(EntClientDto client)
        {
            AppErrors appErrors = new AppErrors();
            if (StringUtil.equalsIgnoreCase(client.NSFFlag, "Y"))
            {
                // The ENTCLT257 message is formatted with the client's CAN, and its "[W]" marker
                // is rewritten to "[E]" so the text reads as an error.
                appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT257", new string[] { client.can.ToString() }).Message.Replace("[W]", "[E]"), true));
            }
            return appErrors;
        }
        #endregion

        /// <summary>
        /// Returns "Y" when the account has at least one audit supplement ("AUD") whose state is
        /// not C, R or P and whose PaymentOption is "Y". It returns "N" otherwise, including when
        /// the search returns null or an empty array.
        /// </summary>
        public string IsAuditOpenOrPaidSupplements(int accountNo)
        {
            logger.debug("Entering SupplementQueryService.IsAuditOpenOrPaidSupplements()");
            string suppInd = string.Empty;
            try
            {
                int count = 0;
                SupplementDto[] supplementDto = _supplementDao.searchSupplements(accountNo, -1, -1, -1);
                if (supplementDto != null && supplementDto.Length > 0)
                {
                    // All three tests are case-insensitive. For example, an "aud" supplement in
                    // state "O" with option "y" counts, while the same supplement in state "P"
                    // does not.
                    count = supplementDto.Count(s => StringUtil.equalsIgnoreCase(s.SuppTypeInd, "AUD") &&
                       !StringUtil.equalsIgnoreCaseOr(s.SuppStateInd, "C", "R", "P")
                       && StringUtil.equalsIgnoreCase(s.PaymentOption, "Y"));

                    if (count > 0)
                    {
                        suppInd = "Y";
                    }
                    else
                    {
                        suppInd = "N";
                    }
                }
                else
                {
                    suppInd = "N";
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown wrapped in a new Exception that keeps the
                // original as its inner exception, so callers never receive a partial "Y"/"N".
                logger.fatal("Exception in SupplementQueryService.IsAuditOpenOrPaidSupplements():" + ex);
                throw new Exception("Exception in SupplementQueryService.IsAuditOpenOrPaidSupplements():" + ex.Message, ex);
            }
            logger.debug("Exiting SupplementQueryService.IsAuditOpenOrPaidSupplements()");
            return suppInd;
        }

        /// <summary>
        /// Blocking errors are returned and the caller decides whether to continue. Some messages
        /// go into context.AppErrors instead and do not appear in the returned collection. The
        /// fleet is identified by account, fleet number and expiration year and month, and
        /// suppEffectiveDate is used only when building the effective date passed to checkOpenEdit.
        /// </summary>
        public AppErrors ValidateSuppSearchProcess(int accountNbr, short fleetNo, short flExpYear, short flExpMM, SessionContext context, DateTime suppEffectiveDate)
        {
            logger.info("Enterint into SupplementQueryService.ValidateSuppSearchProcess()");
            AppErrors appErrors = new AppErrors();


            try
            {
                AccountDto account = _iAccountQueryService.fetchAccount(Convert.ToInt64(accountNbr));
                // The account-level checks each add their own error and do not stop one another,
                // so one account can produce several of them.
                if (account != null && StringUtil.equalsIgnoreCaseOr("Y", account.ContactSupervisorF))
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1179)));
                }


                // Any status other than the active code is reported. "I" (case-sensitive) is named
                // Inactive, and every other non-active code is named Locked.
                if (account != null && account.AcStatusInd != Constants.ACTIVE_CD)
                {
                    var status = "";
                    if (account.AcStatusInd.Equals("I"))
                        status = "Inactive";
                    else
                        status = "Locked";
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1269, status));
                }

                if (account != null && StringUtil.equalsIgnoreCaseOr("Y", account.AcLockF))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1390, AppResources.lblAccLock));
                }

                // The search asks for descending expiration year. For RWC, RNC and REI the helper
                // uses the maximum-year query, so fleets[0] is the row every later check reads.
                var fleets = searchFleetDtoToGetFleetDtos(accountNbr, fleetNo, flExpYear, flExpMM, "FL_EXP_CCYY", context.IrpFunction, Utility.Standard.Vo.Enterprise.SortDirection.Descending);
                // A null result, which the helper returns when accountNbr is -1, makes Length
                // throw. That exception goes to the catch block rather than becoming an error
                // entry.
                if (fleets.Length == 0)
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP05)));
                }

                // For a result where every fleet is a trailer fleet, the listed functions are
                // refused with IRPSUPP33, formatted with the supplement header from the context.
                if (fleets.Length == 1 && fleets[0].FltType == FleetTypes.Trailer ||
                    fleets.Length > 0 && fleets.All(a => StringUtil.equalsIgnoreCase(a.FltType, FleetTypes.Trailer)))
                {
                    if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AJU", "REI", "CVF",
                                                                           "CWT", "CFF", "XFF"))
                    {
                        appErrors.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP33),
                                                          context.SupplementDescHeader)));
                    }
                }

                // These two checks are exclusive. A single restricted CMV fleet under AJU or XFF
                // gets GEN1354, and only otherwise can a single converter-gear fleet under RWC get
                // IRPFLT112.
                if (fleets.Length == 1 && StringUtil.equalsIgnoreCase(fleets[0].CMVFleetType, Constants.CMV_FLEET_TYPES.RESTRICTED) &&
                    StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AJU", "XFF"))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1354, context.SupplementDescHeader.ToUpper()));
                }
                else if (fleets.Length == 1 && StringUtil.equalsIgnoreCase(context.IrpFunction, "RWC") &&
                StringUtil.equalsIgnoreCase(fleets[0].FltType, Constants.CMVFleetTypes.CONVERTER_GEAR))
                {
                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT112));
                }

                // The rest of the checks run only when none of the checks above added an error.
                // They read fleets[0], which the empty-search check above protects, and account.Can
                // without a guard, so they assume the account was found.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Receives the names of the fields that differ between the fleet and the
                    // customer record.
                    List<string> fieldName = new List<string>();
                    var client = _iCustomerQueryService.getEntClientDtoByCan(account.Can);
                    bool isSuccess = true;
                    // A setting chooses the comparison source: the CMVS customer looked up by the
                    // client's CAN, or the locally stored client record.
                    if (Constants.IsCommonCustomerAllowed)
                    {
                        isSuccess = compareInfoWithCMVSClient(client.can, fleets[0], ref fieldName, context);
                    }
                    else
                    {
                        isSuccess = compareInfoWithClient(client, fleets[0], ref fieldName);
                    }
                    if (!isSuccess)
                    {
                        // A mismatch does not block. The collected names are joined with ", " into
                        // IRPFLT143 in context.AppErrors, so entries "A" and "B" appear as "A, B".
                        context.AppErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT143), StringUtil.join(fieldName.ToArray(), ", ")), false));
                    }

                    // Five fleet type codes count as trailer fleets. The flag must be set here
                    // because the RWC check just below and the RST check on the next-year
                    // supplement both read it.
                    if (StringUtil.equalsIgnoreCaseOr(fleets[0].FltType,FleetTypes.Trailer,
                        Constants.CMVFleetTypes.Rental_Trailer_Fleet,Constants.CMVFleetTypes.Annual_Trailer_Fleet,
                        Constants.CMVFleetTypes.Permanent_Trailer_Fleet, Constants.CMVFleetTypes.Logo_Fleet_Type))
                    {
                        context.IsTrailerFleet = true;
                    }
                    else
                    {
                        context.IsTrailerFleet = false;
                    }

                    if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC") && context.IsTrailerFleet)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT138));
                    }

                    if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "CFF"))
                    {
                        // For CFF the fleet's CMV type must be IRP. The error text names the fleet
                        // type by the FLTAPTYP code-table description of the trailer code, in the
                        // user's language.
                        if (!StringUtil.equalsIgnoreCase(fleets[0].CMVFleetType, Constants.CMV_FLEET_TYPES.IRP))
                        {
                            var fltApportFltType = _iCodeTableQueryService.getCodeTableDesc("FLTAPTYP", Constants.FleetTypes.Trailer, context.UserLanguagePref);
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1353, fltApportFltType));
                        }
                    }

                    // The CVIEW/PRISM lookup is skipped for DEV. It is also skipped when the fleet
                    // has no USDOT number, or when a client with carrier type R or O is working
                    // under CFN or RWC.
                    if (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "DEV"))
                    {
                        bool isCarrierType = StringUtil.equalsIgnoreCaseOr(client.carrierType, "R", "O") && StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "CFN", "RWC");
                        if (fleets[0].UsdotNbr > 0 && !isCarrierType)
                        {
                            var usdot = fleets[0].UsdotNbr;
                            CviewRequestObj requestObj = new CviewRequestObj()
                            {
                                USDOT = usdot>0 ? usdot.ToString() : string.Empty,
                                TIN = string.Empty,
                                VIN = string.Empty,
                                APPTYPE = "IRP",
                                OFFICEID = context.OfficeId
                            };

                            // For REI and RWC the client's USDOT number is sent instead of the
                            // fleet's. If the client has none, the value becomes empty, which
                            // skips the call below. For example, with fleet USDOT 123, function
                            // REI and client USDOT 0, no request is made.
                            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "REI", "RWC"))
                            {
                                if (client.usdotNo > 0)
                                {
                                    requestObj.USDOT = client.usdotNo.ToString();
                                }
                                else
                                {
                                    requestObj.USDOT = "";
                                }   
                            }
                            var uICInput = new UICInput()
                            {
                                ParameterDto = requestObj,
                                InterfaceName = "CVIEW",
                                UNAME = context.UserId,
                                OperationName = "GetSingleUSDOTSearchData",
                                Enitity = Constants.Entity.FLEET
                            };
                            if (requestObj.USDOT != "")
                            {
                                // The call is made only when the CVIEW/PRISM availability setting
                                // equals "Y" or the PROXY constant.
                                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, "Y",
                                        Constants.PROXY))
                                {
                                    var uicOut = _iUICConnectorQueryService.execute(uICInput, context);
                                    var proceedFlag = false;
                                    if (uicOut.AppErrors.IrpError != null)
                                    {
                                        // Errors with no code or with code GEN1345 are dropped
                                        // before deciding, so they never block.
                                        uicOut.AppErrors.IrpError = uicOut.AppErrors.IrpError.Where(a =>
                                            a.ErrorCode != null &&
                                            !a.ErrorCode.Equals(Constants.ErrorMessages.GEN1345)).ToArray();
                                    }
                                    if (uicOut != null &&
                                        Constants.AppUtil.extractErrors(uicOut.AppErrors) != null)
                                    {                                        
                                            // An override applies only when all four conditions
                                            // hold: the role is one of the comma-separated super
                                            // roles, the function is CFN or RWC, a remaining
                                            // message contains "GEN27" or the GEN6002 code, and
                                            // the client's USDOT differs from the fleet's.
                                            if (StringUtil.equalsIgnoreCaseOr(context.Role,
                                                  Constants.IrpSettings.SuperRoles.Split(
                                                      ',')) &&
                                              StringUtil.equalsIgnoreCaseOr(context.IrpFunction,
                                                  "CFN","RWC") &&
                                              uicOut.AppErrors.IrpError.Any(a =>
                                                  a.Message.Contains("GEN27") ||
                                                  a.Message.Contains(Constants.ErrorMessages.GEN6002)) &&
                                              client.usdotNo != fleets[0].UsdotNbr)
                                        {
                                            {
                                                // When overridden, the CVIEW errors are turned into
                                                // non-errors, shown through the context, and the
                                                // override is recorded in the activity log against
                                                // the fleet's account, number and expiration year
                                                // and month.
                                                foreach (var err in uicOut.AppErrors.IrpError)
                                                {
                                                    err.IsError = false;
                                                }

                                                context.AppErrors.addAppErrors(uicOut.AppErrors);
                                                _activityLog.addActivityToLog(
                                                    Constants.AppUtil.getFleetAppType(context.IsIntrastateFleet),
                                                    context.getUserId(),
                                                    context.getOfficeId(), context.getWorkstationId(), "",
                                                    "CVIEW/PRISM OVERRIDE", fleets[0].AccountNbr,
                                                    (int)fleets[0].FleetNbr,
                                                    (int)fleets[0].FltExpYear,
                                                    (int)fleets[0].FltExpMonth, context);
                                            }
                                        }

                                        else
                                        {
                                            if (!proceedFlag)
                                            {
                                                // Any CVIEW result that is not overridden is added
                                                // to the returned errors and blocks the search.
                                                appErrors.addAppErrors(uicOut.AppErrors);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Uses the context's fleet key rather than fleets[0]. For renewal-type
                    // functions it is computed again below, after the expiration year has been
                    // advanced.
                    context.IsFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(context.AccountNumber), context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);

                    var _MT_Status_Check = this._MT_Status_Check;
                    // Adds the MT status check result for the "ISUP" operation to the returned
                    // errors.
                    appErrors.addAppErrors(_MT_Status_Check.getStatusForIRP(context, "ISUP"));


                    // For RWC, RNC and REI the context moves to the next registration year. The
                    // current expiration becomes the old one and the year is incremented, while
                    // the month is left as it was: year N, month M becomes old N/M and new N+1/M.
                    // The RNC vehicle check later reads these old values, and the next-year
                    // supplement lookup reads the new year.
                    if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction,"RWC","RNC") ||
                        StringUtil.equalsIgnoreCase(context.IrpFunction, "REI"))
                    {
                        context.setOldFleetExpCcYy(fleets[0].FltExpYear);
                        context.setOldFleetExpMm(fleets[0].FltExpMonth);
                        context.setFleetExpCcYy((short)(fleets[0].FltExpYear + 1));
                        context.IsFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(context.AccountNumber), context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);
                    }

                    // For RWC and REI the effective date passed to checkOpenEdit stays
                    // DateTime.MinValue. AJU uses the fleet's own effective date when it is in the
                    // future, and every other function uses suppEffectiveDate.
                    string propFee = "~";
                    string locationID = Constants.UtilSettings.BaseJuris;
                    DateTime effectiveDate = DateTime.MinValue;
                    if (!StringUtil.equalsIgnoreCaseOr(context.getIrpFunction(), "RWC", "REI"))
                    {
                        if ("AJU" == context.IrpFunction
                            && fleets[0].FltEffDate > DateTime.Now)
                        {
                            effectiveDate = StringUtil.ConvertToDateTime(fleets[0].FltEffDate);
                        }
                        else
                        {
                            effectiveDate = StringUtil.ConvertToDateTime(suppEffectiveDate);
                        }
                    }

                    appErrors.addAppErrors(checkOpenEdit(context, propFee, locationID, effectiveDate));

                    // Checks the fleet's required documents in SEARCH mode and adds any problems
                    // directly to appErrors through the ref argument.
                    _iDocumentTrackingQueryService.checkForDocuments(fleets[0].AccountNbr, fleets[0].FleetNbr, 0, fleets[0].FltExpYear, fleets[0].FltExpMonth, "",
                   context.IrpFunction, RequiredDocumentStatus.SEARCH, context, ref appErrors, false, 0, true, 0);

                    appErrors.addAppErrors(checkDualYearAval(context));

                    // For XFF with a service provider, the first fleet-level POA document still
                    // outstanding adds GEN1400 once; the break stops the scan so the error is not
                    // repeated.
                    if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "XFF") && context.SrvcProviderCan != 0)
                    {
                        var mcsDocRelIrpDtos = _iDocumentQueryService.getMcsDocumentRelIrpDtoListForFleet(accountNbr, fleets[0].FleetNbr, fleets[0].FltExpYear, fleets[0].FltExpMonth, "FLT");
                        foreach (var relDtos in mcsDocRelIrpDtos)
                        {
                            if (relDtos.DocType == "POA")
                            {
                                var mcsDocDto = _iDocumentQueryService.getMcsDocumentDto(relDtos.DocNbr);
                                if (mcsDocDto.DocStatInd == Constants.DocumentStatus.OUTSTANDING)
                                {
                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1400, AppResources.lblPowerofAttoney));
                                    break;
                                }
                            }
                        }
                    }

                    if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC", "RNC", "REI"))
                    {
                        if (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "REI"))
                        {
                            // RWC and RNC may start only within RenewalDayRange days of expiry.
                            // The check compares today plus the range against the day after
                            // expiry. For example, with a range of 60 and expiry 90 days away,
                            // today+60 is earlier, so IRPFLT64 is added; with expiry 30 days away
                            // no error is added.
                            DateTime expire = new DateTime((int)(fleets[0].getFltExpYear()), (int)fleets[0].getFltExpMonth(), (int)fleets[0].getFltExpDay());
                            DateTime expire30 = expire.AddDays(1);
                            DateTime immediate = DateTime.Now;
                            immediate = immediate.Date;
                            immediate = immediate.AddDays(Constants.IrpSettings.RenewalDayRange);
                            if (immediate.CompareTo(expire30) < 0)
                            {
                                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT64), Constants.IrpSettings.RenewalDayRange.ToString())));
                            }
                        }
                        else
                        {
                            DateTime expire = new DateTime((int)(fleets[0].getFltExpYear()), (int)fleets[0].getFltExpMonth(), (int)fleets[0].getFltExpDay());
                            // Months are counted as year*12+month so the comparison works across
                            // year boundaries. Reinstatement is refused while the expiry month
                            // plus ReinstatementMonth has not yet been passed. With expiry in June
                            // and a value of 3, IRPFLT91 is raised through September and cleared
                            // from October.
                            int renewalMonth = fleets[0].getFltExpYear() * 12 + fleets[0].getFltExpMonth() + Constants.IrpSettings.ReinstatementMonth;
                            int currentMonth = DateTime.Today.Year * 12 + DateTime.Today.Month;
                            if (renewalMonth >= currentMonth)
                            {
                                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT91), Constants.IrpSettings.ReinstatementMonth));
                            }

                            // This comparison is case-sensitive, unlike most of the fleet type
                            // checks in this method.
                            if(fleets[0].FltType.Equals(Constants.CMVFleetTypes.CONVERTER_GEAR))
                            {
                                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP58));
                            }
                        }

                        // RNC needs at least one active vehicle in the old expiration period
                        // stored above; without one, IRPSUPP11 is added.
                        if (context.getIrpFunction().ToUpper() == "RNC")
                        {
                            short fleetNbr = context.getFleetNumber();
                            short oldExpYear = context.getOldFleetExpCcYy();
                            short oldExpMonth = context.getOldFleetExpMm();
                            FleetVehicleDto[] fleetVehicleDtos;
                            fleetVehicleDtos = fetchActiveVehicle(Convert.ToInt32(context.getAccountNumber()), fleetNbr, oldExpYear, oldExpMonth);

                            if (fleetVehicleDtos == null || fleetVehicleDtos.Length == 0)
                            {
                                appErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP11), ""));
                            }
                        }
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AVE"))
                    {
                        DateTime systemDate = DateTime.Now;
                        systemDate = systemDate.Date;
                        DateTime renewalDate = systemDate.AddDays(Constants.IrpSettings.addVehicleDayRange);
                    }
                    else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction,
                        "DEV","RTG","RCC",
                        "AXV","AJU","CWT",
                        "CVF","CVN","CFF"))
                    {
                        // AXV is refused for trailer fleets. Every function in this group also
                        // needs at least one active vehicle in fleets[0]'s current period.
                        if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AXV") &&
                            StringUtil.equalsIgnoreCase(fleets[0].FltType, Constants.CMVFleetTypes.TRAILER_FLEET))
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH351));
                        }

                        var fleetVehicleDtos = fetchActiveVehicle(fleets[0].AccountNbr, fleets[0].FleetNbr, fleets[0].FltExpYear, fleets[0].FltExpMonth);

                        if (fleetVehicleDtos == null || fleetVehicleDtos.Length == 0)
                        {
                            appErrors.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP11), ""));
                        }
                    }

                    // Looks for next year's renewal supplement using the context's fleet key,
                    // which already holds the advanced year for RWC, RNC and REI.
                    var nextSupp = getNextYearRenewalSupplement(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);

                    if (nextSupp != null)
                    {
                        // When a next-year supplement exists, a user who is not internal is always
                        // refused with IRPSUPP67. Internal users get only the function-specific
                        // checks below.
                        if (context.IsInternal)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AXV", "DEV"))
                            {
                                if (!context.IsInternal && nextSupp.getSuppStateInd() == "O")
                                {
                                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1390), AppResources.lblDelinquentTaxHold)));
                                }
                            }

                            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RST") && context.IsTrailerFleet)
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP67)));
                            }

                            if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction,
                                "AVE", "CVF", "CVN",
                                "DEV", "RTG", "RCC"))
                            {
                                // For these functions, an open ("O") or "I"-state next-year
                                // supplement only produces an advisory in context.AppErrors and
                                // does not block.
                                if (StringUtil.equalsIgnoreCase(nextSupp.SuppStateInd, "O"))
                                {
                                    context.AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP37), false));
                                }
                                else if (StringUtil.equalsIgnoreCase(nextSupp.SuppStateInd, "I"))
                                {
                                    context.AppErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP38), false));
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "CWT"))
                            {
                                // CWT requires the next-year supplement to be open. Any other
                                // state adds GEN1117, naming the state through the SuppStatus map
                                // and the current function.
                                if (!StringUtil.equalsIgnoreCaseOr(nextSupp.getSuppStateInd(), "O"))
                                {
                                    appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1117), Constants.SuppStatus[nextSupp.getSuppStateInd()], context.IrpFunction)));
                                }
                            }
                        }
                        else
                        {
                            appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP67)));
                        }
                    }

                    if (context.SrvcProviderCan != 0)
                    {
                        var client2 = _iCustomerQueryService.getEntClientDtoByCan(context.SrvcProviderCan);
                        // Outside base jurisdiction "ID", a fleet filed through a service provider
                        // is refused once its power of attorney expiry date has passed.
                        // DateTime.MinValue is treated as no date recorded.
                        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID"))
                        {
                            if (fleets[0].PoaExpDt != DateTime.MinValue && fleets[0].PoaExpDt < DateTime.Today)
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1388), true));
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged with its message and stack trace and rethrown, so
                // callers get an exception rather than an error list.
                logger.fatal("Exception occurred into SupplementQueryService.ValidateSuppSearchProcess(): Message:" + e.Message + ", StackTrace:" + e.StackTrace);
                throw e;
            }

            logger.info("Exiting into SupplementQueryService.ValidateSuppSearchProcess()");
            return appErrors;
        }

        /// <summary>
        /// Returns null without querying when accountNo is -1. RWC, RNC and REI, matched
        /// case-sensitively, use the maximum-year query; every other function uses the general
        /// query with -1, empty-string and false values for its extra parameters. The sort
        /// expression and direction are passed through to both queries.
        /// </summary>
        public FleetDto[] searchFleetDtoToGetFleetDtos(int accountNo, short fleetNo, short expYear, short expMonth, string sortExpression, string irpFunction, Utility.Standard.Vo.Enterprise.SortDirection sortDirection)
        {
            FleetDto[] fleetDtos = null;
            if (accountNo != -1)

            {
                if (irpFunction.Equals("RWC") || irpFunction.Equals("RNC") || irpFunction.Equals("REI"))
                {
                    fleetDtos = _fleetDao.getFleetDtoForMaxYear(accountNo, fleetNo, expYear, expMonth, sortExpression, sortDirection);
                }
                else
                {
                    fleetDtos = _fleetDao.getFleetDtoFor(accountNo, fleetNo, expYear, expMonth, -1, -1, "", "", false, sortExpression, sortDirection);
                }
            }
            return fleetDtos;
        }
    }
}
