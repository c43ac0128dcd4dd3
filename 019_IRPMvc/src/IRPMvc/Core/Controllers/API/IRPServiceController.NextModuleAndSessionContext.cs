/*
 * Works out which page a supplement or error correction should resume at, and loads the shared
 * webContext session state from a supplement. getNextModule chooses a module from the child rows
 * the supplement already has (vehicle rows, weight groups, mileage). getNextModuleStr then lets
 * the supplement state override that module. getCorrespondingPageNameForErrorCorrection turns an
 * error-correction module code into a page name plus route values. The two populate methods copy
 * fleet identity, descriptions, the FRP flag, the registrant and the transaction id into
 * webContext, and both read webContext.IsIntrastateFleet, so that flag must already be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using StringUtil = Utility.Standard.Util.StringUtil;
using Constants = Utility.Standard.Util.Constants;
using ControllerConstants = Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers.API
{
    public partial class IRPServiceController : ControllerBase
    {
        #region public methods

        /// <summary>
        /// Turns an error-correction module code into a page name and a displayPage route value.
        /// Any code not listed, including null, falls to the default case. The ERROR_MILEAGE result
        /// depends on webContext.IsIntrastateFleet. Example: "ERROR_BILLING" gives ("BILLING",
        /// {displayPage = BillingDisplayPage}).
        /// </summary>
        public Tuple<string, RouteValueDictionary> getCorrespondingPageNameForErrorCorrection(string nextModule)
        {
            Tuple<string, RouteValueDictionary> returnValue = null;
            string pageName = string.Empty;
            // The dictionary is created up front, so the cases that add no displayPage
            // (ERROR_FLEET, ERROR_WEIGHT, ERROR_WGT_GROUP_SELECTION) still return an empty
            // dictionary, never null.
            RouteValueDictionary routeValueDictionary = new RouteValueDictionary();
            switch (nextModule)
            {
                // These pass-through codes use the code itself as the page name and add no route
                // values.
                case "ERROR_FLEET":
                    pageName = "ERROR_FLEET";
                    break;
                case "ERROR_WEIGHT":
                    pageName = "ERROR_WEIGHT";
                    break;
                case "ERROR_MILEAGE":
                    // Mileage corrections split by fleet kind. Intrastate fleets are sent to the
                    // intrastate audit page, and all other fleets to the mileage adjustment page
                    // with its own displayPage.
                    if (webContext.IsIntrastateFleet)
                    {
                        pageName = "IntrastateAuditProcessing";
                        routeValueDictionary.Add("displayPage", ControllerConstants.Intrastate.DisplayPage);
                    }
                    else
                    {
                        pageName = "MILEAGE";
                        routeValueDictionary.Add("displayPage", Constants.ErrorCorrectionModule.MileageAdjustDisplayPage);
                    }
                    break;
                case "FEE_ADJUSTMENT":
                    pageName = "AUDIT";
                    routeValueDictionary.Add("displayPage", ControllerConstants.Audit.DisplayPage);
                    break;
                case "ERROR_VEHICLE":
                    pageName = "VEHICLE";
                    routeValueDictionary.Add("displayPage", Constants.ErrorCorrectionModule.VehicleDisplayPage);
                    break;
                case "ERROR_BILLING":
                    pageName = "BILLING";
                    routeValueDictionary.Add("displayPage", Constants.ErrorCorrectionModule.BillingDisplayPage);
                    break;
                case "ERROR_PAYMENT":
                    pageName = "PAYMENT";
                    routeValueDictionary.Add("displayPage", Constants.ErrorCorrectionModule.PaymentDisplayPage);
                    break;
                case "ERROR_WGT_GROUP_SELECTION":
                    pageName = "ERROR_WGT_GROUP_SELECTION";
                    break;
                // CMV vehicle errors always go to the intrastate audit page, without the
                // IsIntrastateFleet check used for ERROR_MILEAGE.
                case "ERROR_VEHICLE_CMV":
                    pageName = "IntrastateAuditProcessing";
                    routeValueDictionary.Add("displayPage", ControllerConstants.Intrastate.DisplayPage);
                    break;
                // String switch matching is exact and case-sensitive, so a code such as
                // "error_fleet" lands here and opens the corrections tab.
                default:
                    pageName = "GeneralController";
                    routeValueDictionary.Add("displayPage", Constants.ErrorCorrectionModule.CorrectionsTab);
                    break;
            }

            return new Tuple<string, RouteValueDictionary>(pageName, routeValueDictionary);
        }

        #endregion

        #region private methods
        /**
         * This method is used to populate the session object for Error correction module . The
         * information will be saved in the session context. These values are reused throughout the UI.
         */
        private void populateIrpSessionContextForErrorCorrection(SupplementDto supplementDto,
            CorrectionDto correctionDto, string languagePreference)
        {

            // Fills webContext for an error-correction session from the new supplement and the
            // correction record. The trimmed type indicator becomes IrpFunction, which then drives
            // the EOD and AUD description choices further down. Any failure, including a null DTO,
            // ends in the rewrapping catch.
            try
            {
                //1. Set Supplement Description
                string suppType = supplementDto.getSuppTypeInd();
                // Calling Trim on a null type indicator throws, and the catch below rewraps that
                // exception.
                webContext.IrpFunction = suppType.Trim();

                // The SUPPTYPE code-table text is the default description. The EOD and AUD
                // branches below may replace it.
                string supplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE",
                    supplementDto.getSuppTypeInd().Trim(), languagePreference);

                // 2. Set all the session content values.
                webContext.AccountNumber = supplementDto.AccountNbr;
                webContext.FleetNumber = supplementDto.FltNbr;
                webContext.FleetExpCcYy = supplementDto.FltExpCcYy;
                webContext.FleetExpMm = supplementDto.FltExpMm;
                webContext.SupplementNbr = supplementDto.SuppNbr;

                // check if the fleet is from another jurisdiction
                bool isFRP = _iFleetSupplementQueryService.isFRPFleet(supplementDto.AccountNbr,
                    supplementDto.FltNbr,
                    supplementDto.FltExpCcYy, webContext.FleetExpMm);

                // The FRP check uses the supplement's account, fleet and year, with the month read
                // back from webContext where it was just stored.
                webContext.IsFRPFleet = isFRP;

                // The account number is converted to int for the fleet lookup. When no fleet row
                // comes back, RegistrantName is not overwritten and keeps whatever value the
                // session already held.
                FleetDto fleetDto = _fleetDao.fetchFleet(StringUtil.ConvertToInt(webContext.AccountNumber), webContext.FleetNumber,
                    webContext.FleetExpCcYy, webContext.FleetExpMm);

                if (fleetDto != null)
                    webContext.RegistrantName = fleetDto.getRegistrationName();

                webContext.SessionNbr = supplementDto.SessionNbr;
                webContext.SupplementStatus = supplementDto.SuppStateInd;

                // The transaction id here comes from getOldServiceTransId for the session number.
                // The ordinary supplement path uses getTransactionIdFor instead.
                int serviceTransId = _serviceTransDao.getOldServiceTransId(supplementDto.SessionNbr);

                webContext.TransectionId = serviceTransId;

                // The correction uid and the correction's own supplement number identify the
                // supplement being corrected. Both are passed again below to fetch the correction
                // vehicle rows.
                int corUid = correctionDto.CorUid;
                short oldSupplementNbr = correctionDto.getSuppNbr();
                webContext.CorUid = corUid;
                webContext.OldSupplementNbr = oldSupplementNbr;
                // When IrpFunction is EOD, OperationLevel is upper-cased in the checks below, so a
                // null operation type would throw there and be rewrapped.
                webContext.OperationLevel = correctionDto.getOperationType();

                // For EOD supplements the description names what is being corrected: the vehicle
                // error label for vehicle operations, the distance label for mileage operations.
                // Any other operation level keeps the code-table text. Both sides are upper-cased
                // and the level is trimmed, so "vehicle " still matches.
                if (StringUtil.equalsIgnoreCase(
                        webContext.IrpFunction, "EOD")
                    && StringUtil.equalsIgnoreCase(
                        webContext.OperationLevel.ToUpper().Trim(), Constants.ErrorCorrectionModule.Vehicle.ToUpper()))
                {
                    supplementDesc = AppResources.lblErrorDoVehicle;
                }
                else if (StringUtil.equalsIgnoreCase(
                             webContext.IrpFunction, "EOD")
                         && StringUtil.equalsIgnoreCase(
                             webContext.OperationLevel.ToUpper().Trim(),
                             Constants.ErrorCorrectionModule.Mileage.ToUpper()))
                {
                    supplementDesc = AppResources.lblErrorDoDistance;
                }
                // This is stored before the AUD branch, which may replace it with an upper-cased
                // audit label.
                webContext.SupplementDesc = supplementDesc;
                // Audit supplements get a header in the label's own casing and an upper-cased
                // description. A fleet whose CMV type is not intrastate gets the fleet distance
                // audit label. An intrastate fleet, or a missing fleet row, gets the intrastate
                // audit label.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AUD"))
                {
                    if ((fleetDto != null && !StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)))
                    {
                        webContext.SupplementDescHeader = AppResources.lblProcessAuditFleetDistance;
                        webContext.SupplementDesc = AppResources.lblProcessAuditFleetDistance.ToUpper();
                    }
                    else
                    {
                        webContext.SupplementDescHeader = AppResources.lblIntrastateAudit;
                        webContext.SupplementDesc = AppResources.lblIntrastateAudit.ToUpper();
                    }

                }
                else
                {
                    // Outside audits, the header is the same text as the description chosen above.
                    webContext.SupplementDescHeader = supplementDesc;
                }
                

                // Correction vehicle rows for the corrected supplement and this correction uid.
                // Only the first row's service type is used below.
                List<CorrectionVehicleSupplementDto> cvedListInit =
                    _correctionVehicleSupplementDao.fetchCorrVehDetails(supplementDto.AccountNbr,
                        supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, oldSupplementNbr,
                        corUid).ToList();

                // The first row's service type sets VehSupp: AVE, DEV and CVF are stored as they
                // are, while AXF and AXT are both stored as AXV. For example, a first row of "AXT"
                // gives VehSupp "AXV". Any other type, or no rows at all, leaves VehSupp
                // unchanged.
                if (cvedListInit.Count > 0)
                {
                    if (StringUtil.equalsIgnoreCase(cvedListInit[0].SrvcTypeInd, "AVE"))
                        webContext.VehSupp = "AVE";
                    else if (StringUtil.equalsIgnoreCase(cvedListInit[0].SrvcTypeInd, "DEV"))
                        webContext.VehSupp = "DEV";
                    else if (StringUtil.equalsIgnoreCase(cvedListInit[0].SrvcTypeInd, "CVF"))
                        webContext.VehSupp = "CVF";
                    else if (StringUtil.equalsIgnoreCaseOr(cvedListInit[0].SrvcTypeInd, "AXF",
                                 "AXT"))
                        webContext.VehSupp = "AXV";
                }
            }
            catch (Exception e)
            {
                // Concatenating e calls its ToString, so the message carries the inner exception's
                // type, message and stack trace, and the original is also kept as InnerException.
                throw new Exception(
                    "Exception in WorkInProgressQueryService.populateIrpSessionContextForErrorCorrection(). Exception: " +
                    e, e);
            }
            finally
            {
            }
        }

        /**
         * This method is used to populate the session object for supplement module like renewal
         * corrections etc. The information will be saved in the session context. These values are reused
         * throughout the UI.
         */
        private void populateIrpSessionContext(SupplementDto supplementDto, string languagePreference)
        {
            // Fills webContext for an ordinary supplement. Unlike the error-correction variant, it
            // also sets DbaName, records the prior-year expiry for RWC and RNC, and sets
            // OldSupplementNbr for VCV. IsIntrastateFleet must be set first because it decides the
            // header for AAC and AFL.
            try
            {
                // 1. Set Supplement Description
                string suppType = supplementDto.SuppTypeInd;
                // IrpFunction stores the trimmed type, but the AAC, AFL, RWC and RNC comparisons
                // below test the untrimmed suppType.
                webContext.IrpFunction = StringUtil.trim(suppType);

                string supplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE",
                    supplementDto.SuppTypeInd.Trim(), languagePreference);


                supplementDesc = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE",
                    supplementDto.SuppTypeInd.Trim(), languagePreference);

                // A null description leaves both SupplementDesc and SupplementDescHeader as they
                // were. Intrastate AAC and AFL supplements swap only the header for intrastate
                // labels, while the description keeps the code-table text.
                if (supplementDesc != null)
                {
                    webContext.SupplementDesc = supplementDesc;
                    if (StringUtil.equalsIgnoreCase(suppType, "AAC")
                        && webContext.IsIntrastateFleet)
                    {
                        webContext.SupplementDescHeader = AppResources.lblintrastateAccount;
                    }
                    else if (StringUtil.equalsIgnoreCase(suppType, "AFL")
                             && webContext.IsIntrastateFleet)
                    {
                        webContext.SupplementDescHeader = AppResources.lblintrastatefleet;
                    }
                    else
                    {
                        webContext.SupplementDescHeader = supplementDesc;
                    }

                }

                // 2. Set all the session context variables.
                webContext.AccountNumber = supplementDto.AccountNbr;
                webContext.FleetNumber = supplementDto.FltNbr;
                webContext.FleetExpCcYy = supplementDto.FltExpCcYy;

                // RWC and RNC supplements also record the expiry year and month of the prior-year
                // fleet. If no prior fleet is found, the old expiry fields keep their earlier
                // session values.
                if (StringUtil.equalsIgnoreCaseOr(suppType,
                    "RWC", "RNC"))
                {
                    FleetDto oldFleetDto = _fleetDao.fetchFleetDtoPreviousYear(supplementDto.AccountNbr, supplementDto.FltNbr,
                        supplementDto.FltExpCcYy, supplementDto.FltExpMm);

                    if (oldFleetDto != null)
                    {
                        webContext.OldFleetExpCcYy = oldFleetDto.FltExpYear;
                        webContext.OldFleetExpMm = oldFleetDto.FltExpMonth;
                    }
                }

               
                // The expiry month and supplement number are written after the prior-year branch.
                // That branch reads the month from supplementDto directly, so this order does not
                // change its lookup.
                webContext.FleetExpMm = supplementDto.FltExpMm;
                webContext.SupplementNbr = supplementDto.SuppNbr;

                bool isFRP = _iFleetSupplementQueryService.isFRPFleet(supplementDto.getAccountNbr(),
                    supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.FltExpMm);

                webContext.IsFRPFleet = isFRP;

                // The fleet lookup uses the values just stored in webContext, with the account
                // number converted to int. RegistrantName and DbaName are written only when a
                // fleet row is found.
                FleetDto fleetDto = _fleetDao.fetchFleet(StringUtil.ConvertToInt(webContext.AccountNumber), webContext.FleetNumber,
                    webContext.FleetExpCcYy,
                    webContext.FleetExpMm);

                if (fleetDto != null)
                {
                    webContext.RegistrantName = fleetDto.RegistrantName;
                    webContext.DbaName = fleetDto.DBA;
                }

                webContext.SessionNbr = supplementDto.SessionNbr;
                webContext.SupplementStatus = supplementDto.SuppStateInd;

                //for VCV  use old supp nbr
                if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "VCV"))
                {
                    // For VCV only, OldSupplementNbr is the cross-reference supplement number. All
                    // other types leave OldSupplementNbr unchanged.
                    webContext.OldSupplementNbr = supplementDto.SuppNbrXref;
                }

                // The transaction id comes from the ServiceTransId field of the DTO returned for
                // this session number.
                Utility.Standard.Dto.Enterprise.ServiceTransDto serviceTransDto =
                    _serviceTransDao.getTransactionIdFor(supplementDto.SessionNbr);

                int serviceTransId = serviceTransDto.ServiceTransId;

                webContext.TransectionId = serviceTransId;
            }
            catch (Exception e)
            {
                // The message carries the inner exception's full ToString text, and the original
                // is kept as InnerException, the same as in the error-correction variant.
                throw new Exception("Exception in WorkInProgressQueryService.populateIrpSessionContext(). Exception: " +
                                    e, e);
            }
            finally
            {
            }
        }

        /**
         * This method is used to fetch the next module in the flow for when the user is logged back into
         * the jurisdiction. E.g., if the supplement is in progress, which screen does it belong to.
         * 
         * @param suppTypeInd
         * @param suppStateInd
         * @param accountNbr
         * @param fleetNbr
         * @param fleetExpYear
         * @param fleetExpMonth
         * @param supplementNbr
         * @return
         */
        public string getNextModule(string suppTypeInd, string suppStateInd, int accountNbr, short fleetNbr,
            short fleetExpYear, short fleetExpMonth, short supplementNbr)
        {
            // Picks the resume module by probing the supplement's child rows in a fixed order:
            // vehicle rows first, then weight groups or mileage. RWC and RNC use their own probes.
            // Each chosen module then goes through getNextModuleStr, where the supplement state
            // can override it.
            Dictionary<string, object> myParms = new Dictionary<string, object>();
            myParms.Add("SupplementTypeInd", suppTypeInd);
            myParms.Add("SupplementStateInd", suppStateInd);
            myParms.Add("AccountNbr", accountNbr);
            myParms.Add("FleetNbr", fleetNbr);
            myParms.Add("FleetExpYear", fleetExpYear);
            myParms.Add("FleetExpMonth", fleetExpYear);
            myParms.Add("SupplementNbr", supplementNbr);

            // The empty string is returned whenever no branch assigns a page. This happens for RNC
            // with no vehicle rows, where even state C or P yields "" rather than PAYMENT.
            string nextPage = "";
            string module = "";
            try
            {
                switch (suppTypeInd)
                {
                    case "RWC":
                        {
                            string oldSuppInd = "";

                            // For RWC, the prior-year fleet is read, and then its supplement with
                            // the same supplement number, to learn the earlier supplement's type.
                            FleetDto oldFleetDto = _fleetDao.fetchFleetDtoPreviousYear(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth);

                            SupplementDto oldSupplementDto = null;
                            if (oldFleetDto != null)
                            {
                                oldSupplementDto = _supplementDao.getSupplement(oldFleetDto.AccountNbr, oldFleetDto.FleetNbr, oldFleetDto.FltExpYear,
                                    oldFleetDto.FltExpMonth, supplementNbr);
                            }

                            if (oldSupplementDto != null)
                                oldSuppInd = oldSupplementDto.getSuppTypeInd();

                            // If the supplement has any vehicle row, RWC goes to MILEAGE when
                            // mileage rows exist and to FLEET otherwise.
                            List<VehicleSupplementDto> vehicleSupplementList =
                                _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth,
                                    supplementNbr).ToList();

                            if (vehicleSupplementList != null && vehicleSupplementList.Count > 0)
                            {
                                List<MileageDto> mileageList = _mileageDao.getMileageDtoFor(accountNbr, fleetNbr, fleetExpYear,
                                    fleetExpMonth, supplementNbr).ToList();
                                if (mileageList != null && mileageList.Count > 0)
                                {
                                    module = "MILEAGE";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                                else
                                {
                                    module = "FLEET";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                            }
                            else
                            {

                                // With no vehicle rows, mileage decides again. Example: RWC in
                                // state "N" with 0 vehicles and 2 mileage rows gives MILEAGE, and
                                // with 0 mileage rows gives FLEET.
                                if (StringUtil.equalsIgnoreCase(oldSuppInd, "REI")
                                    || vehicleSupplementList.Count == 0)
                                {
                                    List<MileageDto> mileageList1 = _mileageDao.getMileageDtoFor(accountNbr, fleetNbr,
                                        fleetExpYear, fleetExpMonth, supplementNbr).ToList();
                                    if (mileageList1 != null && mileageList1.Count > 0)
                                    {
                                        module = "MILEAGE";
                                        nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                    }
                                    else
                                    {
                                        module = "FLEET";
                                        nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                    }
                                }
                                else
                                {
                                    module = "ACCOUNT";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                            }
                        }
                        break;
                    case "RNC":
                        {
                            // RNC reads the supplement with the same numbers one fleet year
                            // earlier. The cast is needed because fleetExpYear - 1 is computed as
                            // int.
                            SupplementDto prevSupplementDto = _supplementDao.getSupplement(accountNbr, fleetNbr,
                               (short)(fleetExpYear-1), fleetExpMonth, supplementNbr);
                            if (prevSupplementDto != null)
                                prevSupplementDto.getSuppTypeInd();

                            // RNC reads its vehicle rows through getVehicleSupplementFor, not
                            // fetchVehicleSuppDetails as the other branches do. With no rows, no
                            // module is assigned.
                            List<VehicleSupplementDto> suppliedVehicleList =
                                _vehicleSupplementDao.getVehicleSupplementFor(accountNbr, fleetNbr, fleetExpYear,
                                    fleetExpMonth, supplementNbr).ToList();
                            if (suppliedVehicleList != null && suppliedVehicleList.Count > 0)
                            {
                                List<MileageDto> mileageList = _mileageDao.getMileageDtoFor(accountNbr, fleetNbr, fleetExpYear,
                                    fleetExpMonth, supplementNbr).ToList();
                                if (mileageList != null && mileageList.Count > 0)
                                {
                                    module = "MILEAGE";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                                else
                                {
                                    module = "FLEET";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                            }
                        }
                        break;
                    default:
                        {
                            // For every other type, the first vehicle row's service type picks a
                            // specialised module: CFF gives CHANGE_COMMDTY_AND_CARRIER_TYPE, RTG
                            // gives DUPLICATE_PLATE and CWT gives AMEND_WEIGHT_GROUP. Unmatched
                            // types give VEHICLE. Only the first row counts, so the order the DAO
                            // returns rows in decides mixed lists.
                            List<VehicleSupplementDto> vehicleSupplementList =
                                _vehicleSupplementDao.fetchVehicleSuppDetails(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth,
                                    supplementNbr).ToList();
                            if (vehicleSupplementList != null && vehicleSupplementList.Count > 0)
                            {
                                if (StringUtil.equalsIgnoreCase(vehicleSupplementList[0].SrvcTypeInd,
                                        "CFF"))
                                {
                                    module = "CHANGE_COMMDTY_AND_CARRIER_TYPE";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                                else if (StringUtil.equalsIgnoreCase(vehicleSupplementList[0].SrvcTypeInd,
                                             "CFN"))
                                {
                                    module = "NAME_CHANGE";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementList[0].SrvcTypeInd,
                                             "RTG"))
                                {
                                    module = "DUPLICATE_PLATE";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementList[0].SrvcTypeInd,
                                             "RCC"))
                                {
                                    module = "DUPLICATE_CAB_CARD";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementList[0].SrvcTypeInd,
                                             "SFN"))
                                {
                                    module = "BUSINESS_NAME_CHANGE";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementList[0].SrvcTypeInd,
                                             "RST"))
                                {
                                    module = "DUPLICATE_STICKER";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(vehicleSupplementList[0].SrvcTypeInd,
                                             "CWT"))
                                {
                                    module = "AMEND_WEIGHT_GROUP";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                                else
                                {
                                    module = "VEHICLE";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                            }
                            else
                            {
                                // With no vehicle rows, any weight group row sends the supplement
                                // to WEIGHT_GROUP_DETAILS before mileage is looked at.
                                List<WeightGroupDto> weightGroupDtoList = _weightGroupDao.getWeightGroupFor(accountNbr,
                                    fleetNbr, fleetExpYear, fleetExpMonth, supplementNbr).ToList();
                                if (weightGroupDtoList != null && weightGroupDtoList.Count > 0)
                                {
                                    module = "WEIGHT_GROUP_DETAILS";
                                    nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                }
                                else
                                {
                                    List<MileageDto> mileageList = _mileageDao.getMileageDtoFor(accountNbr, fleetNbr, fleetExpYear,
                                        fleetExpMonth, supplementNbr).ToList();
                                    FleetDto fleet = _fleetDao.fetchFleet(accountNbr, fleetNbr, fleetExpYear, fleetExpMonth);
                                    // MILEAGE needs mileage rows and either a fleet that is not
                                    // intrastate or an REI supplement. fleet?. passes null when no
                                    // fleet row exists instead of throwing. Example: an intrastate
                                    // fleet of type AFL with 3 mileage rows gives FLEET, while the
                                    // same fleet with type REI gives MILEAGE.
                                    if (mileageList != null && mileageList.Count > 0 && 
                                        (!StringUtil.equalsIgnoreCase(fleet?.CMVFleetType, 
                                                                      Constants.CMV_FLEET_TYPES.INTRASTATE) ||
                                        StringUtil.equalsIgnoreCase(suppTypeInd, "REI")))                                        
                                    {
                                        module = "MILEAGE";
                                        nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                    }
                                    else
                                    {
                                        module = "FLEET";
                                        nextPage = getNextModuleStr(suppTypeInd, module, suppStateInd);
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                // Only the inner exception's Message goes into the text here, unlike the populate
                // methods, and the original is kept as InnerException.
                throw new Exception("Exception in WorkInProgressQueryService.getNextModule :" + e.Message, e);
            }
            finally
            {
            }

            return nextPage;
        }

        /// <summary>
        /// The page a supplement in progress resumes at, by the same rules as the transaction
        /// tabs (TabAction): while payment is collected (state C or P) only PAYMENT is open; once
        /// billed (state I or F) the pages before BILLING are closed; otherwise the page its
        /// data reached.
        /// </summary>
        private string getNextModuleStr(string suppTypeInd, string module, string suppStateInd)
        {
            if (StringUtil.equalsIgnoreCaseOr(suppStateInd, "C", "P"))
                return "PAYMENT";
            if (StringUtil.equalsIgnoreCaseOr(suppStateInd, "I", "F"))
                return "BILLING";
            return module;
        }

        #endregion
    }
}
