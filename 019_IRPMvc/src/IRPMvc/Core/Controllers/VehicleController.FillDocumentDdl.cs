/*
 * Fills every drop-down list on a VehicleDetailsVM from code tables, jurisdiction and county
 * services, shaped by the session context in webContext and by the base jurisdiction setting. The
 * fleet record fetched first decides the intrastate flag, the default fuel code, body-style
 * filtering and title-jurisdiction ordering, so it must be loaded before those lists are built.
 * Several lists are post-processed after loading: one entry is moved to the end, removed, or
 * reinserted at a fixed position. The weight-group list is delegated to loadWeightGroupDdl, and
 * the highway-district list depends on the county already held in the view model.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using GenOutbound.Standard.Service;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Extensions;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Standard;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

using static Utility.Standard.Util.Constants;
using Utility.Core.Models.Vehicle;

using System.Xml.XPath;
using System.Transactions;
using Newtonsoft.Json;
using System.Data;
using Utility.Standard.Vo;
using Microsoft.AspNetCore.Http;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Fills the drop-down lists of the vehicle details page.
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        private void fillDocumentDDl(VehicleDetailsVM vehicleDetailsVM)
        {
            var codeService = _iCodeTableQueryService;
            string fuelType = "";

            // Loads the current fleet from the account, fleet number and expiry year/month held in
            // webContext; the result may be null, which the isIntrastate test below checks for.
            var fleeDetails = _iFleetQueryService.fetchFleetDto(Convert.ToInt32(webContext.AccountNumber), Convert.ToInt16(webContext.FleetNumber), Convert.ToInt16(webContext.FleetExpCcYy), Convert.ToInt16(webContext.FleetExpMm));
            vehicleDetailsVM.CdTblDocumentStatus = codeService.getAllCodeTable("DOCSTAT", webContext.UserLanguagePref).getSelectListItemsWithCode(false).ToSelectListItems();
            vehicleDetailsVM.CdTblYesNo = codeService.getAllCodeTable("YES&NO", webContext.UserLanguagePref).getSelectListItemsWithCode(false).ToSelectListItems();
            vehicleDetailsVM.CdTblBlankYesNo = codeService.getAllCodeTable("YES&NO", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            vehicleDetailsVM.CdTblHVUT = codeService.getAllCodeTable("HVUTYPE", webContext.UserLanguagePref).getSelectListItemsWithCode(false).ToSelectListItems();
            vehicleDetailsVM.CdTblSpecialUse = codeService.getAllCodeTable("SCLUSE", webContext.UserLanguagePref).getSelectListItemsWithCode(false).ToSelectListItems();
            vehicleDetailsVM.CdTblTitleDocumentType = codeService.getAllCodeTable("TTLDCTP", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            // isIntrastate is true only when the base jurisdiction is "ID", the fleet exists, its
            // CMV fleet type is intrastate, and its fleet type is neither full-fee fleet nor
            // full-fee power.
            bool isIntrastate = false;
            if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "ID") && fleeDetails != null && StringUtil.equalsIgnoreCase(fleeDetails.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                if (!StringUtil.equalsIgnoreCaseOr(fleeDetails.FltType, Constants.CMVFleetTypes.Full_Fee_Fleet, Constants.CMVFleetTypes.Full_Fee_Power))
                {
                    isIntrastate = true;
                }
            }

            // The fuel code passed to the list builder is empty when the body style is one of the
            // trailer body types; otherwise it is empty for trailer or intrastate fleets and "D"
            // for all others.
            if (StringUtil.isNotEmpty(vehicleDetailsVM.VehDtlBodyStyle) && StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.VehDtlBodyStyle, Constants.TrailerFleetBodyTypes.ToArray()))
            {
                fuelType = "";
            }
            else
            {
                fuelType = webContext.IsTrailerFleet || isIntrastate ? "" : "D";
            }

            vehicleDetailsVM.CdTblFuelType = codeService.getAllCodeTable("FUELTYPE", webContext.UserLanguagePref).getSelectListItemsWithCode(true, fuelType).ToSelectListItems();

            // For base jurisdiction "MO", the fuel entry with value "O", if present, is removed
            // and appended so it appears last.
            if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
            {
                var dieselString = vehicleDetailsVM.CdTblFuelType.FirstOrDefault(a => a.Value == "O");
                if (dieselString != null)
                {
                    vehicleDetailsVM.CdTblFuelType.Remove(dieselString);
                    vehicleDetailsVM.CdTblFuelType.Add(dieselString);
                }
            }

            vehicleDetailsVM.CdTblColor = codeService.getAllCodeTable("COLOUR", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            
            // Moves the colour entry with value "O" to the end of the list; the loop breaks right
            // after the move so the modified list is not enumerated further.
            foreach (var item in vehicleDetailsVM.CdTblColor)
            {
                if (item.Value == "O")
                {
                    vehicleDetailsVM.CdTblColor.Remove(item);
                    vehicleDetailsVM.CdTblColor.Add(item);
                    break;
                }
            }

        

            vehicleDetailsVM.CdTblOverrideReason = codeService.getAllCodeTable(CdTableNames.OVERRIDE_REASON_CD, webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            vehicleDetailsVM.CdTblPlateDeleteReason = codeService.getAllCodeTable("PLDLTRSN", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            // Make codes are ordered by description before the select items are built, and the
            // "UNK" entry is then dropped from the result.
            vehicleDetailsVM.CdTblMake = codeService.getAllCodeTable("VEHMAKE", webContext.UserLanguagePref).OrderBy(x => x.Value).ToDictionary(a => a.Key, a => a.Value)
                .getSelectListItemsWithDescriptionCode(true).ToSelectListItems();
            vehicleDetailsVM.CdTblMake.RemoveAll(a => a.Value == "UNK");
            vehicleDetailsVM.cdTblLeaseList = codeService.getAllCodeTable("LEASETYPE", webContext.UserLanguagePref).getSelectListItemsWithCode(false, "O").ToSelectListItems();

            // Body styles are filtered only when the function is not CTC, DCE, FCP, Inquiry or
            // AmendInquiry; those pages receive the full table.
            Dictionary<string, string> bodyStyleList = null;
            bodyStyleList = _iCodeTableQueryService.getAllCodeTable("BDYSTYL", webContext.UserLanguagePref);
            if (!StringUtil.equalsIgnoreCaseOr(vehicleDetailsVM.IrpFunction, new string[] { ControllerConstants.DisplayPage.CTC.ToString(), ControllerConstants.DisplayPage.DCE.ToString(), ControllerConstants.DisplayPage.FCP.ToString(), ControllerConstants.DisplayPage.Inquiry.ToString(), ControllerConstants.DisplayPage.AmendInquiry.ToString() }))
            {
                // Intrastate fleets keep only the body styles mapped to their fleet type in
                // IntrastateFleetBodyStyles, which relies on fleeDetails being loaded for this
                // branch.
                if (webContext.IsIntrastateFleet)
                {
                    bodyStyleList = bodyStyleList.Where(a => Constants.IntrastateFleetBodyStyles[fleeDetails.FltType].ToList().Any(b => b.Equals(a.Key))).ToDictionary(t => t.Key, t => t.Value);
                }
                else if (Constants.isFilterByBodyStyle)
                {
                    if (webContext.IsTrailerFleet)
                    {
                        bodyStyleList = bodyStyleList.Where(a => Constants.TrailerFleetBodyTypes.Any(b => b.Equals(a.Key))).ToDictionary(t => t.Key, t => t.Value);
                        bodyStyleList.Remove("TV");
                    }
                    else
                    {
                        bodyStyleList = bodyStyleList.Where(a => Constants.PowerUnitFleetBodyTypes.Any(b => b.Equals(a.Key))).ToDictionary(t => t.Key, t => t.Value);
                        bodyStyleList.Remove("PC");
                        bodyStyleList.Remove("MH");
                    }
                }
            }

            if (StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MO"))
            {
                vehicleDetailsVM.VehDtlCountyPlateTypeList = codeService.getAllCodeTable("CNTYPLTTYPE", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            }
            vehicleDetailsVM.CdTblBodyStyle = bodyStyleList.getSelectListItemsWithCode(true).ToSelectListItems();
            vehicleDetailsVM.cdTblLuggageList = _iCodeTableQueryService.getAllCodeTable("YES&NO", webContext.UserLanguagePref).getSelectListItemsWithCode(false, "N").ToSelectListItems();
            vehicleDetailsVM.CdTblRestrictedPlatType = codeService.getAllCodeTable("RESTPLTTYPE", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            vehicleDetailsVM.CdTblRegistrantType = codeService.getAllCodeTable("CARRTYP", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            vehicleDetailsVM.CdTblVehicleUseType = codeService.getAllCodeTable("VEHUSETYPE", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            vehicleDetailsVM.CdPurchaseLoc = codeService.getAllCodeTable("PURLOC", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems().OrderBy(b => b.Value).ToList();
            vehicleDetailsVM.CdHstSalTyp = codeService.getAllCodeTable("HSTSLTYP", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();

            vehicleDetailsVM.CdPlateDisposition = codeService.getAllCodeTable("PLATDISP", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();

            // Unless the function is "XFF", the "I" entry is removed from the sales-type list;
            // First requires that entry to exist, otherwise it throws.
            if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "XFF"))
                vehicleDetailsVM.CdHstSalTyp.Remove(vehicleDetailsVM.CdHstSalTyp.First(x => StringUtil.equalsIgnoreCase(x.Value, "I")));
            // The exemption list depends on the current sales type: "N" uses RSTEXMP, "R" or "D"
            // uses HSTEXMP, and any other value, including null, gives an empty list.
            if (vehicleDetailsVM.HstSalTyp == "N")
            {
                vehicleDetailsVM.HSTExemptionCode = codeService.getAllCodeTable("RSTEXMP", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            }
            else if (vehicleDetailsVM.HstSalTyp == "R" || vehicleDetailsVM.HstSalTyp == "D")
            {
                vehicleDetailsVM.HSTExemptionCode = codeService.getAllCodeTable("HSTEXMP", webContext.UserLanguagePref).getSelectListItemsWithCode(true).ToSelectListItems();
            }
            else
            {
                vehicleDetailsVM.HSTExemptionCode = new List<SelectListItem>();
            }

            // When the route carries IsVehInquiry, weight groups are loaded only if it is false;
            // without that route value, the function name VehicleTransactionInquiry alone
            // suppresses the load.
            if (this.RouteData.Values["IsVehInquiry"] != null)
            {
                bool isVehicleInquiry = (bool)this.RouteData.Values["IsVehInquiry"];
                if (!isVehicleInquiry)
                    loadWeightGroupDdl(vehicleDetailsVM, null);
            }
            else
            {
                if (vehicleDetailsVM.IrpFunction != "VehicleTransactionInquiry")
                {
                    loadWeightGroupDdl(vehicleDetailsVM, null);
                }
            }

            // The title-jurisdiction list is built without a leading blank item for "DC" and with
            // one for every other base jurisdiction.
            var jurDetailslist = _iCdJurQueryService.getAllJurisdiction().ToArray();
            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.BaseJuris, "DC"))
            {
                vehicleDetailsVM.JurTblTitleJurisdiction = getJurisdictionSelectListItemsWithCode(jurDetailslist, false).ToSelectListItems();
            }
            else
            {
                vehicleDetailsVM.JurTblTitleJurisdiction = getJurisdictionSelectListItemsWithCode(jurDetailslist, true).ToSelectListItems();
            }
            
                // If the configured base jurisdiction is in the list, it is taken out and
                // reinserted: at index 0 for "DC", or at index 1, after the first entry, for
                // others. It stays removed for an "ID" intrastate foreign-power fleet.
                if (vehicleDetailsVM.JurTblTitleJurisdiction.Any(a => a.Value == Utility.Standard.Util.Constants.UtilSettings.BaseJuris))
            {
                SelectListItem acc = vehicleDetailsVM.JurTblTitleJurisdiction.First(a => a.Value == Utility.Standard.Util.Constants.UtilSettings.BaseJuris);
                vehicleDetailsVM.JurTblTitleJurisdiction.Remove(acc);

                if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.BaseJuris, "DC"))
                {
                    vehicleDetailsVM.JurTblTitleJurisdiction.Insert(0, acc);
                }
                else if (!(StringUtil.equalsIgnoreCase(vehicleDetailsVM.BaseJuris, "ID") && webContext.IsIntrastateFleet && StringUtil.equalsIgnoreCase(fleeDetails.FltType, Constants.CMVFleetTypes.Foreign_Power_Fleet)))
                {
                    vehicleDetailsVM.JurTblTitleJurisdiction.Insert(1, acc);
                }

                // "WV" reduces the list to the base jurisdiction alone. For "CT", with [first, x,
                // y, CT], the steps give [first, CT, x, y], then [first, x, y], then [x, y], and
                // finally [CT, x, y].
                if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.BaseJuris, "WV"))
                {
                    vehicleDetailsVM.JurTblTitleJurisdiction = new List<SelectListItem>();
                    vehicleDetailsVM.JurTblTitleJurisdiction.Insert(0, acc);
                }
                else if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.BaseJuris, "CT"))
                {
                    vehicleDetailsVM.JurTblTitleJurisdiction.Remove(acc);
                    vehicleDetailsVM.JurTblTitleJurisdiction.Remove(vehicleDetailsVM.JurTblTitleJurisdiction[0]);
                    vehicleDetailsVM.JurTblTitleJurisdiction.Insert(0, acc);
                }
            }
            var dstTypeDic = _iCodeTableQueryService.getAllCodeTable("DISTTYPE", webContext.UserLanguagePref);

            // Internal users, non-intrastate fleets and functions other than "RWC" get every
            // district type; the remaining case excludes "E".
            if (webContext.IsIntrastateFleet && !webContext.IsInternal && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
            {
                vehicleDetailsVM.cdTblDstType = dstTypeDic.getSelectListItemsWithCode(true).Where(x => x.Value != "E").ToList().Select(x=>x).ToList().ToSelectListItems();
            } else
                vehicleDetailsVM.cdTblDstType = dstTypeDic.getSelectListItemsWithCode(true).ToSelectListItems();

            var dstOprTypeDic = _iCodeTableQueryService.getAllCodeTable("OPRTYPE", webContext.UserLanguagePref);
            vehicleDetailsVM.cdTblOprationtype = dstOprTypeDic.getSelectListItemsWithCode(true).ToSelectListItems();


            // Counties are looked up by the FIPS code mapped to the base jurisdiction, and the
            // indexer throws if that jurisdiction is missing from the map. FIPS codes become
            // case-insensitive keys, so duplicate codes would make ToDictionary throw.
            List<CdCountyDto> countyCds = _iCdCountyQueryService.getAllCountyByJurCD(Constants.GetJurFipsCodeDic[Utility.Standard.Util.Constants.UtilSettings.BaseJuris]);
            var dicCDescription = new Dictionary<string, string>();
            if (countyCds != null)
            {
                dicCDescription = countyCds.ToDictionary(x => x.FipsCntyCd.ToString(), x => x.CntyName, StringComparer.OrdinalIgnoreCase);
            }
            vehicleDetailsVM.cdCounty = dicCDescription.getSelectListItemsWithOutCode(true).ToSelectListItems();


            // The highway-district list starts empty and is filled only when a county is already
            // selected on the view model.
            vehicleDetailsVM.highwayDistrictList = new List<SelectListItem>();
            if (StringUtil.isNotBlank(vehicleDetailsVM.County))
            {
                List<CdHighwayDistDto> highWayDistCDs = new List<CdHighwayDistDto>();
                Dictionary<string, string> dicHighWayDistCDescription = new Dictionary<string, string>();
                // For base jurisdiction "MB", the lookup is made with an empty county code instead
                // of the selected county.
                string countyCode = StringUtil.equalsIgnoreCase(Utility.Standard.Util.Constants.UtilSettings.BaseJuris, "MB") ? string.Empty : vehicleDetailsVM.County;
                highWayDistCDs = _iCdHighwayDistQueryService.GetHighwayDistList(countyCode);
                if (highWayDistCDs != null)
                {
                    dicHighWayDistCDescription = highWayDistCDs.ToDictionary(x => x.HighwayDistCd.ToString(),
            x => x.HighwayDistDesc, StringComparer.OrdinalIgnoreCase);
                }
                vehicleDetailsVM.highwayDistrictList = dicHighWayDistCDescription.getSelectListItemsWithOutCode(true).ToSelectListItems();
            }


            // The plate status list is built from PLATSTAT with the same leading-blank option used
            // for most of the other lists.
            var platestatus = _iCodeTableQueryService.getAllCodeTable("PLATSTAT", webContext.UserLanguagePref);
            vehicleDetailsVM.CdTblPlateStatus = platestatus.getSelectListItemsWithCode(true).ToSelectListItems();

        }

    }
}
