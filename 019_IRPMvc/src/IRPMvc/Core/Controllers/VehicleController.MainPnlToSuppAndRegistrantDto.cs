/*
 * Maps the vehicle detail view model from the main panel into three persistence shapes: a vehicle
 * supplement DTO, a list of permit credit DTOs and a registrant DTO. Values come from the view
 * model and from the per-request webContext, which supplies the account, fleet, supplement number,
 * office, user and IRP function. MainPnlToSuppDto also calls three query services: the fleet type
 * drives plate and sticker flags for AXV, the stored supplement supplies the effective date, and
 * the vehicle service recomputes the county and state credits. MainPnlToRegistrantDto may look up
 * a factory price when none was entered, and MainPnlToVehiclePermitCredtDto appends permit credits
 * to a list the caller passes in. Yes/no choices are mostly stored as "Y"/"N" strings, and unused
 * columns get a single space, an empty string, zero or DateTime.MinValue.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Collections.Generic;
using Utility.Core.MVC;
using Utility.Core.Models.Account;

using Utility.Core.Models.Supplement;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Utility.Core.Models.Vehicle;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Core.Models;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {

        /// <summary>
        /// Fills the caller's DTO in place and returns that same instance. Several fields are
        /// assigned more than once: AdmF, MfrmUpdtF, SafeF, NewPlateF and CNTYCreditAmt get a value
        /// early and a different one further down. The last assignment is the one that is kept, so
        /// moving a step up or down can change what gets stored.
        /// </summary>
        private VehicleSupplementDto MainPnlToSuppDto(VehicleSupplementDto vehicleSupplementDto, VehicleDetailsVM vehicleDetailsVM)
        {
            // Looks up the fleet with webContext's account, fleet number and expiration. Only its
            // FltType is read, and only inside the AXV branch below. The account number goes
            // through Convert.ToInt32 and must be numeric text.
            FleetDto fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            vehicleSupplementDto.setAccountNo(Convert.ToInt32(webContext.AccountNumber));

            vehicleSupplementDto.setAdmF(" ");
            vehicleSupplementDto.setAdvalorenF(" ");
            vehicleSupplementDto.setCabCardF(" ");
            vehicleSupplementDto.setCabCardPrintf(" ");
            vehicleSupplementDto.setCabCardReturnF(" ");
            vehicleSupplementDto.setChngOwnerF(" ");
            vehicleSupplementDto.setCitationF(" ");
            // Blank Calrario flags default to "N"; other values are stored trimmed.
            vehicleSupplementDto.CalrarioF = StringUtil.isBlank(vehicleDetailsVM.CalrarioDistanceFlag) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CalrarioDistanceFlag);
            vehicleSupplementDto.CalrarioTrlF = StringUtil.isBlank(vehicleDetailsVM.CalrarioTrailerFlag) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CalrarioTrailerFlag);
            vehicleSupplementDto.setCreditMm(0);
            vehicleSupplementDto.setDistinctiveTagF(" ");
            vehicleSupplementDto.setFedVehUseTaxF(" ");
            vehicleSupplementDto.setFeeCompInd(" ");
            vehicleSupplementDto.setFleetNo(webContext.FleetNumber);
            // The stored fleet expiration comes from the view model's year and month, while the
            // fleet and supplement lookups use webContext's FleetExpCcYy and FleetExpMm.
            vehicleSupplementDto.setFltExpCcYy(Convert.ToInt16(vehicleDetailsVM.ExpirationYear));
            vehicleSupplementDto.setFltExpMm(Convert.ToInt16(vehicleDetailsVM.ExpirationMonth));
            vehicleSupplementDto.setInvAssignf("N");
            vehicleSupplementDto.setStkrAssignF("N");
            // Local server time, taken at mapping time.
            vehicleSupplementDto.setLastUpdTs(DateTime.Now);
            vehicleSupplementDto.setLastUpdUserId(webContext.UserId);
            vehicleSupplementDto.McoF = StringUtil.isBlank(vehicleDetailsVM.McoF) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.McoF);
            vehicleSupplementDto.OfficeId = webContext.OfficeId;
            // The same flag later decides whether the county credit is computed from the purchase
            // date or from the supplement effective date.
            vehicleSupplementDto.ChngSupEffDTF = vehicleDetailsVM.SetEffectiveDateToPurchaseDate ? "Y" : "N";
            vehicleSupplementDto.setPrivateDealerF(" ");
            // The first vehicle gets the third value "F" instead of Y/N. Code that reads
            // ChangePurchaseDateF must handle all three values.
            if (vehicleDetailsVM.IsFirstVehicle)
            {
                vehicleSupplementDto.ChangePurchaseDateF = "F";
            }
            else
            {
                vehicleSupplementDto.ChangePurchaseDateF = vehicleDetailsVM.PurchaseDateWithinSupEffMMYY ? "Y" : "N";
            }
            // Replaces the blank that AdmF got at the top of the method.
            vehicleSupplementDto.AdmF = vehicleDetailsVM.OverrideAdministrativeFee ? "Y" : "N";
            vehicleSupplementDto.BaseJurCreditWaiveF = vehicleDetailsVM.BaseJurCreditWaiveF ? "Y" : "N";
            vehicleSupplementDto.setMfrmPayId(" ");
            vehicleSupplementDto.setMfrmUpdtF(" ");
            vehicleSupplementDto.setMoreDocsF(" ");
            vehicleSupplementDto.TaxAdjAmount = 0;
            vehicleSupplementDto.ExistingPlateF = vehicleDetailsVM.IsUseExistingPlate ? "Y" : "N";
            vehicleSupplementDto.ExistingPlateNbr = StringUtil.trimToEmpty(vehicleDetailsVM.ExistingPlate);
            // Baseline plate flag. It is forced to "N" only when all of these hold: a trailer
            // fleet, a renewal, the view model's function is exactly "RWC", VehSupp is exactly
            // "CVF", and the user is internal. Otherwise it follows IsNewPlateRequired. The
            // branches below can still replace it.
            vehicleSupplementDto.NewPlateF = (webContext.IsTrailerFleet && vehicleDetailsVM.IsRenewal && vehicleDetailsVM.IrpFunction == "RWC" && webContext.VehSupp == "CVF" && webContext.IsInternal) ? "N" : vehicleDetailsVM.IsNewPlateRequired ? "Y" : "N";

            // This check is an exact, case-sensitive match on "AXV", unlike the RWC/CVF test
            // below, which ignores case.
            if (webContext.IrpFunction == "AXV")
            {
                // Converter gear fleets get "A", a third plate-flag value alongside Y and N.
                if (fleetDto.FltType == CMVFleetTypes.CONVERTER_GEAR) //Is the fleet type in AXV screen converter Gear (F)
                {
                    vehicleSupplementDto.NewPlateF = "A";
                }
                else
                {
                    vehicleSupplementDto.NewPlateF = vehicleDetailsVM.IsNewPlateRequired ? "Y" : "N";
                }

                // NewStkrF is set only on the AXV path: "N" for a permanent trailer fleet
                // (case-insensitive match) and "Y" for any other fleet type. On other functions
                // the DTO keeps whatever value it came in with.
                vehicleSupplementDto.NewStkrF = StringUtil.equalsIgnoreCase(fleetDto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet) ? "N" : "Y";
                vehicleSupplementDto.Remanufacture = vehicleDetailsVM.IsRemanufactured ? "Y" : "N";

            }
            else if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC") && StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF"))
            {
                // Whenever webContext's function is RWC and VehSupp is CVF, in any case, this
                // replaces the value from the combined condition above with IsNewPlateRequired.
                vehicleSupplementDto.setNewPlateF(vehicleDetailsVM.IsNewPlateRequired ? "Y" : "N");
            }



            // NonUseF is stored as an empty string, not the single space used for most unused
            // flags.
            vehicleSupplementDto.setNonUseF(string.Empty);

            // Null HST codes become empty strings so the DTO never carries null in these two
            // fields.
            vehicleSupplementDto.HstExemptionCd = vehicleDetailsVM.HstExemptionCd == null ? "" : vehicleDetailsVM.HstExemptionCd;
            vehicleSupplementDto.HstSalesTypeInd = vehicleDetailsVM.HstSalTyp == null ? "" : vehicleDetailsVM.HstSalTyp;
            // HstNbr is assigned only for non-empty input; otherwise the DTO keeps whatever value
            // it came in with. Non-empty text must parse as an integer.
            if (vehicleDetailsVM.HstNbr != null && vehicleDetailsVM.HstNbr != "")
            {
                vehicleSupplementDto.HstNbr = vehicleDetailsVM.HstNbr == null ? 0 : Convert.ToInt32(vehicleDetailsVM.HstNbr);
            }
            // Dealer numbers are copied only for sale type "D" (case-sensitive). For any other
            // sale type they stay as they were in the incoming DTO. A null dealer number becomes
            // 0; any other value must parse as an integer.
            if (vehicleDetailsVM.HstSalTyp != null && vehicleDetailsVM.HstSalTyp != "" && vehicleDetailsVM.HstSalTyp == "D")
            {
                vehicleSupplementDto.HstSellDealerNbr = vehicleDetailsVM.HstSellDealerNbr == null ? 0 : Convert.ToInt32(vehicleDetailsVM.HstSellDealerNbr);
                vehicleSupplementDto.HstSellDealerOvrNbr = vehicleDetailsVM.HstSellDealerOvrNbr == null ? 0 : Convert.ToInt32(vehicleDetailsVM.HstSellDealerOvrNbr);
                vehicleSupplementDto.HstBuyerDealerNbr = vehicleDetailsVM.HstBuyerDealerNbr == null ? 0 : Convert.ToInt32(vehicleDetailsVM.HstBuyerDealerNbr);
                vehicleSupplementDto.HstBuyerDealerOvrNbr = vehicleDetailsVM.HstBuyerDealerOvrNbr == null ? 0 : Convert.ToInt32(vehicleDetailsVM.HstBuyerDealerOvrNbr);
            }
            // Purchase location and taxable amount are assigned only when non-empty; otherwise the
            // DTO keeps its incoming values. The amount must parse as a decimal.
            if (vehicleDetailsVM.PurchLocation != null && vehicleDetailsVM.PurchLocation != "")
            {
                vehicleSupplementDto.PurchLoc = vehicleDetailsVM.PurchLocation;
            }
            if (vehicleDetailsVM.TaxableM != null && vehicleDetailsVM.TaxableM != "")
            {
                vehicleSupplementDto.TaxableM = Convert.ToDecimal(vehicleDetailsVM.TaxableM);
            }
            vehicleSupplementDto.setOldMfrmPayId(" ");
            vehicleSupplementDto.setOtherDocF(" ");
            vehicleSupplementDto.setPersonalizedF(" ");
            vehicleSupplementDto.setPlateReturnedF("N");
            // This lease-based SafeF is later replaced by the trailer-fleet step, which sets SafeF
            // from SaftyChangeDuringYear on both of its branches.
            if (vehicleDetailsVM.IsLeaseExpectedToChange)
                vehicleSupplementDto.setSafeF("Y");
            else
                vehicleSupplementDto.setSafeF("N");
            vehicleSupplementDto.setSalesTaxF(" ");
            // The same webContext supplement number is used to fetch the stored supplement further
            // down.
            vehicleSupplementDto.setSupNo(webContext.SupplementNbr);
            vehicleSupplementDto.setTfr180DayF(" ");
            vehicleSupplementDto.setTfrFrmAcNbr(0);
            vehicleSupplementDto.setTfrFrmFleetMm(0);
            vehicleSupplementDto.setTfrFrmFleetNbr(0);
            vehicleSupplementDto.setTfrFrmSupNbr(0);
            vehicleSupplementDto.setTfrPlateCcYy(" ");
            vehicleSupplementDto.setTfrPlateNbr(" ");
            vehicleSupplementDto.setTfrPlateType(" ");
            vehicleSupplementDto.setTitleF(" ");

            vehicleSupplementDto.HVUTTyp = string.Empty;
            // The county plate number is kept for every jurisdiction. The county plate type,
            // weight and short-term lease flag are filled only for an MO base jurisdiction;
            // elsewhere the type stays empty and the weight stays 0.
            vehicleSupplementDto.CntyPlateNbr = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlCountyPlate);
            vehicleSupplementDto.CntyPlateType = string.Empty;
            vehicleSupplementDto.setCntyWgt(0);

            // The jurisdiction here comes from the configured Constants.UtilSettings.BaseJuris.
            // The WV test before the credit calculation instead reads the view model's BaseJuris.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                vehicleSupplementDto.CntyPlateType = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlCountyPlateType);
                // A null county weight is stored as 0.
                vehicleSupplementDto.setCntyWgt(StringUtil.IsNotNull(vehicleDetailsVM.VehDtlCountyWeight) ? vehicleDetailsVM.VehDtlCountyWeight : 0);
                vehicleSupplementDto.setShortTermLeageFlag(vehicleDetailsVM.IsLease ? "Y" : "N");
            }

            // This direct conversion is only provisional. CNTYCreditAmt is overwritten with the
            // service-computed county credit after CalculateCountyAndStateCredit runs.
            vehicleSupplementDto.CNTYCreditAmt = StringUtil.ConvertToDecimal(vehicleDetailsVM.GVWAdjustmentAmount);
            vehicleSupplementDto.TmpAuthF = vehicleDetailsVM.IsTearIndicator ? "Y" : "N";
            // NoOfDays goes through Convert.ToInt16, so any non-empty value must fit a 16-bit
            // integer.
            vehicleSupplementDto.TmpAuthDaysNbr = Convert.ToInt16(vehicleDetailsVM.NoOfDays);
            vehicleSupplementDto.CntyUseTaxExempt = string.Empty;
            // A blank special-truck flag defaults to "N"; other values are stored trimmed.
            vehicleSupplementDto.RalrorelSpecialTrkInd = StringUtil.isBlank(vehicleDetailsVM.UTSpecialTruckFlag) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.UTSpecialTruckFlag);
            //added for AXV as part of SOW-13212
            vehicleSupplementDto.setMfrmUpdtF(StringUtil.isBlank(vehicleDetailsVM.CoSpecialTruck) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CoSpecialTruck));
            //retrieve supp
            SupplementDto supplement = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
            // The vehicle's effective date comes from the supplement record just fetched, not from
            // the view model's SuppEffectiveDate.
            vehicleSupplementDto.setVehSupEffDt(supplement.getSuppEffDate());
            vehicleSupplementDto.setWgtIncrsF(" ");
            vehicleSupplementDto.setPrivateDealerF(" ");
            vehicleSupplementDto.setBackWgt(0);
            vehicleSupplementDto.setBackMonthQ(0);
            // Both branches assign the same trimmed value, so SafeF ends up as
            // SaftyChangeDuringYear whatever the fleet type. This replaces the lease-based value
            // set earlier.
            if (webContext.IsTrailerFleet)
            {
                vehicleSupplementDto.SafeF = StringUtil.trimToEmpty(vehicleDetailsVM.SaftyChangeDuringYear);
            }
            
            else
            {
                vehicleSupplementDto.SafeF = StringUtil.trimToEmpty(vehicleDetailsVM.SaftyChangeDuringYear);
            }
            // Both this flag and StickerFeeOverride below come from StkrFeeOverride, so the two
            // always match.
            vehicleSupplementDto.ChargeReplaceValueStickerF = Convert.ToString(vehicleDetailsVM.StkrFeeOverride ? "Y" : "N");

            

            vehicleSupplementDto.ChargeReplaceVehiclePermitF = Convert.ToString(vehicleDetailsVM.ChargeReplaceVehiclePermitF ? "Y" : "N");
            // DateTime.MinValue serves as the "no back-registration date" value. The registrant
            // mapping uses the same convention.
            vehicleSupplementDto.setBackRegExpCcYyMm(DateTime.MinValue);
            
            vehicleSupplementDto.LienHolder = "N";
            // Horsepower is kept only for body style "BS" (case-sensitive); every other style
            // stores 0. The same "BS" code gets special axle handling in the factory-price lookup.
            vehicleSupplementDto.HorsePower = vehicleDetailsVM.VehDtlBodyStyle == "BS"? StringUtil.ConvertToInt(vehicleDetailsVM.HorsePowerBuses) :0;
            vehicleSupplementDto.LuggageF = vehicleDetailsVM.Luggage;
            vehicleSupplementDto.VINOverrideF = vehicleDetailsVM.VINOverride ? "Y" : "N";
            vehicleSupplementDto.LEASEType = vehicleDetailsVM.LeaseOrOwner;
            vehicleSupplementDto.PltFeeOvrrdF = vehicleDetailsVM.PlateFeeOverride? "Y": "N";
            vehicleSupplementDto.CabCardFeeOvrrdF = vehicleDetailsVM.CabCardFeeOverride  ? "Y" : "N";
            vehicleSupplementDto.CitationF = vehicleDetailsVM.CitationF? "Y": "N";
            vehicleSupplementDto.TearFeeOvrrd = vehicleDetailsVM.TAFeeOverride? "Y": "N";
            vehicleSupplementDto.StickerFeeOverride = vehicleDetailsVM.StkrFeeOverride ? "Y" : "N";
            vehicleSupplementDto.LatePenaltyFlag = vehicleDetailsVM.LateFeeOverride ? "Y" : "N";
            vehicleSupplementDto.CntyPlateExpDT = StringUtil.ConvertToDateTime( vehicleDetailsVM.CountyPlateExpiration);
            vehicleSupplementDto.CntyStateAmt = StringUtil.ConvertToDecimal( vehicleDetailsVM.CountyStateFeeAmount);
            vehicleSupplementDto.CntyFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyFee);
            // Both CalrarioSptruckF and MfrmUpdtF are derived from CoSpecialTruck with the same
            // "N" default, so the two hold the same value.
            vehicleSupplementDto.CalrarioSptruckF = StringUtil.isBlank(vehicleDetailsVM.CoSpecialTruck) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CoSpecialTruck);
            vehicleSupplementDto.InspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.InspectionFee);
            vehicleSupplementDto.ReInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.ReinspectionFee);
            vehicleSupplementDto.LateInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.LateInspectionFee);
            vehicleSupplementDto.OriginalInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.OriginalInspectionFee);
            vehicleSupplementDto.OriginalReInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.OriginalReinspectionFee);
            vehicleSupplementDto.OriginalLateInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.OriginalLateInspectionFee);
            vehicleSupplementDto.ParkingFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.ParkingFee);
            vehicleSupplementDto.InspectionFeeOvrrd = vehicleDetailsVM.InspectionFeeOverride ? "Y" : "N";
            vehicleSupplementDto.ReInspectionFeeOvrrd = vehicleDetailsVM.ReInspectionFeeOverride ? "Y" : "N";
            vehicleSupplementDto.LateInspectionFeeOvrrd = vehicleDetailsVM.LateInspectionFeeOverride ? "Y" : "N";
            vehicleSupplementDto.SecondPlateF = vehicleDetailsVM.SecondPlateF? "Y" :"N";            
            vehicleSupplementDto.SecondPlateFeeOverrideF = vehicleDetailsVM.SecondPlateFeeOverrideF? "Y": "N";            
            //changes added for OverWeight recalculate in backend
            decimal cntyCreditAmt = 0;
            decimal cntyStateCreditAmt = 0;
            // Chooses the credit start date. The purchase date is used when the effective date is
            // set to the purchase date; otherwise the view model's supplement effective date is
            // used.
            string creditEffDate = vehicleDetailsVM.SetEffectiveDateToPurchaseDate ? vehicleDetailsVM.PurchaseDate : vehicleDetailsVM.SuppEffectiveDate;
            // The service returns both credits through ref parameters, which start at 0. For a WV
            // base jurisdiction (case-insensitive), "0" is passed in place of the county state fee
            // amount.
            _iVehicleQueryService.CalculateCountyAndStateCredit(creditEffDate,
                        vehicleDetailsVM.CountyPlateExpiration,
                        vehicleDetailsVM.CountyFee, StringUtil.equalsIgnoreCase(vehicleDetailsVM.BaseJuris, "WV") ? "0" : vehicleDetailsVM.CountyStateFeeAmount,
                        ref cntyCreditAmt, ref cntyStateCreditAmt
                      );
            // These computed values replace the CNTYCreditAmt that was converted directly from
            // GVWAdjustmentAmount earlier.
            vehicleSupplementDto.CntyStateCreditAmt = cntyStateCreditAmt;
            vehicleSupplementDto.CNTYCreditAmt = cntyCreditAmt ;


            //intrastate store the Dist, Hwy Dist,county,MileageType,ActualDistanceVerified,OperationTypeCode 
            if (webContext.IsIntrastateFleet)
            {
                // County, district, distance and operation type are stored only for intrastate
                // fleets. For other fleets these fields keep the incoming DTO's values.
                vehicleSupplementDto.CountyCode = StringUtil.ConvertToInt(vehicleDetailsVM.County);
                vehicleSupplementDto.HighwayDistCode = StringUtil.ConvertToInt(vehicleDetailsVM.HighwayDistrict);
                vehicleSupplementDto.Mileage = StringUtil.ConvertToLongInt(vehicleDetailsVM.Distance);
                vehicleSupplementDto.MileageType = vehicleDetailsVM.DistanceType;
                vehicleSupplementDto.OperationTypeCode = vehicleDetailsVM.OperationType;
                // ActualDistanceVerified is "Y" only when the confirmation is true and the mileage
                // type is exactly "A". Example: type "A" with confirmation false gives "N".
                vehicleSupplementDto.ActualDistanceVerified = vehicleDetailsVM.ActualDistConfirmation == true && vehicleSupplementDto.MileageType == "A"? "Y":"N";
            }
          
            // Returns the same instance that was passed in, now modified.
            return vehicleSupplementDto;
        }

       
        /// <summary>
        /// Appends up to three credits to the caller's list, which is modified in place, and
        /// returns that list. A permit slot is added only when its number is non-empty and its
        /// issue date converts to something other than DateTime.MinValue. Slots keep their 1-2-3
        /// order; a skipped slot adds nothing. For example, if only slots 1 and 3 are filled, the
        /// list gains two entries.
        /// </summary>
        private List<VehiclePermitCreditDto> MainPnlToVehiclePermitCredtDto(List<VehiclePermitCreditDto> vehiclePermitCreditDtoList, VehicleDetailsVM vehicleDetailsVM)
        {
            VehiclePermitCreditDto vehiclePermitCreditDto = new VehiclePermitCreditDto();
            if (StringUtil.isNotEmpty(vehicleDetailsVM.PermitNo1) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate1) != DateTime.MinValue)
            {
                vehiclePermitCreditDto = new VehiclePermitCreditDto();
                vehiclePermitCreditDto.PermitIssueDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate1);
                vehiclePermitCreditDto.PermitNo = vehicleDetailsVM.PermitNo1;
                vehiclePermitCreditDto.CreditPermitAmount = StringUtil.ConvertToDecimal(vehicleDetailsVM.CreditPermitAmount1);
                vehiclePermitCreditDtoList.Add(vehiclePermitCreditDto);
            }
            if (StringUtil.isNotEmpty(vehicleDetailsVM.PermitNo2) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate2) != DateTime.MinValue)
            {
                vehiclePermitCreditDto = new VehiclePermitCreditDto();
                vehiclePermitCreditDto.PermitIssueDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate2);
                vehiclePermitCreditDto.PermitNo = vehicleDetailsVM.PermitNo2;
                vehiclePermitCreditDto.CreditPermitAmount = StringUtil.ConvertToDecimal(vehicleDetailsVM.CreditPermitAmount2);
                vehiclePermitCreditDtoList.Add(vehiclePermitCreditDto);
            }
            if (StringUtil.isNotEmpty(vehicleDetailsVM.PermitNo3) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate3) != DateTime.MinValue)
            {
                vehiclePermitCreditDto = new VehiclePermitCreditDto();
                vehiclePermitCreditDto.PermitIssueDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate3);
                vehiclePermitCreditDto.PermitNo = vehicleDetailsVM.PermitNo3;
                vehiclePermitCreditDto.CreditPermitAmount = StringUtil.ConvertToDecimal(vehicleDetailsVM.CreditPermitAmount3);
                vehiclePermitCreditDtoList.Add(vehiclePermitCreditDto);
            }
            return vehiclePermitCreditDtoList;
        }


        /// <summary>
        /// Builds a new registrant from the view model and webContext.
        /// </summary>
        private RegistrantDto MainPnlToRegistrantDto(VehicleDetailsVM vehicleDetailsVM)
        {
            RegistrantDto registrantDto = new RegistrantDto();

            registrantDto.AccountNo = Convert.ToInt32(webContext.AccountNumber);
            // Blank factory price: the price is looked up from the body style, year, axle count
            // and unladen weight. If the axle count is not positive, no lookup happens and the
            // factory price is left at its default.
            if (StringUtil.isBlank(vehicleDetailsVM.FactoryPrice))
            {

                string bodyStyle = vehicleDetailsVM.VehDtlBodyStyle;
                Int16 axels = StringUtil.ConvertToShort(vehicleDetailsVM.VehDtlAxles);
                if (axels > 0)
                {
                    int unladenWeight = StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlUnladenWeight);
                    // The body style is normalized before the lookup. A non-bus vehicle whose
                    // converted weight exceeds 16000 becomes "TT" with axles capped at 3; at or
                    // below 16000 it becomes "TK" with its axles unchanged. A bus keeps "BS" and
                    // always uses 3 axles. Example: a non-bus with 5 axles over the limit is
                    // looked up as "TT" with 3 axles.
                    if (bodyStyle != "BS")
                    {
                        // The 16000 limit is compared against the value returned by
                        // StringUtil.ConvertKgtoLb. The lookup below, however, receives the
                        // unconverted unladenWeight.
                        if (StringUtil.ConvertKgtoLb(unladenWeight.ToString()) > 16000)
                        {
                            bodyStyle = "TT";
                            if (axels > 3)
                            {
                                axels = 3;
                            }
                        }
                        else
                        {
                            bodyStyle = "TK";
                        }
                    }
                    else
                    {
                        axels = 3;
                    }

                    registrantDto.setFactoryPrice(_iVehicleQueryService.fetchFactoryPrice(bodyStyle, vehicleDetailsVM.VehDtlYear, axels, unladenWeight));
                }
            }
            else
            {
                // An entered factory price is parsed as a decimal.
                registrantDto.setFactoryPrice(Convert.ToDecimal(vehicleDetailsVM.FactoryPrice == string.Empty ? "0" : vehicleDetailsVM.FactoryPrice));
            }

            registrantDto.setFleetNo(webContext.FleetNumber);
            // As in the supplement mapping, the fleet expiration comes from the view model rather
            // than webContext.
            registrantDto.setFltExpCcYy(Convert.ToInt16(vehicleDetailsVM.ExpirationYear));
            registrantDto.setFltExpMm(Convert.ToInt16(vehicleDetailsVM.ExpirationMonth));
            registrantDto.setLastUpdTs(DateTime.Now);
            registrantDto.OfficeId = webContext.OfficeId;
            // The owner name is trimmed and upper-cased, as are the title and unit numbers below.
            registrantDto.OwnerName = StringUtil.trimToEmpty(vehicleDetailsVM.OwnerDtlName).ToUpper();

            registrantDto.PurchaseMCad = Convert.ToDecimal(vehicleDetailsVM.PurchasePrice);
            registrantDto.setPurDt(StringUtil.ConvertToDateTime(vehicleDetailsVM.PurchaseDate));
            registrantDto.setRegSttsCd(string.Empty);
            registrantDto.setCcPermnentF(string.Empty);
            registrantDto.setSupNo(webContext.SupplementNbr);
            registrantDto.setTaxIdType(string.Empty);
            // A blank TIN or USDOT number is stored as 0. Otherwise the trimmed text must parse as
            // an integer.
            registrantDto.TIN = StringUtil.isBlank(vehicleDetailsVM.VehDtlSafetyTin) ? 0 : Convert.ToInt32(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlSafetyTin));
            // Keeps the text before the first "-". Example: "AB-xyz" gives "AB"; text with no
            // hyphen is kept whole.
            registrantDto.TitleJur = vehicleDetailsVM.VehDtlTitleJurisdiction.Split("-")[0];
            registrantDto.TitleNo = StringUtil.isBlank(vehicleDetailsVM.VehDtlTitleNo) ? string.Empty : StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlTitleNo).ToUpper();
            registrantDto.setTmpAuthEffDt(DateTime.MinValue);
            registrantDto.setTmpAuthExpDt(DateTime.MinValue);
            registrantDto.UnitNo = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlUnitNo).ToUpper();
            registrantDto.UsdotNo = StringUtil.isBlank(vehicleDetailsVM.VehDtlSafetyUsdot) ? 0 : Convert.ToInt32(StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlSafetyUsdot));
            // The weight group keeps only the part before "-", trimmed. Example: "12 - xyz" gives
            // "12". The result is written back into the caller's view model, which is changed as a
            // side effect, and the next line then parses it as an integer.
            if (StringUtil.isNotBlank(vehicleDetailsVM.VehDtlWeightGroupNo))
            {
                string weightGrpNo = StringUtil.substringBefore(vehicleDetailsVM.VehDtlWeightGroupNo, "-"); ;
                vehicleDetailsVM.VehDtlWeightGroupNo = weightGrpNo.Trim();
            }
            registrantDto.setWgtGrpNo(Convert.ToInt32(vehicleDetailsVM.VehDtlWeightGroupNo));
            registrantDto.setFirstOperatedDt(DateTime.MinValue);
            // RegId is set only when the hidden field holds a value; otherwise it keeps the
            // default of a new DTO.
            if (!StringUtil.isBlank(vehicleDetailsVM.RegIdHField))
            {
                registrantDto.setRegId(Convert.ToInt32(vehicleDetailsVM.RegIdHField));
            }
            registrantDto.setInsurancePolicyNo(vehicleDetailsVM.InsurancePolicyNo ?? string.Empty);
            registrantDto.setInsuranceComName(vehicleDetailsVM.InsuranceComName ?? string.Empty);
            // The plate number is copied from ExistingPlate even when no existing plate is used,
            // but the plate is validated only when IsUseExistingPlate is set.
            registrantDto.PlateNbr = StringUtil.trimToEmpty(vehicleDetailsVM.ExistingPlate);
            if (vehicleDetailsVM.IsUseExistingPlate)
            {
                validatePlateNbr(vehicleDetailsVM.VehDtlBodyStyle, vehicleDetailsVM.ExistingPlate);
            }
            registrantDto.setPlateType(string.Empty);

            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AXV" }))
            {
                // In AXV, when neither a new plate nor an existing plate is chosen, the old
                // vehicle's plate number carries over. A null old plate becomes an empty string.
                if (!vehicleDetailsVM.IsNewPlateRequired && !vehicleDetailsVM.IsUseExistingPlate)
                {
                    registrantDto.PlateNbr = vehicleDetailsVM.OldVehPlateNo != null ? vehicleDetailsVM.OldVehPlateNo : "";
                }
            }
            registrantDto.setStkrCcYy(string.Empty);
            registrantDto.setTmpAuthNbr(string.Empty);
            registrantDto.setTrlLstFeeCcYy(string.Empty);
            registrantDto.CabCardNbr = string.Empty;
            // A null expiry is passed to stringToDateTime as an empty string.
            registrantDto.InsuranceExpiryDate = StringUtil.stringToDateTime(vehicleDetailsVM.InsuranceExpiryDate ?? string.Empty);
            registrantDto.IftaAcctNbr = vehicleDetailsVM.IftaAcctNbr;
            registrantDto.OverWeightideF = "N";
            registrantDto.TransferableRegF = "N";
            registrantDto.GATitleInd = "N";
            registrantDto.CmpOwnInd = "N";
            registrantDto.OwnCustNbr = 0;
            registrantDto.WorkstationId = webContext.WorkstationId;
            registrantDto.GratisOwnerCustId = StringUtil.ConvertToInt(vehicleDetailsVM.OwnerDtlOwnerID);
            registrantDto.GratisPlateStatus = string.Empty;
            registrantDto.GratisRgstrntInd = string.Empty;
            registrantDto.GratisSrvcTransId = 0;
            registrantDto.RestrictedPlateType = vehicleDetailsVM.VehDtlRestrictedPlateType;
            registrantDto.CviewCheckDt = vehicleDetailsVM.cviewCheckDt;
            registrantDto.CviewError = vehicleDetailsVM.cviewError;

            //Code Added for SOW-20069
            registrantDto.SpecialPMTF = vehicleDetailsVM.SpecialOverLengthPermit ? "Y" : "N";


            // Hyphens are removed from the phone number. Example: "123-456-7890" becomes
            // "1234567890". Null becomes an empty string.
            registrantDto.OwnerPhoneNbr = vehicleDetailsVM.OwnerPhoneNo==null? string.Empty : vehicleDetailsVM.OwnerPhoneNo.Replace("-","");
            registrantDto.MsrpM = StringUtil.ConvertToDecimal(vehicleDetailsVM.MSRPPrice);

            //SOW-23576
            if (webContext.IsIntrastateFleet)
            {
                // Gross weight is filled only for intrastate fleets; other fleets keep the default
                // of a new DTO.
                registrantDto.GrossWgtQ = StringUtil.ConvertToInt(vehicleDetailsVM.VehDtlMaxDesiredWeight);
            }
            
            // These registrant fields are given a single space instead of being left empty.
            registrantDto.VICNNbr = " ";
            registrantDto.MV1 = " ";
            registrantDto.MV2 = " ";
            registrantDto.SSCNbr = " ";
            registrantDto.LcsPlateStatus = vehicleDetailsVM.LcsPlateStatus;
            registrantDto.StkrType = " ";
            registrantDto.setStkrType(" ");

            registrantDto.OwnerRin = vehicleDetailsVM.OwnerRin;
            registrantDto.OperatingAs = vehicleDetailsVM.DbaName;
            
            registrantDto.setPropertyTaxOwn(" ");
            registrantDto.setPropertyTaxTIN(0);
            // cc_permanent is copied according to the user type and function. External RWC with
            // VehSupp AVE or CVF copies it only when it is "Y", case-insensitive. Any other
            // external RWC skips the other branches and leaves the empty string set earlier.
            // External AVE, AXV, CVF, CVN and RTG copy it as-is. Internal users copy it as-is for
            // the wider list, which includes RWC.
            if (!webContext.IsInternal && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "RWC"))
            {
                if (StringUtil.equalsIgnoreCaseOr(webContext.VehSupp, new string[] { "AVE", "CVF" }))
                {
                    if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.cc_permanent, "Y"))
                    {
                        registrantDto.CcPermnentF = vehicleDetailsVM.cc_permanent;
                    }
                }
            }
            else if (!webContext.IsInternal && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "AXV", "CVF", "CVN", "RTG" }))
            {
                registrantDto.CcPermnentF = vehicleDetailsVM.cc_permanent;
            }
            else if (webContext.IsInternal && StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "AVE", "AXV", "AXT", "CVF", "CVN", "RTG", "RWC","AAC","AFL", "CMB", "XFF"}))
            {
                registrantDto.CcPermnentF = vehicleDetailsVM.cc_permanent;
            }
            // The returned registrant is a new object; the only input changed is
            // VehDtlWeightGroupNo on the view model.
            return registrantDto;
        }


    }



}
