/*
 * Handles several vehicle-details page actions. It checks an LCS vehicle record against business
 * rules. It looks up a previous vehicle by unit number, VIN, plate, permit or system id and copies
 * its identifiers into the view model. It also returns to the vehicle list and reacts to
 * weight-group, existing-plate and body-style changes. Every handler reads the current account,
 * fleet, expiry and supplement keys from webContext and reports problems through the shared errors
 * collection. The copy-from lookup chooses between two service queries by the open supplement's
 * type, then checks the found record against the typed values before overwriting the model. The
 * change handlers mutate the view model in place and toggle clientSideValidations entries keyed by
 * a model property's control id.
 */
#region namespace directives

using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Serilog;

using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;

#endregion

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {

        /// <summary>
        /// This method performs the business action validations with LCS service call response.
        /// </summary>
        /// <param name="lcsVehicleDto"></param>
        /// <returns>AppErrors</returns>
        private AppErrors CheckingWithLcsSystem(LcsVehicleDto lcsVehicleDto)
        {
            // Findings collect in a local list first, so the caller receives only the LCS
            // messages, even though they are also merged into the shared errors further down.
            var lcsErrors = new AppErrors();
            // A null LCS record skips every check and returns an empty error list.
            if (lcsVehicleDto != null)
            {
                // The three checks are independent, so a single record can produce up to three
                // messages.
                if (StringUtil.equalsIgnoreCaseOr(lcsVehicleDto.VehicleType, "PAS"))//Check VehicleType is PAS
                {                    
                    lcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH000));// IRPVEH000, "cannot manually enter a system vehicle record"
                }

                if (StringUtil.equalsIgnoreCaseOr(lcsVehicleDto.Status, "WRK", "SUS"))//Check VehicleStatus is Wrk or Sus
                {                    
                    // The raw status code is turned into its VEHSTAT code-table description, in
                    // the user's preferred language, before it is placed in the message.
                    lcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH254, _iCodeTableQueryService.getCodeTableDesc("VEHSTAT", lcsVehicleDto.Status, webContext.UserLanguagePref)));//IRPVEH254 - The vehicle status does not permit use
                }               
                // A numeric value of zero and a blank field both count as no empty weight; for
                // example "0" fails here just as "" does.
                if (StringUtil.ConvertToInt(lcsVehicleDto.EmptyWeight) == 0 || StringUtil.isBlank(lcsVehicleDto.EmptyWeight))//Checking the EmptyWeight 
                {                    
                    lcsErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH287));//IRPVEH287.. "No empty weight on file, registrant must supply a valid plate scale." 
                }

            }
            // The findings reach the page only through the shared errors; the returned list lets
            // the caller also branch on the LCS result.
            if (Constants.AppUtil.extractErrors(lcsErrors) != null)//Copying error messages to errors object to send it back to UI
                errors.addAppErrors(lcsErrors);
            return lcsErrors;//returning lcs error messages
        }



        /// <summary>
        /// This method validates the vehicle details of previous vehicle which is to be copied to the Existing Vehicle.
        /// </summary>
        /// <param name="model"></param>
        /// <returns>ActionResult</returns>
        private ActionResult VehicleDetails_OldVehicleCopyFrom(VehicleDetailsVM model)
        {
            // Nothing in this method assigns result, so it always falls through to rendering the
            // VehicleDetails view with the model as updated below.
            ActionResult result = null;
            // When model binding failed, every lookup is skipped and the page is redisplayed with
            // the existing ModelState errors.
            if (ModelState.IsValid)
            {
                // ModelState is cleared so that the values written back into the model below
                // appear in the rendered view instead of the posted ones.
                ModelState.Clear();
                SessionContext cxt = webContext.ToSessionContext();
                // These account, fleet, expiry and supplement keys from webContext identify the
                // fleet in every service call below.
                int accountNbr = Convert.ToInt32(webContext.AccountNumber);
                Int16 fleetNbr = webContext.FleetNumber;
                Int16 fleetExpMm = webContext.FleetExpMm;
                Int16 fleetExpCcyy = webContext.FleetExpCcYy; //Phase 2 | Ticket 12929
                Int16 suppNbr = webContext.SupplementNbr;                
                // The five search inputs are tried in a fixed priority: unit number, VIN, plate,
                // permit number, then system VIN. Only the first non-blank one is used for the
                // lookup.
                var oldunitno = model.OldVehUnitNo;
                var oldvin = model.OldVehVIN;
                var oldplateno = model.OldVehPlateNo;
                var oldchvehsysvin = model.OldChangeVehSystemVin;
                var oldpermitno = model.OldVehCurrentPermitNo;
                RegistrantDto registrantDto = null;
                FleetVehicleDto fleetVehicleDto = null;
                bool suspChk = false;
                bool isSearchValid = true;
                string title = string.Empty;
                char searchType = ' ';
                // Clearing errors here means this page shows only the messages produced by this
                // lookup.
                errors.clear();
                // Supplement 0 of the current fleet and expiry is fetched; its type and state
                // decide which lookup service is used.
                var supplementDto = _iSupplementQueryService.getSupplement(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, 0);
               
                // suspChk becomes true only for supplement type RWC or RNC together with state
                // "O". Any other combination uses the active-registration lookup instead.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), "RWC", "RNC") && supplementDto.getSuppStateInd() == "O")
                {
                    suspChk = true;
                }
                // In this branch the renewal lookup is called with a single-character search type
                // (U, V, T, P or S) that matches the filled field.
                if (suspChk == true)
                {
                    if (!StringUtil.isBlank(oldunitno))
                    {
                        title = StringUtil.trimToEmpty(oldunitno);
                        searchType = 'U';
                        registrantDto = _iVehicleQueryService.fetchRegDetailsForAXVinRenewal(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, oldunitno, 'U');
                    }
                    else if (!StringUtil.isBlank(oldvin))
                    {
                        title = StringUtil.trimToEmpty(oldvin);
                        searchType = 'V';
                        registrantDto = _iVehicleQueryService.fetchRegDetailsForAXVinRenewal(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, oldvin, 'V');
                    }
                    else if (!StringUtil.isBlank(oldplateno))
                    {
                        title = StringUtil.trimToEmpty(oldplateno);
                        searchType = 'T';
                        registrantDto = _iVehicleQueryService.fetchRegDetailsForAXVinRenewal(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, oldplateno, 'T');
                    }
                    else if (StringUtil.isNotBlank(oldpermitno))
                    {
                        registrantDto = _iVehicleQueryService.fetchRegDetailsForAXVinRenewal(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, oldpermitno, 'P');
                    }
                    else if (!StringUtil.isBlank(oldchvehsysvin))
                    {
                        registrantDto = _iVehicleQueryService.fetchRegDetailsForAXVinRenewal(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, oldchvehsysvin, 'S');
                    }
                    else
                    {
                        // GEN1104 is raised when all five search fields are blank. Setting
                        // isSearchValid to false stops every later lookup step.
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1104));
                        isSearchValid = false;
                    }
                }
                else
                {
                    if (!StringUtil.isBlank(oldunitno))
                    {
                        title = StringUtil.trimToEmpty(oldunitno);
                        searchType = 'U';
                        // The active-registration lookup takes a list of values and a string
                        // search type. Each call here passes a one-element list and true as the
                        // last argument.
                        registrantDto = _iVehicleQueryService.fetchActiveRegDetails(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, new System.Collections.Generic.List<string> { oldunitno }, "U", true);                       
                    }
                    else if (!StringUtil.isBlank(oldvin))
                    {
                        title = StringUtil.trimToEmpty(oldvin);
                        searchType = 'V';
                        registrantDto = _iVehicleQueryService.fetchActiveRegDetails(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, new System.Collections.Generic.List<string> { oldvin }, "V", true);                       
                    }
                    else if (!StringUtil.isBlank(oldplateno))
                    {
                        title = StringUtil.trimToEmpty(oldplateno);
                        searchType = 'T';
                        registrantDto = _iVehicleQueryService.fetchActiveRegDetails(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, new System.Collections.Generic.List<string> { oldplateno }, "T", true);                       
                    }
                    else if (StringUtil.isNotBlank(oldpermitno))
                    {

                        registrantDto = _iVehicleQueryService.fetchActiveRegDetails(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, new System.Collections.Generic.List<string> { oldpermitno }, "P", true); //Get the vehicleDataObj based on the document number                        
                    }
                    else if (StringUtil.isNotBlank(oldchvehsysvin))
                    {

                        registrantDto = _iVehicleQueryService.fetchActiveRegDetails(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, new System.Collections.Generic.List<string> { oldchvehsysvin }, "S", true); //Get the vehicleDataObj based on the system id                        
                    }
                    else
                    {
                        // Same rule as in the renewal branch: all fields blank gives GEN1104 and
                        // no further lookup.
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1104));
                        isSearchValid = false;
                    }
                    // The fleet-type and trailer-plate checks run only on the non-renewal path,
                    // and only when a registration was found.
                    if (registrantDto != null)
                    {
                        // The first three characters of FleetType are compared with the permanent
                        // trailer and logo fleet types. A registration issued on or after the
                        // fixed cutoff date cannot be added to such a fleet.
                        if (registrantDto.RegIssueDate >= new DateTime(2009, 07, 01).Date && StringUtil.equalsIgnoreCaseOr(model.FleetType.Substring(0, 3), CMVFleetTypes.Permanent_Trailer_Fleet, CMVFleetTypes.Logo_Fleet_Type))//Changes done for the PrePaid Changes of 07000.00
                        {
                            // The message argument is built as code, hyphen, description. For
                            // example, fleet type code ABC with description D gives "ABC-D".
                            string dummy = model.FleetType.Substring(0, 3) + "-" + _iCodeTableQueryService.getCodeTableDesc("FLTTYPEI", model.FleetType.Substring(0, 3), webContext.UserLanguagePref);
                            errors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP75), dummy.Trim()))); //Error Message :You cannot add a vehicle to a {0} fleet.You must create a new fleet for this vehicle type.
                            isSearchValid = false;
                        }
                        else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "AXV"))//For Missouri base jurisdiction If Irpfunction = 'AXV' and plate type is 'TR',generate error message
                        {
                            // A trailer plate type is rejected only when the base jurisdiction is
                            // MO and the function is AXV. Because of the else-if, this check is
                            // skipped whenever the fleet-type error has already fired.
                            if (registrantDto != null && registrantDto.PlateType == Utility.Standard.Util.Constants.PlateType.TRAILER_PLATES)
                            {
                                errors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPSUPP79))); //Error Message : "You cannot add a trailer to a tractor fleet."
                                isSearchValid = false;
                            }
                        }
                    }
                }
                // When isSearchValid is false, an error is already recorded, so nothing more is
                // looked up.
                if (isSearchValid)
                {
                    if (registrantDto != null)
                    {
                        // The vehicle id of the found registration keys the vehicle-supplement
                        // fetch for supplement 0.
                        int vehid = registrantDto.getVehId();                    
                        VehicleSupplementDto vehSuppDto = _iVehicleQueryService.fetchVehicleSupplementDetails(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, 0, vehid);//Get vehSuppDto
                        // On the renewal path, vehicle details come from the supplement record's
                        // vehicle id and sequence number.
                        if (suspChk == true)
                        {
                            //Phase 2 | Ticket 12929 | start
                            var vehicleData = _iVehicleQueryService.fetchVehicleDetails(vehSuppDto.getVehId(), vehSuppDto.getSeqNo());
                            // Each non-blank typed field must equal the stored value
                            // case-insensitively, after the stored value is trimmed. Unit, plate
                            // and VIN are checked in that order, and only the first mismatch is
                            // reported. For example, typed "A1" against a stored "a1 " passes.
                            if (!StringUtil.isBlank(model.OldVehUnitNo) && !StringUtil.equalsIgnoreCase(model.OldVehUnitNo, StringUtil.trimToEmpty(registrantDto.getUnitNo())))
                            {
                                errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH223));
                            }
                            else if (!StringUtil.isBlank(model.OldVehPlateNo) && !StringUtil.equalsIgnoreCase(model.OldVehPlateNo, StringUtil.trimToEmpty(registrantDto.getPlateNbr())))
                            {
                                errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH225));
                            }
                            else if (!StringUtil.isBlank(model.OldVehVIN) && !StringUtil.equalsIgnoreCase(model.OldVehVIN, StringUtil.trimToEmpty(vehicleData.getVin())))
                            {
                                errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH224));
                            }
                            else
                            {
                                // With no mismatch, all five old-vehicle fields are overwritten
                                // from the found records, so a search by one field fills in the
                                // others. The system VIN field receives the numeric vehicle id as
                                // text.
                                model.OldVehUnitNo = StringUtil.trimToEmpty(registrantDto.getUnitNo());
                                model.OldVehPlateNo = StringUtil.trimToEmpty(registrantDto.getPlateNbr());
                                model.OldVehVIN = StringUtil.trimToEmpty(vehicleData.getVin());
                                model.OldChangeVehSystemVin = StringUtil.trimToEmpty(vehicleData.getPhoenixVehId().ToString());
                                model.OldVehCurrentPermitNo = StringUtil.trimToEmpty(registrantDto.TitleNo);
                            }
                            //Phase 2 | Ticket 12929 | end
                        }
                        else
                        {
                            // The active fleet vehicle is fetched only for a positive vehicle id.
                            // Otherwise fleetVehicleDto stays null and nothing is copied.
                            if(vehid > 0)
                            {
                                fleetVehicleDto = _iSupplementQueryService.fetchActiveVehicle(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, vehid, true);                            
                            }
                            // The record is used only when isDeleted returns false for the current
                            // supplement number rather than 0. That check uses the typed unit
                            // number and VIN together with the found plate number.
                            if (_iVehicleQueryService.isDeleted(accountNbr, fleetNbr, fleetExpCcyy, fleetExpMm, webContext.SupplementNbr, oldunitno, oldvin, registrantDto.getPlateNbr()) == false)
                            {                            
                                // When the vehicle is deleted or has no active fleet record, the
                                // view returns unchanged and no message is added.
                                if (fleetVehicleDto != null)
                                {
                                    //Phase 2 | Ticket 12929 | start
                                
                                    var vehicleData = _iVehicleQueryService.fetchVehicleDetails(vehid, fleetVehicleDto.getSeqNo());
                                    // These are the same match-then-copy rules as the renewal
                                    // path, but the vehicle details come from the active fleet
                                    // vehicle's sequence number.
                                    if (!StringUtil.isBlank(model.OldVehUnitNo) && !StringUtil.equalsIgnoreCase(model.OldVehUnitNo, StringUtil.trimToEmpty(registrantDto.getUnitNo())))
                                    {
                                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH223));
                                    }
                                    else if (!StringUtil.isBlank(model.OldVehPlateNo) && !StringUtil.equalsIgnoreCase(model.OldVehPlateNo, StringUtil.trimToEmpty(registrantDto.getPlateNbr())))
                                    {
                                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH225));
                                    }
                                    else if(!StringUtil.isBlank(model.OldVehVIN) && !StringUtil.equalsIgnoreCase(model.OldVehVIN, StringUtil.trimToEmpty(vehicleData.getVin())))
                                    {
                                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH224));
                                    }
                                    else
                                    {
                                        model.OldVehUnitNo = StringUtil.trimToEmpty(registrantDto.getUnitNo());
                                        model.OldVehPlateNo = StringUtil.trimToEmpty(registrantDto.getPlateNbr());
                                        model.OldVehVIN = StringUtil.trimToEmpty(vehicleData.getVin());
                                        model.OldChangeVehSystemVin = StringUtil.trimToEmpty(vehicleData.getPhoenixVehId().ToString());
                                        model.OldVehCurrentPermitNo = StringUtil.trimToEmpty(registrantDto.TitleNo);
                                    }
                                    //Phase 2 | Ticket 12929 | end

                                }
                            }
                        }
                    }
                    else//Registrant dto is null
                    {
                        // Reached when a search value was given but neither lookup returned a
                        // registration.
                        errors.addAppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH244));
                    }
                }
            }
            if (result == null)
                result = View(ControllerConstants.DisplayPage.VehicleDetails.ToString(), model);
            return result;
        }



        /// <summary>
        /// This controller action will be called when the user returns to the vehicle list.
        /// </summary>
        /// <param name="model"></param>
        /// <returns>ActionResult</returns>
        private ActionResult VehicleDetails_VehicleList(VehicleDetailsVM model)
        {
            ActionResult result = null;
            // Sends a redirect to ProcessRequest on the VEHICLE controller with the vehicle-list
            // display page; the posted model is not used.
            result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = ControllerConstants.DisplayPage.VehicleList });
            return result;
        }




        /// <summary>
        /// This controller action will be called when the user selects the weight group.
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        private void WeightGroupNoDdl_SelectedIndexChanged(VehicleDetailsVM vehicleDetailsVM)
        {
            // A blank weight group clears the maximum desired weight. Otherwise the GVW for that
            // group is looked up for the current supplement and base jurisdiction.
            if (StringUtil.isNotBlank(vehicleDetailsVM.VehDtlWeightGroupNo))
            {
                // The weight group text is converted to an integer before the GVW lookup.
                int gvw = _iVehicleSupplementCommandSevice.getGVW(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, //Phase 2 | Ticket 12929
                    webContext.FleetExpMm, webContext.SupplementNbr, Convert.ToInt32(vehicleDetailsVM.VehDtlWeightGroupNo), Constants.UtilSettings.BaseJuris);
                // Only a positive GVW is shown; for example, 80000 becomes "80000". A zero or
                // negative result blanks the field.
                if (gvw > 0)
                {
                    vehicleDetailsVM.VehDtlMaxDesiredWeight = gvw.ToString();
                }
                else
                {
                    vehicleDetailsVM.VehDtlMaxDesiredWeight = string.Empty;                    
                }
            }
            else
            {
                vehicleDetailsVM.VehDtlMaxDesiredWeight = string.Empty;
            }
        }

        /// <summary>
        /// This controller action will be called when the user checks/unchecks the  UseExistingPlate checkbox.
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        private void chkUseExistingPlate_OnCheckedChanged(VehicleDetailsVM vehicleDetailsVM)
        {
            // Local list so the branch below can tell whether this handler itself raised a
            // message.
            AppErrors appErrors = new AppErrors();
            // Having both flags set is the conflicting case: the checkbox is forced back off and
            // IRPVEH284 is reported.
            if (vehicleDetailsVM.IsNewPlateRequired && vehicleDetailsVM.IsUseExistingPlate)
            {
                //If New Plate is required for changing the bodystyle is Trailer to Semi(or vice versa) then Use existing plate checkbox has to be unchecked.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH284, AppResources.lblNewPlateRequired));// IRPVEH284, New Plate Required                
                vehicleDetailsVM.IsUseExistingPlate = false;
            }

            // When the conflict error fired, the client-side validation entries are left
            // unchanged; the two branches below run only when there is no error.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                errors.addAppErrors(appErrors);
            }
            else if (vehicleDetailsVM.IsUseExistingPlate)
            {
                //If Use Existing plate checkbox is checked, client side validation of the Existing Plate textbox is disabled.
                clientSideValidations[_VehicleDetailsVMHelper.cIdForController(m => m.ExistingPlate).ToString()] = false;//FrontLoad: Disabling client side validation
            }
            else
            {
                //If Use Existing plate checkbox is unchecked, the Existing Plate textbox is cleared and its client side validation is enabled.
                clientSideValidations[_VehicleDetailsVMHelper.cIdForController(m => m.ExistingPlate).ToString()] = true;//FrontLoad: client side validation
                vehicleDetailsVM.ExistingPlate = string.Empty;
            }
        }

        /// <summary>
        /// This controller action will be called when the user changes the BodyStyle.
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        private void BodyStyleDdl_SelectedIndexChanged(VehicleDetailsVM vehicleDetailsVM)
        {
            // First rule, which applies only to a trailer fleet under CVF with a known previous
            // body style: any body-style change requires a new plate and turns that client-side
            // validation on. Keeping the same style turns it off.
            if (vehicleDetailsVM.PrevBodystyle != null && webContext.IsTrailerFleet && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVF"))
            {                
                // The comparison ignores case, so "tr" and "TR" count as the same style here.
                if (!StringUtil.equalsIgnoreCase(vehicleDetailsVM.PrevBodystyle, vehicleDetailsVM.VehDtlBodyStyle))//'A new plate is required'
                {
                    vehicleDetailsVM.IsNewPlateRequired = true;
                    vehicleDetailsVM.IsUseExistingPlate = false;
                    vehicleDetailsVM.ExistingPlate = string.Empty;
                    clientSideValidations[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequired).ToString()] = true;//FrontLoad: client side validation
                }
                else
                {
                    vehicleDetailsVM.IsNewPlateRequired = false;
                    clientSideValidations[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequired).ToString()] = false;//FrontLoad: Disabling client side validation
                }
            }
            // The second rule uses a case-sensitive != comparison and also applies when
            // webContext.VehSupp is exactly "CVF". It can only set IsNewPlateRequired, never clear
            // it.
            if (vehicleDetailsVM.PrevBodystyle != vehicleDetailsVM.VehDtlBodyStyle && (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVF") 
                || (webContext.VehSupp != null && webContext.VehSupp == "CVF")))//Check whether bodystyle has been changed and IRPFunction is 'CVF'
            {
                // A change counts only when TR is one of the two styles and the two styles differ
                // ignoring case, that is, TR to any other style or any style to TR. A change
                // between two non-TR styles leaves the flag as the first rule set it.
                if (StringUtil.equalsIgnoreCaseOr("TR", vehicleDetailsVM.VehDtlBodyStyle, vehicleDetailsVM.PrevBodystyle) //Check whether bodystyle has been changed from 'Trailer' To 'Semi' or 'Semi' To 'Trailer'
                    && !StringUtil.equalsIgnoreCase(vehicleDetailsVM.VehDtlBodyStyle, vehicleDetailsVM.PrevBodystyle))//'A new plate is required'
                {
                    vehicleDetailsVM.IsNewPlateRequired = true;
                    vehicleDetailsVM.IsUseExistingPlate = false;
                    vehicleDetailsVM.ExistingPlate = string.Empty;

                }
            }

            // setBodyStyle runs on every call, after both plate rules have updated the model.
            setBodyStyle(vehicleDetailsVM);

        }
    }
}
