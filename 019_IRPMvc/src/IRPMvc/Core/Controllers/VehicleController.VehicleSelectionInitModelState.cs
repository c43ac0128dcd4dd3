/*
 * Fills the vehicle selection screen's view model and its field-state map.
 * VehicleSelection_InitModelState writes entries into the controller's FieldStates dictionary,
 * keyed by generated element ids for fields of VehicleSelectionVM and VehicleDetailsVM. ShowFields
 * copies header values from the shared webContext into the view model and adds data from a
 * supplement lookup and a fleet lookup, falling back to webContext or empty values when a lookup
 * returns null.
 */
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using Utility.Core;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region Private Methods

        /// <summary>
        /// Each key comes from cIdForController applied to a helper and a property expression, so
        /// the entries match the ids those helpers produce for the same properties; every listed
        /// field is set true except the exemption code.
        /// </summary>
        private void VehicleSelection_InitModelState(VehicleSelectionVM vehicleSelectionVM)
        {
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.AccountNo).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.FleetNo).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.SupplementNo).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.LegalName).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.DbaName).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.NoOfVehicle).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.ExpirationMonth).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.ExpirationYear).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.SuppEffectiveDate).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.SupplementDescription).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleSelectionVM, string>(_VehicleSelectionVMHelper, m => m.ExpirationMonthYear).ToString()] = true;
            // From here the keys come from _VehicleDetailsVMHelper, so the same dictionary also
            // holds states for VehicleDetailsVM fields.
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.FltExpMonthYear).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.HstNbr).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.HstSellDealerNbr).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.HstSellDealerOvrNbr).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.HstBuyerDealerNbr).ToString()] = true;
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.HstBuyerDealerOvrNbr).ToString()] = true;
            // Only HstExemptionCd is set false; the indexer overwrites any value already stored
            // under this key.
            FieldStates[CelticGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.HstExemptionCd).ToString()] = false;
        }

        private void ShowFields(VehicleSelectionVM vehicleSelectionVM)
        {
            // The supplement is found by account, fleet, expiration year and month, and supplement
            // number; a null result is handled below, when setting the effective date.
            var SupplementDto = _iBillingQueryService.searchSupplementsFor(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            var FleetDto = _iFleetQueryService.getFleet(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

            vehicleSelectionVM.AccountNo = webContext.AccountNumber.ToString();
            // The fleet's registrant name is preferred; webContext's name is used only when no
            // fleet is found.
            vehicleSelectionVM.LegalName = FleetDto != null ? FleetDto.RegistrantName : webContext.RegistrantName;
            vehicleSelectionVM.DbaName = (webContext.DbaName != null) ? webContext.DbaName.ToUpper() : String.Empty;
            // "000" pads to three digits, so fleet 7 becomes "007"; the supplement number below is
            // padded the same way.
            vehicleSelectionVM.FleetNo = webContext.FleetNumber.ToString("000");
            // The month is padded to two digits, so month 3 gives "03/" followed by the year as
            // stored.
            vehicleSelectionVM.ExpirationMonthYear = webContext.FleetExpMm.ToString("00") + "/" + webContext.FleetExpCcYy;
            vehicleSelectionVM.SupplementNo = webContext.SupplementNbr.ToString("000");
            vehicleSelectionVM.SupplementDescription = webContext.SupplementDescHeader.ToUpper();
            vehicleSelectionVM.SuppEffectiveDate = SupplementDto != null ? StringUtil.DateToString(SupplementDto.getSuppEffDate()) : String.Empty;
            // A missing fleet or a USDOT number of zero or less gives an empty string; otherwise
            // it is padded to nine digits, so 12345 becomes "000012345".
            vehicleSelectionVM.UsdotNo = FleetDto != null && FleetDto.UsdotNbr > 0 ? FleetDto.UsdotNbr.ToString("000000000") : "";
            // The null-conditional leaves Tin null when no fleet is found.
            vehicleSelectionVM.Tin = FleetDto?.TinNbr;
            vehicleSelectionVM.ExpirationMonth = webContext.FleetExpMm.ToString("00");
            vehicleSelectionVM.ExpirationYear = webContext.FleetExpCcYy.ToString();
            // SupplementEffDate keeps whatever value the model already had when no supplement is
            // found.
            if (SupplementDto != null)
            {
                vehicleSelectionVM.SupplementEffDate = SupplementDto.SuppEffDate;
            }
        }

        #endregion
    }
}
