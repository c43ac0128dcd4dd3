/*
 * Validates a fleet record and its physical and mailing addresses before they are saved, and wraps
 * several fleet lookups on the fleet data access object. validate collects every finding into one
 * AppErrors object. The checks include an optional CVOR status call through the UIC connector,
 * insurance expiry rules, vehicle body style rules per IRP function, comparisons with the stored
 * fleet and its addresses, email and fax requirements from the account, expiry date rules and a PO
 * box test on the physical address line. A few checks return at once with a single message, while
 * the rest keep adding to the same collection. The search methods pass their arguments straight to
 * the fleet DAO, log entry and exit, and rethrow any failure as a new Exception.
 */
using IRPDataLayer.Standard;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Util;
using GenDataLayer.Standard;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Resources;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Vo.Enterprise;

namespace IRPServiceLayer.Standard.Service.Impl.QueryService
{
    public partial class FleetQueryService : IFleetQueryService
    {
        #region public AppErrors validate(SessionContext irpSessionContext, FleetDto fleetDto, AddressDto phyAddr, AddressDto mailAddr, AddressDto shipAddr)

        /// <summary>
        /// Validation failures come back as messages in the returned AppErrors and are not thrown;
        /// only unexpected failures throw. The session's IrpFunction decides which checks run. The
        /// session's account number, fleet number and expiry year and month key every lookup. For
        /// CFN, fleetDto is changed in place: blank contact fields become empty strings.
        /// phyAddr.Line1 is read on every path that reaches the PO box test, so a null phyAddr or
        /// Line1 ends in the rethrown exception.
        /// </summary>
        public AppErrors validate(SessionContext irpSessionContext, FleetDto fleetDto, AddressDto phyAddr, AddressDto mailAddr, AddressDto shipAddr)
        {
            Applogger.debug("start of FleetQueryService.validate()");
            // All checks add to this single instance, and it is returned even when nothing was
            // added.
            AppErrors appErrors = new AppErrors();
            // The external CVOR call is made only when the configured CvorCheck flag equals Y,
            // ignoring case. With any other value, no CVOR message can appear.
            if (StringUtil.equalsIgnoreCase(Constants.IrpSettings.CvorCheckFlag(ConfigPropertiesKeys.OO.CvorCheck), "Y"))
            {
                UICInput input = null;
                UICOutput output = null;
                // The request starts as a QUERY carrying the fleet's CVOR number as rin and an
                // empty dl. The branches below only decide between QUERY and UPDATE.
                GetCvorInfoRequest getCvorInfoRequest = new GetCvorInfoRequest
                {
                    rin = fleetDto.FlCvor,
                    dl = "",
                    messageType = MessageType.QUERY
                };


                // With a positive CVOR number, the CFN function sends an UPDATE message and every
                // other function keeps QUERY.
                if (fleetDto.FlCvor > 0 && !irpSessionContext.IrpFunction.Equals("CFN"))
                {

                    getCvorInfoRequest.messageType = MessageType.QUERY;
                }
                else if (fleetDto.FlCvor > 0 && irpSessionContext.IrpFunction.Equals("CFN"))
                {

                    getCvorInfoRequest.messageType = MessageType.UPDATE;
                }
                // A CVOR number of zero or less skips the connector call entirely, so no CVOR
                // message is added.
                if (fleetDto.FlCvor > 0)
                {
                    input = new UICInput
                    {
                        ParameterDto = getCvorInfoRequest,
                        InterfaceName = "VELLENOService",
                        UNAME = irpSessionContext.UserId,
                        OperationName = "CheckCVORStatus"
                    };

                    output = _iUICConnectorQueryService.execute(input, irpSessionContext);
                    // A null connector output is treated as having nothing to report.
                    if (output != null)
                    {
                        // Connector messages are merged only when at least one of the errors,
                        // messages or overridable errors collections is non-null.
                        if (output.AppErrors != null && (output.AppErrors.extractErrors() != null || output.AppErrors.extractMessages() != null || output.AppErrors.extractOverridableErrors() != null))
                        {
                            appErrors.addAppErrors(output.AppErrors, true);
                        }
                    }
                }
            }
            // Any exception raised inside this block, including null references on lookup results,
            // is logged and rethrown as a new Exception.
            try
            {

                if ((fleetDto.InsExpDt).ToString() != "")
                {
                    // Date format problems are added first. The range checks below run only while
                    // appErrors holds no error at all, and that includes an error merged from the
                    // CVOR call, which therefore suppresses the range checks too.
                    appErrors.addAppErrors(AppUtil.ValidateDate(AppResources.lblInsuranceExpiryDate, fleetDto.InsExpDt));
                    if (appErrors.extractErrors() == null)
                    {
                        // An expiry more than two years after today adds IRPFLT78. For example,
                        // today plus two years is accepted and one day later is not. Internal
                        // users get the message built with false as a second argument, while
                        // external users get the one-argument form.
                        if (fleetDto.InsExpDt > DateTime.Today.AddYears(2))
                        {
                            if (!irpSessionContext.IsInternal)
                            {
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT78)));
                            }
                            else
                            {
                                appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT78), false));
                            }

                        }

                        // An expiry of today or earlier adds IRPFLT80, so the accepted window runs
                        // from tomorrow through today plus two years.
                        if (fleetDto.InsExpDt <= DateTime.Today)
                        {
                            appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPFLT80), ""));
                        }
                    }
                }
                if ((fleetDto.InsExpDt).ToString() == "")
                {
                    appErrors.addAppError(new AppError("", UtilSettings.ErrorMessages(ErrorMessages.IRPFLT84), ""));
                }

                // For AFL, AAC and RWC, a trailer fleet is checked vehicle by vehicle against the
                // supplements for the session's fleet and supplement number.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFL", "AAC", "RWC" }))
                {
                    VehicleSupplementDto[] vehicleSupplementDto = null;
                    //Fetch all Supplements.
                    vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    // When RWC finds no supplements for the current expiry year, it retries with
                    // the year before. Length is read directly, so this path expects the fetch to
                    // return an array rather than null.
                    if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && vehicleSupplementDto.Length == 0)
                    {
                        // The year is cast back to short after subtracting one, because the fetch
                        // takes a short year.
                        vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), (short)(irpSessionContext.getFleetExpCcYy() - 1), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                    }
                    if (irpSessionContext.IsTrailerFleet)
                    {
                        if (vehicleSupplementDto != null)
                        {
                            for (int i = 0; vehicleSupplementDto != null && i < vehicleSupplementDto.Length; i++)
                            {
                                VehicleDto vehicleDto;
                                int vehId = vehicleSupplementDto[i].getVehId();
                                int seqNo = vehicleSupplementDto[i].getSeqNo();
                                vehicleDto = _vehicleDao.fetchVehicleDetails(vehId, seqNo);
                                // The message argument is the fleet type code, a hyphen, and the
                                // FLTTYPEI description in the user's language.
                                string fleetType = fleetDto.FltType + "-" + _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", fleetDto.FltType, irpSessionContext.UserLanguagePref);
                                // For a commercial vehicle fleet type, the first vehicle whose
                                // body style is not in the power unit list adds IRPFLT114. The
                                // break ensures that at most one such message is added.
                                if (fleetDto.FltType.Equals(CMVFleetTypes.COMMERCIAL_VEHICLE) && !StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, PowerUnitFleetBodyTypes.ToArray()))
                                {
                                    appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT114, new string[] { fleetType }));
                                    break;
                                }
                            }
                        }
                    }



                }
                // For CFF and update_fleet with commodity class P, every active vehicle must have
                // body style BS. The first vehicle that does not adds IRPFLT07 and stops the scan.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "CFF", "update_fleet" }))
                {
                    if (StringUtil.equalsIgnoreCase(fleetDto.getCommodityClass(), "P"))
                    {
                        FleetVehicleDto[] fleetVehicleDto = null;
                        // Active vehicles are read for the current expiry year only. Unlike the
                        // supplement path, this path has no previous-year fallback.
                        fleetVehicleDto = _fleetVehicleDao.fetchActiveVehicle(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm());
                        for (int i = 0; fleetVehicleDto != null && i < fleetVehicleDto.Length; i++)
                        {
                            int vehId = fleetVehicleDto[i].getVehId();
                            int seqNo = fleetVehicleDto[i].getSeqNo();
                            VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehId, seqNo);
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.getBodyStyleInd(), "BS"))
                            {
                                // The commodity class description is looked up with the fixed
                                // language code E, not the user's language preference.
                                string str = _iCodeTableQueryService.getCodeTableDesc("COMMCLS", fleetDto.getCommodityClass(), "E");
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT07, new string[] { str }));
                                break;
                            }
                        }
                    }
                }

                // The stored fleet is loaded once and reused by the type change, CFF and CFN or
                // SFN checks below. The IsAync and CFF paths test it for null, but the CFN and SFN
                // path reads it directly and expects the fleet to exist.
                FleetDto existingFleetDto = _fleetDao.fetchFleet(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                                                             irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm());
                // The trailer type change rule applies only when the session's IsAync flag is set.
                if (irpSessionContext.IsAync)
                {
                    List<MileageDto> mileageVo = _mileageDao.searchMileageForRenewal(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(),
                                                          irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm()).ToList();

                    if (existingFleetDto != null)
                    {
                        // Changing from a trailer type to any other type, or from any other type
                        // to a trailer type, returns at once with IRPFLT135. The message names the
                        // old and new types using hyphenated descriptions, and none of the checks
                        // after this point run.
                        if (existingFleetDto.FltType == FleetTypes.Trailer)
                        {
                            if (fleetDto.FltType != FleetTypes.Trailer)
                            {
                                string existingFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", existingFleetDto.FltType, irpSessionContext.UserLanguagePref);
                                string newFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, irpSessionContext.UserLanguagePref);
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT135, new string[] { existingFleetType, newFleetType }));
                                return appErrors;
                            }

                        }
                        else
                        {
                            if (fleetDto.FltType == FleetTypes.Trailer)
                            {
                                string existingFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", existingFleetDto.FltType, irpSessionContext.UserLanguagePref);
                                string newFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleetDto.FltType, irpSessionContext.UserLanguagePref);
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT135, new string[] { existingFleetType, newFleetType }));
                                return appErrors;
                            }
                        }
                    }
                }
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "CFF" }))
                {
                    if (!irpSessionContext.IsAync)
                    {
                        // CFF outside IsAync rejects a change whose fleet type and commodity class
                        // both equal the stored values, ignoring case, and returns with only
                        // IRPFLT06 added after any earlier messages.
                        if (existingFleetDto != null && existingFleetDto.getFltType().Equals(fleetDto.getFltType(), StringComparison.OrdinalIgnoreCase) && existingFleetDto.getCommodityClass().Equals(fleetDto.getCommodityClass(), StringComparison.OrdinalIgnoreCase))
                        {
                            // The message key global.error.msg and code IRP:00010 are the same
                            // pair used for the CFN no-change message below.
                            AppError appError = new AppError("global.error.msg", UtilSettings.ErrorMessages(ErrorMessages.IRPFLT06), "IRP:00010");
                            appErrors.addAppError(appError);
                            return appErrors;
                        }
                    }

                }
                else if (irpSessionContext.getIrpFunction().Equals("CFN", StringComparison.OrdinalIgnoreCase) ||
                         irpSessionContext.getIrpFunction().Equals("SFN", StringComparison.OrdinalIgnoreCase))
                {
                    // The stored addresses are read by the stored fleet's account, by the type
                    // codes P, M and S, by the IRP application type, and by the stored fleet
                    // number and expiry year.
                    AddressDto existingPhyAddr = _addressDao.getAddress(existingFleetDto.getAccountNbr(), "P",
                                                 AppType.IRP, existingFleetDto.getFleetNbr(), existingFleetDto.getFltExpYear());
                    AddressDto exMailAddr = _addressDao.getAddress(existingFleetDto.getAccountNbr(), "M",
                                            AppType.IRP, existingFleetDto.getFleetNbr(), existingFleetDto.getFltExpYear());
                    AddressDto exShipAddr = _addressDao.getAddress(existingFleetDto.getAccountNbr(), "S",
                                            AppType.IRP, existingFleetDto.getFleetNbr(), existingFleetDto.getFltExpYear());
                    // The account is fetched by the account number on the submitted fleetDto, not
                    // the session's account number.
                    AccountDto accountInformationDto = _iAccountQueryService.getAccount(fleetDto.getAccountNbr());
                    // EmailInd and FaxInd are compared to Y case-sensitively, unlike most flags in
                    // this method. When a flag is Y, a blank email adds IRPFLT41 or a blank fax
                    // number adds IRPFLT43.
                    if (accountInformationDto.EmailInd == "Y")
                    {
                        if (StringUtil.isBlank(fleetDto.getEmailId()))
                        {
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT41)));
                        }
                    }
                    if (accountInformationDto.FaxInd == "Y")
                    {
                        if (StringUtil.isBlank(fleetDto.getFaxNbr()))
                        {
                            appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT43));
                        }
                    }
                    // Blank fields are turned into empty strings so the Trim calls in the
                    // comparison below have a value to work on. The caller's fleetDto keeps these
                    // changes.
                    if (irpSessionContext.getIrpFunction().Equals("CFN"))
                    {
                        if (StringUtil.isBlank(fleetDto.DBA))
                        {
                            fleetDto.DBA = String.Empty;
                        }
                        if (StringUtil.isBlank(fleetDto.RegistrantName))
                        {
                            fleetDto.RegistrantName = String.Empty;
                        }
                        if (StringUtil.isBlank(fleetDto.getContactPerson()))
                        {
                            fleetDto.setContactPerson(String.Empty);
                        }
                        if (StringUtil.isBlank(fleetDto.getPhNbr()))
                        {
                            fleetDto.setPhNbr(String.Empty);
                        }
                        if (StringUtil.isBlank(fleetDto.FlCellNbr))
                        {
                            fleetDto.FlCellNbr = String.Empty;
                        }
                        if (StringUtil.isBlank(fleetDto.getExtension()))
                        {
                            fleetDto.setExtension(String.Empty);
                        }
                        if (StringUtil.isBlank(fleetDto.getFaxNbr()))
                        {
                            fleetDto.setFaxNbr(String.Empty);
                        }
                        // This comparison detects a CFN submission that changes nothing. DBA,
                        // registrant name, contact person, phone, cell, extension, fax, CVOR,
                        // USDOT, TIN and every physical address part must all equal the stored
                        // values for the mailing address test to run.
                        if ((existingFleetDto != null &&
                            StringUtil.isEqual(existingFleetDto.DBA.Trim(), fleetDto.DBA.Trim()) &&
                            StringUtil.isEqual(existingFleetDto.RegistrantName.Trim(), fleetDto.RegistrantName.Trim()) &&
                            StringUtil.isEqual(existingFleetDto.getContactPerson().Trim(), fleetDto.getContactPerson().Trim()) &&
                            StringUtil.isEqual(existingFleetDto.getPhNbr().Trim(), fleetDto.getPhNbr().Trim()) &&
                            StringUtil.isEqual(existingFleetDto.FlCellNbr.Trim(), fleetDto.FlCellNbr.Trim()) &&
                            StringUtil.isEqual(existingFleetDto.getExtension().Trim(), fleetDto.getExtension().Trim()) &&
                            StringUtil.isEqual(existingFleetDto.getFaxNbr().Trim(), fleetDto.getFaxNbr().Trim()) &&
                             StringUtil.isEqual(existingFleetDto.FlCvor, fleetDto.FlCvor) &&
                            existingFleetDto.UsdotNbr.Equals(fleetDto.UsdotNbr) &&
                            existingFleetDto.TinNbr.Equals(fleetDto.TinNbr) &&
                            StringUtil.isEqual(phyAddr.Line1, existingPhyAddr.Line1) &&
                            StringUtil.isEqual(phyAddr.Line2, existingPhyAddr.Line2) &&
                            StringUtil.isEqual(phyAddr.ZIP, existingPhyAddr.ZIP) &&
                            StringUtil.isEqual(phyAddr.JUR, existingPhyAddr.JUR) &&
                            StringUtil.isEqual(phyAddr.CityDesc, existingPhyAddr.CityDesc) &&
                            StringUtil.isEqual(phyAddr.CountyDesc, existingPhyAddr.CountyDesc) &&
                            StringUtil.isEqual(phyAddr.Country, existingPhyAddr.Country)))
                        {
                            // When both mailing addresses exist, all seven parts must match. When
                            // both are absent, that also counts as unchanged. In either case
                            // IRPFLT08 is returned immediately. A mailing address present on only
                            // one side counts as a change and adds nothing.
                            if (mailAddr != null && exMailAddr != null)
                            {
                                if (StringUtil.isEqual(mailAddr.Line1, exMailAddr.Line1) &&
                                StringUtil.isEqual(mailAddr.Line2, exMailAddr.Line2) &&
                                StringUtil.isEqual(mailAddr.ZIP, exMailAddr.ZIP) &&
                                StringUtil.isEqual(mailAddr.JUR, exMailAddr.JUR) &&
                                StringUtil.isEqual(mailAddr.CityDesc, exMailAddr.CityDesc) &&
                                StringUtil.isEqual(mailAddr.CountyDesc, exMailAddr.CountyDesc) &&
                                StringUtil.isEqual(mailAddr.Country, exMailAddr.Country))
                                {
                                    AppError appError = new AppError("global.error.msg", UtilSettings.ErrorMessages(ErrorMessages.IRPFLT08), "IRP:00010");
                                    appErrors.addAppError(appError);
                                    return appErrors;
                                }
                            }
                            else if (exMailAddr == null && mailAddr == null)
                            {
                                AppError appError = new AppError("global.error.msg", UtilSettings.ErrorMessages(ErrorMessages.IRPFLT08), "IRP:00010");
                                appErrors.addAppError(appError);
                                return appErrors;

                            }
                        }
                    }
                }
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AAC", "AFL", "RWC" }))
                {
                    if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFL" }))
                    {
                        DateTime renewalDate = new DateTime(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), Math.Min(fleetDto.getFltExpDay(), DateTime.DaysInMonth(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth())));
                        FleetDto[] tempFleet = _fleetDao.getFleetDtoForMaxYear(Convert.ToInt32(irpSessionContext.getAccountNumber()), 1, 0, 0, "ACCOUNT_NBR", SortDirection.Ascending);
                    }

                }
                // IRPFLT66 is added when the effective date falls after the expiry date. The
                // day-in-month guard keeps the DateTime constructor from throwing. An out-of-range
                // expiry day therefore skips this test and is still reported by the last-day rule
                // below.
                if (fleetDto.getFltExpDay() <= DateTime.DaysInMonth(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth()) && fleetDto.getFltEffDate() > new DateTime(fleetDto.getFltExpYear(), fleetDto.getFltExpMonth(), fleetDto.getFltExpDay()))
                {
                    appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT66));
                }

                //**Exp day should be last day of the expiration year and month
                int expDay = fleetDto.FltExpDay;
                // The expiry day must equal the day count that AppUtil.getNoOfDaysForMonth returns
                // for the expiry month and year; any other day adds IRPFLT81.
                int numOfMonth = AppUtil.getNoOfDaysForMonth(fleetDto.getFltExpMonth(), fleetDto.getFltExpYear());
                if (expDay != numOfMonth)
                {
                    appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT81));
                }

                //The expiry date of the fleet should be in the range of Fleet Effective Date + 2 months to Fleet Effective Date + 11 months.                
                DateTime expiryDate = new DateTime(fleetDto.FltExpYear, fleetDto.FltExpMonth, Math.Min(fleetDto.FltExpDay, DateTime.DaysInMonth(fleetDto.FltExpYear, fleetDto.FltExpMonth)));
                DateTime renewalMinDate, renewalMaxDate;
                // The window is widened to whole months. The minimum becomes day 1 of the month
                // two months after the effective date, and the maximum becomes the last day of the
                // month eleven months after it. For example, an effective date of the 15th of
                // month 3 allows expiry from day 1 of month 5 through the last day of month 2 of
                // the following year.
                renewalMinDate = fleetDto.getFltEffDate().AddMonths(2);
                renewalMaxDate = fleetDto.getFltEffDate().AddMonths(11);
                renewalMinDate = new DateTime(renewalMinDate.Year, renewalMinDate.Month, 1);
                renewalMaxDate = new DateTime(renewalMaxDate.Year, renewalMaxDate.Month, AppUtil.getNoOfDaysForMonth(renewalMaxDate.Month, renewalMaxDate.Year));
                if (expiryDate < renewalMinDate || expiryDate > renewalMaxDate)
                {
                    appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT69));
                }
                // For AFL and AAC, commodity class P combined with trailer flag Y adds IRPFLT53.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFL", "AAC" }))
                {
                    if (StringUtil.equalsIgnoreCase(fleetDto.getCommodityClass(), "P"))
                    {
                        if (StringUtil.equalsIgnoreCase(fleetDto.getTrailerFlag(), "Y"))
                        {
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT53)));
                        }
                    }

                }
                // The class P body style rule is repeated for AFL, AAC and RWC. This version reads
                // vehicles from supplements rather than from active fleet vehicles and uses the
                // same RWC previous-year fallback. It stops at the first vehicle whose body style
                // is not BS.
                if (StringUtil.equalsIgnoreCaseOr(irpSessionContext.getIrpFunction(), new string[] { "AFL", "AAC", "RWC" }))
                {
                    if (StringUtil.equalsIgnoreCase(fleetDto.getCommodityClass(), "P"))
                    {
                        VehicleSupplementDto[] vehicleSupplementDto = null;
                        //Fetch all Supplements.
                        vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), irpSessionContext.getFleetExpCcYy(), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                        if (StringUtil.equalsIgnoreCase(irpSessionContext.getIrpFunction(), "RWC") && vehicleSupplementDto.Length == 0)
                        {
                            vehicleSupplementDto = _vehicleSupplementDao.fetchVehicleSuppDetails(irpSessionContext.getAccountNumber(), irpSessionContext.getFleetNumber(), (short)(irpSessionContext.getFleetExpCcYy() - 1), irpSessionContext.getFleetExpMm(), irpSessionContext.getSupplementNbr());
                        }
                        for (int i = 0; vehicleSupplementDto != null && i < vehicleSupplementDto.Length; i++)
                        {
                            int vehId = vehicleSupplementDto[i].getVehId();
                            int seqNo = vehicleSupplementDto[i].getSeqNo();
                            VehicleDto vehicleDto = _vehicleDao.fetchVehicleDetails(vehId, seqNo);
                            if (!StringUtil.equalsIgnoreCase(vehicleDto.getBodyStyleInd(), "BS"))
                            {
                                string str = _iCodeTableQueryService.getCodeTableDesc("COMMCLS", fleetDto.getCommodityClass(), "E");
                                appErrors.addAppError(UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT07, new string[] { str }));
                                break;
                            }
                        }
                    }
                    // These functions get the same case-sensitive email and fax requirement as the
                    // CFN and SFN branch, read again from the account on fleetDto.
                    AccountDto accountInformationDto = _iAccountQueryService.getAccount(fleetDto.getAccountNbr());
                    if (accountInformationDto.EmailInd == "Y")
                    {
                        if (StringUtil.isBlank(fleetDto.getEmailId()))
                        {
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT41)));
                        }
                    }
                    if (accountInformationDto.FaxInd == "Y")
                    {
                        if (StringUtil.isBlank(fleetDto.getFaxNbr()))
                        {
                            appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT43));
                        }
                    }
                }
                if (StringUtil.equalsIgnoreCase(irpSessionContext.IrpFunction, "update_fleet"))
                {

                    // update_fleet gets only the email and fax requirement here; its body style
                    // rule ran earlier with CFF.
                    AccountDto accountInformationDto = _iAccountQueryService.getAccount(fleetDto.getAccountNbr());
                    if (accountInformationDto.EmailInd == "Y")
                    {
                        if (StringUtil.isBlank(fleetDto.getEmailId()))
                        {
                            appErrors.addAppError(new AppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT41)));
                        }
                    }
                    if (accountInformationDto.FaxInd == "Y")
                    {
                        if (StringUtil.isBlank(fleetDto.getFaxNbr()))
                        {
                            appErrors.addAppError(UtilSettings.ErrorMessages(ErrorMessages.IRPFLT43));
                        }
                    }
                }
                // Dots become spaces and then all spaces are removed before a case-insensitive
                // search. For example, P.O. Box 12 becomes POBox12, which contains POBOX and adds
                // IRPFLT62 with two false flags.
                string physicalAddressLine1 = phyAddr.Line1;
                physicalAddressLine1 = physicalAddressLine1.Replace('.', ' ');
                physicalAddressLine1 = physicalAddressLine1.Replace(" ", "").Trim();
                if (physicalAddressLine1.ToUpper().Contains("POBOX"))
                {
                    appErrors.addAppError(new AppError(string.Empty, UtilSettings.ErrorMessages(ErrorMessages.IRPFLT62), false, false));
                }


                if (StringUtil.equalsIgnoreCase(UtilSettings.CViewValidationCheckFlag, "Y") || StringUtil.equalsIgnoreCase(UtilSettings.CViewValidationCheckFlag, "Y"))
                {
                    if (irpSessionContext.getIrpFunction() == "AFL" || irpSessionContext.getIrpFunction() == "RWC")
                    {
                        AppErrors CViewConflicts = new AppErrors();

                        appErrors.addAppErrors(CViewConflicts);
                    }
                }

            }
            catch (Exception e)
            {
                // The logged and thrown text joins the exception's message with its full string
                // form. The original exception is embedded only in that text and is not passed as
                // the inner exception, unlike in the search methods below.
                Applogger.fatal("Exception in FleetQueryService.validate():" + e.Message + e);
                throw new Exception("Exception in FleetQueryService.validate():" + e.Message + e);
            }
            Applogger.debug("exit from FleetQueryService.validate()");
            return appErrors;
        }
        #endregion

        #region public FleetDto[] searchUsDot(int accountNbr, int usdotNbr)
        /// <summary>
        /// Returns the DAO result for the account and USDOT number unchanged, possibly null or
        /// empty. A DAO failure is logged and rethrown with the original exception as the inner
        /// exception.
        /// </summary>
        public FleetDto[] searchUsDot(int accountNbr, int usdotNbr)
        {
            Applogger.debug("Entering FleetQueryService.searchUsDot()");
            FleetDto[] result = null;
            try
            {
                result = _fleetDao.searchUsDot(accountNbr, usdotNbr);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.searchUsDot() from database.", e);
                throw new Exception("Exception while fetching FleetQueryService.searchUsDot() from database." + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.searchUsDot()");
            return result;
        }
        #endregion

        #region public int maxFleetNo(int accountNo)
        /// <summary>
        /// Returns the DAO's fetchFleetNum value for the account. The initial 0 is returned only
        /// when the DAO yields it, because a failure throws instead.
        /// </summary>
        public int maxFleetNo(int accountNo)
        {
            Applogger.debug("Entering FleetQueryService.maxFleetNo()");
            int maxFleetNo = 0;
            try
            {
                maxFleetNo = _fleetDao.fetchFleetNum(accountNo);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception in FleetQueryService.maxFleetNo()", e);
                throw new Exception("Exception in FleetQueryService.maxFleetNo()" + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.maxFleetNo()");
            return maxFleetNo;
        }
        #endregion

        #region public FleetDto[] searchTinNo(int accountNbr, int tinNo)
        /// <summary>
        /// Returns the DAO result for the account and TIN unchanged. Failures are logged and
        /// rethrown with the original exception as the inner exception.
        /// </summary>
        public FleetDto[] searchTinNo(int accountNbr, int tinNo)
        {
            Applogger.debug("Entering FleetQueryService.searchTinNo()");
            FleetDto[] result = null;
            try
            {
                result = _fleetDao.searchTinNo(accountNbr, tinNo);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.searchTinNo() from database.", e);
                throw new Exception("Exception while fetching FleetQueryService.searchTinNo() from database." + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.searchTinNo()");
            return result;
        }
        #endregion

        #region public FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, String acronymRegName, String acronymDba)
        /// <summary>
        /// Callers cannot control the fixed DAO arguments: 0 in the fourth position, false as the
        /// flag, and sorting by ACCOUNT_NBR ascending.
        /// </summary>
        public FleetDto[] getFleetDtoFor(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, String acronymRegName, String acronymDba)
        {
            Applogger.debug("Entering at FleetQueryService.getFleetDtoFor()");
            FleetDto[] result = null;
            try
            {
                result = _fleetDao.getFleetDtoFor(accountNbr, fleetNumber, fleetExpYear, 0, tinNo, usDot, acronymRegName, acronymDba, false, "ACCOUNT_NBR", SortDirection.Ascending);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.getFleetDtoFor() from database.", e);
                throw new Exception("Exception while fetching FleetQueryService.getFleetDtoFor() from database." + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetDtoFor()");
            return result;
        }

        #endregion

        #region public FleetDto[] getFleetsForRenewalNotice(short fleetExpCcYy, short fleetExpMonth, int accountNo, short fleetNo)
        /// <summary>
        /// The arguments go to the DAO in the same order, so a change to the DAO's parameter order
        /// must be reflected here.
        /// </summary>
        public FleetDto[] getFleetsForRenewalNotice(short fleetExpCcYy, short fleetExpMonth, int accountNo, short fleetNo)
        {
            Applogger.debug("Entering FleetQueryService.getFleetsForRenewalNotice()");
            FleetDto[] result = null;
            try
            {
                result = _fleetDao.getFleetsForRenewalNotice(fleetExpCcYy, fleetExpMonth, accountNo, fleetNo);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while Fetching FleetQueryService.getFleetsForRenewalNotice() from database.", e);
                throw new Exception("Exception while Fetching FleetQueryService.getFleetsForRenewalNotice() from database." + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetsForRenewalNotice()");
            return result;
        }
        #endregion

        #region public DataSet getFleetDtoForUpdate(int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot, String accountNameFirst, String accountNameLast, String firstNm, String lastNM, bool inquiryFlag, String sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount, bool IsSupplement, bool isDisplayOnlyIrpFleets)
        /// <summary>
        /// Returns one page as a DataSet, with currentIndex and count selecting the page.
        /// totalCount is passed by reference to the DAO, which can set the overall row count. When
        /// omitted, IsSupplement defaults to true and isDisplayOnlyIrpFleets to false.
        /// </summary>
        public DataSet getFleetDtoForUpdate(
            int accountNbr, short fleetNumber, short fleetExpYear, int tinNo, int usDot,
                                                    string accountNameFirst, string accountNameLast, String firstNm, String lastNM, Boolean inquiryFlag,
                                                    string sortExpression, SortDirection sortDirection, int currentIndex, int count, ref int totalCount, bool IsSupplement = true, bool isDisplayOnlyIrpFleets = false)
        {
            Applogger.debug("Entering at FleetQueryService.getFleetDtoForUpdate()");
            DataSet result = null;
            try
            {
                result = _fleetDao.getFleetDtoForUpdate(accountNbr, fleetNumber, fleetExpYear, tinNo, usDot, accountNameFirst, accountNameLast, firstNm, lastNM, inquiryFlag, sortExpression, sortDirection, currentIndex, count, ref totalCount, IsSupplement, isDisplayOnlyIrpFleets);
            }
            catch (Exception e)
            {
                Applogger.fatal("Exception while fetching FleetQueryService.getFleetDtoForUpdate() from database.", e);
                throw new Exception("Exception while fetching FleetQueryService.getFleetDtoForUpdate() from database." + e.Message, e);
            }
            Applogger.debug("Exiting FleetQueryService.getFleetDtoForUpdate()");
            return result;
        }
        #endregion
    }
}
