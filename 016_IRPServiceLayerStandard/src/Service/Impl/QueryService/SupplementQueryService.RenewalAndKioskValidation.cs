/*
 * Decides whether a renewal, reinstatement or other supplement may start for a fleet, and provides
 * smaller supplement-related lookups. ValidateRenewalSupplement loads fleet rows through
 * searchFleetDtoToGetFleetDtos and treats the first row as the fleet to work on. It writes that
 * row's account, fleet and expiry keys into the SessionContext before passing the context to the
 * status, open-edit, document and dual-year checks. Blocking problems are collected in the
 * returned AppErrors. Client mismatches, NSF results and overridden CVIEW results go to
 * context.AppErrors instead. The other methods mostly wrap one DAO or query-service call, and
 * several log entry and exit and rethrow failures wrapped in a new Exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EntDataLayer.Dao;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Ionic.Zip;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using Newtonsoft.Json;
using Utility.Standard.Dto.CVIEW;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class SupplementQueryService : ISupplementQueryService
    {
        /// <summary>
        /// Static logger shared by every instance of this partial class for its debug and fatal
        /// lines.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(SupplementQueryService));
        /// <summary>
        /// Returns an empty AppErrors when the supplement may go ahead. Only the no-fleet and
        /// all-trailer cases return early; otherwise every check runs and adds its messages. Along
        /// the way it changes the context: IsTrailerFleet, the account, fleet and expiry keys, the
        /// registrant and DBA names, IsFRPFleet and, for renewals, the old expiry and the expiry
        /// year moved one year ahead.
        /// </summary>
        public AppErrors ValidateRenewalSupplement(SessionContext context, int accountNo, short fleetNo, short fltExpYear, short fltExpMnth)
        {
            AppErrors ErrorList = new AppErrors();
            try
            {
                Boolean CVIEWUSDOTOverride = false;
                // Get Fleet Dto based on context and parameter passed
                FleetDto[] fleetDtos = searchFleetDtoToGetFleetDtos(context, accountNo, fleetNo, fltExpYear, fltExpMnth, "FL_EXP_CCYY", SortDirection.ASCENDING);
                // For AJU and XFF, trailer fleets are removed before fleetDtos[0] is chosen. If
                // every fleet found is a trailer, the trailer fleet type message is returned.
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "AJU", "XFF"))
                {
                    // The type comparison here is case-sensitive, unlike the IgnoreCase checks
                    // used elsewhere in this method, so a type that differs from the constant only
                    // in case is kept as a non-trailer.
                    FleetDto[] nonTrailerFleets = fleetDtos.Where(x => x.FltType != Constants.FleetTypes.Trailer).ToArray();
                    // The Length > 0 guard keeps an empty search result out of this branch. That
                    // result falls through to the IRPSUPP05 no-fleet message below instead of the
                    // trailer message.
                    if (nonTrailerFleets.Length == 0 && fleetDtos.Length > 0)
                    {
                        // The trailer fleet type message is formatted with the context's
                        // SupplementDescHeader.
                        ErrorList.addAppError(new AppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP33), context.SupplementDescHeader)));
                        return ErrorList;
                    }
                    fleetDtos = nonTrailerFleets;
                }
                // An empty array here means the search itself found nothing, because the
                // all-trailer AJU/XFF case has already returned.
                if (fleetDtos.Length == 0)
                {
                    ErrorList.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP05)));
                    return ErrorList;
                }
                // Checking client details
                List<String> errors = new List<string>();
                // The account number is mapped to its can value so the enterprise client record
                // can be loaded and compared with the first fleet row.
                int can = _accountDao.getCan(accountNo);
                EntClientDto entClientDto = _iCustomerQueryService.getEntClientDtoByCan(can);
                Boolean clientDetailsOk = true;
                // A configuration flag chooses which comparison runs. Both fill the errors list
                // through ref, and a false result is reported below with the collected entries
                // joined by ", ".
                if (Utility.Standard.Util.Constants.IsCommonCustomerAllowed)// Common customer based on fieldconfig
                    clientDetailsOk = compareInfoWithCMVSClient(entClientDto.can, fleetDtos[0], ref errors, context);
                else
                    clientDetailsOk = compareInfoWithClient(entClientDto, fleetDtos[0], ref errors);

                if (!clientDetailsOk)
                {
                    // This message goes to context.AppErrors, not to ErrorList, so it does not
                    // appear in this method's return value.
                    context.AppErrors.addAppError(new AppError(string.Format(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT143),
                    Utility.Standard.Util.StringUtil.join(errors.ToArray(), ", ")), false));
                }
                // NSF check results also go to the context's list rather than to the returned
                // errors.
                context.AppErrors.addAppErrors(CheckCustomerforCurrentNSFCheck(entClientDto));//Check NSF

                // IsTrailerFleet is set for the plain trailer type and for the rental, annual and
                // permanent trailer and logo CMV fleet types, compared ignoring case. Any other
                // type clears it, so a value left on the context by an earlier call does not carry
                // over.
                if (StringUtil.equalsIgnoreCaseOr(fleetDtos[0].FltType,
                    Constants.FleetTypes.Trailer,
                    Constants.CMVFleetTypes.Rental_Trailer_Fleet,
                    Constants.CMVFleetTypes.Annual_Trailer_Fleet,
                    Constants.CMVFleetTypes.Permanent_Trailer_Fleet
                    , Constants.CMVFleetTypes.Logo_Fleet_Type))
                {
                    context.IsTrailerFleet = true;
                }
                else
                    context.IsTrailerFleet = false;
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "RWC"))
                {
                    if (CVIEWUSDOTOverride && context.IsTrailerFleet)
                    {
                        ErrorList.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT138));
                    }
                }
                // The CVIEW/PRISM USDOT lookup is skipped for DEV, when the fleet's USDOT number
                // is not positive, and for CFN or RWC when the client's carrier type is R or O.
                if (!StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "DEV"))
                {
                    bool isUSDOTContainer = StringUtil.equalsIgnoreCaseOr(entClientDto.carrierType, "R", "O") && StringUtil.equalsIgnoreCaseOr(context.IrpFunction,
                                "CFN",
                                "RWC");
                    if (fleetDtos[0].UsdotNbr > 0 && !isUSDOTContainer)
                    {
                        int usdotNbr = fleetDtos[0].UsdotNbr;
                        // The request starts with the fleet's USDOT. TIN and VIN are left empty,
                        // so the search runs on USDOT alone.
                        CviewRequestObj singleSearchParam = new CviewRequestObj()
                        {
                            USDOT = usdotNbr > 0 ? usdotNbr.ToString() : string.Empty,
                            TIN = string.Empty,
                            VIN = string.Empty,
                            APPTYPE = "IRP",
                            OFFICEID = context.OfficeId
                        };

                        // For REI, RWC and CFN the client's USDOT replaces the fleet's. If the
                        // client has none, USDOT becomes "" and the check below skips the call.
                        // For example, a fleet USDOT of 123 with a client USDOT of 0 results in no
                        // lookup.
                        if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction,
                                "REI",
                                "RWC", "CFN"))
                        {
                            singleSearchParam.USDOT = entClientDto.usdotNo > 0 ? entClientDto.usdotNo.ToString() : "";
                        }

                        UICInput param = new UICInput()
                        {
                            ParameterDto = singleSearchParam,
                            InterfaceName = "CVIEW",
                            UNAME = context.UserId,
                            OperationName = "GetSingleUSDOTSearchData",
                            Enitity = Constants.Entity.FLEET
                        };
                        if (singleSearchParam.USDOT != "")
                        {
                            // The external call is made only when the availability setting is Y or
                            // the proxy value, compared ignoring case.
                            if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, "Y", Constants.PROXY))
                            {
                                // Calls the CVIEW interface's GetSingleUSDOTSearchData operation
                                // through the UIC connector, with the fleet entity and the current
                                // user.
                                UICOutput appResult = _iUICConnectorQueryService.execute(param, context);
                                Boolean overrideReq = false;
                                // Before deciding whether the result has errors, entries with no
                                // error code and GEN1345 entries are removed.
                                if (appResult.AppErrors.IrpError != null)
                                    appResult.AppErrors.IrpError = appResult.AppErrors.IrpError.Where(a => a.ErrorCode != null && !a.ErrorCode.Equals(Constants.ErrorMessages.GEN1345)).ToArray();
                                if (appResult != null && Constants.AppUtil.extractErrors(appResult.AppErrors) != null)
                                {
                                    // An override applies only when all of these hold: the user
                                    // has one of the configured super roles, the function is CFN
                                    // or RWC, some message contains GEN27 or GEN6002, and the
                                    // client's USDOT differs from the fleet's. Every other error
                                    // result goes to the returned ErrorList.
                                    if (StringUtil.equalsIgnoreCaseOr(context.Role, Constants.IrpSettings.SuperRoles.Split(',')) && StringUtil.equalsIgnoreCaseOr(context.IrpFunction, "CFN", "RWC") && appResult.AppErrors.IrpError.Any(a => a.Message.Contains("GEN27") || a.Message.Contains(Utility.Standard.Util.Constants.ErrorMessages.GEN6002)) && entClientDto.usdotNo != fleetDtos[0].UsdotNbr)
                                    {

                                        // Every remaining error, not only the GEN27 or GEN6002
                                        // ones, is marked non-blocking before being copied to the
                                        // context list.
                                        foreach (AppError error in appResult.AppErrors.IrpError)
                                        {
                                            error.IsError = false;
                                        }
                                        context.AppErrors.addAppErrors(appResult.AppErrors);
                                        // The override is recorded in the activity log under the
                                        // fleet's application type (intrastate or not) with the
                                        // first fleet row's keys.
                                        _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(StringUtil.equalsIgnoreCase(fleetDtos[0].CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)), context.getUserId(), context.getOfficeId(), context.getWorkstationId(), context.IPAddress, "CVIEW/PRISM OVERRIDE", fleetDtos[0].AccountNbr, fleetDtos[0].FleetNbr, fleetDtos[0].FltExpYear, fleetDtos[0].FltExpMonth, context);

                                    }
                                    else
                                    {
                                        if (!overrideReq)
                                        {
                                            ErrorList.addAppErrors(appResult.AppErrors);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The function code is read once here and used for the remaining function checks.
                string irpFunction = context.getIrpFunction();
                // From here on the context points at the first fleet row, and the checks that
                // follow receive this context.
                context.setAccountNumber(fleetDtos[0].AccountNbr);
                context.setFleetNumber(fleetDtos[0].FleetNbr);
                context.setFleetExpCcYy(fleetDtos[0].FltExpYear);
                context.setFleetExpMm(fleetDtos[0].FltExpMonth);
                context.setRegistrantName(fleetDtos[0].RegistrantName);
                context.DbaName = fleetDtos[0].DBA;
                // The FRP flag is first computed for the fleet's own expiry. For renewal functions
                // it is recomputed below after the expiry year has been advanced.
                bool isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(context.AccountNumber), context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);
                context.IsFRPFleet = isFRPFleet;
                long gratisCustomerId = entClientDto.GratisCustomerId;
                MT_Status_Check MT_Status_Check = _MT_Status_Check;
                // The status check is called with the ISUP code, and its results are added to the
                // returned errors.
                ErrorList.addAppErrors(MT_Status_Check.getStatusForIRP(context, "ISUP"));
                // When Renewal detected fleet is expired so looking for current year fleet
                if (StringUtil.equalsIgnoreCaseOr(irpFunction, "RWC", "RNC") ||
                    StringUtil.equalsIgnoreCase(irpFunction, "REI"))
                {
                    // For RWC, RNC and REI the found expiry is kept as the old expiry, and the
                    // context year moves one year ahead with the same month. For example, year Y
                    // and month M become Y+1 and M, with the old expiry kept as Y and M.
                    context.setOldFleetExpCcYy(fleetDtos[0].FltExpYear);
                    context.setOldFleetExpMm(fleetDtos[0].FltExpMonth);
                    context.setFleetExpCcYy((short)(fleetDtos[0].FltExpYear + 1));
                    isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(Convert.ToInt32(context.AccountNumber), context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);
                    context.IsFRPFleet = isFRPFleet;
                }
                // Check for open edits
                string juris = "~";
                string baseJuris = Constants.UtilSettings.BaseJuris;
                // new DateTime() is DateTime.MinValue. It is passed to checkOpenEdit together with
                // the "~" juris and the configured base juris.
                DateTime dt = new DateTime();
                ErrorList.addAppErrors(checkOpenEdit(context, juris, baseJuris, dt));
                // Check for documents
                _iDocumentTrackingQueryService.checkForDocuments(fleetDtos[0].AccountNbr, fleetDtos[0].FleetNbr, 0, fleetDtos[0].FltExpYear, fleetDtos[0].FltExpMonth, "", irpFunction, RequiredDocumentStatus.SEARCH, context, ref ErrorList, false, 0, true, 0);
                // Check for available years

                ErrorList.addAppErrors(checkDualYearAval(context));

                // External users get GEN1444, carrying the fleet type's description from the
                // FLTTYPE code table in their language, when the fleet is a plain trailer fleet.
                if (!context.IsInternal && StringUtil.equalsIgnoreCase(fleetDtos[0].FltType, Constants.FleetTypes.Trailer))
                    ErrorList.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1444, _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDtos[0].FltType, context.UserLanguagePref)));

                // Date-window checks for renewals and reinstatements. They use the first fleet
                // row's stored expiry, not the advanced year in the context.
                if (StringUtil.equalsIgnoreCaseOr(irpFunction,
                        "RWC",
                        "RNC",
                        "REI"))
                {
                    if (!StringUtil.equalsIgnoreCaseOr(irpFunction, "REI"))
                    {
                        // The DateTime constructor throws if the stored year, month and day do not
                        // form a valid date. That exception leaves through the catch below.
                        DateTime expDate = new DateTime(fleetDtos[0].getFltExpYear(), fleetDtos[0].getFltExpMonth(), fleetDtos[0].getFltExpDay());
                        DateTime nextday = expDate.AddDays(1);
                        DateTime now = DateTime.Now;
                        // Dropping the time of day makes the comparison work in whole days.
                        now = now.Date;
                        now = now.AddDays(Constants.IrpSettings.RenewalDayRange);
                        // The renewal is refused until today plus RenewalDayRange reaches the day
                        // after expiry. For example, with expiry day D and a range of 60, the
                        // first allowed day is D+1-60, which is 59 days before expiry.
                        if (now.CompareTo(nextday) < 0)
                        {
                            ErrorList.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT64), Constants.IrpSettings.RenewalDayRange.ToString())));
                        }
                    }
                    else
                    {
                        DateTime expDate = new DateTime(fleetDtos[0].getFltExpYear(), fleetDtos[0].getFltExpMonth(), fleetDtos[0].getFltExpDay());
                        // Dates become month counts (year*12+month), so adding months needs no
                        // calendar handling. Reinstatement passes only when more than
                        // ReinstatementMonth months have passed since the expiry month. For
                        // example, expiry in month M of year Y with a setting of 6 gives Y*12+M+6.
                        // Today in month M+6 of the same year gives the same count and is refused;
                        // month M+7 passes.
                        int fleetexpDateNookmonth = fleetDtos[0].getFltExpYear() * 12 + fleetDtos[0].getFltExpMonth() + Constants.IrpSettings.ReinstatementMonth;
                        int nowDateNo = DateTime.Today.Year * 12 + DateTime.Today.Month;
                        if (!(fleetexpDateNookmonth < nowDateNo))
                        {
                            ErrorList.addAppError(String.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT91), Constants.IrpSettings.ReinstatementMonth));
                        }
                        //Checking ConvertedGear for Reinstate
                        if (fleetDtos[0].FltType.Equals(Constants.CMVFleetTypes.CONVERTER_GEAR))
                        {
                            // For reinstatement, converter gear fleets get IRPSUPP58 in addition
                            // to any date message.
                            ErrorList.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP58));
                        }


                    }
                    // Check that the fleet still has active vehicles
                    if (context.getIrpFunction().ToUpper() == "RNC")
                    {
                        // Active vehicles are looked up on the old expiry, because the context
                        // expiry now points at the following year.
                        int AccountNbr = Convert.ToInt32(context.getAccountNumber());
                        Int16 FleetNumber = context.getFleetNumber();
                        Int16 OldFleetExpCcYy = context.getOldFleetExpCcYy();
                        Int16 OldFleetExpMm = context.getOldFleetExpMm();
                        FleetVehicleDto[] fltVehDtoArry = fetchActiveVehicle(AccountNbr, FleetNumber, OldFleetExpCcYy, OldFleetExpMm);
                        // A null or empty vehicle array gives IRPSUPP11.
                        if (fltVehDtoArry == null || fltVehDtoArry.Length == 0)
                        {
                            ErrorList.addAppError(new AppError("", Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPSUPP11), ""));
                        }
                    }
                }
            }

            catch (Exception e)
            {
                throw e;
            }
            return ErrorList;
        }
        /// <summary>
        /// Returns null without calling any DAO when accountNo is -1. RWC, RNC and REI use the
        /// max-year lookup. Other functions use the general lookup, passing -1 and empty values for
        /// the filters this caller does not set.
        /// </summary>
        private FleetDto[] searchFleetDtoToGetFleetDtos(SessionContext SessionContext, int accountNo, short fleetNo, short expYear, short expMonth, string sortExpression,
                SortDirection sortDirection)
        {
            string irpFunction = SessionContext.getIrpFunction();
            FleetDto[] resultDtos = null;

            if (accountNo != -1)
            {

                // These function codes are compared case-sensitively, while
                // ValidateRenewalSupplement compares them ignoring case.
                if (irpFunction.Equals("RWC") || irpFunction.Equals("RNC") ||
                        irpFunction.Equals("REI"))
                {
                    resultDtos = _fleetDao.getFleetDtoForMaxYear(accountNo, fleetNo, expYear, expMonth, sortExpression, sortDirection);
                }
                else
                {
                    resultDtos = _fleetDao.getFleetDtoFor(accountNo, fleetNo, expYear, expMonth, -1, -1, "", "", false, sortExpression, sortDirection);
                }



            }

            return resultDtos;

        }
        /// <summary>
        /// For RCC, RST and RTG, gets the next supplement number and the active duplicate-plate
        /// vehicles for the context fleet, then finds whether the inquired vehicle id is among
        /// them. Other functions do nothing and get an empty AppErrors.
        /// </summary>
        public AppErrors ValidateKIOSKSupplements(SessionContext context, VINInquiryDto vinInquiryDto)
        {
            logger.debug("Entering SupplementQueryService.ValidateKIOSKSupplements()");
            AppErrors appErrors = new AppErrors();
            try
            {
                if (StringUtil.equalsIgnoreCaseOr(context.IrpFunction,
                       "RCC",
                       "RST",
                       "RTG"))
                {
                    // The account number comes from vinInquiryDto, while the fleet and expiry come
                    // from the context.
                    short newsupno = _supplementDao.getNewSupplementNbr(vinInquiryDto.AccountNbr, context.FleetNumber, context.FleetExpCcYy, context.FleetExpMm);
                    List<VehicleSuppSearchDto> vehicleSuppSearchDtoList = new List<VehicleSuppSearchDto>();
                    vehicleSuppSearchDtoList = getActiveVehicleDuplicateplate(newsupno, Convert.ToInt32(context.getAccountNumber()), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());

                    // FirstOrDefault yields 0 when no entry matches, so tnum is positive only if
                    // the vehicle id appears in the list.
                    int tnum = vehicleSuppSearchDtoList.Where(x => x.VehId == vinInquiryDto.Vehicleid).Select(y => y.VehId).FirstOrDefault();

                    if (tnum > 0)
                    {

                    }
                    else
                    {
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception occurred into SupplementQueryService.ValidateKIOSKSupplements(): Message:" + e.Message + ", StackTrace:" + e.StackTrace);
                throw e;
            }
            logger.debug("Exiting SupplementQueryService.ValidateKIOSKSupplements()");
            return appErrors;
        }
        /// <summary>
        /// Asks the supplement DAO whether a renewal exists for the account and fleet. A DAO
        /// failure is logged and rethrown wrapped, so a false result never comes from an error.
        /// </summary>
        public bool isRenewalExist(int accountNbr, short fltNbr)
        {
            logger.debug("entering SupplementQueryService.isRenewalExist()");
            IrpTransLog _localirpTransLog = _irpTransLog;
            Boolean result = false;
            try
            {
                result = _supplementDao.isRenewalExist(accountNbr, fltNbr);
            }
            catch (Exception e)
            {
                result = false;
                logger.fatal("Exception at SupplementQueryService.isRenewalExist(" + e);
                throw new Exception("Exception at SupplementQueryService.isRenewalExist(): " + e.Message, e);
            }
            finally
            {

            }
            logger.debug("exiting SupplementQueryService.newSupplementForChangeName()");
            return result;
        }
        /// <summary>
        /// Looks up an unverified permanent-vehicle notification for the account, fleet and VIN. If
        /// one exists, internal users get IRPVEH463 and others get IRPVEH464, both carrying the
        /// notification date and the VIN.
        /// </summary>
        public AppErrors VerifiyVehicleNotification(int accountNbr, Int16 fleetNo, string VIN, Boolean isInternal)
        {
            AppErrors appErrors = new AppErrors();
            int PermanentVehicleLetterThreshold_days = StringUtil.ConvertToInt(Constants.UtilSettings.PermanentVehicleNotificaitonLetterReturned);
            MCSNotificationDto MCSNotificationDto = _fleetDao.getUnVerifiedPermanentVehicle(accountNbr, fleetNo, VIN);
            if (MCSNotificationDto != null)
            {
                if (isInternal)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH463,
                                            StringUtil.DateToString(MCSNotificationDto.NofiticationDate),
                                            MCSNotificationDto.VINNbr.ToString()));
                }
                else
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPVEH464,
                                            StringUtil.DateToString(MCSNotificationDto.NofiticationDate),
                                            MCSNotificationDto.VINNbr.ToString()));
                }
            }

            return appErrors;
        }

        /// <summary>
        /// Reads the fleet's physical (P) and mailing (M) addresses for its expiry year and returns
        /// one IRPFLT150 message naming every address flagged non-deliverable. For example, if both
        /// are flagged, the text is "[physical label], [mailing label]". A null fleet or a missing
        /// address adds nothing.
        /// </summary>
        public AppErrors CheckforNonDeliverableAddress(FleetDto fleetDto)
        {
            AppErrors appErrors = new AppErrors();
            string addressTypeString = string.Empty;
            bool nonDelivarableMatched = false;
            if (fleetDto != null)
            {
                AddressDto physicalAddress = _iAddressQueryService.getAddress(fleetDto.AccountNbr,
                                "P",
                                "I",
                                fleetDto.FleetNbr,
                                fleetDto.FltExpYear);//Physical Address
                AddressDto mailingAddress = _iAddressQueryService.getAddress(fleetDto.AccountNbr,
                                  "M",
                                  "I",
                                  fleetDto.FleetNbr,
                                  fleetDto.FltExpYear);//Mailing Address
                if (physicalAddress != null)
                {
                    // The flag is compared to Y ignoring case, so any other value, including null,
                    // counts as deliverable.
                    if (StringUtil.equalsIgnoreCase(physicalAddress.IsNonDeliverableAddr, "Y"))
                    {
                        nonDelivarableMatched = true;
                        addressTypeString = string.Format("[{0}]", AppResources.lblPhysicalAddress);
                    }
                }
                if (mailingAddress != null)
                {
                    if (StringUtil.equalsIgnoreCase(mailingAddress.IsNonDeliverableAddr, "Y"))
                    {
                        nonDelivarableMatched = true;
                        // The comma separator is added only when the physical address label is
                        // already present.
                        if (StringUtil.isNotBlank(addressTypeString))
                            addressTypeString += ", ";
                        addressTypeString += string.Format("[{0}]", AppResources.lblMailingAddress);
                    }
                }
                if (nonDelivarableMatched)
                {

                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT150, addressTypeString));
                }
            }
            return appErrors;
        }

        /// <summary>
        /// Does anything only when the first table holds exactly one row and that row's account has
        /// status P. It then loads the suspension letters for that CAN and goes through their
        /// supplements in order.
        /// </summary>
        public AppErrors validateUpdateAccountPage(DataSet dsAccount, string irpMessage)
        {
            AppErrors appErrors = new AppErrors();
            try
            {

                // A table with zero or several rows skips all checks and returns the empty
                // AppErrors.
                if (dsAccount.Tables[0].Rows.Count == 1)
                {
                    AccountDto accountDto = _iAccountQueryService.getAccount(StringUtil.ConvertToInt(dsAccount.Tables[0].Rows[0]["CAN"].ToString()));
                    if (accountDto.AcStatusInd.Equals("P"))
                    {
                        List<SuspensionLetterDto> suspensionLetterDtos = _suspensionLetterDao.FetchSuspLetterDtoForChekothersupplement(StringUtil.ConvertToInt(dsAccount.Tables[0].Rows[0]["CAN"].ToString()));

                        if (suspensionLetterDtos.Count > 0)//matched letter found in suspension_letter table
                        {
                            foreach (SuspensionLetterDto suspensionLetterDto in suspensionLetterDtos)
                            {
                                SupplementDto supplementDto = getSupplement(suspensionLetterDto.AccountNbr, suspensionLetterDto.FlNbr, suspensionLetterDto.FlExpCcyy, suspensionLetterDto.FlExpMm, suspensionLetterDto.SupNbr);

                                if (supplementDto != null && supplementDto.SuppStateInd.Equals("I") && StringUtil.ConvertToDateTime(suspensionLetterDto.LetterVariable2) < DateTime.Now)
                                {
                                    break;
                                }
                            }
                        }
                        irpMessage = Constants.AppUtil.extractString(appErrors);
                    }
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception while Updating AccountQueryService.validateUpdateAccountPage() to database.", e);
                throw new Exception("Exception while Updating AccountQueryService.validateUpdateAccountPage() to database." + e.GetBaseException(), e);
            }
            finally
            {
            }
            return appErrors;
        }
        /// <summary>
        /// Fetches the supplement linked to a financial transaction id straight from the DAO. A
        /// failure is logged and rethrown wrapped, with the original exception as its inner
        /// exception.
        /// </summary>
        public SupplementDto getSupplementDtoForFinancialTrans(int financialTransId)
        {
            logger.debug("Entering SupplementServiceImpl.getSupplementDtoForFinancialTrans()");
            SupplementDto _localSupplementDto = null;
            try
            {

                _localSupplementDto = _iSupplementDao.getSupplementDtoForFinancialTrans(financialTransId);

            }
            catch (Exception e)
            {
                logger.fatal("Entering SupplementServiceImpl.getSupplementDtoForFinancialTrans() : ", e);
                throw new Exception("Entering SupplementServiceImpl.getSupplementDtoForFinancialTrans() : " + e.Message, e);
            }
            logger.debug("Exiting SupplementServiceImpl.getSupplementDtoForFinancialTrans()");
            return _localSupplementDto;
        }
        /// <summary>
        /// A month of -1 selects the KM-travel search, which matches on account, fleet, year and
        /// supplement number without a month. Any other month uses the exact five-part supplement
        /// key.
        /// </summary>
        public SupplementDto getSupplementForKMTravel(int account_nbr, short fleet_no, short fleet_exp_ccyy, short fleet_exp_month, short supp_no)
        {
            logger.debug("entering SupplementQueryService.getSupplementForKMTravel()");
            SupplementDto supplementDto = null;
            try
            {
                if (fleet_exp_month == -1)
                    supplementDto = _supplementDao.searchSupplementsForKMTravel(account_nbr, fleet_no, fleet_exp_ccyy, supp_no);
                else
                    supplementDto = _supplementDao.getSupplement(account_nbr, fleet_no, fleet_exp_ccyy, fleet_exp_month, supp_no);

            }
            catch (Exception e)
            {
                logger.fatal("Exception at SupplementQueryService.getSupplementForKMTravel() while fetching Supplement : " + e);
                throw new Exception("Exception at SupplementQueryService.getSupplementForKMTravel() while fetching Supplement : " + e.Message, e);
            }
            finally
            {

            }
            logger.debug("exiting SupplementQueryService.getSupplementForKMTravel()");
            return supplementDto;
        }
    }
}
