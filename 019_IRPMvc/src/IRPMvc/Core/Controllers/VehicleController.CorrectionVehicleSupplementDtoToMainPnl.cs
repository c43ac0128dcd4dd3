/*
 * Copies a correction vehicle supplement record onto the vehicle details view model that backs the
 * main panel, then loads the vehicle's documents. Flags stored as "Y" strings become booleans, and
 * zero or negative numbers become empty strings so the form shows blanks. The HST sales type picks
 * which exemption code table fills a select list, and intrastate fleets also get distance, county
 * and highway district fields. The document lookup takes its fleet and supplement keys from the
 * request's webContext, chosen by the current function and the record's service type. The method
 * then either fills the document section or sets the document trigger.
 */
using GenOutbound.Standard;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Options;
using Newtonsoft.Json;
using Serilog;
using Unity;
using Unity.Microsoft.DependencyInjection;
using Utility.Core;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models.Vehicle;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System;
using System.Collections.Generic;
using System.Diagnostics.Metrics;
using System.Linq;
using System.Net.Http;
using System.Net.WebSockets;
using System.Resources;
using System.Security.Policy;
using System.Transactions;
using static System.Net.Mime.MediaTypeNames;
using static Utility.Standard.Util.Constants;
using Microsoft.Extensions.DependencyInjection;
using Unity.Interception;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.Extensions.Configuration;
using Unity.Injection;
using System.Net.NetworkInformation;
using System.Linq.Expressions;
using System.Web;
using System.Reflection.Emit;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using IRPMvc.Core.Util;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        /// Fills vehicleDetailsVM in place and returns nothing, reading webContext and the injected
        /// query services for the code tables, highway districts, earlier supplements and
        /// documents.
        /// </summary>
        private void CorrectionVehicleSupplementDtoToMainPnl(VehicleDetailsVM vehicleDetailsVM, CorrectionVehicleSupplementDto correctionVehicleSupplementDto, bool fromCopyTo)
        {
            vehicleDetailsVM.CalrarioDistanceFlag = correctionVehicleSupplementDto.getCalrarioF();
            vehicleDetailsVM.CalrarioTrailerFlag = correctionVehicleSupplementDto.getCalrarioTrlF();
            // Only an exact uppercase "Y" counts here, while the equalsIgnoreCase checks further
            // down also accept "y". A value of "N", blank or lowercase leaves the indicator false.
            vehicleDetailsVM.IsTearIndicator = correctionVehicleSupplementDto.TmpAuthF == "Y" ? true : false;
            // The day count is shown only when the temporary authority indicator is set; otherwise
            // NoOfDays is an empty string, even if TmpAuthDaysNbr holds a number.
            vehicleDetailsVM.NoOfDays = vehicleDetailsVM.IsTearIndicator ? correctionVehicleSupplementDto.TmpAuthDaysNbr.ToString() : string.Empty;
            vehicleDetailsVM.UTSpecialTruckFlag = correctionVehicleSupplementDto.getRalrorelSpecialTrkInd();
            vehicleDetailsVM.CoSpecialTruck = correctionVehicleSupplementDto.getMfrmUpdtF();
            vehicleDetailsVM.VehicleIdTxt = correctionVehicleSupplementDto.getVehId().ToString();
            vehicleDetailsVM.SeqNoTxt = correctionVehicleSupplementDto.getSeqNo().ToString();
            vehicleDetailsVM.TransId = correctionVehicleSupplementDto.getSrvcTransId().ToString();

            vehicleDetailsVM.PlateFeeOverride = correctionVehicleSupplementDto.PltFeeOvrrdF == "Y" ? true : false;
            vehicleDetailsVM.CabCardFeeOverride = correctionVehicleSupplementDto.CabCardFeeOvrrdF == "Y" ? true : false;
            vehicleDetailsVM.CitationF = correctionVehicleSupplementDto.CitationF == "Y" ? true : false;
            vehicleDetailsVM.TAFeeOverride = correctionVehicleSupplementDto.TearFeeOvrrd == "Y" ? true : false;
            vehicleDetailsVM.StkrFeeOverride = correctionVehicleSupplementDto.StickerFeeOverride == "Y" ? true : false;
            vehicleDetailsVM.LateFeeOverride = correctionVehicleSupplementDto.LatePenaltyFlag == "Y" ? true : false;
            vehicleDetailsVM.Luggage = correctionVehicleSupplementDto.LuggageF;
            // Zero horsepower shows as an empty field rather than "0". For example, 0 gives "" and
            // 350 gives "350".
            vehicleDetailsVM.HorsePowerBuses = correctionVehicleSupplementDto.HorsePower > 0 ? correctionVehicleSupplementDto.HorsePower.ToString() : "";
            vehicleDetailsVM.LeaseOrOwner = correctionVehicleSupplementDto.LEASEType;
            vehicleDetailsVM.VINOverride = correctionVehicleSupplementDto.VINOverrideF == "Y" ? true : false;
            // Unlike the other amounts in this method, a zero county credit becomes null rather
            // than an empty string. For example, 0.00M gives null and 12.50M gives "12.50".
            vehicleDetailsVM.GVWAdjustmentAmount = correctionVehicleSupplementDto.CNTYCreditAmt == 0.00M ? null : correctionVehicleSupplementDto.CNTYCreditAmt.ToString();
            vehicleDetailsVM.VehDtlCountyPlate = correctionVehicleSupplementDto.CntyPlateNbr;

            // The existing-plate flag is tested first, so when both flags are "Y" only the
            // existing-plate settings apply. When neither flag is "Y", IsUseExistingPlate,
            // ExistingPlate and IsNewPlateRequired keep whatever values the model already had.
            if (correctionVehicleSupplementDto.ExistingPlateF.Equals("Y"))
            {
                vehicleDetailsVM.IsUseExistingPlate = true;
                vehicleDetailsVM.ExistingPlate = correctionVehicleSupplementDto.ExistingPlateNbr.ToString();
                vehicleDetailsVM.IsNewPlateRequired = false;
            }
            else if (correctionVehicleSupplementDto.NewPlateF.Equals("Y"))
            {
                // Inside this branch NewPlateF is already known to be "Y", so this always sets
                // true.
                vehicleDetailsVM.IsNewPlateRequired = correctionVehicleSupplementDto.NewPlateF == "Y" ? true : false;
                // Marks the new-plate field visible, keyed by the id that
                // _VehicleDetailsVMHelper.cIdForController builds for IsNewPlateRequired.
                vehicleDetailsVM.VisiblePropDictionary[_VehicleDetailsVMHelper.cIdForController(m => m.IsNewPlateRequired).ToString()] = true;
            }

            vehicleDetailsVM.SaftyChangeDuringYear = correctionVehicleSupplementDto.SafeF;
            vehicleDetailsVM.SetEffectiveDateToPurchaseDate = correctionVehicleSupplementDto.ChngSupEffDTF.equalsIgnoreCase("Y") ? true : false;
            // ChangePurchaseDateF drives two flags. "Y" sets PurchaseDateWithinSupEffMMYY, "F"
            // sets IsFirstVehicle, and any other value leaves both false, so at most one of them
            // is true.
            vehicleDetailsVM.PurchaseDateWithinSupEffMMYY = correctionVehicleSupplementDto.ChangePurchaseDateF.equalsIgnoreCase("Y") ? true : false;
            vehicleDetailsVM.IsFirstVehicle = correctionVehicleSupplementDto.ChangePurchaseDateF.equalsIgnoreCase("F") ? true : false;
            // A zero amount becomes an empty string, so the field shows blank instead of "0". The
            // same zero-to-blank rule applies to each fee amount through ParkingFee.
            vehicleDetailsVM.CountyStateFeeAmount = correctionVehicleSupplementDto.CntyStateAmt == decimal.Zero ? string.Empty : correctionVehicleSupplementDto.CntyStateAmt.ToString();
            vehicleDetailsVM.CountyFee = correctionVehicleSupplementDto.CntyFee == decimal.Zero ? string.Empty : correctionVehicleSupplementDto.CntyFee.ToString();
            vehicleDetailsVM.CountyPlateExpiration = correctionVehicleSupplementDto.CntyPlateExpDT.DateToString();
            // CoSpecialTruck was already set from getMfrmUpdtF above; this assignment runs later,
            // so the model keeps CalrarioSptruckF.
            vehicleDetailsVM.CoSpecialTruck = correctionVehicleSupplementDto.CalrarioSptruckF;
            vehicleDetailsVM.OverrideAdministrativeFee = correctionVehicleSupplementDto.AdmF.equalsIgnoreCase("Y") ? true : false;
            vehicleDetailsVM.BaseJurCreditWaiveF = correctionVehicleSupplementDto.BaseJurCreditWaiveF.equalsIgnoreCase("Y") ? true : false;
            vehicleDetailsVM.InspectionFeeOverride = correctionVehicleSupplementDto.InspectionFeeOvrrd.equalsIgnoreCase("Y") ? true : false;
            vehicleDetailsVM.ReInspectionFeeOverride = correctionVehicleSupplementDto.ReInspectionFeeOvrrd.equalsIgnoreCase("Y") ? true : false;
            vehicleDetailsVM.LateInspectionFeeOverride = correctionVehicleSupplementDto.LateInspectionFeeOvrrd.equalsIgnoreCase("Y") ? true : false;
            vehicleDetailsVM.InspectionFee = correctionVehicleSupplementDto.InspectionFee == decimal.Zero ? string.Empty : correctionVehicleSupplementDto.InspectionFee.ToString();
            vehicleDetailsVM.OriginalInspectionFee = correctionVehicleSupplementDto.OriginalInspectionFee == decimal.Zero ? string.Empty : correctionVehicleSupplementDto.OriginalInspectionFee.ToString();
            vehicleDetailsVM.ReinspectionFee = correctionVehicleSupplementDto.ReInspectionFee == decimal.Zero ? string.Empty : correctionVehicleSupplementDto.ReInspectionFee.ToString();
            vehicleDetailsVM.OriginalReinspectionFee = correctionVehicleSupplementDto.OriginalReInspectionFee == decimal.Zero ? string.Empty : correctionVehicleSupplementDto.OriginalReInspectionFee.ToString();
            vehicleDetailsVM.LateInspectionFee = correctionVehicleSupplementDto.LateInspectionFee == decimal.Zero ? string.Empty : correctionVehicleSupplementDto.LateInspectionFee.ToString();
            vehicleDetailsVM.OriginalLateInspectionFee = correctionVehicleSupplementDto.OriginalLateInspectionFee == decimal.Zero ? string.Empty : correctionVehicleSupplementDto.OriginalLateInspectionFee.ToString();
            vehicleDetailsVM.ParkingFee = correctionVehicleSupplementDto.ParkingFee == decimal.Zero ? string.Empty : correctionVehicleSupplementDto.ParkingFee.ToString();

            // HST numbers that are zero or negative become empty strings, so only positive values
            // reach the form.
            vehicleDetailsVM.HstNbr = correctionVehicleSupplementDto.HstNbr > 0 ? correctionVehicleSupplementDto.HstNbr.ToString() : "";
            // The sales type is trimmed because the exemption table choice below compares it
            // exactly with "N", "R" and "D".
            vehicleDetailsVM.HstSalTyp = correctionVehicleSupplementDto.HstSalesTypeInd.Trim();
            vehicleDetailsVM.HstSellDealerNbr = correctionVehicleSupplementDto.HstSellDealerNbr > 0 ? correctionVehicleSupplementDto.HstSellDealerNbr.ToString() : "";
            vehicleDetailsVM.HstSellDealerOvrNbr = correctionVehicleSupplementDto.HstSellDealerOvrNbr > 0 ? correctionVehicleSupplementDto.HstSellDealerOvrNbr.ToString() : "";
            vehicleDetailsVM.HstBuyerDealerNbr = correctionVehicleSupplementDto.HstBuyerDealerNbr > 0 ? correctionVehicleSupplementDto.HstBuyerDealerNbr.ToString() : "";
            vehicleDetailsVM.HstBuyerDealerOvrNbr = correctionVehicleSupplementDto.HstBuyerDealerOvrNbr > 0 ? correctionVehicleSupplementDto.HstBuyerDealerOvrNbr.ToString() : "";
            vehicleDetailsVM.HstExemptionCd = correctionVehicleSupplementDto.HstExemptionCd;
            vehicleDetailsVM.LesseeCustNo = correctionVehicleSupplementDto.LesseeCustNo;
            vehicleDetailsVM.PurchLocation = correctionVehicleSupplementDto.PurchLoc;
            // A "Y"/"N" string copy of the sticker override is kept alongside the boolean
            // StkrFeeOverride set earlier, and is read with a case-insensitive test.
            vehicleDetailsVM.StkrFeeOverrideString = correctionVehicleSupplementDto.StickerFeeOverride.equalsIgnoreCase("Y") ? "Y" : "N";
            vehicleDetailsVM.TaxableM = correctionVehicleSupplementDto.TaxableM > decimal.Zero ? correctionVehicleSupplementDto.TaxableM.ToString() : string.Empty;
            // The replacement permit flag is stored both as a "Y"/"N" string and as a boolean, and
            // both come from the same case-insensitive test.
            vehicleDetailsVM.ChargeReplaceVehiclePermitFString = correctionVehicleSupplementDto.ChargeReplaceVehiclePermitF.equalsIgnoreCase("Y") ? "Y" : "N";
            vehicleDetailsVM.ChargeReplaceVehiclePermitF = correctionVehicleSupplementDto.ChargeReplaceVehiclePermitF.equalsIgnoreCase("Y") ? true : false;
            vehicleDetailsVM.McoF = correctionVehicleSupplementDto.McoF;
            // Sales type "N" loads the RSTEXMP code table, "R" or "D" loads HSTEXMP, and any other
            // value gets an empty list. Descriptions follow the user's language preference.
            if (vehicleDetailsVM.HstSalTyp == "N")
            {
                vehicleDetailsVM.HSTExemptionCode = _iCodeTableQueryService.getAllCodeTable("RSTEXMP", webContext.UserLanguagePref).getSelectListItemsWithCode(true, "").ToSelectListItems();
            }
            else if (vehicleDetailsVM.HstSalTyp == "R" || vehicleDetailsVM.HstSalTyp == "D")
            {
                vehicleDetailsVM.HSTExemptionCode = _iCodeTableQueryService.getAllCodeTable("HSTEXMP", webContext.UserLanguagePref).getSelectListItemsWithCode(true, "").ToSelectListItems();
            }
            else
            {
                // An empty list rather than null gives the view a list to render when no exemption
                // table applies.
                vehicleDetailsVM.HSTExemptionCode = new List<SelectListItem>();
            }

            // Distance, county, highway district and operation type are filled only for intrastate
            // fleets; for other fleets these fields keep their prior values.
            if (webContext.IsIntrastateFleet)
            {
                vehicleDetailsVM.ActualDistConfirmation = correctionVehicleSupplementDto.ActualDistanceVerified.equalsIgnoreCase("Y") ? true : false;
                vehicleDetailsVM.Distance = correctionVehicleSupplementDto.Mileage > 0 ? correctionVehicleSupplementDto.Mileage.ToString() : string.Empty;
                vehicleDetailsVM.DistanceType = correctionVehicleSupplementDto.MileageType;
                // A county code of 0 becomes an empty string, and that empty string skips the
                // highway district lookup below.
                vehicleDetailsVM.County = correctionVehicleSupplementDto.CountyCode > 0 ? correctionVehicleSupplementDto.CountyCode.ToString() : string.Empty;
                vehicleDetailsVM.HighwayDistrict = correctionVehicleSupplementDto.HighwayDistCode > 0 ? correctionVehicleSupplementDto.HighwayDistCode.ToString() : string.Empty;
                vehicleDetailsVM.OperationType = correctionVehicleSupplementDto.OperationTypeCode;
                if (vehicleDetailsVM.County.IsNotBlank())
                {
                    var highwayDist = new List<CdHighwayDistDto>();
                    var registeredCounties = new Dictionary<string, string>();
                    // For base jurisdiction "MB" the district list is requested with an empty
                    // county instead of the vehicle's county.
                    var vehcounty = Constants.UtilSettings.BaseJuris.equalsIgnoreCase("MB") ? string.Empty : vehicleDetailsVM.County;
                    highwayDist = _iCdHighwayDistQueryService.GetHighwayDistList(vehcounty);
                    // If the query returns null, registeredCounties stays an empty dictionary and
                    // the district select list is built from no entries.
                    if (highwayDist != null)
                    {
                        // Keys are district codes as strings and values are their descriptions.
                        // ToDictionary throws if two districts share a code under case-insensitive
                        // comparison.
                        registeredCounties = highwayDist.ToDictionary(x => x.HighwayDistCd.ToString(), x => x.HighwayDistDesc, StringComparer.OrdinalIgnoreCase);
                    }
                    vehicleDetailsVM.highwayDistrictList = registeredCounties.getSelectListItemsWithOutCode(true, "").ToSelectListItems();
                }
            }

            List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList = null;
            // maxDto is set only on the AXF path, where it holds the vehicle's row in the previous
            // maximum supplement, if one exists.
            VehicleSupplementDto maxDto = null;

            // Under the EOU function, the supplement used for the document query depends on the
            // service type. Outside EOU, the current SupplementNbr with the webContext fleet keys
            // is used directly.
            if (webContext.IrpFunction.equalsIgnoreCase(Constants.SearchFunction.EOU))
            {
                if (correctionVehicleSupplementDto.SrvcTypeInd == "AXF")
                {
                    // For AXF, the previous maximum supplement is checked for the same vehicle. If
                    // a row is found, its SuppNo is used for the document query; otherwise
                    // OldSupplementNbr is used.
                    maxDto = _iVehicleQueryService.vehicleExistsInPreviousMaxSupplement(webContext.AccountNumber,
                                                                                       webContext.FleetNumber,
                                                                                       webContext.FleetExpCcYy,
                                                                                       webContext.FleetExpMm,
                                                                                       webContext.OldSupplementNbr,
                                                                                       correctionVehicleSupplementDto.VehID);
                    if (maxDto != null)
                        mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber, (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy, (int)webContext.FleetExpMm, (int)maxDto.SuppNo, correctionVehicleSupplementDto.VehID, Constants.DocCategory.VEH);
                    else
                        mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber, (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy, (int)webContext.FleetExpMm, (int)webContext.OldSupplementNbr, correctionVehicleSupplementDto.VehID, Constants.DocCategory.VEH);
                }
                else if (correctionVehicleSupplementDto.SrvcTypeInd == Constants.ServiceCode.AXT)
                {
                    // AXT reads documents under the current SupplementNbr rather than the old
                    // supplement.
                    mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber, (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy, (int)webContext.FleetExpMm, (int)webContext.SupplementNbr, correctionVehicleSupplementDto.VehID, Constants.DocCategory.VEH);
                }
                else
                {
                    // Other EOU service types read documents from the old supplement first.
                    mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber, (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy, (int)webContext.FleetExpMm, (int)webContext.OldSupplementNbr, correctionVehicleSupplementDto.VehID, Constants.DocCategory.VEH);
                    // When the old supplement has no documents, the registrant record for RegId
                    // supplies its own account, fleet, expiry, supplement and vehicle id for a
                    // second query. If no registrant is found, the empty list stays.
                    if (mcsDocumentRelIrpDtoList.Count == 0)
                    {
                        var registrantDto = _iVehicleQueryService.fetchRegistrantDetails(correctionVehicleSupplementDto.RegId);
                        if (registrantDto != null)
                        {
                            mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(registrantDto.AccountNo, (int)registrantDto.FleetNo, (int)registrantDto.FlExpCcYy, (int)registrantDto.FltExpMm, (int)registrantDto.SupNo, registrantDto.getVehId(), Constants.DocCategory.VEH);
                        }
                    }
                }
            }
            else
                mcsDocumentRelIrpDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(webContext.AccountNumber, (int)webContext.FleetNumber, (int)webContext.FleetExpCcYy, (int)webContext.FleetExpMm, (int)webContext.SupplementNbr, correctionVehicleSupplementDto.VehID, Constants.DocCategory.VEH);

            // A non-empty list fills the document section from the records found. An empty list is
            // instead passed to DoVehicle_setTriggerForDocument.
            if (mcsDocumentRelIrpDtoList.Count > 0)
            {
                FillDocumentSection(vehicleDetailsVM, mcsDocumentRelIrpDtoList);
            }
            else
            {
                DoVehicle_setTriggerForDocument(vehicleDetailsVM, mcsDocumentRelIrpDtoList);
            }
        }
    }
}
