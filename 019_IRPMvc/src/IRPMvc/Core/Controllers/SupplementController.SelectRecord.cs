/*
 * Validates a fleet that was picked on the Supplement search page for the current IRP function,
 * then either starts that function's transaction or shows the Supplement view again with messages.
 * The fleet search must return exactly one record to go further; the code then runs many
 * independent checks in turn: client and address, a CVIEW safety lookup and an LCS registrant
 * lookup through the UIC connector, renewal and reinstatement windows, open and next-year
 * supplements, documents and the power of attorney. Most checks only append to the controller's
 * shared errors collection and do not stop the flow, so several problems can be reported together.
 * webContext carries the selected fleet key and flags, and SessionContext snapshots of it are
 * rebuilt after those fields change so later service calls see them. At the end, overridable
 * errors pass through an override-authentication gate, and any blocking error keeps the user on
 * the page.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Localization;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Util;
using System.Data;
using System.Transactions;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Models;
using Utility.Standard.Vo.IRP;
using Utility.Core.MVC;
using Utility.Core.Models.IRPAccount;
using Microsoft.AspNetCore.Http;
using System.Net;
using Microsoft.Extensions.Options;
using Fees;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Core.Util;
using System.Web;

namespace IRPMvc.Core.Controllers
{
    public partial class SupplementController : BaseController
    {
        /// <summary>
        /// Returns either the Supplement view, with messages copied into ModelState, or a redirect.
        /// The account, fleet and expiry values are the fleet search key, and model carries the
        /// values the user entered on the search form.
        /// </summary>
        ActionResult selectRecord(int accountNo, short fleetNo, short fltExpYear, short fltExpMnth, SupplementSearchViewModel model)
        {
            // A snapshot of webContext. It is rebuilt after the fleet key and flags are stored on
            // webContext; a call made with this first copy would not see them.
            SessionContext SessionContext = webContext.ToSessionContext();
            // Captured once here. Later code reads both this local and webContext.IsInternal.
            bool isInternal = webContext.IsInternal;
            // The effective date is required for every function except REI and RWC. For those two,
            // the supplement effective date computed further down is DateTime.MinValue, so no user
            // date is needed.
            if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction,
             new string[] { "REI", "RWC" }) && model.suppEffectiveDate == null)
            {
                // GEN1226 is formatted with the effective-date label. setModelErrors copies the
                // collection into ModelState so that the view can show it.
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1226, AppResources.lblSupplementEffectiveDate));
                _CoreUtil.setModelErrors(errors, this.ModelState);

                return View(ControllerConstants.DisplayPage.Supplement.ToString(), model);
            }
            else
            {
                // The fleet search results are sorted ascending by expiry year. Only a result with
                // exactly one record goes on to validation; other counts fall through to the grid
                // display at the bottom.
                FleetDto[] fleetDtos = searchFleetDtoToGetFleetDtos(accountNo, fleetNo, fltExpYear, fltExpMnth, FleetDtoFields.FL_EXP_CCYY,
                    SortDirection.ASCENDING);

                // This filter runs before the count test. For AJU and XFF, a search that returned
                // a trailer fleet and one other fleet therefore becomes a single result.
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AJU", "XFF" }))
                {
                    // Trailer fleets are not handled by the adjustment
                    fleetDtos = fleetDtos.Where(x => x.FltType != FleetTypes.Trailer).ToArray();
                }

                // The non-deliverable address check runs only for these two base jurisdictions and
                // only when some fleet was found. It uses the first fleet even when several
                // matched, and it only appends errors.
                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new[] { JURISDICTIONS.IXTAVAN, JURISDICTIONS.Connecticut }))
                {
                    if (fleetDtos.Count() > 0)
                        errors.addAppErrors(_iSupplementQueryService.CheckforNonDeliverableAddress(fleetDtos[0]));
                }

                // This is the only branch that validates the fleet and can start a transaction.
                if (fleetDtos.Count() == (int)ResultCount.Single)
                {
                    // Passed by ref to the client comparison services below, which may fill it.
                    List<string> lstFieldname = new List<string>();
                    // The customer number is looked up from the account, and the client record is
                    // then loaded by that number.
                    int customerCan = _iAccountQueryService.getCan(accountNo);
                    EntClientDto ClientDto = _iCustomerQueryService.getEntClientDtoByCan(customerCan);


                    if ((ClientDto != null))
                    {

                        // Only physical addresses whose first line is not blank count. The
                        // jurisdiction of the first such address is the one tested.
                        List<EntClientAddressDto> cls = ClientDto.address.Where(a => a.addrType == ClientAdreSSType.PHYSICAL && a.addrlineOne.Trim() != "").ToList();
                        if (cls != null && cls.Count > 0)
                        {
                            // ENTCLT219 is added only when that jurisdiction is outside
                            // AllowedPhyscialJur and NonBaseJurAllwedForIRPFleetTypes is empty. A
                            // non-empty list suppresses the error at this point.
                            if (!StringUtil.equalsIgnoreCaseOr(cls[0].juris, Constants.AllowedPhyscialJur))
                            {
                                if (Constants.NonBaseJurAllwedForIRPFleetTypes.Count() == 0)
                                {
                                    errors.addAppError(
                                                                Constants.UtilSettings.ApplicationMessages(
                                                                    ErrorMessages.ENTCLT219));
                                }

                            }
                        }
                    }
                    bool IsCMVInfoMatch = true;
                    // A missing client stops the request at once with GEN1003. The address block
                    // above skipped null clients, so every later use of ClientDto can rely on it
                    // being present.
                    if (ClientDto == null)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1003));
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                        return View(ControllerConstants.DisplayPage.Supplement.ToString(), model);
                    }
                    // The comparison source depends on IsCommonCustomerAllowed: either the CMV
                    // client found by can, using the session context, or the client record already
                    // loaded.
                    if (Constants.IsCommonCustomerAllowed)
                    { IsCMVInfoMatch = _iSupplementQueryService.compareInfoWithCMVSClient(ClientDto.can, fleetDtos[0], ref lstFieldname, SessionContext); }
                    else
                    {
                        // Get Info from clientDto
                        IsCMVInfoMatch = _iSupplementQueryService.compareInfoWithClient(ClientDto, fleetDtos[0], ref lstFieldname);

                    }

                    // NSF-check errors are appended. Like most checks here, this one does not
                    // return, so later checks still run.
                    errors.addAppErrors(_iSupplementQueryService.CheckCustomerforCurrentNSFCheck(ClientDto));

                    // Trailer fleet
                    if (StringUtil.equalsIgnoreCaseOr(fleetDtos[0].FltType,
                        new string[] { FleetTypes.Trailer,
                                       CMVFleetTypes.Rental_Trailer_Fleet,
                                       CMVFleetTypes.Annual_Trailer_Fleet,
                                       CMVFleetTypes.Permanent_Trailer_Fleet,
                                       CMVFleetTypes.Logo_Fleet_Type }))
                        webContext.IsTrailerFleet = true;
                    else
                        webContext.IsTrailerFleet = false;

                    // Intrastate Fleet
                    if (StringUtil.equalsIgnoreCase(fleetDtos[0].CMVFleetType,
                         CMV_FLEET_TYPES.INTRASTATE))
                        webContext.IsIntrastateFleet = true;
                    else
                        webContext.IsIntrastateFleet = false;

                    // IsTrailerFleet and IsIntrastateFleet were just stored on webContext from the
                    // first fleet's types, and later checks read them again. RWC with a
                    // carried-forward overlength permit on a trailer fleet adds IRPFLT138.
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC" })
                        && model.CarryForwardOverlenPermit && webContext.IsTrailerFleet)
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPFLT138));
                    }

                    //fleet type- STA Transaction
                    if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RST" }))
                    {
                        // RST on a permanent trailer fleet is rejected immediately. The message
                        // gets the supplement header and the fleet-type description in the user's
                        // language.
                        if (StringUtil.equalsIgnoreCase(fleetDtos[0].FltType, CMVFleetTypes.Permanent_Trailer_Fleet))
                        {
                            string fleeType = _iCodeTableQueryService.getCodeTableDesc(CodeTableCodes.FLTTYPEI, fleetDtos[0].FltType, webContext.UserLanguagePref);
                            errors.addAppError(
                                Constants.UtilSettings.ApplicationMessages(
                                    ErrorMessages.IRPSUPP61, webContext.SupplementDescHeader
                                                           , _iCodeTableQueryService.getCodeTableDesc(CodeTableCodes.FLTTYPEI, fleetDtos[0].FltType.ToString(), webContext.UserLanguagePref)));
                            _CoreUtil.setModelErrors(errors, this.ModelState);
                            return View(ControllerConstants.DisplayPage.Supplement.ToString(), model);
                        }

                    }

                    // Reinstatement checks
                    if (
                     StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "REI" })
                     && !StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, JURISDICTIONS.ELRERIA)
                    )
                    {
                        // A separate collection is used so that only reinstatement problems cause
                        // the early return below. Errors already in the shared collection are not
                        // placed on the page by that return.
                        AppErrors errorsReInstate = new AppErrors();
                        if (!model.LastInactiveDate.HasValue)
                            errorsReInstate.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN01, AppResources.lblLastInactiveDate));
                        else
                        {
                            DateTime LastInactiveDate = model.LastInactiveDate.Value;
                            // The limit is today plus FleetEftDateFuture days. For example, with a
                            // setting of 30, a last inactive date 31 days ahead fails with FM_592,
                            // and the message shows the limit date.
                            DateTime CurrDate = DateTime.Now.Date.AddDays(Convert.ToDouble(Constants.IrpSettings.FleetEftDateFuture));
                            if (LastInactiveDate > CurrDate)
                            {
                                errorsReInstate.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.FM_592, AppResources.lblLastInactiveDate, StringUtil.DateToString(CurrDate)));
                            }
                            // The date must be the last day of its month. For example, the 30th of
                            // a 31-day month fails. DaysInMonth accounts for leap years, so the
                            // 29th of February passes only in a leap year.
                            if (LastInactiveDate.Day != DateTime.DaysInMonth(LastInactiveDate.Year, LastInactiveDate.Month))
                            {
                                errorsReInstate.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN33, AppResources.lblLastInactiveDate));

                            }
                            // Both dates become month indexes (year × 12 + month), and their
                            // difference is the number of months from fleet expiry to the last
                            // inactive month. For example, expiry in month 11 and last inactive in
                            // month 2 of the next year gives (12 + 2) − 11 = 3; with
                            // ReinstatementMonth 6 that is below the limit, so IRPSUPP72 is added.
                            if (((LastInactiveDate.Year * 12 + LastInactiveDate.Month) - (fleetDtos[0].FltExpYear * 12 + fleetDtos[0].FltExpMonth) < Constants.IrpSettings.ReinstatementMonth))
                            {
                                errorsReInstate.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPSUPP72, Constants.IrpSettings.ReinstatementMonth.ToString()));
                            }
                        }
                        // Applies only when the function is REI and the base jurisdiction is not
                        // Elreria.
                        if (Constants.AppUtil.extractErrors(errorsReInstate) != null)
                        {
                            // Only the reinstatement errors are copied to ModelState before the
                            // page is shown again.
                            _CoreUtil.setModelErrors(errorsReInstate, this.ModelState);
                            return View(ControllerConstants.DisplayPage.Supplement.ToString(), model);
                        }
                    }

                    // DEV skips the whole CVIEW safety lookup.
                    if (!StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction,
                                                    new string[] { "DEV" }))
                    {
                        // When the client's carrierType is R or O and the function is CFN or RWC,
                        // this is true, and the lookup below is skipped entirely.
                        bool isUsDotFromClient = StringUtil.equalsIgnoreCaseOr(ClientDto.carrierType, new string[] { "R", "O" })
                            && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CFN", "RWC" });
                        // The lookup happens only when the fleet has a positive USDOT number.
                        if (fleetDtos[0].UsdotNbr > 0 && !isUsDotFromClient)
                        {
                            int usdotNo = fleetDtos[0].UsdotNbr;
                            CviewRequestObj cviewRequestObj = new CviewRequestObj();
                            cviewRequestObj.USDOT = usdotNo > 0 ? usdotNo.ToString() : string.Empty;

                            // For REI, RWC and CFN, the client's USDOT replaces the fleet's. A
                            // client without a positive USDOT gives an empty string, and then no
                            // call is made.
                            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "REI", "RWC", "CFN" }))
                                cviewRequestObj.USDOT = ClientDto.usdotNo > 0 ? ClientDto.usdotNo.ToString() : "";

                            // Only the USDOT is sent; TIN and VIN stay empty.
                            cviewRequestObj.TIN = string.Empty;
                            cviewRequestObj.VIN = string.Empty;
                            cviewRequestObj.APPTYPE = ApplicationContext.Irp;
                            cviewRequestObj.OFFICEID = webContext.OfficeId;



                            //To Get USDOT Safety Status from Cview
                            UICInput UICInput = new UICInput
                            {
                                ParameterDto = cviewRequestObj,
                                InterfaceName = UICInterfaceNames.CVIEW,
                                UNAME = webContext.UserId,
                                OperationName = "GetSingleUSDOTSearchData",
                                Enitity = Entity.FLEET
                            };

                            // The connector is called only with a USDOT value and when
                            // IsCVIEWPrismAvailable is Y or the proxy setting.
                            if (cviewRequestObj.USDOT != "")
                            {

                                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsCVIEWPrismAvailable, new[] { "Y", Constants.PROXY }))
                                {
                                    UICOutput uICOutput = _iUICConnectorQueryService.execute(UICInput, SessionContext);
                                    // Records whether the super-role override below took place.
                                    bool IsOverRideGen27 = false;
                                    // GEN1345 entries, and entries with no ErrorCode, are removed
                                    // before any test. A response holding only GEN1345 therefore
                                    // adds nothing.
                                    if (uICOutput != null && uICOutput.AppErrors.IrpError != null)
                                        uICOutput.AppErrors.IrpError = uICOutput.AppErrors.IrpError.Where(a => a.ErrorCode != null && !a.ErrorCode.Equals(ErrorMessages.GEN1345)).ToArray();
                                    if (uICOutput != null && Constants.AppUtil.extractErrors(uICOutput.AppErrors) != null)
                                    {
                                        // Override branch. The user's role must be in the
                                        // comma-separated SuperRoles, the function must be CFN or
                                        // RWC, some message must contain the GEN27 or GEN6002
                                        // text, and the client and fleet USDOT numbers must
                                        // differ. When all of these hold, every returned error
                                        // becomes non-blocking and goes to webContext.AppErrors
                                        // instead of the shared errors collection.
                                        if (StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.IrpSettings.SuperRoles.Split(',')) &&
                                          StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CFN", "RWC" }) &&
                                            (uICOutput.AppErrors.IrpError.Any(a => a.Message.Contains(ErrorMessages.GEN27) || a.Message.Contains(ErrorMessages.GEN6002))) &&
                                            (ClientDto.usdotNo != fleetDtos[0].UsdotNbr))
                                        {
                                            foreach (AppError error in uICOutput.AppErrors.IrpError)
                                            { error.IsError = false; }
                                            webContext.AppErrors.AddAppErrors(uICOutput.AppErrors);
                                            // Writes a "CVIEW/PRISM OVERRIDE" activity for the
                                            // fleet key. The application type passed depends on
                                            // whether the fleet is intrastate.
                                            _activityLog.addActivityToLog(Constants.AppUtil.getFleetAppType(StringUtil.equalsIgnoreCase(fleetDtos[0].CMVFleetType, CMV_FLEET_TYPES.INTRASTATE)),
                                                                          webContext.UserId, webContext.OfficeId,
                                                                          webContext.WorkstationId, webContext.IPAddress,
                                                                          "CVIEW/PRISM OVERRIDE",
                                                                          fleetDtos[0].AccountNbr, (int)fleetDtos[0].FleetNbr,
                                                                          (int)fleetDtos[0].FltExpYear, (int)fleetDtos[0].FltExpMonth, SessionContext);
                                            IsOverRideGen27 = true;
                                        }
                                        else if (isInternal && uICOutput.AppErrors.IrpError.Any(a => StringUtil.equalsIgnoreCase(a.ErrorCode, ErrorMessages.GEN6001)))
                                        {
                                            // For an internal user with a GEN6001 result, each
                                            // GEN6001 message becomes a non-blocking warning
                                            // tagged with USDOT_NOT_SAFE_OTHER. It is overridable
                                            // except on intrastate fleets.
                                            foreach (AppError error in uICOutput.AppErrors.IrpError)
                                            {
                                                if (error.Message.Contains(ErrorMessages.GEN6001))
                                                {
                                                    error.IsError = false;
                                                    //Intrastate users are not offered the override to update the safety status.
                                                    error.IsOverridable = StringUtil.equalsIgnoreCase(fleetDtos[0].CMVFleetType,
                                                        CMV_FLEET_TYPES.INTRASTATE) ? false : true;
                                                    error.FieldName = CviewErrorCodes.USDOT_NOT_SAFE_OTHER;
                                                }
                                            }

                                            if (!IsOverRideGen27)
                                            {
                                                //Restricting User from selecting GEN6001 USDOT Safetystatus for Intrastate Fleet
                                                if (StringUtil.equalsIgnoreCase(fleetDtos[0].CMVFleetType,
                                            CMV_FLEET_TYPES.INTRASTATE))
                                                {
                                                    // For intrastate fleets, every returned message is
                                                    // then made non-blocking and non-overridable. This
                                                    // overwrites the flags set just above, so no
                                                    // override prompt appears.
                                                    foreach (AppError error in uICOutput.AppErrors.IrpError)
                                                    {
                                                        error.IsError = false;
                                                        error.IsOverridable = false;
                                                    }
                                                }


                                                // All returned messages, as adjusted, join the
                                                // shared collection, where they can still block or
                                                // prompt for an override.
                                                errors.addAppErrors(uICOutput.AppErrors);
                                            }
                                        }
                                        else
                                        {
                                            if (!IsOverRideGen27)
                                            {
                                                if (StringUtil.equalsIgnoreCase(fleetDtos[0].CMVFleetType,
                                                     CMV_FLEET_TYPES.INTRASTATE))
                                                {
                                                    // The same intrastate downgrade applies here. For
                                                    // other fleets, messages are added exactly as the
                                                    // connector returned them.
                                                    foreach (AppError error in uICOutput.AppErrors.IrpError)
                                                    {
                                                        error.IsError = false;
                                                        error.IsOverridable = false;
                                                    }
                                                }
                                                errors.addAppErrors(uICOutput.AppErrors);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The customer grid is shown whatever happens next on this path.
                    model.isDisplayCustGrid = true;

                    // From here on, func holds the function code used by most branch tests.
                    string func = webContext.IrpFunction;
                    // The selected fleet key and names are stored on webContext. Later calls read
                    // them through session contexts rebuilt from it.
                    webContext.AccountNumber = fleetDtos[0].AccountNbr;
                    webContext.FleetNumber = fleetDtos[0].FleetNbr;
                    webContext.FleetExpCcYy = fleetDtos[0].FltExpYear;
                    webContext.FleetExpMm = fleetDtos[0].FltExpMonth;
                    webContext.RegistrantName = fleetDtos[0].RegistrantName;
                    webContext.DbaName = fleetDtos[0].DBA;

                    // The FRP check uses the key just stored, and its result is kept on
                    // webContext.
                    bool isFRPFleet = _iFleetSupplementQueryService.isFRPFleet(
                        Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                        webContext.FleetExpCcYy, webContext.FleetExpMm);


                    webContext.IsFRPFleet = isFRPFleet;

                    // Session Context update
                    SessionContext = webContext.ToSessionContext();

                    // Runs the status check for "ISUP" with the refreshed session context that now
                    // includes the fleet key and FRP flag.
                    IRPServiceLayer.Standard.Util.MT_Status_Check mtStatus_Check = _MT_Status_Check;
                    errors.addAppErrors(mtStatus_Check.getStatusForIRP(SessionContext, "ISUP"));

                    // Check- LCS System for ACTIVE and Change Application needs to send
                    if (ClientDto != null)
                    {
                        UICOutput lcsResponse;

                        // LCS is queried by the client's parent RIN, with an empty dl and the
                        // SEARCH message type.
                        int Rin = ClientDto.ParentRin;
                        bool lcsCheck = true;

                        LcsGetRegistrantInfoRequest businessNameRequest = new LcsGetRegistrantInfoRequest()
                        {
                            rin = Rin,
                            dl = "",
                            messageType = Constants.MessageType.SEARCH
                        };

                        UICInput lcsSystemUICInput = new UICInput
                        {
                            ParameterDto = businessNameRequest,
                            InterfaceName = "VELLENOService",
                            UNAME = webContext.UserId,
                            OperationName = "GetRegistrantInfo"
                        };

                        // Uses a new session context built from the current webContext state.
                        lcsResponse = _iUICConnectorQueryService.execute(lcsSystemUICInput, webContext.ToSessionContext());
                        if (lcsResponse != null)
                        {
                            if (lcsResponse.ResponseDto != null)
                            {
                                // A returned registrant record is compared with the client and the
                                // first fleet by checkingwithLcssystemForBusinessName, and any
                                // resulting errors are appended.
                                LcsRegDto responsedto = (LcsRegDto)lcsResponse.ResponseDto;
                                if (responsedto != null)
                                {
                                    errors.addAppErrors(checkingwithLcssystemForBusinessName(ClientDto, responsedto, lcsCheck, fleetDtos[0]));
                                }
                                else
                                {
                                    errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT93), Rin.ToString())));
                                }
                            }
                            // The connector's own AppErrors are appended whenever that collection
                            // is present.
                            if ((Constants.AppUtil.extractErrors(lcsResponse.AppErrors) != null) || (lcsResponse.AppErrors != null))
                            {
                                errors.addAppErrors(lcsResponse.AppErrors);
                            }
                        }
                    }

                    // Renewal and reinstatement work on the following registration year
                    if ((StringUtil.equalsIgnoreCaseOr(func, new string[] { "RWC", "RNC" }))
                        || StringUtil.equalsIgnoreCase(func, "REI"))
                    {
                        // For RWC, RNC and REI, the current expiry is saved as the old one and the
                        // expiry year moves ahead by one while the month stays. For example, year
                        // N month 6 becomes year N + 1 month 6. The old values are used later to
                        // fetch RNC vehicles.
                        webContext.OldFleetExpCcYy = fleetDtos[0].FltExpYear;
                        webContext.OldFleetExpMm = fleetDtos[0].FltExpMonth;
                        webContext.FleetExpCcYy = (short)(fleetDtos[0].FltExpYear + 1);
                    }

                    // Nested conditional. RWC and REI get DateTime.MinValue. AJU on a fleet whose
                    // effective date is still in the future gets that fleet effective date. Every
                    // other case uses the date the user entered.
                    DateTime supplementEffDate = !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "RWC", "REI" }) ?
                                                                                fleetDtos[0].FltEffDate > DateTime.Now &&
                                                                                func == "AJU" ? StringUtil.ConvertToDateTime(fleetDtos[0].FltEffDate) :
                                                                                StringUtil.ConvertToDateTime(model.suppEffectiveDate) : DateTime.MinValue;
                    // The open-edit check receives "~", the base jurisdiction and the effective
                    // date computed just above.
                    errors.addAppErrors(_iSupplementQueryService.checkOpenEdit(webContext.ToSessionContext(), "~", Constants.UtilSettings.BaseJuris, supplementEffDate));

                    // Documents checks
                    SessionContext = webContext.ToSessionContext();
                    // The session context is rebuilt first, so the document check sees the
                    // advanced expiry year. It writes its findings straight into the shared
                    // collection through ref.
                    _iDocumentTrackingQueryService.checkForDocuments(fleetDtos[0].AccountNbr, fleetDtos[0].FleetNbr, (short)0,
                        fleetDtos[0].FltExpYear, fleetDtos[0].FltExpMonth, string.Empty,
                        func, RequiredDocumentStatus.SEARCH, SessionContext, ref errors, false, 0, true);

                    //Dual Year Aval
                    errors.addAppErrors(_iSupplementQueryService.checkDualYearAval(webContext.ToSessionContext()));

                    //poa
                    if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "XFF" })
                        && webContext.SrvcProviderCan != 0)
                    {
                        // For XFF with a service provider, the fleet's "FLT" document links are
                        // scanned. The first POA whose document is outstanding adds GEN1400 and
                        // ends the scan, so at most one such error is added.
                        List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListForFleet(accountNo,
                                                                        fleetDtos[0].FleetNbr, fleetDtos[0].FltExpYear,
                                                                        fleetDtos[0].FltExpMonth, "FLT");
                        foreach (McsDocumentRelIrpDto mcsDocumentRelIrpDto in mcsDocumentRelIrpDtoList)
                        {
                            if (mcsDocumentRelIrpDto.DocType == "POA")
                            {
                                McsDocumentDto mcsDocumentDto = _iDocumentQueryService.getMcsDocumentDto(mcsDocumentRelIrpDto.DocNbr);

                                if (mcsDocumentDto.DocStatInd == Constants.DocumentStatus.OUTSTANDING)
                                {
                                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1400,
                                                        AppResources.lblPowerofAttoney));
                                    break;
                                }
                            }
                        }
                    }

                    // External users processing a trailer fleet get GEN1444, which names the fleet
                    // type with its hyphenated description.
                    if (!webContext.IsInternal && StringUtil.equalsIgnoreCase(fleetDtos[0].FltType, FleetTypes.Trailer))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1444, new String[] { _iCodeTableQueryService.getCodeTableDescWithHyphen(CodeTableCodes.FLTTYPE, fleetDtos[0].FltType, webContext.UserLanguagePref) }));
                    }



                    // Renewal and reinstatement processing
                    if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "RWC", "RNC", "REI" }))
                    {
                        // RWC and RNC check the renewal window. Permanent trailer and logo fleets
                        // skip the window and get GEN4283 instead.
                        if (!StringUtil.equalsIgnoreCaseOr(func, new string[] { "REI" }))
                        {
                            if (!StringUtil.equalsIgnoreCaseOr(fleetDtos[0].FltType, new string[] { CMVFleetTypes.Permanent_Trailer_Fleet,
                                                                                   CMVFleetTypes.Logo_Fleet_Type }))
                            {
                                // The day after the fleet's expiry day, built from the first
                                // fleet's original expiry values.
                                DateTime currentFleetDt = new DateTime((int)fleetDtos[0].getFltExpYear(), (int)fleetDtos[0].getFltExpMonth(),
                                                                                   (int)fleetDtos[0].getFltExpDay()).AddDays(1);

                                DateTime currentDay = DateTime.Now.Date;

                                // Out-of-renewal window days
                                if ((currentDay.AddDays(Convert.ToDouble(Constants.IrpSettings.RenewalDayRange)).CompareTo(currentFleetDt) < 0))
                                {
                                    errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT64), Constants.IrpSettings.RenewalDayRange.ToString())));
                                }
                            }
                            else
                            {
                                errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN4283),
                                        _iCodeTableQueryService.getCodeTableDesc(CodeTableCodes.FLTTYPEI, fleetDtos[0].FltType, webContext.UserLanguagePref))));
                            }
                        }
                        else
                        {
                            // For REI, the expiry month index plus ReinstatementMonth is compared
                            // with today's month index. For example, expiry in month 5 with a
                            // setting of 3 gives 8; IRPFLT91 is added unless the current month
                            // index is past 8.
                            int fleetExpDate = fleetDtos[0].getFltExpYear() * 12 + fleetDtos[0].getFltExpMonth() + Constants.IrpSettings.ReinstatementMonth;
                            int currentDate = DateTime.Today.Year * 12 + DateTime.Today.Month;
                            if (fleetExpDate >= currentDate)
                            {
                                errors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPFLT91), Constants.IrpSettings.ReinstatementMonth));
                            }



                        }

                        // RNC also requires active vehicles in the old fleet year saved earlier;
                        // IRPSUPP11 is added when there are none.
                        if (webContext.IrpFunction.ToUpper() == "RNC")
                        {
                            FleetVehicleDto[] oldFleetVehicles = _iSupplementQueryService.fetchActiveVehicle(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber,
                                                                                webContext.OldFleetExpCcYy, webContext.OldFleetExpMm);
                            if (oldFleetVehicles == null || oldFleetVehicles.Length == 0)
                            { errors.addAppError(new AppError(string.Empty, Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP11), string.Empty)); }
                        }
                    }
                    else
                    {
                        // These functions require active vehicles in the current fleet year.
                        if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "DEV",
                                                                          "RTG",
                                                                          "RCC",
                                                                          "AXV",
                                                                          "AJU",
                                                                          "CWT",
                                                                          "CVF",
                                                                          "CVN",
                                                                          "CFF"}))
                        {
                            // AXV on a TRAILER_FLEET adds IRPVEH351, and the vehicle checks still
                            // run.
                            if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "AXV" })
                                && StringUtil.equalsIgnoreCase(fleetDtos[0].FltType, CMVFleetTypes.TRAILER_FLEET))
                            {
                                errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH351));
                            }

                            FleetVehicleDto[] fleetVehicles = _iSupplementQueryService.fetchActiveVehicle(fleetDtos[0].AccountNbr, fleetDtos[0].FleetNbr, fleetDtos[0].FltExpYear, fleetDtos[0].FltExpMonth);
                            if (fleetVehicles == null || fleetVehicles.Length == 0)
                            { errors.addAppError(new AppError(string.Empty, Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP11), string.Empty)); } //'ACTIVE' vehicle not found.

                            else
                            {// evaluate if the fleet has issued permits or registrations
                                // cnt grows only for AXV on permanent trailer or logo fleets, for
                                // vehicles whose registrant issue date is on or after a fixed
                                // cutoff. In every other case cnt stays 0, and the test below
                                // fails because the array is non-empty here.
                                int cnt = 0;
                                foreach (FleetVehicleDto fleetVehicle in fleetVehicles)
                                {
                                    // Makes one registrant lookup per active vehicle.
                                    RegistrantDto registrantDto = _iVehicleQueryService.fetchRegistrantDetails(fleetVehicle.RegId);
                                    DateTime registrationDate = registrantDto.RegIssueDate;
                                    if (registrationDate >= new DateTime(2009, 7, 1).Date
                                       && StringUtil.equalsIgnoreCaseOr(fleetDtos[0].FltType, new string[] { CMVFleetTypes.Permanent_Trailer_Fleet,
                                                                                    CMVFleetTypes.Logo_Fleet_Type }) &&
                                                                        StringUtil.equalsIgnoreCaseOr(func,
                                                                            new string[] { "AXV" }))
                                    { cnt++; }
                                }
                                // IRPSUPP75 is added only when every vehicle was counted. For
                                // example, 3 vehicles with all 3 counted adds it, while 2 of 3
                                // does not.
                                if (fleetVehicles.Length == cnt)
                                {
                                    string fleetType = fleetDtos[0].FltType + "-" +
                                        _iCodeTableQueryService.getCodeTableDesc(CodeTableCodes.FLTTYPEI, fleetDtos[0].FltType, webContext.UserLanguagePref);

                                    errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP75)
                                        , fleetType.Trim())));
                                }
                            }


                        }

                    }

                    // Looks for the supplement one year after webContext.FleetExpCcYy. For RWC,
                    // RNC and REI that year was already advanced, so the lookup lands two years
                    // after the original expiry.
                    SupplementDto supplement_def = _iSupplementQueryService.getNextYearRenewalSupplement(webContext.AccountNumber,
                        webContext.FleetNumber,
                                           (short)(webContext.FleetExpCcYy + 1), webContext.FleetExpMm);
                    if (supplement_def != null)
                    {
                        // When such a supplement exists, internal users get per-function handling,
                        // and external users always get IRPSUPP67.
                        if (isInternal)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "AXV",
        "DEV"}))
                            {
                                if (!webContext.IsInternal && supplement_def.getSuppStateInd() == "O")
                                    errors.addAppError(new AppError(string.Format(
                                                Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1390)
                                                , AppResources.lblDelinquentTaxHold)));
                            }
                            // RST on a trailer fleet is blocked with IRPSUPP67 when a next-year
                            // supplement exists.
                            if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "RST" }) && webContext.IsTrailerFleet)
                            {
                                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP67)));
                            }
                            // For these functions, the supplement state only produces a
                            // non-blocking note: IRPSUPP37 for state O and IRPSUPP38 for state I.
                            // It is stored on webContext.AppErrors, not in the shared collection.
                            if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "AVE"
                                                                                        , "CVF"
                                                                                        , "CVN"
                                                                                        , "DEV"
                                                                                        , "RTG"
                                                                                        , "RCC" }))
                            {
                                if (StringUtil.equalsIgnoreCase(supplement_def.SuppStateInd, "O"))
                                {
                                    webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP37), false));
                                }
                                else if (StringUtil.equalsIgnoreCase(supplement_def.SuppStateInd, "I"))
                                {
                                    webContext.AppErrors.AddAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP38), false));
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "CWT" }))
                            {
                                // CWT needs the next-year supplement in state O. Any other state
                                // adds GEN1117, which shows the state's SuppStatus description and
                                // the function.
                                if (!StringUtil.equalsIgnoreCaseOr(supplement_def.getSuppStateInd(), new string[] { "O" }))
                                {
                                    errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1117)
                                                                                    , Constants.SuppStatus[supplement_def.getSuppStateInd()]
                                                                                    , func)));
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "AJU" }))
                            {
                                // AJU sets the GEN1118 message; every remaining function sets
                                // IRPGEN331. Neither one blocks.
                                webContext.IrpMessage = Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1118);
                            }
                            else
                            {
                                webContext.IrpMessage = Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPGEN331);
                            }
                        }
                        else
                        {
                            errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP67)));
                        }
                    }

                    // With a service provider and a base jurisdiction other than IXTAVAN, a POA
                    // expiry date that is set (not MinValue) and earlier than today adds GEN1388.
                    if (webContext.SrvcProviderCan != 0)
                    {
                        EntClientDto srvcProviderDto = _iCustomerQueryService.getEntClientDtoByCan(webContext.SrvcProviderCan);
                        // The POA expiry check is skipped for Ixtavan.
                        if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, JURISDICTIONS.IXTAVAN))
                        {
                            // POA Expiration Date is not VOID
                            if (fleetDtos[0].PoaExpDt != DateTime.MinValue && fleetDtos[0].PoaExpDt < DateTime.Today)
                            {

                                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1388), true));
                            }

                        }

                    }

                    // When any overridable errors exist, the override authenticator is shown. The
                    // route-data value "overrideAuthenticatorVM" tells whether the user has
                    // already authenticated.
                    bool pass = true;
                    if (Constants.AppUtil.extractOverridableErrors(errors) != null)
                    {

                        model.overrideAuthenticatorVM = new OverrideAuthenticatorVM();
                        model.ShowOverrideAuthenticator = true;

                        OverrideAuthenticatorVM overrideAuthenticatorVM = (OverrideAuthenticatorVM)this.RouteData.Values["overrideAuthenticatorVM"];

                        // An authenticated override keeps pass true, hides the prompt and attaches
                        // the overridable errors. Otherwise pass becomes false and the page is
                        // shown again with the prompt.
                        if (overrideAuthenticatorVM.IsAuthenticated)
                        {
                            overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                            model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                            pass = true;
                            model.ShowOverrideAuthenticator = false;
                        }
                        else
                        {
                            overrideAuthenticatorVM.Errors = Constants.AppUtil.extractOverridableErrors(errors);
                            model.overrideAuthenticatorVM = overrideAuthenticatorVM;
                            pass = false;
                        }
                    }

                    if (pass)
                    {
                        // The flow goes on only when no blocking error remains. Otherwise the
                        // branch at the end drops the overridable entries and shows the rest.
                        if (Constants.AppUtil.extractErrors(errors) == null)
                        {
                            // Non-overridable messages are copied to webContext so that the next
                            // page can show them. Otherwise, a single string message is rebuilt as
                            // a non-blocking entry and also set as IrpMessage.
                            if (Constants.AppUtil.extractMessagesNonOverridable(errors) != null)
                                webContext.AppErrors.AddAppErrors(errors);
                            else if (Constants.AppUtil.extractString(errors) != null)
                            {
                                AppErrors error = new AppErrors();
                                error.addAppError(new AppError(String.Format(Constants.AppUtil.extractString(errors)), false));
                                webContext.AppErrors.AddAppErrors(error);
                                webContext.IrpMessage = Constants.AppUtil.extractString(error);
                            }
                            // These two session keys are set for every function. RWC may overwrite
                            // FedVeh below, storing an empty string where HVUT is null.
                            session.Set<string>("FedVeh", model.HVUT);
                            session.Set<string>("OverWeighPermit", "N");
                            if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "RWC" }))
                            {
                                // Unless IsSkipDocumentFromRenewalSearch is set, each document
                                // answer is stored under its own session key. Nulls become empty
                                // strings, and the overlength permit becomes Y or N.
                                if (!Constants.IsSkipDocumentFromRenewalSearch)
                                {
                                    session.Set<string>("FedVeh", model.HVUT == null ? string.Empty : model.HVUT);
                                    session.Set<string>("SignPageF", model.SignaturePage == null ? string.Empty : model.SignaturePage);
                                    session.Set<string>("LeaseContractF", model.LeaseContract == null ? string.Empty : model.LeaseContract);
                                    session.Set<string>("PwrAttorneyF", model.PowerOfAttorney == null ? string.Empty : model.PowerOfAttorney);
                                    session.Set<string>("InsuranceDocumentF", model.InsuranceDocument == null ? string.Empty : model.InsuranceDocument);
                                    session.Set<string>("DesignatedAuthorityF", model.DesignatedAuthority == null ? string.Empty : model.DesignatedAuthority);
                                    session.Set<string>("PSCForm4", model.PSCForm4 == null ? string.Empty : model.PSCForm4);
                                    session.Set<string>("IRPRequirementsF", model.IRPRequirementsForm == null ? string.Empty : model.IRPRequirementsForm);
                                    session.Set<string>("StatementOfUnderF", model.StatementOfUnderstanding == null ? string.Empty : model.StatementOfUnderstanding);
                                    session.Set<string>("InstallmentAgreementF", model.InstallmentAgreement == null ? string.Empty : model.InstallmentAgreement);
                                    session.Set<string>("SafetyResponsibilityF", model.SafetyResponsibilityForm == null ? string.Empty : model.SafetyResponsibilityForm);
                                    session.Set<string>("OwnerPermissionF", model.OwnerPermissionToRegister == null ? string.Empty : model.OwnerPermissionToRegister);
                                    session.Set<string>("DistanceCertification", model.DistanceCertification == null ? string.Empty : model.DistanceCertification);
                                    session.Set<string>("InsauranceDocumentForFlt", model.InsuranceDocumentForFlt == null ? string.Empty : model.InsuranceDocumentForFlt);
                                    session.Set<string>("InspectionReportF", model.InspectionReport == null ? string.Empty : model.InspectionReport);
                                    session.Set<string>("InspectionFeeComplianceF", model.InspectionFeeCompliance == null ? string.Empty : model.InspectionFeeCompliance);
                                    session.Set<string>("TitleDocumentF", model.TitleDocument == null ? string.Empty : model.TitleDocument);
                                    session.Set<string>("OverLengthPermit", model.CarryForwardOverlenPermit ? "Y" : "N");
                                }

                                if (Constants.AppUtil.extractMessagesNonOverridable(errors) != null)
                                {
                                    webContext.AppErrors.AddAppErrors(errors);
                                }
                                // RWC creates no transaction here; it redirects to the IRPAccount
                                // ProcessRequest action showing the AccountDetail page.
                                return RedirectToAction("ProcessRequest"
                                                        , "IRPAccount"
                                                        , new { displayPage = ControllerConstants.DisplayPage.AccountDetail });
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "RNC" }))
                            {
                                SessionDocumentVo sessionDocumentVo = new SessionDocumentVo();
                                // RNC runs straightRenewal with an empty document object and the
                                // shared errors. The session and transaction numbers it sets on
                                // SessionContext are then copied back to webContext.
                                _iFleetSupplementCommandService.straightRenewal(SessionContext, webContext.IPAddress, errors, sessionDocumentVo);
                                webContext.SessionNbr = SessionContext.SessionNbr;
                                webContext.TransectionId = SessionContext.TransectionId;
                                webContext.FromSessionContextVO(SessionContext);
                                // Renewal errors clear IrpMessage and show the Supplement page
                                // again with those errors.
                                if (Constants.AppUtil.extractErrors(errors) != null)
                                {
                                    webContext.IrpMessage = string.Empty;
                                    _CoreUtil.setModelErrors(errors, this.ModelState);
                                    return View(ControllerConstants.DisplayPage.Supplement.ToString(), model);
                                }
                                else
                                {
                                    throw new NotImplementedException("Need url for MileageForm");
                                }

                            }
                            else if (StringUtil.equalsIgnoreCaseOr(func, new string[] { "REI" }))
                            {
                                // REI passes HVUT and "N" through the document object rather than
                                // relying only on the session keys set above.
                                SessionDocumentVo sessionDocumentVo = new SessionDocumentVo();
                                sessionDocumentVo.FedVeh = model.HVUT;
                                sessionDocumentVo.OverWeighPermit = "N";
                                _iFleetSupplementCommandService.straightRenewal(SessionContext, webContext.IPAddress, errors, sessionDocumentVo);
                                webContext.SessionNbr = SessionContext.SessionNbr;
                                webContext.TransectionId = SessionContext.TransectionId;
                                webContext.FromSessionContextVO(SessionContext);

                                // REI behaves like RNC on errors; on success it moves on to the
                                // next page.
                                if (Constants.AppUtil.extractErrors(errors) != null)
                                {
                                    webContext.IrpMessage = string.Empty;
                                    _CoreUtil.setModelErrors(errors, this.ModelState);
                                    return View(ControllerConstants.DisplayPage.Supplement.ToString(), model);
                                }
                                else
                                {

                                        return RedirectToNewPage();

                                }

                            }
                            else
                            {
                                // All other functions create a new supplement using the effective
                                // date computed earlier, then mark the supplement status O on
                                // webContext.
                                _iVehicleSupplementCommandSevice.newSupplement(SessionContext, supplementEffDate, webContext.IPAddress);
                                webContext.FromSessionContextVO(SessionContext);
                                webContext.SupplementStatus = "O";
                                // The MCE response is checked against the client's can and owner
                                // RIN and the fleet's registrant and DBA names, and its errors
                                // join the shared collection.
                                errors.addAppErrors(_iAccountQueryService.validateMceResponseDetails(ClientDto.can, ClientDto.OwnerRin, fleetDtos[0].RegistrantName, fleetDtos[0].DBA, errors, webContext.ToSessionContext(), ApplicationContext.Supplement));
                                if (Constants.AppUtil.extractErrors(errors) != null)
                                {
                                    // ModelState, IrpMessage and the pending webContext messages
                                    // are cleared first, so only the current errors appear on the
                                    // page.
                                    ModelState.Clear();
                                    webContext.IrpMessage = string.Empty;
                                    webContext.AppErrors.Clear();
                                    _CoreUtil.setModelErrors(errors, this.ModelState);
                                    return View(ControllerConstants.DisplayPage.Supplement.ToString(), model);
                                }
                                else
                                {
                                    return RedirectToNewPage();
                                }
                            }
                        }
                        else
                        {
                            // Blocking errors exist. Overridable entries are dropped and the rest
                            // go to ModelState, then control falls through to the final Supplement
                            // view.
                            errors.IrpError = errors.IrpError.Where(a => !a.IsOverridable).ToArray();
                            webContext.IrpMessage = string.Empty;
                            _CoreUtil.setModelErrors(errors, this.ModelState);
                            webContext.AppErrors.Clear();
                        }
                    }
                    else
                    {
                        // The override was not authenticated. The search keys are put back on the
                        // model, with zero fleet number or expiry year shown as blank.
                        _CoreUtil.setModelErrors(errors, this.ModelState);
                        model.AccountNo = accountNo;
                        model.FleetNbr = fleetNo != 0 ? fleetNo : (short?)null;
                        model.FltExpYear = fltExpYear != 0 ? fltExpYear : (short?)null;
                        model.isDisplayCustGrid = true;
                        return View(ControllerConstants.DisplayPage.Supplement.ToString(), model);
                    }
                }
                else if (fleetDtos.Count() >= 1)
                {
                    // The search matched more than one fleet. Pending webContext messages move
                    // into ModelState and are cleared so that they are not shown again.
                    model.isDisplayCustGrid = true;
                    _CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                    // Clearing previous recorded error message
                    webContext.AppErrors.Clear();
                }
                else if (fleetDtos.Count() == (int)ResultCount.None)
                {
                    // No fleet matched, so the grid is shown empty.
                    model.isDisplayCustGrid = true;
                }
                else
                {
                    AppErrors appErrors = new AppErrors();

                    model.isDisplayCustGrid = false;
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }

                // Common exit for the multiple-match and no-match results, and for the
                // blocking-error path above.
                return View(ControllerConstants.DisplayPage.Supplement.ToString(), model);
            }
        }
    }
}
