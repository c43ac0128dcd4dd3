/*
 * Handles the proceed step of the credential assignment screen. It turns the posted account,
 * fleet, expiry and supplement keys into numbers, stores them on webContext, and loads the
 * registrant and its vehicle supplement. When IsForLcs is blank it saves the credential
 * assignments, updates the supplement's delivery fields and may log an activity; otherwise it only
 * refreshes LCS data. Errors and messages are copied into ModelState and webContext. The request
 * ends either with a redirect to the IRP default page or by re-rendering the credential assignment
 * view, and setDisableProp sets a fixed list of field attributes to true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Interface;
using Utility.Core.Models.CredentialAssignment;
using Utility.Core.Util;
using Microsoft.AspNetCore.Mvc.Rendering;
using IRPDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using GenDataLayer.Standard.Dao;
using Unity;
using IRPServiceLayer.Standard.Util;
using Microsoft.Extensions.Configuration;
using System.Xml.Serialization;
using System.Security.Policy;

namespace IRPMvc.Core.Controllers
{
    public partial class CredentialAssignmentController : BaseController
    {
        /// <summary>
        /// Sets the Attributes entry to true for each listed view-model property, keyed by the id
        /// string that cIdForController builds from the property expression. Fields are grouped as
        /// the E10 set, the E12 set, the E13 set, then the account, fleet, supplement and vehicle
        /// header fields. Setting a key that already exists only writes true again.
        /// </summary>
        private void setDisableProp(CredentialAssignmentVM model)
        {
            logger.info("Entering CredentialAssignment.setDisableProp");
            Attributes[_CredentialAssignmentVMHelper.cIdForController(m => m.PlateE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.PlateStatusE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.RINE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.SystemVinE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.PermitNoE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.VersionNoE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.StickerNoE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.StickerIssueDateE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.StickerExpDateE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.RGWE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.VinE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.VehPlateE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.VehRINE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.VehSystemVinE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.EmissionNoE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.EmissionDateE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.AxlesE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.UnladenWgtE10).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.StatusE10).ToString()] = true;
            // E12 group: plate, permit, sticker and new-plate fields, followed by the old sticker
            // expiry date.
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.PlateE12).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.PlateStatusE12).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.RINE12).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.SystemVinE12).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.PermitNoE12).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.VersionNoE12).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.StickerNoE12).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.StickerIssueDateE12).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.StickerExpDateE12).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.NewPlateRequiredE12).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.OldStickerExpiryDate).ToString()] = true;
            // E13 group: the vehicle, emission, axle, weight and status fields, matching the E10
            // vehicle block above.
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.VinE13).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.VehPlateE13).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.VehRINE13).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.VehSystemVinE13).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.EmissionNoE13).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.EmissionDateE13).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.AxlesE13).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.UnladenWgtE13).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.StatusE13).ToString()] = true;
            // Header fields for the account, fleet, supplement, invoice, payment and vehicle
            // identity, ending with the new plate checkbox.
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.AccountNo).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.FleetNo).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.LegalName).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.FlExpMn).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.FlExpYr).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.FlExpYr).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.SuppNo).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.SuppDesc).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.InvoiceDate).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.InvoiceNo).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.SuppStatus).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.SuppEffDate).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.NoOfVeh).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.TotalVeh).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.PaymentDate).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.UnitNo).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.Vin).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.SystemVin).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.WeightGroupNo).ToString()] = true;
            Attributes[_CredentialAssignmentVMHelper.cIdForController(a => a.chkNewPlateInd).ToString()] = true;
            logger.info("Exiting CredentialAssignment.setDisableProp");
        }

        /// <summary>
        /// Processes the posted credential assignment form. The blank-IsForLcs path checks that the
        /// registrant has no issue date and then runs a save chain. In that chain the registrant,
        /// the vehicle supplement and the credential list are each rebuilt from the model, and then
        /// all three go to updateRegistrationDetailsForCredentials. The result depends on
        /// vehicleLoadCount, NoOfVeh, TotalVeh and redirectionToMainMenu.
        /// </summary>
        public ActionResult CredentialAssignmentProceed(CredentialAssignmentVM model, IFormCollection incommingFormCollection)
        {
            logger.info("Entering CredentialAssignment.CredentialAssignmentProceed");
            ActionResult redirectTarget = null;
            // Each key comes from StringUtil.ConvertToInt, and the casts to short assume the
            // fleet, expiry and supplement values fit in a short.
            int accountNo = StringUtil.ConvertToInt(model.AccountNo);
            short fleetNo = (short)StringUtil.ConvertToInt(model.FleetNo);
            short expMonth = (short)StringUtil.ConvertToInt(model.FlExpMn);
            short expYear = (short)StringUtil.ConvertToInt(model.FlExpYr);
            short suppNo = (short)StringUtil.ConvertToInt(model.SuppNo);
            // Only the exact string "Y" turns a checkbox on; null, "N" or any other value gives
            // false.
            model.ChkOverrideFromLcs = model.OverrideFromLcs == "Y" ? true : false;
            model.chkNewPlateInd = model.NewPlateInd == "Y" ? true : false;
            if (model.chkNewPlateInd)
            {
                logger.info("New plate checkbox is checked on CredentialAssignment.CredentialAssignmentProceed for plate:" + model.PlateNo + " UnitNbr:" + model.UnitNo);
            }
            if (model.ChkOverrideFromLcs)
            {
                logger.info("Override checkbox is checked on CredentialAssignment.CredentialAssignmentProceed for plate:" + model.PlateNo + " UnitNbr:" + model.UnitNo);
            }

            // The keys are stored on webContext so the supplement lookup below and each
            // ToSessionContext call work on the same account, fleet, expiry and supplement as the
            // local variables.
            webContext.AccountNumber = accountNo;
            webContext.FleetNumber = fleetNo;
            webContext.FleetExpCcYy = expYear;
            webContext.FleetExpMm = expMonth;
            webContext.SupplementNbr = suppNo;
            bool bisFRPFleet = _iFleetSupplementQueryService.isFRPFleet(accountNo, fleetNo, expYear, expMonth);
            webContext.IsFRPFleet = bisFRPFleet;
            // The registrant is found by the hidden hfRegId value. Its VehicleID then picks the
            // vehicle supplement and, on the save path, the credential rows.
            RegistrantDto registrantDto = _registrantDao.fetchRegistrantDetails(StringUtil.ConvertToInt(model.hfRegId));
            VehicleSupplementDto thisVehSuppDto = _iVehicleQueryService.fetchVehicleSupplementDetails(accountNo, fleetNo, expYear, expMonth, suppNo, registrantDto.VehicleID);
            // The LCS marker is captured as a string before it is cleared on the model, so the
            // view rendered from this model no longer carries it.
            String isForLCS = model.IsForLcs != null ? model.IsForLcs.ToString() : "";
            model.IsForLcs = null;

            // A blank marker runs the full save path; any other value only refreshes LCS data and
            // resets the first-vehicle flag.
            if (StringUtil.isBlank(isForLCS))
            {

                // A registrant whose RegIssueDate is not DateTime.MinValue already has an issue
                // date, so IRPCRED12 is reported and the view is returned at once. In that case
                // nothing is saved and webContext.AppErrors is not updated.
                if (registrantDto.RegIssueDate != DateTime.MinValue)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPCRED12));
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                    logger.info("Exiting CredentialAssignment.CredentialAssignmentProceed - registrantDto.RegIssueDate != DateTime.MinValue");
                    fillDropdown(model);
                    return View(ControllerConstants.DisplayPage.CREDENTIALSASSIGNMENT.ToString(), model);

                }
                // The order matters: ConvertToVehSuppDto takes the converted registrant, and the
                // credential rows are fetched by that registrant's VehicleID before documents are
                // added or removed. Only after that are the rows overlaid with model values.
                registrantDto = convertToRegDto(registrantDto, model);
                thisVehSuppDto = ConvertToVehSuppDto(thisVehSuppDto, registrantDto, model);
                List<McsIrCredAssignDto> credAssignDtoList = _mcsIrCredAssignDao.getMcsIrCredDtoList(accountNo, fleetNo, expYear, expMonth, suppNo, registrantDto.VehicleID);
                credAssignDtoList = addRemoveCredDocuments(credAssignDtoList, registrantDto, thisVehSuppDto);
                credAssignDtoList = convertTocredAssignDtoList(credAssignDtoList, model);
                // A CredencialAssignment instance is resolved from the Unity container on each
                // call and applies the registrant, credential rows and vehicle supplement together
                // under the current session context.
                IRPServiceLayer.Standard.Util.CredencialAssignment credentialAssignment = _iUnityContainer.Resolve<IRPServiceLayer.Standard.Util.CredencialAssignment>();
                credentialAssignment.updateRegistrationDetailsForCredentials(registrantDto, credAssignDtoList, thisVehSuppDto, webContext.ToSessionContext());
                // The supplement is read with the webContext keys set above. The account number is
                // round-tripped through a string before being converted back to int.
                SupplementDto theSupplementDto = _supplementDao.getSupplement(StringUtil.ConvertToInt(webContext.AccountNumber.ToString()), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);

                theSupplementDto.ElecDeliveryType = model.selectEDC;
                // The email is kept as the reprint comment only when the delivery type is "E";
                // every other choice stores an empty string.
                theSupplementDto.RprntComment = model.selectEDC == "E" ? model.Email : "";
                theSupplementDto.LastUpdTs = DateTime.Now;
                theSupplementDto.LastUpdUserId = webContext.UserId;
                _supplementDao.updateSupplementFor(theSupplementDto);

                // The controller's isFirstVehicle field is reset, so the model always gets "N"
                // here.
                isFirstVehicle = false;
                model.isFirstVehicle = (this.isFirstVehicle) ? "Y" : "N";


                // An 'I' activity under "CREDENTIALS" is logged with the vehicle supplement's keys
                // only when the override checkbox was on.
                if (model.ChkOverrideFromLcs)
                {
                    _activityLog.addActivityToLog('I',
                        webContext.UserId,
                        webContext.OfficeId,
                        webContext.WorkstationId,
                        "", "CREDENTIALS",
                        thisVehSuppDto.AccountNo, (int)thisVehSuppDto.FleetNo, thisVehSuppDto.FltExpYr, thisVehSuppDto.FltExpM,
                        thisVehSuppDto.SuppNo, "", thisVehSuppDto.VehID, webContext.ToSessionContext()
                        );
                }
                // Errors or messages raised during the save are copied into ModelState so the
                // re-rendered view can show them.
                if (Constants.AppUtil.extractErrors(this.errors) != null || Constants.AppUtil.extractMessages(this.errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, this.ModelState);
                }
                // The model is passed by ref so updateLcsInfo can replace or change the instance
                // that the rest of this method renders.
                updateLcsInfo(accountNo, fleetNo, expYear, expMonth, suppNo, thisVehSuppDto, ref model);
            }
            else
            {
                // On the LCS path no credentials or supplement are saved; the first-vehicle flag
                // is reset and the LCS data is refreshed with the same keys.
                isFirstVehicle = false;
                model.isFirstVehicle = (this.isFirstVehicle) ? "Y" : "N";
                updateLcsInfo(accountNo, fleetNo, expYear, expMonth, suppNo, thisVehSuppDto, ref model);
            }

            // Errors are also added to webContext.AppErrors, which keeps them available when the
            // request ends in a redirect instead of a view.
            if (Constants.AppUtil.extractErrors(this.errors) != null || Constants.AppUtil.extractMessages(this.errors) != null)
            {
                webContext.AppErrors.AddAppErrors(errors);
            }
            // A redirect happens when either count exceeds TotalVeh or the model asks for the main
            // menu. For example, vehicleLoadCount 4 with TotalVeh "3" redirects, while 3 with "3"
            // re-renders the view. vehicleLoadCount is then set back to 1.
            if (vehicleLoadCount > Convert.ToInt32(model.TotalVeh) || model.NoOfVeh > Convert.ToInt32(model.TotalVeh) || model.redirectionToMainMenu)
            {
                logger.info("Redirect to IRP Default page from CredentialAssignment.CredentialAssignmentProceed. vehicleLoadCount=" + vehicleLoadCount.ToString() + " model.TotalVeh=" + model.TotalVeh.ToString() + " model.NoOfVeh=" + model.NoOfVeh.ToString() + " model.redirectionToMainMenu=" + model.redirectionToMainMenu.ToString());
                vehicleLoadCount = 1;
                redirectTarget = RedirectToAction(
                  "ProcessRequest",
                  "General",
                  new { displayPage = ControllerConstants.DisplayPage.IRPDEFAULT }
                   );
            }
            else
            {
                // The dropdowns are filled before the view is rendered, the same as on the
                // early-return path above.
                fillDropdown(model);
                redirectTarget = View(ControllerConstants.DisplayPage.CREDENTIALSASSIGNMENT.ToString(), model);
            }
            logger.info("Exiting CredentialAssignment.CredentialAssignmentProceed");
            return redirectTarget;
        }
    }
}
