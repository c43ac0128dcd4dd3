/*
 * Builds a CorrectionVehicleSupplementDto from the posted vehicle details view model, the fleet
 * record and request values held in webContext, such as account, fleet, supplement numbers, user,
 * office and the service type in VehSupp. It first loads the existing supplement through the
 * supplement query service to take its effective date, then fills the DTO field by field. Most
 * flags default to "N" or an empty string, and view-model booleans become "Y"/"N". Several
 * properties are assigned more than once, so the last assignment wins. The service type, fleet
 * type, trailer-fleet state and base jurisdiction choose the branches, and the vehicle query
 * service computes the county and state credits near the end.
 */
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Serilog;
using System;
using System.Formats.Asn1;
using System.Net;
using Utility.Core.Models.Vehicle;
using Utility.Core.MVC;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static System.Net.WebRequestMethods;
using Constants = Utility.Standard.Util.Constants;
using File = System.IO.File;
namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        #region struct variables
        #endregion
        #region private Functions

        /// <summary>
        /// Requires fleetDto to be non-null, because FltType is read from it. The supplement lookup
        /// must also return a record, since its effective date is read without a null check. The
        /// account number, expiration parts, vehicle id, sequence number, day count and HstNbr go
        /// through Convert.ToInt32/ToInt16, which throw FormatException on non-numeric text. The
        /// resulting DTO is only returned, not saved.
        /// </summary>
        private CorrectionVehicleSupplementDto MainPnlToCorrectionVehicleSupplementDto(VehicleDetailsVM vehicleDetailsVM, FleetDto fleetDto)
        {
            // Looks the supplement up by account, fleet number, fleet expiration year and month,
            // and OldSupplementNbr. The new DTO takes SupplementNbr instead, so the record read
            // here is the prior supplement.
            SupplementDto supplementDto =   this._iSupplementQueryService.getSupplement(
                                            Convert.ToInt32(this.webContext.AccountNumber),
                                            this.webContext.FleetNumber,
                                            this.webContext.FleetExpCcYy,
                                            this.webContext.FleetExpMm,
                                            this.webContext.OldSupplementNbr);
            CorrectionVehicleSupplementDto vehicleSupplementDto =
                new CorrectionVehicleSupplementDto();

            // Fields with no input source start as "N", an empty string or zero; later steps may
            // overwrite some of them.
            vehicleSupplementDto.setAccountNo(Convert.ToInt32(this.webContext.AccountNumber));
            vehicleSupplementDto.setAdmF("N");
            vehicleSupplementDto.setAdvalorenF(string.Empty);
            vehicleSupplementDto.setCabCardF(string.Empty);
            vehicleSupplementDto.setCabCardPrintf(string.Empty);
            vehicleSupplementDto.setCabCardReturnF(string.Empty);
            vehicleSupplementDto.setChngOwnerF(string.Empty);
            vehicleSupplementDto.setCitationF(string.Empty);
            vehicleSupplementDto.setCntyPlateNbr(string.Empty);
            vehicleSupplementDto.setCntyPlateType(string.Empty);
            // A blank Calrario flag becomes "N", and any other value is trimmed, so " Y " is
            // stored as "Y".
            vehicleSupplementDto.setCalrarioF(StringUtil.isBlank(vehicleDetailsVM.CalrarioDistanceFlag) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CalrarioDistanceFlag));
            vehicleSupplementDto.setCalrarioTrlF(StringUtil.isBlank(vehicleDetailsVM.CalrarioTrailerFlag) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CalrarioTrailerFlag));
            vehicleSupplementDto.setCreateTs(DateTime.Now);
            vehicleSupplementDto.setCreateUserId(this.webContext.UserId);
            vehicleSupplementDto.setDelReasonInd(string.Empty);
            vehicleSupplementDto.setDistinctiveTagF(string.Empty);
            vehicleSupplementDto.setFeeCompInd("");
            vehicleSupplementDto.setFleetNo(this.webContext.FleetNumber);
            // The expiration year and month come from the view model, not from the webContext
            // values used for the lookup above.
            vehicleSupplementDto.setFltExpCcYy(Convert.ToInt16(vehicleDetailsVM.ExpirationYear));
            vehicleSupplementDto.setFltExpMm(Convert.ToInt16(vehicleDetailsVM.ExpirationMonth));
            vehicleSupplementDto.setInvAssignf("N");
            vehicleSupplementDto.setStkrAssignF("N");
            vehicleSupplementDto.setLastUpdTs(DateTime.Now);
            vehicleSupplementDto.OfficeId = this.webContext.OfficeId;
            vehicleSupplementDto.setLastUpdUserId(string.Empty);
            vehicleSupplementDto.setMcoF(StringUtil.isBlank(vehicleDetailsVM.McoF) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.McoF));
            vehicleSupplementDto.setMfrmPayId(string.Empty);
            vehicleSupplementDto.setMfrmUpdtF(string.Empty);
            vehicleSupplementDto.setNewStkrF(string.Empty);
            vehicleSupplementDto.setNonUseF(string.Empty);
            vehicleSupplementDto.setOldMfrmPayId(string.Empty);
            vehicleSupplementDto.setOtherDocF(string.Empty);
            vehicleSupplementDto.setOverrideF("N");
            vehicleSupplementDto.setPlateReturnedF(string.Empty);
            vehicleSupplementDto.setSalesTaxF(string.Empty);
            vehicleSupplementDto.setSrvcTypeInd(this.webContext.VehSupp);
            vehicleSupplementDto.setSupNo(this.webContext.SupplementNbr);
            vehicleSupplementDto.setTfr180DayF(string.Empty);
            vehicleSupplementDto.setTfrFrmAcNbr(0);
            vehicleSupplementDto.setTfrFrmFleetMm(0);
            vehicleSupplementDto.setTfrFrmFleetNbr(0);
            vehicleSupplementDto.setTfrFrmSupNbr(0);
            vehicleSupplementDto.setTfrPlateCcYy(string.Empty);
            vehicleSupplementDto.setTfrPlateType(string.Empty);
            vehicleSupplementDto.VehUsedF = string.Empty;
            // The old plate number is carried as the transfer plate only when the vehicle neither
            // needs a new plate nor reuses an existing one; in either of those cases it is
            // emptied.
            if (vehicleDetailsVM.IsNewPlateRequired || vehicleDetailsVM.IsUseExistingPlate)
            {
                vehicleSupplementDto.setTfrPlateNbr(string.Empty);
            }
            else
            {
                vehicleSupplementDto.setTfrPlateNbr(StringUtil.trimToEmpty(vehicleDetailsVM.OldVehPlateNo));
            }
            // Seeds the supplement effective date from the prior supplement; the CVF branch below
            // may replace it.
            vehicleSupplementDto.setVehSupEffDt(supplementDto.getSuppEffDate());
            vehicleSupplementDto.setHVUTTyp(string.Empty);
            vehicleSupplementDto.setRalrorelSpecialTrkInd(StringUtil.trimToEmpty(vehicleDetailsVM.UTSpecialTruckFlag));
            // Replaces the empty MfrmUpdtF set earlier with the trimmed special-truck value from
            // the view model.
            vehicleSupplementDto.setMfrmUpdtF(StringUtil.trimToEmpty(vehicleDetailsVM.CoSpecialTruck)); //Colarado_specialTruckIndicator
            vehicleSupplementDto.setVehicleSrvcTs(DateTime.Now);
            vehicleSupplementDto.setTitleF(string.Empty);
            vehicleSupplementDto.setPersonalizedF(string.Empty);
            vehicleSupplementDto.LEASEType = vehicleDetailsVM.LeaseOrOwner;
            vehicleSupplementDto.VINOverrideF = vehicleDetailsVM.VINOverride ? "Y" : "N";

            // For service type CVF, the supplement is fetched again with the same keys, and the
            // effective date is overwritten only when that call returns a record.
            if(StringUtil.equalsIgnoreCaseOr(this.webContext.VehSupp, "CVF"))
            {
            SupplementDto vehSuppDto =this._iSupplementQueryService.getSupplement(Convert.ToInt32(this.webContext.AccountNumber),
                                                 this.webContext.FleetNumber, this.webContext.FleetExpCcYy,
                                                this.webContext.FleetExpMm, this.webContext.OldSupplementNbr);
                if (vehSuppDto != null)
                {
                    vehicleSupplementDto.setVehSupEffDt(vehSuppDto.getSuppEffDate());
                }            
            }
            vehicleSupplementDto.setWgtIncrsF(string.Empty);
            // VehId and SeqNo are set only when their text is non-blank; otherwise the DTO keeps
            // its own default.
            if (!StringUtil.isBlank(vehicleDetailsVM.VehicleIdTxt))
            {
                vehicleSupplementDto.setVehId(Convert.ToInt32(vehicleDetailsVM.VehicleIdTxt));
            }
            if (!StringUtil.isBlank(vehicleDetailsVM.SeqNoTxt))
            {
                vehicleSupplementDto.setSeqNo(Convert.ToInt32(StringUtil.trimToEmpty(vehicleDetailsVM.SeqNoTxt)));
            }
            vehicleSupplementDto.setCorUid(this.webContext.CorUid);
            // AVE and AXV zero the back weight, back months, county weight and credit months.
            // Other types clear the county plate number through the setter, although the
            // CntyPlateNbr property is reassigned from the view model further down.
            if (StringUtil.equalsIgnoreCaseOr(this.webContext.VehSupp, "AVE", "AXV"))
            {
                vehicleSupplementDto.setBackWgt(0);
                vehicleSupplementDto.setBackMonthQ((short)0);
                vehicleSupplementDto.setCntyWgt(0);
                vehicleSupplementDto.setCreditMm((short)0);
            }
            else
            {
                vehicleSupplementDto.setCntyPlateNbr(string.Empty);
            }
            vehicleSupplementDto.setRegExpCcYyMm(string.Empty);
            vehicleSupplementDto.setRegMonthQ((short)0);

            vehicleSupplementDto.MoreDocsF = "N";
            vehicleSupplementDto.Comments = string.Empty;
            vehicleSupplementDto.OtherStatePlateNo = string.Empty;
            vehicleSupplementDto.ExistingPlateF = vehicleDetailsVM.IsUseExistingPlate ? "Y" : "N";
            vehicleSupplementDto.ExistingPlateNbr = StringUtil.trimToEmpty(vehicleDetailsVM.ExistingPlate);
            vehicleSupplementDto.ForReporting = string.Empty;
            vehicleSupplementDto.WaiveF = "N";
            vehicleSupplementDto.HVUTTyp = string.Empty;
            // A null county plate from the view model is stored as an empty string.
            vehicleSupplementDto.CntyPlateNbr = vehicleDetailsVM.VehDtlCountyPlate ?? "";

            // This county credit is provisional; it is replaced by the computed credit after
            // CalculateCountyAndStateCredit runs.
            vehicleSupplementDto.CNTYCreditAmt = StringUtil.ConvertToDecimal(vehicleDetailsVM.GVWAdjustmentAmount);
            vehicleSupplementDto.CntyPlateType = string.Empty;
            vehicleSupplementDto.ChargeReplaceVehiclePermitF = "N";
            vehicleSupplementDto.StickerFeeOverride = vehicleDetailsVM.StkrFeeOverride ? "Y" : "N";
            vehicleSupplementDto.PltFeeOvrrdF = vehicleDetailsVM.PlateFeeOverride ? "Y" : "N";
            vehicleSupplementDto.CabCardFeeOvrrdF = vehicleDetailsVM.CabCardFeeOverride ? "Y" : "N";
            vehicleSupplementDto.CitationF = (vehicleDetailsVM.CitationF) ? "Y" : "N";
            vehicleSupplementDto.TearFeeOvrrd = vehicleDetailsVM.TAFeeOverride ? "Y" : "N";
            vehicleSupplementDto.StickerFeeOverride = vehicleDetailsVM.StkrFeeOverride ? "Y" : "N";
            vehicleSupplementDto.LatePenaltyFlag = vehicleDetailsVM.LateFeeOverride ? "Y" : "N";
            vehicleSupplementDto.LuggageF = vehicleDetailsVM.Luggage;

            // HorsePowerBuses is text in the view model and is converted with
            // StringUtil.ConvertToInt rather than Convert, unlike the temporary-authority day
            // count below.
            vehicleSupplementDto.HorsePower = StringUtil.ConvertToInt(vehicleDetailsVM.HorsePowerBuses);

            vehicleSupplementDto.TmpAuthF = (vehicleDetailsVM.IsTearIndicator) ? "Y" : "N";
            vehicleSupplementDto.TmpAuthDaysNbr = Convert.ToInt16(vehicleDetailsVM.NoOfDays);

            vehicleSupplementDto.StkrAssignF = string.Empty;
            vehicleSupplementDto.CntyUseTaxExempt = string.Empty;

            // The new-sticker rule is decided in order, and each later step overrides the earlier
            // ones. For AXV in a jurisdiction other than ID with no new plate required, NewPlateF
            // and NewStkrF are "N". Reusing an existing plate then forces NewStkrF to "Y". A
            // permanent trailer fleet finally forces it back to "N".
            if (StringUtil.equalsIgnoreCase(this.webContext.VehSupp, "AXV"))
            {
                vehicleSupplementDto.NewPlateF = vehicleDetailsVM.IsNewPlateRequired ? "Y" : "N";
                vehicleSupplementDto.NewStkrF = StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, "ID") ? "Y" : vehicleDetailsVM.IsNewPlateRequired ? "Y" : "N";
            }
            else
            {
                vehicleSupplementDto.NewPlateF = "Y";
                vehicleSupplementDto.NewStkrF = "Y";
            }

            // Runs after the AXV branch, so reusing an existing plate turns the sticker flag on
            // even when the branch left it "N".
            if (vehicleDetailsVM.IsUseExistingPlate)
            {
                vehicleSupplementDto.NewStkrF = "Y";
            }

            // Kept as the last NewStkrF assignment so the trailer-fleet rule overrides the
            // service-type and existing-plate rules.
            if (StringUtil.equalsIgnoreCase(fleetDto.FltType, CMVFleetTypes.Permanent_Trailer_Fleet))
            {
                //Must always be 'N' for trailer fleet.
                vehicleSupplementDto.NewStkrF = "N";
            }

            vehicleSupplementDto.TaxAdjAmount = 0;
            vehicleSupplementDto.setBackRegExpCcYyMm(DateTime.MinValue);
            vehicleSupplementDto.LienHolder = "N";
            // A trailer fleet always stores SafeF "N"; other fleets take the safety-change value
            // from the view model. NonUseF is emptied on both paths.
            if (this.webContext.IsTrailerFleet)
            {
                vehicleSupplementDto.SafeF = "N";
                vehicleSupplementDto.setNonUseF(string.Empty);
            }
            else
            {
                vehicleSupplementDto.SafeF = vehicleDetailsVM.SaftyChangeDuringYear;
                vehicleSupplementDto.setNonUseF(string.Empty);
            }

            vehicleSupplementDto.CntyPlateExpDT = StringUtil.ConvertToDateTime(vehicleDetailsVM.CountyPlateExpiration);
            vehicleSupplementDto.CntyStateAmt = StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyStateFeeAmount);
            vehicleSupplementDto.CntyFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyFee);

            // Uses the same blank-to-"N" rule as the Calrario flags above, applied to the
            // special-truck input.
            vehicleSupplementDto.CalrarioSptruckF = StringUtil.isBlank(vehicleDetailsVM.CoSpecialTruck) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CoSpecialTruck);
            vehicleSupplementDto.ChangePurchaseDateF = vehicleDetailsVM.PurchaseDateWithinSupEffMMYY ? "Y" : "N";
            vehicleSupplementDto.BaseJurCreditWaiveF = vehicleDetailsVM.BaseJurCreditWaiveF ? "Y" : "N";
            vehicleSupplementDto.AdmF = vehicleDetailsVM.OverrideAdministrativeFee ? "Y" : "N";

            // Both credits start at zero and are filled through ref parameters by the vehicle
            // query service.
            decimal credti = 0;
            decimal cntystateCredit = 0;
            // The credit is calculated from the purchase date when the user chose to make it the
            // effective date, and from the supplement effective date otherwise; ChngSupEffDTF
            // below records the same choice.
            string suppDate = vehicleDetailsVM.SetEffectiveDateToPurchaseDate ? vehicleDetailsVM.PurchaseDate : vehicleDetailsVM.SuppEffectiveDate;

            // A county-state fee amount that converts to zero or less is passed as "0". For
            // example, "-5" is sent as "0", while "12.50" is sent unchanged.
            this._iVehicleQueryService.CalculateCountyAndStateCredit(suppDate, vehicleDetailsVM.CountyPlateExpiration,
                                                                     vehicleDetailsVM.CountyFee, (StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyStateFeeAmount) > 0)? vehicleDetailsVM.CountyStateFeeAmount :  "0",
                                                                     ref credti, ref cntystateCredit);

            // Overwrites the provisional county credit taken earlier from GVWAdjustmentAmount.
            vehicleSupplementDto.CntyStateCreditAmt = cntystateCredit;
            vehicleSupplementDto.CNTYCreditAmt = credti;
            //Services inspection fee
            vehicleSupplementDto.InspectionFeeOvrrd = vehicleDetailsVM.InspectionFeeOverride ? "Y" : "N";
            vehicleSupplementDto.ReInspectionFeeOvrrd = vehicleDetailsVM.ReInspectionFeeOverride ? "Y" : "N";
            vehicleSupplementDto.LateInspectionFeeOvrrd = vehicleDetailsVM.LateInspectionFeeOverride ? "Y" : "N";
            vehicleSupplementDto.ParkingFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.ParkingFee);
            vehicleSupplementDto.InspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.InspectionFee);
            vehicleSupplementDto.OriginalInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.OriginalInspectionFee);
            vehicleSupplementDto.ReInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.ReinspectionFee);
            vehicleSupplementDto.OriginalReInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.OriginalReinspectionFee);
            vehicleSupplementDto.LateInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.LateInspectionFee);
            vehicleSupplementDto.OriginalLateInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.OriginalLateInspectionFee);
            vehicleSupplementDto.PlateReturnDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.plateReturnDate);
            //CO-Distance Defaults
            vehicleSupplementDto.Mileage = StringUtil.ConvertToLongInt(vehicleDetailsVM.Distance);
            vehicleSupplementDto.MileageType = vehicleDetailsVM.DistanceType;
            vehicleSupplementDto.CountyCode = StringUtil.ConvertToInt(vehicleDetailsVM.County);
            vehicleSupplementDto.HighwayDistCode = StringUtil.ConvertToInt(vehicleDetailsVM.HighwayDistrict);
            vehicleSupplementDto.OperationTypeCode = vehicleDetailsVM.OperationType;
            // Set to "Y" only when the confirmation is true and the mileage type is exactly "A".
            // The string comparison is case-sensitive, so "a" gives "N", and a null or false
            // confirmation also gives "N".
            vehicleSupplementDto.ActualDistanceVerified = ((vehicleDetailsVM.ActualDistConfirmation == true) && (vehicleSupplementDto.MileageType == "A")) ? "Y" : "N";
            // HstNbr and PurchLoc are assigned only for non-empty input, so a blank field leaves
            // the DTO default in place. Inside the guard, HstNbr is already known to be non-null.
            if (vehicleDetailsVM.HstNbr != null && vehicleDetailsVM.HstNbr != "")
            {
                vehicleSupplementDto.HstNbr = vehicleDetailsVM.HstNbr == null ? 0 : Convert.ToInt32(vehicleDetailsVM.HstNbr);
            }
            if (vehicleDetailsVM.PurchLocation != null && vehicleDetailsVM.PurchLocation != "")
            {
                vehicleSupplementDto.PurchLoc = vehicleDetailsVM.PurchLocation;
            }
            // A null sales type is stored as an empty string.
            vehicleSupplementDto.HstSalesTypeInd = vehicleDetailsVM.HstSalTyp == null ? "" : vehicleDetailsVM.HstSalTyp;

            // Dealer numbers are copied only when the sales type is exactly "D", case-sensitive;
            // any other type leaves them at their defaults.
            if ((vehicleDetailsVM.HstSalTyp != null && vehicleDetailsVM.HstSalTyp != "") && vehicleDetailsVM.HstSalTyp == "D")
            {
                vehicleSupplementDto.HstSellDealerNbr = StringUtil.ConvertToInt(vehicleDetailsVM.HstSellDealerNbr);
                vehicleSupplementDto.HstSellDealerOvrNbr = StringUtil.ConvertToInt(vehicleDetailsVM.HstSellDealerOvrNbr);
                vehicleSupplementDto.HstBuyerDealerNbr = StringUtil.ConvertToInt(vehicleDetailsVM.HstBuyerDealerNbr);
                vehicleSupplementDto.HstBuyerDealerOvrNbr = StringUtil.ConvertToInt(vehicleDetailsVM.HstBuyerDealerOvrNbr);
            }
            vehicleSupplementDto.HstExemptionCd = vehicleDetailsVM.HstExemptionCd == null ? "" : vehicleDetailsVM.HstExemptionCd;
            // The value-sticker charge flag mirrors the sticker fee override. The vehicle permit
            // flag replaces the "N" written earlier with the view-model choice.
            vehicleSupplementDto.ChargeReplaceValueStickerF = Convert.ToString(vehicleDetailsVM.StkrFeeOverride ? "Y" : "N") ;
            vehicleSupplementDto.ChargeReplaceVehiclePermitF = Convert.ToString(vehicleDetailsVM.ChargeReplaceVehiclePermitF ? "Y" : "N");

            // These two flags are set to a single space, not an empty string.
            vehicleSupplementDto.setFedVehUseTaxF(" ");
            vehicleSupplementDto.ChngSupEffDTF = vehicleDetailsVM.SetEffectiveDateToPurchaseDate ? "Y" : "N";
            vehicleSupplementDto.setMcs150F(" ");
            vehicleSupplementDto.SecondPlateF = vehicleDetailsVM.SecondPlateF ? "Y" : "N";
            vehicleSupplementDto.SecondPlateFeeOverrideF = vehicleDetailsVM.SecondPlateFeeOverrideF ? "Y" : "N";
            vehicleSupplementDto.LesseeCustNo = vehicleDetailsVM.LesseeCustNo ?? string.Empty;

            // A null TaxableM becomes 0. Non-null text goes through StringUtil.ConvertToDecimal.
            vehicleSupplementDto.setTaxableM(vehicleDetailsVM.TaxableM != null ? StringUtil.ConvertToDecimal(vehicleDetailsVM.TaxableM) : 0);
            vehicleSupplementDto.CabCardComment = string.Empty;
            vehicleSupplementDto.ShortTermLeageFlag = "N";
            vehicleSupplementDto.setDealerName(string.Empty);
            vehicleSupplementDto.setDealerPlateState(string.Empty);
            vehicleSupplementDto.setPrivateDealerF(string.Empty);

            return vehicleSupplementDto;
        }
        #endregion

    }
}
