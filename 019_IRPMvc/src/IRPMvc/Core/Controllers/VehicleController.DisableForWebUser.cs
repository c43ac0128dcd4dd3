/*
 * Sets the locked and hidden state of a vehicle details page's fields and buttons based on who is
 * using it and on application settings, by writing into the VehicleDetailsVM dictionaries.
 * DisableForWebUser applies the locks for non-internal users, with extra ones depending on the IRP
 * function, the vehicle supplement, a tear setting and the base jurisdiction.
 * VehicleDetails_disableEnableForIntrastate sets two fields either way from one flag. Both methods
 * write the FactoryPrice key in the same DisablePropDictionary, so if both run on one model, the
 * later call decides whether that field is locked.
 */
using IRPServiceLayer.Standard.Service;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Linq.Expressions;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Models.Vehicle;
using Utility.Core.Util;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {




        // Lay out Button/Panel/Field
        // Locks fields and buttons for outside users and leaves internal users untouched. It only
        // ever writes true to DisablePropDictionary and false to VisiblePropDictionary, so it can
        // add restrictions but never lift one.
        private void DisableForWebUser(VehicleDetailsVM vehicleDetailsVM)
        {
            // Every restriction below depends on webContext.IsInternal being false; internal users
            // leave this method with the model unchanged.
            if (!webContext.IsInternal)
            {
                // Field keys come from a property-selector lambda passed to cIdForController and
                // then converted to a string, so they follow the property name. The indexer adds a
                // missing key or overwrites an existing one, so the order of these writes does not
                // matter.
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.ToVehicleSystemVIN).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.ChangeVehSystemVin).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.PurchLocation).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.TaxableM).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.HstSalTyp).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.HstNbr).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                   cIdForController(m => m.HstSellDealerNbr).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.HstSellDealerOvrNbr).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                   cIdForController(m => m.HstBuyerDealerNbr).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                   cIdForController(m => m.HstBuyerDealerOvrNbr).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                   cIdForController(m => m.HstExemptionCd).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                   cIdForController(m => m.CalrarioDistanceFlag).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                   cIdForController(m => m.CalrarioTrailerFlag).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                   cIdForController(m => m.UTSpecialTruckFlag).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                   cIdForController(m => m.CoSpecialTruck).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                   cIdForController(m => m.McoF).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                   cIdForController(m => m.FactoryPrice).ToString()] = true;
                //6145 - disable asterisk fields for CVF User
                if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "CVF" }) ||
                    StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[] { "CVF" }))
                {
                    // Reached when either IrpFunction or VehSupp matches "CVF"; only then are body
                    // style, purchase price and purchase date locked on top of the common set.
                    vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                      cIdForController(m => m.VehDtlBodyStyle).ToString()] = true;
                    vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                      cIdForController(m => m.PurchasePrice).ToString()] = true;
                    vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                      cIdForController(m => m.PurchaseDate).ToString()] = true;
                }
                //FCM Fields
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.IsUseExistingPlate).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.ExistingPlate).ToString()] = true;
                // Unlike the helper used above, this is a plain string.Equals with an ordinal,
                // case-sensitive match: "axv" does not match, and a null IrpFunction throws a
                // NullReferenceException here.
                if((webContext.IrpFunction).Equals("AXV"))
                {
                    vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                        cIdForController(m => m.OldVehPlateStatus).ToString()] = true;
                    vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                        cIdForController(m => m.IsUseExistingPlate).ToString()] = true;
                }
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.ExistingPlate).ToString()] = true;
                // Buttons are keyed by buttonPrefix plus the Buttons enum member name rather than
                // through cIdForController.
                vehicleDetailsVM.DisablePropDictionary[buttonPrefix +
                    Buttons.ButtonMatch.ToString()] = true;
                //RN-23 disable external tear fields
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.PermitNo1).ToString()] = true;
                // All three permit slots (number, credit amount, issue date) are locked whatever
                // the tear setting is; only the tear indicator below is conditional.
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.CreditPermitAmount1).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.PermitIssueDate1).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.PermitNo2).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.CreditPermitAmount2).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.PermitIssueDate2).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.PermitNo3).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.CreditPermitAmount3).ToString()] = true;
                vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                    cIdForController(m => m.PermitIssueDate3).ToString()] = true;
                // The tear indicator stays editable for external users only when
                // Constants.IsTearAllowedForExternal is true.
                if (!Constants.IsTearAllowedForExternal)
                {
                    vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                        cIdForController(m => m.IsTearIndicator).ToString()] = true;
                }
                // BaseJuris comes from application settings, not from webContext, so this hide
                // depends on the jurisdiction the system runs for and not on the user's function.
                if (!StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, new string[] { "ID" })) //13024 8. if jurisdiction is not ID, hide this option
                {
                    // This is the only write to VisiblePropDictionary here; false hides the
                    // temporary plate button instead of just disabling it.
                    vehicleDetailsVM.VisiblePropDictionary[buttonPrefix + Buttons.ButtonTemporaryPlate.ToString()] = false;
                }
            }
            if (!webContext.IsInternal)
            {
                // Hides the document collection for external users, regardless of their function
                // or the jurisdiction.
                vehicleDetailsVM.VisibleDocumentCollection = false;
            }
        }

        /// <summary>
        /// Unlike DisableForWebUser, this can both lock and unlock: each key receives the negation
        /// of visible. For example, visible = true writes false to both keys and enables them;
        /// visible = false writes true and locks them.
        /// </summary>
        private void VehicleDetails_disableEnableForIntrastate(bool visible, VehicleDetailsVM vehicleDetailsVM)
        {
            vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                 cIdForController(m => m.VehDtlSafetyTin).ToString()] = (!visible);
            // FactoryPrice is also locked by DisableForWebUser for external users, so calling this
            // with visible = true afterwards unlocks it again for them.
            vehicleDetailsVM.DisablePropDictionary[_VehicleDetailsVMHelper.
                cIdForController(m => m.FactoryPrice).ToString()] = (!visible);
        }





    }
}
