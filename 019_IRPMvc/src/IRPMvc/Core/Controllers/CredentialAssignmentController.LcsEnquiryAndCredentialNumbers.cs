/*
 * Closes out credential assignment for a supplement and prepares the next step. It fills the LCS
 * enquiry panels from vehicle registration data and proposes the next credential numbers.
 * updateSupplementStatus generates credentials or sends mail, may ship and update the supplement,
 * then either loads the next pending invoice's supplement into the main panel or sets a summary
 * message and flags a redirect to the main menu. The fill methods copy an LcsVehicleDto into the
 * E10 or E12/E13 fields of the view model, turning yyyyMMdd strings into dd/MM/yyyy.
 * checkValTagFromLcs looks up a plate through the GetVehicleRegInfo operation and keeps its ValTag
 * only when the end date qualifies; the hfValTagEndDate it sets decides whether
 * findNextCredentialNbrs advances the sticker number. State moves between methods through
 * webContext and the ref model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Interface;
using Utility.Core.Models.CredentialAssignment;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.UIC;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.UIC.LCS;
using GenOutbound.Standard.UICService.Service.IQuery;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Primitives;
using GenOutbound.Standard;
using GenDataLayer.Standard.Dao;
using IRPUICOutbound.Standard;

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
        /// <summary>
        /// This method update the supplement status.
        /// </summary>
        /// <param name="suppClose">suppClose determines whether supp is closed or not.</param>
        /// <param name="suppDto">suppDto contains the supplement details.</param>
        /// <param name="model">model contains CredentialAssignmentVM view model.</param>
        /// <param name="fill">fill determines whether filling main panel is required or not.</param>
        /// <returns> Returns true if session is not closed else false. </returns>
        /// 
        private bool updateSupplementStatus(bool suppClose, SupplementDto suppDto, ref CredentialAssignmentVM model, ref bool fill)
        {
            logger.info("Entering CredentialAssignment.updateSupplementStatus");
            AppErrors errors = new AppErrors();
            // Credential generation or the info mail runs first and does so whether or not
            // suppClose is set, so it also happens when the method goes on to load a following
            // supplement.
            generateCredentialsORSendInfoMail(ref model, suppDto);
            if (suppClose)
            {
                // isShippingExecuted is only changed through the ref argument of
                // generateShippingfortheSupplement; when the document check fails it stays false,
                // which later rules out the zero-vehicle message branch.
                bool isShippingExecuted = false;
                if (_iDocumentQueryService.CheckDocumentForCredential(suppDto.AccountNbr, suppDto.FltNbr, suppDto.SuppNbr, suppDto.FltExpCcYy, suppDto.FltExpMm))
                {
                    generateShippingfortheSupplement(suppDto, model, ref isShippingExecuted);
                    List<PhxRegFailDto> phxRegFailDtoList = _phxRegFailDao.getPhxRegFailDtoListForShipping(suppDto.AccountNbr,
                        suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, (int)suppDto.SuppNbr);
                    // The supplement is marked as credentialed only when no PhxRegFail rows for
                    // shipping exist for it, or when the SkipLCSForCredentials setting is "Y";
                    // otherwise its state is left for the failed-registration path.
                    if (phxRegFailDtoList.Count == 0 || Constants.UtilSettings.SkipLCSForCredentials == "Y")
                    {
                        _iSupplementCommandService.updateSupplementForCredential(suppDto, webContext.ToSessionContext(), false);
                    }
                }
                // The outer test passes either when every requested vehicle succeeded (a positive
                // success count equal to the requested count) or when nothing was requested and
                // shipping ran.
                if ((webContext.VehWithCredAssignSuccessfull > 0 && webContext.VehRequestedForCredAssign.Equals(webContext.VehWithCredAssignSuccessfull)) || ((webContext.VehWithCredAssignSuccessfull == 0) && (webContext.VehRequestedForCredAssign == 0) && isShippingExecuted))
                {
                    // Only the second case can set a message here, and only when the vehicle count
                    // is under the batch-credential limit; for example, 0 requested, 0 successful,
                    // shipping run, count 3 and limit 10 gives GEN1306 with "0", "0", "0".
                    if ((webContext.VehWithCredAssignSuccessfull == 0) && (webContext.VehRequestedForCredAssign == 0) && isShippingExecuted && StringUtil.ConvertToInt(model.hfvehCountForprintingPopUp) < StringUtil.ConvertToInt(Constants.UtilSettings.NoOfVehicleLimitForBatchCredential))
                    {
                        webContext.IrpMessage = Constants.UtilSettings
                            .ApplicationMessages(ErrorMessages.GEN1306, new string[] { webContext.VehRequestedForCredAssign.ToString(), webContext.VehWithCredAssignSuccessfull.ToString(), (webContext.VehRequestedForCredAssign - webContext.VehWithCredAssignSuccessfull).ToString() })
                                .getMessage();
                    }
                }
            }
            // The current supplement's invoice number is removed (first occurrence only, no effect
            // if absent) and the first remaining invoice, if any, is handled next.
            List<int> invoiceNbrs = webContext.InvoiceNbrs;
            invoiceNbrs.Remove(suppDto.InvoiceNbrInd);
            if (invoiceNbrs.Count > 0)
            {
                SupplementDto supplementDtonext = _iSupplementQueryService.getSupplement(invoiceNbrs[0]);
                // A next supplement whose SuppStateInd is "C" gets no panel fill and no message;
                // control falls through to the redirect at the end.
                if (supplementDtonext.SuppStateInd != "C")
                {
                    int vehId = 0;
                    McsIrCredAssignDto mcsIrCredAssignDtoN = _mcsIrCredAssignDao
                        .getFirstRecordForCredentialAssignment(supplementDtonext.AccountNbr, supplementDtonext.FltNbr, supplementDtonext.FltExpCcYy,
                        supplementDtonext.FltExpMm, supplementDtonext.SuppNbr);
                    VehicleSupplementDto[] vehSuppDtos = _vehicleSupplementDao.fetchVehicleSuppDetailsForCredentials
                        (supplementDtonext.AccountNbr, supplementDtonext.FltNbr, supplementDtonext.FltExpCcYy, supplementDtonext.FltExpMm, supplementDtonext.SuppNbr);
                    // Vehicles with service type AXF, VCF, AFF or DEV are excluded from this
                    // count, which later decides whether the GEN1306 summary is shown against the
                    // batch-credential limit.
                    int noOfVehForNextSuppForBtnText = vehSuppDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcTypeInd, "AXF", "VCF", "AFF", "DEV")).ToList().Count();
                    model.hfvehCountForprintingPopUp = noOfVehForNextSuppForBtnText;
                    // Picks the first session vehicle entry whose value is neither C nor P and
                    // whose key matches "VehID#FltExpYr" of a vehicle in the next supplement, for
                    // example "1234#2024"; when nothing matches the key is blank and vehId stays
                    // 0.
                    string nextVehDtoKey = webContext.ToSessionContext().getVehIDList().Where(a => !StringUtil.equalsIgnoreCaseOr(a.Value, "C", "P")).Where(a => vehSuppDtos.Any(b => b.VehID.ToString() + "#" + b.FltExpYr.ToString() == a.Key)).FirstOrDefault().Key;
                    if (StringUtil.isNotBlank(nextVehDtoKey))
                    {
                        string[] sArrNextVehDetails = nextVehDtoKey.Split('#');
                        vehId = Convert.ToInt32(sArrNextVehDetails[0]);
                    }
                    // The failed-registration lookup for the next supplement uses that vehId, so
                    // with no matching vehicle it searches with vehicle id 0.
                    PhxRegFailDto phxRegFailDtoN = _phxRegFailDao.getPhxRegFailDto(supplementDtonext.AccountNbr, supplementDtonext.FltNbr, supplementDtonext.FltExpCcYy, supplementDtonext.FltExpMm, supplementDtonext.SuppNbr, vehId);

                    // A pending credential-assignment record for the next supplement takes
                    // priority over a failed registration: the main panel is filled from it, fill
                    // is set and true is returned.
                    if (mcsIrCredAssignDtoN != null)
                    {
                        webContext.SessionNbr = supplementDtonext.SessionNbr;
                        model.NoOfVehicle = "1";
                        model.totalNoOfVehicle = null;
                        model.NoOfVehicle = null;
                        fillMainPanel(mcsIrCredAssignDtoN, errors, false, ref model);
                        // Errors raised during the fill are moved out of webContext.AppErrors into
                        // the local collection and cleared from the context, then copied to
                        // ModelState when any messages exist.
                        errors.addAppErrors(webContext.AppErrors.Get());
                        webContext.AppErrors.Clear();
                        if (Constants.AppUtil.extractMessages(errors) != null)
                        {
                            _CoreUtil.setModelErrors(errors, this.ModelState);
                        }
                        fill = true;
                        logger.info("Exiting CredentialAssignment.updateSupplementStatus - mcsIrCredAssignDtoN not null");
                        return true;
                    }
                    // Only a failed registration (RegStatus "F") loads the LCS panel; a row with
                    // any other status sets no message and ends in the main-menu redirect.
                    if (phxRegFailDtoN != null)
                    {
                        if (phxRegFailDtoN.RegStatus.Equals("F"))
                        {
                            webContext.SupplementNbr = supplementDtonext.SuppNbr;
                            webContext.SessionNbr = supplementDtonext.SessionNbr;
                            // The FRP flag is stored on the session context before the LCS panel
                            // is filled, with the fleet taken from suppDto.
                            bool isfrp = _iFleetSupplementQueryService.isFRPFleet(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm);
                            webContext.ToSessionContext().IsFRPFleet = isfrp;
                            model.NoOfVehicle = "1";
                            model.totalNoOfVehicle = null;
                            model.NoOfVehicle = null;
                            fillMainPanelForLcs(phxRegFailDtoN, errors, ref model);
                            errors.addAppErrors(webContext.AppErrors.Get());
                            webContext.AppErrors.Clear();
                            if (Constants.AppUtil.extractMessages(errors) != null)
                            {
                                _CoreUtil.setModelErrors(errors, this.ModelState);
                            }
                            fill = true;
                            logger.info("Exiting CredentialAssignment.updateSupplementStatus - phxRegFailDto.RegStatus = F");
                            return true;
                        }
                    }
                    else
                    {
                        // With no failed-registration row, GEN1306 is shown when vehicles were
                        // requested and the next supplement's count is under the batch limit,
                        // otherwise IRPPAY57 for direct payment; for example, 5 requested and 4
                        // successful gives arguments "5", "4", "1".
                        if (StringUtil.ConvertToInt(webContext.VehRequestedForCredAssign.ToString()) > 0 &&
                            StringUtil.ConvertToInt(model.hfvehCountForprintingPopUp) < StringUtil.ConvertToInt(Constants.UtilSettings.NoOfVehicleLimitForBatchCredential))
                        {
                            webContext.IrpMessage = Constants.UtilSettings
                                .ApplicationMessages(ErrorMessages.GEN1306, new string[] { webContext.VehRequestedForCredAssign.ToString(), webContext.VehWithCredAssignSuccessfull.ToString(), (webContext.VehRequestedForCredAssign - webContext.VehWithCredAssignSuccessfull).ToString() })
                                    .getMessage();
                        }
                        else if (webContext.IsDirectPayment == "Y")
                        {
                            webContext.IrpMessage = Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY57).getMessage();
                        }
                    }                   
                }
            }
            else
            {
                // The same message choice applies when no invoices remain, but here the count
                // compared is the one already on the model from the current supplement.
                if (StringUtil.ConvertToInt(webContext.VehRequestedForCredAssign.ToString()) > 0 && StringUtil.ConvertToInt(model.hfvehCountForprintingPopUp) < StringUtil.ConvertToInt(Constants.UtilSettings.NoOfVehicleLimitForBatchCredential))
                {
                    webContext.IrpMessage = Constants.UtilSettings
                        .ApplicationMessages(ErrorMessages.GEN1306, new string[] { webContext.VehRequestedForCredAssign.ToString(), webContext.VehWithCredAssignSuccessfull.ToString(), (webContext.VehRequestedForCredAssign - webContext.VehWithCredAssignSuccessfull).ToString() })
                                    .getMessage();
                }
                else if (webContext.IsDirectPayment == "Y")
                {
                    webContext.IrpMessage = Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY57).getMessage();
                }
            }
            logger.info("Exiting CredentialAssignment.updateSupplementStatus");
            // Reaching here means no further supplement was loaded into the panel, so the caller
            // is told to redirect and gets false.
            model.redirectionToMainMenu = true;
            logger.info("CredentialAssignment.updateSupplementStatus - redirectionToMainMenu = true");
            return false;
        }


        /// <summary>
        /// This method fills the E10 VehicleEnquiry Panel on MainPage.
        /// </summary>
        /// <param name="lcsVehDto">lcsVehDto contains the details of LcsVehicle from Generic.</param>
        /// <param name="suppDto">suppDto contains the supplement details.</param>
        /// <param name="model">model contains the CredentialAssignmentVM view model.</param>
        /// 
        private void fillE10VehicleEnquiry(LcsVehicleDto lcsVehDto, SupplementDto suppDto, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.fillE10VehicleEnquiry");
            // A null lcsVehDto leaves every E10 field untouched; only the log lines run.
            if (lcsVehDto != null)
            {
                model.VinE10 = lcsVehDto.Vin;
                // The vehicle plate falls back to an empty string when there is no plate info; the
                // plate panel below is then skipped.
                model.VehPlateE10 = lcsVehDto.LcsPlateInfo != null ? lcsVehDto.LcsPlateInfo.Plate : "";
                model.VehRINE10 = lcsVehDto.Rin;
                model.VehSystemVinE10 = lcsVehDto.SystemVin.ToString();
                model.EmissionNoE10 = lcsVehDto.Vicn;
                // ServiceTimeStamp must be exactly yyyyMMdd, such as "20240315", or ParseExact
                // throws FormatException; a null value gives an empty date.
                model.EmissionDateE10 = lcsVehDto.ServiceTimeStamp != null ? StringUtil.DateToString(DateTime.ParseExact(lcsVehDto.ServiceTimeStamp, "yyyyMMdd", null)) : "";
                model.AxlesE10 = lcsVehDto.Axles;
                model.UnladenWgtE10 = lcsVehDto.EmptyWeight;
                model.StatusE10 = lcsVehDto.Status;
                model.PnlLCSEnqVehDetailsE10 = true;
                // The fleet is read here for use as the sticker issue date fallback.
                FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm);
                if (lcsVehDto.LcsPlateInfo != null)
                {
                    model.PlateE10 = lcsVehDto.LcsPlateInfo.Plate;
                    model.PlateStatusE10 = lcsVehDto.LcsPlateInfo.Status;
                    model.RINE10 = lcsVehDto.LcsPlateInfo.Rin.ToString();
                    model.SystemVinE10 = lcsVehDto.SystemVin.ToString();
                    model.PermitNoE10 = lcsVehDto.LcsPlateInfo.Permit;
                    model.VersionNoE10 = lcsVehDto.LcsPlateInfo.VersionNum;
                    model.StickerNoE10 = lcsVehDto.LcsPlateInfo.ValTag;
                    //null, startDate, fleet effdate
                    if (lcsVehDto.LcsPlateInfo.ValStartDate == "10101")
                    {                        
                        model.StickerIssueDateE10 = fleetDto.getFltEffDate().ToString("dd/MM/yyyy");
                    }
                    else
                    {
                        model.StickerIssueDateE10 = lcsVehDto.LcsPlateInfo.ValStartDate != null ? DateTime.ParseExact(lcsVehDto.LcsPlateInfo.ValStartDate, "yyyyMMdd", null).ToString("dd/MM/yyyy") : "";
                    }
                    // A null ValEndDate gives an empty expiry; otherwise it is parsed as yyyyMMdd
                    // and shown as dd/MM/yyyy.
                    model.StickerExpDateE10 = lcsVehDto.LcsPlateInfo.ValEndDate != null ? DateTime.ParseExact(lcsVehDto.LcsPlateInfo.ValEndDate, "yyyyMMdd", null).ToString("dd/MM/yyyy") : "";
                    model.RGWE10 = lcsVehDto.LcsPlateInfo.RgwNum;
                    model.pnlLCSEnqPlateDetailsE10 = true;
                    // For supplement types CFN, CWT and RST, a ViewData entry keyed by the
                    // ChkOverrideFromLcs control id is set to true; the checkbox value itself is
                    // false in both branches.
                    if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppTypeInd, "CFN", "CWT", "RST"))
                    {
                        ViewData[WelvidexGenericHtmlHelper.cIdForController(_CredentialAssignmentVMHelper, m => m.ChkOverrideFromLcs).ToString()] = true;
                        model.ChkOverrideFromLcs = false;
                    }
                    else
                    {
                        model.ChkOverrideFromLcs = false;
                    }
                        
                }
            }
            logger.info("Exiting CredentialAssignment.fillE10VehicleEnquiry");
        }

        /// <summary>
        /// IsCallE13ForRenewalYear determines whether to call E13 for renewal year or not
        /// </summary>
        /// <param name="vehSuppDto">vehSuppDto contains the details of vehicle supplement</param>
        /// <param name="vehResultDto">vehResultDto contains the details of vehicle</param>
        /// <param name="vehRegDto">vehRegDto contains the details of registrant</param>
        /// <param name="fleetDtoPrevYear">fleetDtoPrevYear contains the details of  fleet for previous year</param>
        /// <param name="model"> model contains CredentialAssignmentVM view modelt</param>
        /// <returns> Returns true if E13 should be called to fetch lcs data for renewal year else false. </returns>
        /// 
        private bool IsCallE13ForRenewalYear(VehicleSupplementDto vehSuppDto, VehicleDto vehResultDto, RegistrantDto vehRegDto, FleetDto fleetDtoPrevYear, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.IsCallE13ForRenewalYear");
            bool isCallE13 = false;
            // All four conditions must hold: a previous-year fleet exists, the service type is
            // AVE, the existing-plate flag is "Y", and the model's hidden plate number equals the
            // registrant's plate.
            if (fleetDtoPrevYear != null && StringUtil.equalsIgnoreCase(vehSuppDto.SrvcTypeInd, "AVE") &&
                StringUtil.equalsIgnoreCase(vehSuppDto.ExistingPlateF, "Y") && StringUtil.equalsIgnoreCase(model.hfplateNo, vehRegDto.PlateNbr))
            {
                // Finds the vehicle supplement in which this vehicle was added to the account and
                // fleet, then checks that its registrant still carries the same plate.
                VehicleSupplementDto vehSupRenew = _vehicleSupplementDao.fetchVehicleSuppDtoInWhichVehIsAdded(vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.VehID);
                if (vehSupRenew != null)
                {
                    RegistrantDto vehRegDtoRenew = _registrantDao.fetchRegistrantDetails(vehSupRenew.RegId);
                    if (vehRegDtoRenew != null && StringUtil.equalsIgnoreCase(vehRegDtoRenew.PlateNbr, vehRegDto.PlateNbr))
                    {
                        PhxRegFailDto phxRegFailDto = _phxRegFailDao.getPhxRegFailDto(vehSupRenew.AccountNo, vehSupRenew.FleetNo, vehSupRenew.FltExpYr, vehSupRenew.FltExpM, vehSupRenew.SuppNo, vehSupRenew.VehID);
                        // E13 is called when that supplement has no failed-registration row or its
                        // status is neither blank nor "F"; a blank or "F" status leaves the result
                        // false.
                        if (phxRegFailDto == null || (!StringUtil.equalsIgnoreCaseOr(phxRegFailDto.RegStatus, "", "F")))
                        {
                            isCallE13 = true;
                        }

                    }
                }
            }
            logger.info("Exiting CredentialAssignment.IsCallE13ForRenewalYear");
            return isCallE13;
        }

        /// <summary>
        /// This method fills the E12 E13 PlateVehicleEnquiry Panel on MainPage.
        /// </summary>
        /// <param name="lcsVehDto">lcsVehDto contains the details of LcsVehicle from Generic</param>
        /// <param name="model">model contains the CredentialAssignmentVM view model.</param>
        /// 
        private void fillE12E13PlateVehicleEnquiry(LcsVehicleDto lcsVehDto, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.fillE12E13PlateVehicleEnquiry");
            // The fleet is fetched on every call from the model's account, fleet and expiry
            // strings; a non-numeric AccountNo makes Convert.ToInt32 throw FormatException.
            FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(model.AccountNo)
                    , StringUtil.ConvertToShort(model.FleetNo), StringUtil.ConvertToShort(model.FlExpYr), StringUtil.ConvertToShort(model.FlExpMn));
            // The vehicle section needs a non-null Vin and the plate section separately needs a
            // non-null plate, so either panel can be shown without the other.
            if (lcsVehDto != null && lcsVehDto.Vin != null)
            {
                model.VinE13 = lcsVehDto.Vin;
                model.VehPlateE13 = lcsVehDto.LcsPlateInfo != null ? lcsVehDto.LcsPlateInfo.Plate : "";
                model.VehRINE13 = lcsVehDto.Rin;
                model.VehSystemVinE13 = lcsVehDto.SystemVin.ToString();
                model.EmissionNoE13 = lcsVehDto.Vicn;
                // Unlike the E10 panel, this date is formatted directly as dd/MM/yyyy instead of
                // through StringUtil.DateToString.
                model.EmissionDateE13 = lcsVehDto.ServiceTimeStamp != null ? DateTime.ParseExact(lcsVehDto.ServiceTimeStamp, "yyyyMMdd", null).ToString("dd/MM/yyyy") : "";
                model.AxlesE13 = lcsVehDto.Axles;
                model.UnladenWgtE13 = lcsVehDto.EmptyWeight;
                model.StatusE13 = lcsVehDto.Status;
                model.pnlLCSEnqVehDetailsE13 = true;
            }

            if (lcsVehDto != null && lcsVehDto.LcsPlateInfo != null && lcsVehDto.LcsPlateInfo.Plate != null)
            {

                model.PlateE12 = lcsVehDto.LcsPlateInfo.Plate;
                model.PlateStatusE12 = lcsVehDto.LcsPlateInfo.Status;
                model.RINE12 = lcsVehDto.LcsPlateInfo.Rin.ToString();
                model.SystemVinE12 = lcsVehDto.SystemVin.ToString();
                model.PermitNoE12 = lcsVehDto.LcsPlateInfo.Permit;
                model.VersionNoE12 = lcsVehDto.LcsPlateInfo.VersionNum;
                model.StickerNoE12 = lcsVehDto.LcsPlateInfo.ValTag;
                //null, startDate, fleet effdate
                if (lcsVehDto.LcsPlateInfo.ValStartDate == "10101")
                {
                    model.StickerIssueDateE12 = fleetDto.getFltEffDate().ToString("dd/MM/yyyy");
                }
                else
                {
                    model.StickerIssueDateE12 = lcsVehDto.LcsPlateInfo.ValStartDate != null ? DateTime.ParseExact(lcsVehDto.LcsPlateInfo.ValStartDate, "yyyyMMdd", null).ToString("dd/MM/yyyy") : "";
                }
                model.StickerExpDateE12 = lcsVehDto.LcsPlateInfo.ValEndDate != null ? DateTime.ParseExact(lcsVehDto.LcsPlateInfo.ValEndDate, "yyyyMMdd", null).ToString("dd/MM/yyyy") : "";
                model.NewPlateRequiredE12 = lcsVehDto.LcsPlateInfo.NewPlateInd;
                // The old sticker expiry is converted the same way and is empty when LCS sends
                // none.
                model.OldStickerExpiryDate = lcsVehDto.LcsPlateInfo.OldValEndDate != null ? DateTime.ParseExact(lcsVehDto.LcsPlateInfo.OldValEndDate, "yyyyMMdd", null).ToString("dd/MM/yyyy") : "";
                model.pnlLCSEnqPlateDetailsE12 = true;
            }
            logger.info("Exiting CredentialAssignment.fillE12E13PlateVehicleEnquiry");
        }

        /// <summary>
        /// This method checks for ValTag in LCS.
        /// </summary>
        /// <param name="plateNo">plateNo contains the plate number to look up.</param>
        /// <param name="fleetDto">fleetDto contains the fleet details.</param>
        /// <param name="errors">errors contains the AppErrors type object</param>
        /// <param name="model">model contains the CredentialAssignmentVM view model.</param>
        /// <returns> Returns the ValTag from LCS if it is still valid, else an empty string. </returns>
        /// 
        private string checkValTagFromLcs(string plateNo, FleetDto fleetDto, AppErrors errors, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.checkValTagFromLcs");
            LcsVehicleDto lcsVehDto = null;
            UICInput uicInput = null;
            UICOutput uicOutput = null;
            // The lookup is by plate only: systemVin 0, an empty vin and the PlateNbr search
            // criteria, with the caller's errors object passed along.
            LcsGetVehicleRegInfoRequest lcsGetVehicleRegInforeqDto = new LcsGetVehicleRegInfoRequest
            {
                plate = plateNo,
                systemVin = 0,
                vin = "",
                searchCriteria = "PlateNbr",
                appErrors = errors
            };
            uicInput = new UICInput
                    {
                        ParameterDto = lcsGetVehicleRegInforeqDto,
                        InterfaceName = "VELLENOService",
                        UNAME = webContext.UserId,
                        OperationName = "GetVehicleRegInfo"
                    };

            // The request goes through the UIC connector with the session context; a null output
            // leaves lcsVehDto null and the method returns an empty string.
            uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
            if (uicOutput != null)
            {
                // Real errors are merged as errors; when there are only messages, each is
                // reclassified as information (IsError false, IsInfo true) before merging, so it
                // is shown without being treated as a failure.
                if (Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null)
                {
                    errors.addAppErrors(uicOutput.AppErrors);
                }
                else if (Constants.AppUtil.extractMessages(uicOutput.AppErrors) != null)
                {
                    foreach (AppError appError in uicOutput.AppErrors.AppError)
                    {
                        appError.IsError = false;
                        appError.IsInfo = true;
                    }
                    errors.addAppErrors(uicOutput.AppErrors);
                }
                if (uicOutput.ResponseDto != null)
                {
                    // ResponseDto is cast straight to LcsVehicleDto, so a response of another type
                    // throws InvalidCastException.
                    lcsVehDto = (LcsVehicleDto)uicOutput.ResponseDto;
                }
            }
            string sReturnValTag = string.Empty;
            // The hidden end date is reset on every call, so findNextCredentialNbrs sees a value
            // only when this lookup kept a ValTag.
            model.hfValTagEndDate = string.Empty;
            if (lcsVehDto != null)
            {
                string sLcsValTag = lcsVehDto.LcsPlateInfo.ValTag;
                // The fleet expiry is built from year, month and day padded to yyyyMMdd; for
                // example 2025, 3, 31 becomes "20250331".
                DateTime dtFleetExp = DateTime.ParseExact(fleetDto.FltExpYear.ToString("0000") + fleetDto.FltExpMonth.ToString("00") + fleetDto.FltExpDay.ToString("00"), "yyyyMMdd", null);
                if (StringUtil.isNotBlank(sLcsValTag) && StringUtil.isNotBlank(lcsVehDto.LcsPlateInfo.ValStartDate) && StringUtil.isNotBlank(lcsVehDto.LcsPlateInfo.ValEndDate))
                {
                    // The start date uses the fleet effective date for "10101"; it is computed but
                    // not used in the checks below.
                    DateTime dtValStartDt = lcsVehDto.LcsPlateInfo.ValStartDate == "10101" ? fleetDto.getFltEffDate() : DateTime.ParseExact(lcsVehDto.LcsPlateInfo.ValStartDate, "yyyyMMdd", null);
                    DateTime dtValEndDt = DateTime.ParseExact(lcsVehDto.LcsPlateInfo.ValEndDate, "yyyyMMdd", null);
                    // bLeapYear is true only when both the ValTag end year and the fleet expiry
                    // year are leap years and both months are February, and in that case the tag
                    // is rejected.
                    bool bLeapYear = DateTime.IsLeapYear(dtValEndDt.Year) && DateTime.IsLeapYear((int)fleetDto.FltExpYear) && dtValEndDt.Month == 2 && fleetDto.FltExpMonth == 2;
                    // The tag is kept only when its end date is in the future and not before fleet
                    // expiry; for example, an end of 20260131 with fleet expiry 20251231 returns
                    // the tag and stores the end date.
                    if (dtValEndDt != DateTime.MinValue && dtValEndDt > DateTime.Now && dtValEndDt >= dtFleetExp && !bLeapYear)
                    {
                        sReturnValTag = sLcsValTag;
                        model.hfValTagEndDate = StringUtil.DateToString(dtValEndDt);
                    }
                }
            }
            logger.info("Exiting CredentialAssignment.checkValTagFromLcs");
            return sReturnValTag;
        }

        /// <summary>
        /// This method finds the next credential numbers.
        /// </summary>
        /// <param name="NewPlateF">NewPlateF determines whether a new plate is required.</param>
        /// <param name="vehSuppDto">vehSuppDto contains the details of vehicle supplement.</param>
        /// <param name="model">model contains the CredentialAssignmentVM view model.</param>
        ///         
        private void findNextCredentialNbrs(string NewPlateF, VehicleSupplementDto vehSuppDto, ref CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.findNextCredentialNbrs");
            // The vehicle record is read only to compare its body style with the last assigned
            // one.
            VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(vehSuppDto.VehID);
            string bodyStyleType = model.LAST_VEH_TYPE != null ? model.LAST_VEH_TYPE.ToString() : "";

            string plateNo = model.LAST_PLATE_NBR != null ? model.LAST_PLATE_NBR.ToString() : "";
            // The == chain groups as (bodyStyleType == "BS") == (BodyStyleInd == "BS"), so it is
            // true when both are "BS" or neither is; on a match the last plate is advanced,
            // otherwise the plate is cleared, and both happen only when NewPlateF is "Y".
            if (StringUtil.isNotBlank(plateNo) && bodyStyleType == "BS" == (vehicleDto.BodyStyleInd == "BS"))
            {
                if (NewPlateF == "Y")
                {
                    model.PlateNo = getNextNbr(plateNo);
                }

            }
            else
            {
                if (NewPlateF == "Y")
                {
                    model.PlateNo = "";
                }
            }

            string permitNo = model.LAST_PERMIT_NBR != null ? model.LAST_PERMIT_NBR.ToString() : "";
            // A last permit of eight zeros clears the permit instead of advancing it; a blank last
            // permit matches neither branch and leaves the field unchanged, and read-only permits
            // are never touched.
            if (StringUtil.isNotBlank(permitNo) && !permitNo.Equals(StringUtil.repeat("0", 8)))
            {
                if (!isPermitNoReadOnly)
                {
                    model.PermitNo = getNextNbr(permitNo);
                }
            }
            else if (permitNo.Equals(StringUtil.repeat("0", 8)))
            {
                if (!isPermitNoReadOnly)
                {
                    model.PermitNo = "";
                }
            }

            string stickerNo = model.LAST_STICKER_NBR != null ? model.LAST_STICKER_NBR.ToString() : "";
            if (StringUtil.isNotBlank(stickerNo))
            {
                // The sticker number is advanced only when it is editable and checkValTagFromLcs
                // did not keep an LCS ValTag, which it signals by leaving hfValTagEndDate blank.
                if (!isStickerNoReadOnly && StringUtil.isBlank(model.hfValTagEndDate))
                {
                    model.StickerNo = getNextNbr(stickerNo);
                }
            }

            // MV1 and MV2 follow the same rule: advance the last number when one exists and the
            // field is not read-only.
            string MV1 = model.LAST_MV1_NBR != null ? model.LAST_MV1_NBR.ToString() : "";
            if (StringUtil.isNotBlank(MV1))
            {
                if (!isMV1ReadOnly)
                {
                    model.MV1 = getNextNbr(MV1);
                }
            }

            string MV2 = model.LAST_MV2_NBR != null ? model.LAST_MV2_NBR.ToString() : "";
            if (StringUtil.isNotBlank(MV2))
            {
                if (!isMV2ReadOnly)
                {
                    model.MV2 = getNextNbr(MV2);
                }
            }
            logger.info("Exiting CredentialAssignment.findNextCredentialNbrs");
            // The disable settings are applied after the numbers are set, based on the current
            // read-only flags.
            model.setDisableProp(DisableControles());
        }

        /// <summary>
        /// This method sets the common properties.
        /// </summary>
        /// <param name="vehSuppDto">vehSuppDto contains the details of vehicle supplement.</param>
        /// <param name="vehicleDto">vehicleDto contains the details of vehicle.</param>
        /// <returns> Returns McsIrCredAssignDto object containing the required details.</returns>
        /// 
        private McsIrCredAssignDto setCommonProperties(VehicleSupplementDto vehSuppDto, VehicleDto vehicleDto)
        {
            logger.info("Entering CredentialAssignment.setCommonProperties");
            // Builds a new assignment record from the vehicle supplement's keys, the vehicle's
            // identity and the registrant's credential numbers; Status and DocRefNbr start empty.
            McsIrCredAssignDto mcsIrCredAssignDto = new McsIrCredAssignDto();
            mcsIrCredAssignDto.AccountNbr = vehSuppDto.AccountNo;
            mcsIrCredAssignDto.FlNbr = vehSuppDto.FleetNo;
            mcsIrCredAssignDto.FlExpCcyy = vehSuppDto.FltExpYr;
            mcsIrCredAssignDto.FlExpMm = vehSuppDto.FltExpM;
            mcsIrCredAssignDto.SupNbr = vehSuppDto.SuppNo;
            mcsIrCredAssignDto.VehId = vehicleDto.VehicleID;
            mcsIrCredAssignDto.Vin = vehicleDto.VIN;
            mcsIrCredAssignDto.SysVin = vehicleDto.getPhoenixVehId();

            RegistrantDto vehRegDto = _registrantDao.fetchRegistrantDetails(vehSuppDto.getRegId());
            // The permit number comes from the registrant's TitleNo field.
            mcsIrCredAssignDto.PermitNbr = vehRegDto.TitleNo;
            mcsIrCredAssignDto.PlateNbr = vehRegDto.PlateNbr;
            mcsIrCredAssignDto.StkrNbr = vehRegDto.StkrNbr;
            mcsIrCredAssignDto.UnitNbr = vehRegDto.UnitNo;
            mcsIrCredAssignDto.Mv1 = vehRegDto.MV1;
            mcsIrCredAssignDto.Mv2 = vehRegDto.MV2;
            mcsIrCredAssignDto.Status = "";
            mcsIrCredAssignDto.DocRefNbr = "";
            mcsIrCredAssignDto.OfficeId = webContext.OfficeId;
            // Create and update timestamps come from two separate DateTime.Now calls, and the
            // office and user come from the web context.
            mcsIrCredAssignDto.CreateTs = DateTime.Now;
            mcsIrCredAssignDto.CreateUserid = webContext.UserId;
            mcsIrCredAssignDto.LastUpdTs = DateTime.Now;
            mcsIrCredAssignDto.LastUpdUserid = webContext.UserId;
            logger.info("Exiting CredentialAssignment.setCommonProperties");
            return mcsIrCredAssignDto;
        }

        /// <summary>
        /// CheckForMV1 
        /// </summary>
        /// <param name="vehSuppDto">vehSuppDto contains the data of vehSupplement</param>
        /// <returns>Returns boolean value to check if MV1 is required</returns>
        /// 
        private bool CheckForMV1(VehicleSupplementDto vehSuppDto)
        {
            logger.info("Entering CredentialAssignment.CheckForMV1");
            bool isMV1 = false;
            // MV1 is required only when there is no HST exemption code and an RST fee row exists
            // for this vehicle on the supplement.
            if (StringUtil.isBlank(vehSuppDto.HstExemptionCd))
            {
                VehicleSuppFeeDto RSTVehSuppFeeDtoFromDB = _vehSupFeeDao.getVehicleSupplementFee(
                        vehSuppDto.AccountNo, vehSuppDto.FleetNo, vehSuppDto.FltExpYr, vehSuppDto.FltExpM, vehSuppDto.SuppNo, vehSuppDto.VehID, "RST");
                if (RSTVehSuppFeeDtoFromDB != null)
                {
                    isMV1 = true;
                }
            }
            logger.info("Exiting CredentialAssignment.CheckForMV1");
            return isMV1;
        }

        /// <summary>
        /// CheckForMV2
        /// </summary>
        /// <param name="vehSuppDto">vehSuppDto contains the data of vehSupplement</param>
        /// <returns>Returns boolean value to check if MV2 is required</returns>
        /// 
        private bool CheckForMV2(VehicleSupplementDto vehSuppDto)
        {
            logger.info("Entering CredentialAssignment.CheckForMV2");
            bool isMV2 = false;
            // MV2 is required only when an HST exemption code is present, it is not "50", and the
            // HST sales type is "N"; this never holds together with the MV1 condition, which needs
            // a blank code.
            if (StringUtil.isNotBlank(vehSuppDto.HstExemptionCd) && StringUtil.equalsIgnoreCase(vehSuppDto.HstSalesTypeInd, "N")
                && !StringUtil.equalsIgnoreCase(vehSuppDto.HstExemptionCd, "50"))
            {
                isMV2 = true;
            }
            logger.info("Exiting CredentialAssignment.CheckForMV2");
            return isMV2;
        }
    }
}
