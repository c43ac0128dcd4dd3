/*
 * Gets a vehicle details view model ready for display. It loads the selected fleet using the
 * account, fleet number and fleet expiry held in the web context, then runs the document dropdown,
 * trigger, defaults and supplement helpers in that order. It makes sure the US DOT change address
 * has a first entry with a jurisdiction list. When vehicle-page address capture is on, it does the
 * same for the domicile address and pre-fills that address from the account's stored address. For
 * intrastate annual trailer fleets it records hidden fields and labels in shared dictionaries.
 * Insurance and IFTA values on the model are then filled from the fleet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using IRPMvc.Core.Util;

using Utility.Core.Models.Address;
using Utility.Core.Models.Supplement;
using Utility.Core.Models.Vehicle;

using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Core.Util;

using GenServiceLayer.Standard.Service.IQuery;

using IRPServiceLayer.Standard.Service.IQuery;

using Serilog;

using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;



using Constants = Utility.Standard.Util.Constants;
using Microsoft.AspNetCore.Mvc.ViewFeatures;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        private void InitModel(VehicleDetailsVM vehicleDetailsVM)
        {
            var iFleetQueryService = _iFleetQueryService;
            // Convert throws an OverflowException if a context value falls outside the target
            // range, for example a fleet number above 32767 for Int16.
            vehicleDetailsVM.fleetSelected = iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm));
            fillDocumentDDl(vehicleDetailsVM);
            bindDocumentDropdowns(vehicleDetailsVM);
            setTriggerForDocument(vehicleDetailsVM);
            loadDefaults(vehicleDetailsVM);
            // The shared errors collection is handed in, so supplement loading adds to the same
            // errors the rest of the controller reports.
            LoadSupplementDetails(vehicleDetailsVM, errors);
            // A list that already exists is left as it is, but the next step indexes entry 0, so
            // that list must hold at least one address.
            if (vehicleDetailsVM.UsDotChangeAddress == null)
            {
                vehicleDetailsVM.UsDotChangeAddress = new List<AddressVM>();
                vehicleDetailsVM.UsDotChangeAddress.Add(new AddressVM() { index = 0, ParentPropertyName = "UsDotChangeAddress" });
            }
            // Only the first address gets a jurisdiction list, and the list is rebuilt on every
            // call.
            vehicleDetailsVM.UsDotChangeAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();
            if (webContext.IsIntrastateFleet)
            {
                if (vehicleDetailsVM.fleetSelected != null && vehicleDetailsVM.fleetSelected.FltType == Constants.CMVFleetTypes.Annual_Trailer_Fleet)
                {
                    // Keys are the string form of the helper's control id, and true marks that
                    // control as hidden.
                    hiddenFields[_VehicleDetailsVMHelper.cIdForController(m => m.OperationType).ToString()] = true;
                    hiddenLabels[_VehicleDetailsVMHelper.cIdForController(m => m.VehDtlTitleNo).ToString()] = true;
                }
            }
            if (Constants.CaptureAddressOnVehiclePage)
            {
                if (vehicleDetailsVM.DomicileAddress == null)
                {
                    // The stored address is fetched only when the model has no domicile address,
                    // so an address already on the model is never overwritten.
                    AddressDto addressDtoPrimary = _iAddressQueryService.getAddress(Convert.ToInt32(webContext.AccountNumber), "P", "I", Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy));
                    vehicleDetailsVM.DomicileAddress = new List<AddressVM>();
                    vehicleDetailsVM.DomicileAddress.Add(new AddressVM() { index = 0, ParentPropertyName = "DomicileAddress" });
                    vehicleDetailsVM.DomicileAddress[0].AddrLine1 = addressDtoPrimary.Line1;
                    vehicleDetailsVM.DomicileAddress[0].AddrLine2 = addressDtoPrimary.Line2;
                    vehicleDetailsVM.DomicileAddress[0].City = addressDtoPrimary.CityDesc;
                    vehicleDetailsVM.DomicileAddress[0].County = addressDtoPrimary.CountyDesc;
                    vehicleDetailsVM.DomicileAddress[0].Zip = addressDtoPrimary.ZIP;
                    vehicleDetailsVM.DomicileAddress[0].Jur = addressDtoPrimary.JUR;

                }
                Bind_DomicileAddress_town(vehicleDetailsVM);
                // A township is marked selected only if its id is non-empty, not zero and present
                // in the list. The Any check means FirstOrDefault cannot return null here.
                // Example: an id of "12" with a list entry whose Value is "12" selects that entry,
                // while an id of "0" selects nothing.
                if (!string.IsNullOrEmpty(vehicleDetailsVM.DomicileAddress[0].TownShipId) && StringUtil.ConvertToInt(vehicleDetailsVM.DomicileAddress[0].TownShipId) != 0
                    && vehicleDetailsVM.DomicileAddress[0].TownshipList.Any(x => x.Value == vehicleDetailsVM.DomicileAddress[0].TownShipId))
                    vehicleDetailsVM.DomicileAddress[0].TownshipList.FirstOrDefault(x => x.Value == vehicleDetailsVM.DomicileAddress[0].TownShipId).Selected = true;
                vehicleDetailsVM.DomicileAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
                {
                    // Keeps only the blank choice and the base jurisdiction. Example: a list of
                    // "", "CT" and "NY" becomes "" and "CT".
                    vehicleDetailsVM.DomicileAddress[0].JurList = vehicleDetailsVM.DomicileAddress[0].JurList.Where(x => x.Value == string.Empty || x.Value == Constants.UtilSettings.BaseJuris).ToList();
                }
            }
            if (vehicleDetailsVM.fleetSelected != null)
            {
                // The insurer name, policy number and IFTA account each keep the value already on
                // the model and take the fleet's value only when StringUtil.isNull reports them
                // empty.
                vehicleDetailsVM.InsuranceComName = StringUtil.isNull(vehicleDetailsVM.InsuranceComName) ? vehicleDetailsVM.fleetSelected.InsuranceComName : vehicleDetailsVM.InsuranceComName; 
                // For CVF and CVN the entered expiry date is kept and the fleet date only fills a
                // blank (in the date form its check takes: with the time it was refused IRPVEH108). Every other
                // function always overwrites it with the fleet date in the application's date form.
                if ((webContext.IrpFunction == "CVF") ||(webContext.IrpFunction == "CVN"))
                {
                    vehicleDetailsVM.InsuranceExpiryDate = StringUtil.isNull(vehicleDetailsVM.InsuranceExpiryDate) ? StringUtil.DateToString(vehicleDetailsVM.fleetSelected.InsExpDt) : vehicleDetailsVM.InsuranceExpiryDate;
                }
                else
                {
                    vehicleDetailsVM.InsuranceExpiryDate = vehicleDetailsVM.fleetSelected.InsExpDt.ToString(Constants.DateFormat);
                }
                vehicleDetailsVM.InsurancePolicyNo = StringUtil.isNull(vehicleDetailsVM.InsurancePolicyNo) ? vehicleDetailsVM.fleetSelected.InsurancePolicyNo : vehicleDetailsVM.InsurancePolicyNo;
                vehicleDetailsVM.IftaAcctNbr = StringUtil.isNull(vehicleDetailsVM.IftaAcctNbr) ? vehicleDetailsVM.fleetSelected.IftaAcctNbr : vehicleDetailsVM.IftaAcctNbr;
            }
        }
    }
}
