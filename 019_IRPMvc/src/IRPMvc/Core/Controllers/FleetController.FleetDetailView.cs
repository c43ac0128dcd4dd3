/*
 * Prepares a fleet model for the fleet detail screen and renders it. Stored codes for fleet type,
 * commodity class and status are swapped for code-table descriptions in the user's preferred
 * language. The physical and mailing addresses get jurisdiction dropdowns with the stored
 * jurisdiction preselected. A separate helper copies any USDOT address-change record into the
 * model as a one-item address list. All lookups go through the injected query services and use the
 * language and supplement number held on webContext.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Configuration;
using Utility.Core.Models.Account;
using Utility.Core.Models.Address;
using Utility.Core.Models.Fleet;
using static Utility.Standard.Util.Constants;
using Newtonsoft.Json;
using Utility.Core.Extensions;
using Fees;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Options;
using Serilog;
using Microsoft.AspNetCore.Authentication;
using System.Net.Http;
using IRPUICOutbound.Standard;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Authorization;

namespace IRPMvc.Core.Controllers
{
    public partial class FleetController : BaseController
    {
        #region Fleet Detail View

        /// <summary>
        /// Rewrites the model's fields in place, so after this call the fleet type, commodity
        /// class, status and document fields hold display text rather than the stored codes.
        /// </summary>
        private void setDescForView(FleetModel model)
        {
            model.FltType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", model.FltType, webContext.UserLanguagePref);
            model.CommodityClass = _iCodeTableQueryService.getCodeTableDescWithHyphen("COMMCLS", model.CommodityClass, webContext.UserLanguagePref);
            model.FltStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("IACCSTS", model.FltStatus, webContext.UserLanguagePref);
            // Single throws unless the model holds exactly one address of type P. The P address is
            // pinned at position 0 under the "Addressess" collection name.
            model.Addressess.Single(a => a.AddressType == "P").JurList = fillPPJurisdiction("C");
            model.Addressess.Single(a => a.AddressType == "P").ParentPropertyName = "Addressess";
            model.Addressess.Single(a => a.AddressType == "P").index = 0;
            // A jurisdiction is preselected only when the list has an item whose Value equals the
            // P address's Jur. Otherwise nothing is marked and the dropdown shows no preselected
            // choice.
            if (model.Addressess.Find(a => a.AddressType == "P").JurList.Find(a=> a.Value == model.Addressess.Single(x=>x.AddressType=="P").Jur) != null)
            {
                model.Addressess.Find(a => a.AddressType == "P").JurList.Find(a => a.Value == model.Addressess.Single(x => x.AddressType == "P").Jur).Selected = true;
            }
            // When no mailing address exists, one is appended at position 1 with an empty Jur. Its
            // list item whose Value is empty is then marked selected.
            if (model.Addressess.Find(a => a.AddressType == "M") == null)
            {
                model.Addressess.Add(new AddressVM() { index = 1, ParentPropertyName = "Addressess", AddressType = "M", Jur = "" });
                model.Addressess.Single(a => a.AddressType == "M").JurList = fillPMJurisdiction();
                model.Addressess.Single(a => a.AddressType == "M").JurList.Find(a => a.Value == model.Addressess.Single(x => x.AddressType == "M").Jur).Selected = true;
            }
            else
            {
                // An existing mailing address gets the same list, position and collection name as
                // a new one. Here selection again depends on a matching Value being present.
                model.Addressess.Single(a => a.AddressType == "M").JurList = fillPMJurisdiction();
                model.Addressess.Single(a => a.AddressType == "M").index = 1;
                model.Addressess.Single(a => a.AddressType == "M").ParentPropertyName = "Addressess";
                if (model.Addressess.Single(a => a.AddressType == "M").JurList.Find(a => a.Value == model.Addressess.Single(x => x.AddressType == "M").Jur) != null)
                    model.Addressess.Single(a => a.AddressType == "M").JurList.Find(a => a.Value == model.Addressess.Single(x => x.AddressType == "M").Jur).Selected = true;
            }

            //Formatting for Print
            model.SignaturePage = model.SignaturePage + "-" + _iCodeTableQueryService.getCodeTableDesc("DOCSTAT", model.SignaturePage, webContext.UserLanguagePref);
            // Each document field becomes the code joined to its description by a hyphen. For
            // example, a code C described as D becomes "C-D".
            model.PowerOfAttorney = model.PowerOfAttorney + "-" + _iCodeTableQueryService.getCodeTableDesc("DOCSTAT", model.PowerOfAttorney, webContext.UserLanguagePref);
            model.UcrRegistration = model.UcrRegistration + "-" + _iCodeTableQueryService.getCodeTableDesc("DOCSTAT", model.UcrRegistration, webContext.UserLanguagePref);
        }

        [NonAction]
        private ActionResult FleetDetail(FleetModel model, IFormCollection incomingFormCollection)
        {
            // The defaults step runs before the field-disabling step, and both run before the
            // model reaches the "FleetDetails" view.
            setDefaultpage(model);
            diasableFields(model, incomingFormCollection);

            return View("FleetDetails", model);
        }


        private void bindUsdotChangeAddressToModel(FleetDto fleet, FleetModel model)
        {
            // The record is looked up by account, expiry year and month, fleet number and USDOT
            // number from the fleet, plus the supplement number from webContext.
            var usdotChangeAddressDto = _iVehicleQueryService.getMcsIrUsdotAddrChangeDto(fleet.AccountNbr, fleet.FltExpYear, fleet.FltExpMonth, fleet.FleetNbr, webContext.SupplementNbr, fleet.UsdotNbr);
            // When no record is found, the model is left untouched: UsDotChangeAddress is not
            // created and changeAddrOnUsdot is not set.
            if (usdotChangeAddressDto != null)
            {
                model.UsDotChangeAddress = new List<AddressVM>();
                model.UsDotChangeAddress.Add(new AddressVM() { index = 0, ParentPropertyName = "UsDotChangeAddress" });
                model.UsDotChangeAddress[0].AddrLine1 = usdotChangeAddressDto.AddrLine1;
                model.UsDotChangeAddress[0].Zip = usdotChangeAddressDto.Zip;
                model.UsDotChangeAddress[0].Jur = usdotChangeAddressDto.Jur;
                // This dropdown is built from every jurisdiction the query service returns, unlike
                // the separately filled lists used for the P and M addresses.
                var jurisdictions = _iCdJurQueryService.getAllJurisdiction();
                var cdjurDtos = jurisdictions.ToArray();
                var str = new List<SelectListItem>();
                str = AppUtil.getJurisdictionSelectListItemsWithCode(cdjurDtos.ToArray(), false, "").ToSelectListItems();
                model.UsDotChangeAddress[0].JurList = str;
                model.UsDotChangeAddress[0].City = usdotChangeAddressDto.City;
                // The record's Cnty field maps onto the address's County property.
                model.UsDotChangeAddress[0].County = usdotChangeAddressDto.Cnty;
                model.UsDotChangeAddress[0].Country = usdotChangeAddressDto.Country;
                // Set only on this path, so the flag is true exactly when a change-address record
                // was bound.
                model.changeAddrOnUsdot = true;
            }
        }
        #endregion
    }

}
