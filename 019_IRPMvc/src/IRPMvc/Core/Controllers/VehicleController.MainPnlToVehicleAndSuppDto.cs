/*
 * Converts the vehicle details view model from the main panel into the three objects the vehicle
 * controller saves: a VehicleDto, a VehicleSupplementDto and a list of VehiclePermitCreditDto.
 * MainPanelToVehicleDto fills a DTO supplied by the caller, while MainPnlToSuppDto and
 * MainPnlToVehiclePermitCredtDto build new objects. All three read request state from webContext:
 * the account, fleet and supplement numbers, the IRP function code, the user and the office. The
 * supplement mapping also calls the fleet, supplement and vehicle query services. It can write
 * back into the view model, setting IsTearIndicator and NoOfDays, and it changes
 * FieldValidationFlags.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using IRPMvc.Core.Util;
using IRPServiceLayer.Standard.Service;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using static Utility.Standard.Util.Constants;
using Utility.Core.Util;
using Utility.Core.Models.Vehicle;
using Utility.Core.Models;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using System.Drawing;
using Utility.Core.Models.Account;
using Utility.Core.MVC;
using GenServiceLayer.Standard.Util;
using System.Xml.Serialization;
using Microsoft.AspNetCore.Mvc.Filters;
using Unity;

namespace IRPMvc.Core.Controllers
{
    public partial class VehicleController : BaseController
    {
        /// <summary>
        ///  Mapping SP VehicleDetailsVM object to VehicleDto object.
        /// </summary>   
        private VehicleDto MainPanelToVehicleDto(VehicleDto vehicleDto, VehicleDetailsVM vehicleDetailsVM)
        {
            // A blank axle count becomes 0, and other text is trimmed and parsed as Int16. For
            // example, " 5 " becomes 5. Non-numeric text makes Convert.ToInt16 throw a
            // FormatException, and a value outside the short range throws an OverflowException.
            // The combined axles, seats and unladen weight below follow the same pattern.
            vehicleDto.Axles = StringUtil.isBlank(vehicleDetailsVM.VehDtlAxles) ? (short)0 : Convert.ToInt16(vehicleDetailsVM.VehDtlAxles.Trim());
            vehicleDto.BodyStyleInd = vehicleDetailsVM.VehDtlBodyStyle;
            // The code "O" takes the free-text colour. When that text is null, the stored colour
            // is "O" itself.
            if (vehicleDetailsVM.VehDtlColor == "O")
            {
                if (vehicleDetailsVM.VehDtlColortxt != null)
                {
                    vehicleDto.Color = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlColortxt);
                }
                else
                {
                    vehicleDto.Color = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlColor);
                }
            }
            else
            {
                // Any other colour value keeps only the part before the first '-', trimmed. For
                // example, "RD-Red" becomes "RD". VehDtlColor must not be null here.
                vehicleDto.Color = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlColor.Split('-')[0]);
            }

            vehicleDto.CombinedAxles = StringUtil.isBlank(vehicleDetailsVM.VehDtlCombinedAxles) ? (short)0 : Convert.ToInt16(vehicleDetailsVM.VehDtlCombinedAxles.Trim());
            // The fuel type is cut at '-' in the same way, keeping only the leading code.
            vehicleDto.FuelTypeInd = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlFuleType.Split('-')[0].Trim());
            // VehDtlMake and, below, VehDtlVin are used without a null check, so the view model
            // must always supply them.
            vehicleDto.ModelMakeInd = vehicleDetailsVM.VehDtlMake.Trim();
            vehicleDto.ModelModelInd = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlModel);
            vehicleDto.ModelCCYY = vehicleDetailsVM.VehDtlYear;
            vehicleDto.Seats = StringUtil.isBlank(vehicleDetailsVM.VehDtlSeats) ? Convert.ToInt16(0) : Convert.ToInt16(vehicleDetailsVM.VehDtlSeats.Trim());
            vehicleDto.UnladenWeight = StringUtil.isNotBlank(vehicleDetailsVM.VehDtlUnladenWeight) ? Convert.ToInt32(vehicleDetailsVM.VehDtlUnladenWeight.Trim()) : Convert.ToInt32(0);
            // VehicleServiceTS and LastUpdTs each read the clock separately, so the two can differ
            // slightly.
            vehicleDto.VehicleServiceTS = System.DateTime.Now;
            vehicleDto.VIN = vehicleDetailsVM.VehDtlVin.ToUpper();

            // Only for function VCV are VehicleID and SequenceNo read from the "VehicleId" and
            // "SeqNo" query-string values, passed through _serviceUtil and parsed as Int32. For
            // other functions the IDs already on the passed-in DTO stay as they are.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "VCV"))
            {
                vehicleDto.VehicleID = Convert.ToInt32(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("VehicleId")));
                vehicleDto.SequenceNo = Convert.ToInt32(_serviceUtil.getCelticDecrypted(Constants.AppUtil.getQueryStringValue("SeqNo")));
            }

            // A hidden field value of "Y" in any case sets NADAInd to "Y". Any other value gives
            // "N".
            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.NADAHdnFld, "Y"))
                vehicleDto.NADAInd = "Y";
            else
                vehicleDto.NADAInd = "N";

            vehicleDto.CylindersN = vehicleDetailsVM.Cylinders;
            // WheelBase is always reset to 0, whatever the caller's DTO held.
            vehicleDto.WheelBase = (short)0;
            vehicleDto.LcsBodyType = vehicleDetailsVM.BodyStyleHField ?? string.Empty;
            // The vehicle status keeps only the code before '-', trimmed. Null gives an empty
            // string.
            vehicleDto.LcsVehicleStatus = vehicleDetailsVM.VehicleStatus != null ? vehicleDetailsVM.VehicleStatus.Split('-')[0].Trim() : string.Empty;
            vehicleDto.LcsVehicleBrand = vehicleDetailsVM.VehicleBrand;
            vehicleDto.Owner = vehicleDetailsVM.OwnerDtlName;
            vehicleDto.LastUpdTs = System.DateTime.Now;
            // The audit fields come from the current web context rather than from the form.
            vehicleDto.LastUpdUserId = webContext.UserId;
            vehicleDto.OfficeId = webContext.OfficeId;
            vehicleDto.WorkStationId = webContext.WorkstationId;
            return vehicleDto;
        }

        /// <summary>
        /// Vehicle Supplement MainPanel to Dto 
        /// </summary>
        /// <param name="vehicleDetailsVM"></param>
        /// <returns></returns>
        private VehicleSupplementDto MainPnlToSuppDto(VehicleDetailsVM vehicleDetailsVM)
        {
            // The fleet is loaded first because the temporary-authorization block reads its expiry
            // year, month and day, and the CVF/CVN branch writes insurance details onto it.
            FleetDto fleet = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);

            var vehSup = new VehicleSupplementDto();
            vehSup.setAccountNo(Convert.ToInt32(webContext.AccountNumber));
            // Most flags not collected on this panel start as a single space " ". Others start as
            // "N" or an empty string, and later lines overwrite some of them.
            vehSup.setAdmF(" ");
            vehSup.setAdvalorenF(" ");
            vehSup.setCabCardF(" ");
            vehSup.setCabCardPrintf(" ");
            vehSup.setCabCardReturnF(" ");
            vehSup.setChngOwnerF(" ");
            vehSup.setCitationF(" ");
            // Each of these optional flags becomes "N" when blank, and otherwise its trimmed form
            // value.
            vehSup.setCalrarioF(StringUtil.isBlank(vehicleDetailsVM.CalrarioDistanceFlag) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CalrarioDistanceFlag));
            vehSup.setCalrarioTrlF(StringUtil.isBlank(vehicleDetailsVM.CalrarioTrailerFlag) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CalrarioTrailerFlag));
            vehSup.setRalrorelSpecialTrkInd(StringUtil.isBlank(vehicleDetailsVM.UTSpecialTruckFlag) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.UTSpecialTruckFlag));
            vehSup.setDistinctiveTagF(" ");
            vehSup.setFedVehUseTaxF(" ");
            vehSup.setFeeCompInd(string.Empty);
            vehSup.setFleetNo(webContext.FleetNumber);
            // The fleet expiry year and month come from the view model, not from webContext. They
            // must parse as Int16.
            vehSup.setFltExpCcYy(Convert.ToInt16(vehicleDetailsVM.ExpirationYear));
            vehSup.setFltExpMm(Convert.ToInt16(vehicleDetailsVM.ExpirationMonth));
            vehSup.setInvAssignf("N");
            vehSup.setStkrAssignF("N");
            vehSup.setLastUpdTs(System.DateTime.Now);
            vehSup.setLastUpdUserId(webContext.UserId);
            vehSup.setMcoF(StringUtil.isBlank(vehicleDetailsVM.McoF) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.McoF));
            vehSup.OfficeId = webContext.OfficeId;
            vehSup.ChngSupEffDTF = vehicleDetailsVM.SetEffectiveDateToPurchaseDate ? "Y" : "N";
            vehSup.setMcs150F(" ");

            // A first vehicle gets the marker "F". Otherwise the flag records whether the purchase
            // date falls within the supplement effective month and year.
            if (vehicleDetailsVM.IsFirstVehicle)
            {
                vehSup.ChangePurchaseDateF = "F";
            }
            else
            {
                vehSup.ChangePurchaseDateF = vehicleDetailsVM.PurchaseDateWithinSupEffMMYY ? "Y" : "N";
            }

            vehSup.AdmF = vehicleDetailsVM.OverrideAdministrativeFee ? "Y" : "N";
            vehSup.BaseJurCreditWaiveF = vehicleDetailsVM.BaseJurCreditWaiveF ? "Y" : "N";
            vehSup.setMfrmPayId(" ");
            vehSup.setMfrmUpdtF(" ");
            vehSup.setMoreDocsF(null);
            vehSup.HVUTTyp = string.Empty;
            vehSup.CntyPlateNbr = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlCountyPlate);
            vehSup.CntyPlateType = string.Empty;
            vehSup.setCntyWgt(0);

            // The county plate type, county weight and short-term lease flag are filled only when
            // the base jurisdiction setting is "MO". Otherwise the plate type stays empty and the
            // weight stays 0.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                vehSup.CntyPlateType = StringUtil.trimToEmpty(vehicleDetailsVM.VehDtlCountyPlateType);
                vehSup.setCntyWgt(StringUtil.IsNotNull(vehicleDetailsVM.VehDtlCountyWeight) ? vehicleDetailsVM.VehDtlCountyWeight : 0);
                vehSup.setShortTermLeageFlag(vehicleDetailsVM.IsLease ? "Y" : "N");
            }

            // This first county credit value is replaced later by the result of
            // CalculateCountyAndStateCredit.
            vehSup.CNTYCreditAmt = StringUtil.ConvertToDecimal(vehicleDetailsVM.GVWAdjustmentAmount);

            /*Logic for showing Yellow Tear on Renewal / Cab Card Print Page*/
            if (StringUtil.equalsIgnoreCase(vehicleDetailsVM.VehDtlTitleNo, "TEMP") && !vehicleDetailsVM.IsTearIndicator)
            {
                vehicleDetailsVM.IsTearIndicator = true;
                DateTime fleetExpDate = new DateTime(fleet.FltExpYear, fleet.FltExpMonth, fleet.FltExpDay);
                // The start date is the supplement effective date, or today if that date is
                // earlier, so the period never begins in the past.
                DateTime suppEffDate = (StringUtil.ConvertToDateTime(vehicleDetailsVM.SuppEffectiveDate).Date >= System.DateTime.Now.Date) ? StringUtil.ConvertToDateTime(vehicleDetailsVM.SuppEffectiveDate).Date : System.DateTime.Now.Date;
                // The first comma-separated entry of TANoOfDays gives the length of the period,
                // counted including the start day. For example, an entry of 30 ends the period on
                // start + 29 days.
                DateTime calcTATearExpDate = suppEffDate.AddDays(Convert.ToInt32(Constants.UtilSettings.TANoOfDays.Split(',')[0]) - 1);
                if (calcTATearExpDate > fleetExpDate)
                {
                    // If the period would run past the fleet expiry, it is cut to end on the
                    // expiry day. For example, with expiry 10 days after the start, the count is
                    // 10 + 1 = 11. Both dates are at midnight, so TotalDays is whole and the
                    // string holds an integer.
                    vehicleDetailsVM.NoOfDays = (fleetExpDate - suppEffDate).TotalDays + 1 + "";
                }
                else
                {
                    vehicleDetailsVM.NoOfDays = Constants.UtilSettings.TANoOfDays.Split(',')[0];
                }
                // The FieldValidationFlags entry keyed by the NoOfDays field id is set to false
                // after the value is computed here.
                FieldValidationFlags[WelvidexGenericHtmlHelper.cIdForController<VehicleDetailsVM, string>(_VehicleDetailsVMHelper, m => m.NoOfDays).ToString()] = false;
            }
            vehSup.TmpAuthF = vehicleDetailsVM.IsTearIndicator ? "Y" : "N";
            // NoOfDays must parse as Int16. When the block above did not run, it is taken from the
            // view model unchanged.
            vehSup.TmpAuthDaysNbr = Convert.ToInt16(vehicleDetailsVM.NoOfDays);
            vehSup.StkrAssignF = "N";
            vehSup.CntyUseTaxExempt = string.Empty;

            // For AXV, a new sticker is flagged when either a new plate is required or the
            // existing plate is reused.
            if (webContext.IrpFunction == "AXV")
            {
                vehSup.Remanufacture = vehicleDetailsVM.IsRemanufactured ? "Y" : "N";
                vehSup.setNewPlateF(vehicleDetailsVM.IsNewPlateRequired ? "Y" : "N");
                if (vehicleDetailsVM.IsNewPlateRequired || vehicleDetailsVM.IsUseExistingPlate)
                    vehSup.setNewStkrF("Y");
                else
                    vehSup.setNewStkrF("N");
            }
            else if ((StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "RWC", "CMB") && StringUtil.equalsIgnoreCase(webContext.VehSupp, "CVF")) || StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVF", "CVN"))
            {
                vehSup.setNewPlateF(vehicleDetailsVM.IsNewPlateRequired ? "Y" : "N");
                vehSup.DelReasonInd = vehicleDetailsVM.PlateDisposition;
                // RWC always gets a new sticker. The other functions in this branch follow the
                // new-plate choice.
                if (!webContext.IrpFunction.Equals("RWC"))
                    vehSup.setNewStkrF(vehicleDetailsVM.IsNewPlateRequired ? "Y" : "N");
                else
                    vehSup.setNewStkrF("Y");
            }

            vehSup.setNonUseF(string.Empty);
            vehSup.setOldMfrmPayId(" ");
            vehSup.setOtherDocF(" ");
            vehSup.setOverrideF("N");
            vehSup.setPersonalizedF(" ");
            vehSup.setPlateReturnedF("N");

            if (vehicleDetailsVM.IsLeaseExpectedToChange)
                vehSup.setSafeF("Y");
            else
                vehSup.setSafeF("N");
            vehSup.setSalesTaxF(" ");
            vehSup.setSeqNo(0);
            vehSup.setSupNo(webContext.SupplementNbr);
            vehSup.setTfr180DayF(" ");
            // A null IFTA account number gives 0. Otherwise StringUtil.ConvertToInt converts it.
            vehSup.TfrFrmAcNbr = vehicleDetailsVM.IftaAcctNbr != null ? StringUtil.ConvertToInt(vehicleDetailsVM.IftaAcctNbr) : 0;
            vehSup.setTfrFrmFleetMm(0);
            vehSup.setTfrFrmFleetNbr(0);
            vehSup.setTfrFrmSupNbr(0);
            vehSup.setTfrPlateCcYy(" ");
            // A blank old plate number is stored as a single space. Otherwise it is trimmed and
            // upper-cased.
            vehSup.setTfrPlateNbr(StringUtil.isBlank(vehicleDetailsVM.OldVehPlateNo) ? " " : StringUtil.trimToEmpty(vehicleDetailsVM.OldVehPlateNo).ToUpper());
            vehSup.setTfrPlateType(" ");
            vehSup.setTitleF(" ");
            vehSup.LesseeCustNo = vehicleDetailsVM.LesseeCustNo ?? string.Empty;
            vehSup.setTaxableM(vehicleDetailsVM.TaxableM != null ? StringUtil.ConvertToDecimal(vehicleDetailsVM.TaxableM) : 0);
            vehSup.setRalrorelSpecialTrkInd(StringUtil.isBlank(vehicleDetailsVM.UTSpecialTruckFlag) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.UTSpecialTruckFlag));
            vehSup.setMfrmUpdtF(StringUtil.isBlank(vehicleDetailsVM.CoSpecialTruck) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CoSpecialTruck));

            // Both branches load the same supplement to copy its effective date. CVF and CVN also
            // copy the insurance company and policy number onto the fleet object, with null
            // becoming an empty string.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "CVF", "CVN"))
            {
                SupplementDto dtOld = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                fleet.setInsuranceComName(vehicleDetailsVM.InsuranceComName ?? string.Empty);
                fleet.setInsurancePolicyNo(vehicleDetailsVM.InsurancePolicyNo ?? string.Empty);
                vehSup.setVehSupEffDt(dtOld.getSuppEffDate());
            }
            else
            {
                SupplementDto id = _iSupplementQueryService.getSupplement(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                vehSup.setVehSupEffDt(id.getSuppEffDate());
            }

            // When the user chose to use the purchase date as the effective date, it replaces the
            // supplement's effective date loaded above.
            vehSup.VehSupEffDt = vehicleDetailsVM.SetEffectiveDateToPurchaseDate ? StringUtil.ConvertToDateTime(vehicleDetailsVM.PurchaseDate) : vehSup.VehSupEffDt;
            vehSup.setWgtIncrsF(" ");

            // Both branches set the back registration expiry to DateTime.MinValue. Only the listed
            // functions, plus RWC with supplement type CVF, also zero the back weight, back months
            // and credit months.
            if (StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, "AVE", "AAC", "AFL", "AXV", "XFF", "CMB", "CVF", "CVN")
                || (webContext.IrpFunction == "RWC" && webContext.VehSupp == "CVF")
                )
            {
                vehSup.setBackRegExpCcYyMm(DateTime.MinValue);
                vehSup.setBackWgt(0);
                vehSup.setBackMonthQ(0);
                vehSup.setCreditMm(0);
            }
            else
            {
                vehSup.setBackRegExpCcYyMm(DateTime.MinValue);
            }

            vehSup.setRegExpCcYyMm(" ");
            vehSup.setRegMonthQ(0);
            vehSup.MoreDocsF = "N";
            vehSup.Comments = " ";
            vehSup.OtherStatePlateNo = " ";
            vehSup.ExistingPlateF = vehicleDetailsVM.IsUseExistingPlate ? "Y" : "N";
            vehSup.ExistingPlateNbr = StringUtil.trimToEmpty(vehicleDetailsVM.ExistingPlate);
            vehSup.LienHolder = "N";
            vehSup.NewPlateF = vehicleDetailsVM.IsNewPlateRequired ? "Y" : "N";

            // Reusing an existing plate overrides a new-plate request, so NewPlateF is "N"
            // whenever ExistingPlateF is "Y".
            if (vehSup.ExistingPlateF == "Y")
            {
                vehSup.NewPlateF = "N";   //8782-Plate Setting
            }

            // SafeF is replaced here by the trimmed safety-change value, so the lease-based "Y" or
            // "N" set earlier does not remain.
            vehSup.SafeF = StringUtil.trimToEmpty(vehicleDetailsVM.SaftyChangeDuringYear);
            vehSup.ChargeReplaceVehiclePermitF = "N";

            // For every function except AXV, NewStkrF follows the final NewPlateF. An existing
            // plate therefore yields "N" here.
            if (!webContext.IrpFunction.Equals("AXV"))
            {
                if (vehSup.NewPlateF.Equals("Y"))
                {
                    vehSup.NewStkrF = "Y";
                }
                else
                {
                    vehSup.NewStkrF = "N";
                }
            }

            vehSup.LuggageF = vehicleDetailsVM.Luggage;
            vehSup.HorsePower = StringUtil.ConvertToInt(vehicleDetailsVM.HorsePowerBuses);
            vehSup.VINOverrideF = vehicleDetailsVM.VINOverride ? "Y" : "N";
            vehSup.LEASEType = vehicleDetailsVM.LeaseOrOwner;
            vehSup.CabCardFeeOvrrdF = vehicleDetailsVM.CabCardFeeOverride ? "Y" : "N";
            vehSup.CitationF = vehicleDetailsVM.CitationF ? "Y" : "N";
            vehSup.PltFeeOvrrdF = vehicleDetailsVM.PlateFeeOverride ? "Y" : "N";
            vehSup.TearFeeOvrrd = vehicleDetailsVM.TAFeeOverride ? "Y" : "N";
            vehSup.StickerFeeOverride = vehicleDetailsVM.StkrFeeOverride ? "Y" : "N";
            vehSup.LatePenaltyFlag = vehicleDetailsVM.LateFeeOverride ? "Y" : "N";
            // The county plate expiry, fees and inspection amounts are converted with StringUtil
            // helpers, so their handling of blank or invalid text is left to those helpers.
            vehSup.CntyPlateExpDT = StringUtil.ConvertToDateTime(vehicleDetailsVM.CountyPlateExpiration);
            vehSup.CntyStateAmt = StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyStateFeeAmount);
            vehSup.CntyFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyFee);
            vehSup.CalrarioSptruckF = StringUtil.isBlank(vehicleDetailsVM.CoSpecialTruck) ? "N" : StringUtil.trimToEmpty(vehicleDetailsVM.CoSpecialTruck);
            vehSup.InspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.InspectionFee);
            vehSup.ReInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.ReinspectionFee);
            vehSup.LateInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.LateInspectionFee);
            vehSup.OriginalInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.OriginalInspectionFee);
            vehSup.OriginalReInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.OriginalReinspectionFee);
            vehSup.OriginalLateInspectionFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.OriginalLateInspectionFee);
            vehSup.ParkingFee = StringUtil.ConvertToDecimal(vehicleDetailsVM.ParkingFee);
            vehSup.InspectionFeeOvrrd = vehicleDetailsVM.InspectionFeeOverride ? "Y" : "N";
            vehSup.ReInspectionFeeOvrrd = vehicleDetailsVM.ReInspectionFeeOverride ? "Y" : "N";
            vehSup.LateInspectionFeeOvrrd = vehicleDetailsVM.LateInspectionFeeOverride ? "Y" : "N";
            vehSup.SecondPlateF = vehicleDetailsVM.SecondPlateF ? "Y" : "N";
            vehSup.SecondPlateFeeOverrideF = vehicleDetailsVM.SecondPlateFeeOverrideF ? "Y" : "N";

            decimal cntyCreditAmount = 0, cntyStateCreditAmount = 0;
            // The credit is calculated from the purchase date when either purchase-date flag is
            // set, and otherwise from the supplement effective date.
            var purDateToUse = vehicleDetailsVM.SetEffectiveDateToPurchaseDate || vehicleDetailsVM.PurchaseDateWithinSupEffMMYY ? StringUtil.trimToEmpty(vehicleDetailsVM.PurchaseDate) : vehicleDetailsVM.SuppEffectiveDate;
            // The county state fee amount is passed as "0" unless it converts to a positive
            // number. For example, "-5" or a blank value becomes "0". The two credit amounts come
            // back through the ref arguments.
            _iVehicleQueryService.CalculateCountyAndStateCredit(purDateToUse, vehicleDetailsVM.CountyPlateExpiration,
                vehicleDetailsVM.CountyFee,
                (StringUtil.ConvertToDecimal(vehicleDetailsVM.CountyStateFeeAmount) > 0 ? vehicleDetailsVM.CountyStateFeeAmount : "0"),
                ref cntyCreditAmount, ref cntyStateCreditAmount);

            vehSup.CntyStateCreditAmt = cntyStateCreditAmount;
            // This replaces the CNTYCreditAmt value set earlier from GVWAdjustmentAmount.
            vehSup.CNTYCreditAmt = cntyCreditAmount;

            // The county, highway district, distance and operation type are mapped only for
            // intrastate fleets.
            if (webContext.IsIntrastateFleet)
            {
                vehSup.CountyCode = StringUtil.ConvertToInt(vehicleDetailsVM.County);
                vehSup.HighwayDistCode = StringUtil.ConvertToInt(vehicleDetailsVM.HighwayDistrict);
                vehSup.Mileage = StringUtil.ConvertToLongInt(vehicleDetailsVM.Distance);
                vehSup.MileageType = StringUtil.trimToEmpty(vehicleDetailsVM.DistanceType);
                vehSup.OperationTypeCode = StringUtil.trimToEmpty(vehicleDetailsVM.OperationType);
            }

            // MileageType is filled only in the intrastate block, so actual distance can be marked
            // verified only for intrastate fleets whose distance type is "A" and whose
            // confirmation box is checked.
            vehSup.ActualDistanceVerified = (vehicleDetailsVM.ActualDistConfirmation && vehSup.MileageType == "A") ? "Y" : "N";

            vehSup.PurchLoc = vehicleDetailsVM.PurchLocation;
            vehSup.HstSalesTypeInd = vehicleDetailsVM.HstSalTyp == null ? "" : vehicleDetailsVM.HstSalTyp;
            vehSup.HstNbr = StringUtil.ConvertToInt(vehicleDetailsVM.HstNbr);
            vehSup.HstSellDealerNbr = StringUtil.ConvertToInt(vehicleDetailsVM.HstSellDealerNbr);
            vehSup.HstSellDealerOvrNbr = StringUtil.ConvertToInt(vehicleDetailsVM.HstSellDealerOvrNbr);
            vehSup.HstBuyerDealerNbr = StringUtil.ConvertToInt(vehicleDetailsVM.HstBuyerDealerNbr);
            vehSup.HstBuyerDealerOvrNbr = StringUtil.ConvertToInt(vehicleDetailsVM.HstBuyerDealerOvrNbr);
            vehSup.HstExemptionCd = vehicleDetailsVM.HstExemptionCd;
            // The value-sticker replacement charge follows the sticker fee override checkbox.
            vehSup.ChargeReplaceValueStickerF = Convert.ToString((vehicleDetailsVM.StkrFeeOverride ? "Y" : "N"));
            vehSup.ChargeReplaceVehiclePermitF = Convert.ToString(vehicleDetailsVM.ChargeReplaceVehiclePermitF ? "Y" : "N");

            return vehSup;
        }

        /// <summary>
        ///  Mapping Vehicle Permit credit related details in SP VehicleDetailsVM object to VehiclePermitCreditDto list.
        /// </summary>   
        private List<VehiclePermitCreditDto> MainPnlToVehiclePermitCredtDto(VehicleDetailsVM vehicleDetailsVM)
        {
            // The form has three fixed permit slots. Each slot is added, in order 1 to 3, only
            // when its permit number is non-empty and its issue date converts to something other
            // than DateTime.MinValue. The list can therefore be empty.
            List<VehiclePermitCreditDto> vehiclePermitCreditDtos = new List<VehiclePermitCreditDto>();
            VehiclePermitCreditDto permit = new VehiclePermitCreditDto();

            if (StringUtil.isNotEmpty(vehicleDetailsVM.PermitNo1) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate1) != System.DateTime.MinValue)
            {
                // Each slot gets a fresh object, so the list never holds the same instance twice.
                permit = new VehiclePermitCreditDto();
                permit.CreditPermitAmount = StringUtil.ConvertToDecimal(vehicleDetailsVM.CreditPermitAmount1);
                permit.PermitIssueDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate1);
                permit.PermitNo = StringUtil.trimToEmpty(vehicleDetailsVM.PermitNo1);
                // ActualCreditPermitAmount always starts at 0 here. Only CreditPermitAmount comes
                // from the form.
                permit.ActualCreditPermitAmount = 0.00M;
                vehiclePermitCreditDtos.Add(permit);
            }
            if (StringUtil.isNotEmpty(vehicleDetailsVM.PermitNo2) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate2) != System.DateTime.MinValue)
            {
                permit = new VehiclePermitCreditDto();
                permit.CreditPermitAmount = StringUtil.ConvertToDecimal(vehicleDetailsVM.CreditPermitAmount2);
                permit.PermitIssueDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate2);
                permit.PermitNo = StringUtil.trimToEmpty(vehicleDetailsVM.PermitNo2);
                permit.ActualCreditPermitAmount = 0.00M;
                vehiclePermitCreditDtos.Add(permit);
            }
            if (StringUtil.isNotEmpty(vehicleDetailsVM.PermitNo3) && StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate3) != System.DateTime.MinValue)
            {
                permit = new VehiclePermitCreditDto();
                permit.CreditPermitAmount = StringUtil.ConvertToDecimal(vehicleDetailsVM.CreditPermitAmount3);
                permit.PermitIssueDate = StringUtil.ConvertToDateTime(vehicleDetailsVM.PermitIssueDate3);
                permit.PermitNo = StringUtil.trimToEmpty(vehicleDetailsVM.PermitNo3);
                permit.ActualCreditPermitAmount = 0.00M;
                vehiclePermitCreditDtos.Add(permit);
            }
            return vehiclePermitCreditDtos;
        }
    }
}
