/*
 * Fills a vehicle details view model for display, starting from the account, fleet, expiration,
 * supplement and vehicle identifiers the caller has already put on it. filVehicleInqiry parses
 * those identifiers and loads the fleet. It then picks a vehicle supplement according to the
 * page's IrpFunction, loads the matching supplement header, registrant, vehicle, addresses,
 * credits, comments and documents from the injected query services, and copies them into the model
 * as display strings and flags. A previous supplement, registrant and vehicle are loaded alongside
 * and compared with the current ones so that changed fields can be highlighted. The method returns
 * nothing; the caller reads the changed model, along with the ViewBag and RouteData entries the
 * method writes.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;
using Serilog;
using Utility.Core.Models;
using Utility.Core.Extensions;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using IRPServiceLayer.Standard.Service.IQuery;
using System.Net.Http;
using Utility.Core.Models.Vehicle;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models.Payment;
using Utility.Core.Models.Supplement;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models.Document;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Vo.IRP;
using Microsoft.AspNetCore.Hosting;
using Utility.Core.MVC;
using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;

namespace IRPMvc.Core.Controllers;

public partial class VehicleController : BaseController
    {
    /// <summary>
    /// Reads its keys from VehicleDetailsVM and writes every result back into that same object, so
    /// the caller must fill AccountNo, FleetNo, ExpirationYear, ExpirationMonth, SupplementNo,
    /// VehicleIdTxt and IrpFunction first. Several of those input fields are later overwritten with
    /// formatted values.
    /// </summary>
    public void filVehicleInqiry(VehicleDetailsVM VehicleDetailsVM)
    {
        ICodeTableQueryService icodeTableQueryService = _iCodeTableQueryService;
        #region Get fleet detail
        // Convert treats a null value as 0 and throws FormatException on text that is not a
        // number. FLEET and the expiration parts must fit in a short, or Convert.ToInt16 throws
        // OverflowException.
        int ACT = Convert.ToInt32(VehicleDetailsVM.AccountNo);
        short FLEET = Convert.ToInt16(VehicleDetailsVM.FleetNo);
        short FltExpYr = Convert.ToInt16(VehicleDetailsVM.ExpirationYear);
        short FltExpM = Convert.ToInt16(VehicleDetailsVM.ExpirationMonth);
        short SUPPNO = Convert.ToInt16(VehicleDetailsVM.SupplementNo);
        int vehicleid = Convert.ToInt32(VehicleDetailsVM.VehicleIdTxt);
        // These two accumulators are filled only in the "WV" credit block near the end. There they
        // become AdvaloremCredit and RegistrationCredit, and they stay 0.00 for every other base
        // jurisdiction.
        decimal txtMcs150Fee = 0.00m;
        decimal supplementOdometerReading = 0.00m;
        var SessionContext = webContext.ToSessionContext();
		//assigning values to a new Session context when calling the parameterized version of ToSessionContext results in Cannot overwrite with null error
		SessionContext.setAccountNumber(ACT);
		SessionContext.setFleetNumber(FLEET);
		SessionContext.setFleetExpCcYy(FltExpYr);
		SessionContext.setFleetExpMm(FltExpM);
		SessionContext.setSupplementNbr(SUPPNO);
		// The session context also takes its internal-user, trailer-fleet and function flags from
		// webContext, so that the objects it is handed to later see the same mode as the current
		// request.
		SessionContext.IsInternal = webContext.IsInternal;
		SessionContext.IsTrailerFleet = webContext.IsTrailerFleet;
		SessionContext.IrpFunction = webContext.IrpFunction;

        VehicleDto currentVeh = null;
        VehicleDto oldVeh = null;
		RegistrantDto currReg = new RegistrantDto();
        FleetVehicleDto fVeh = null;
        FleetDto fleet = new FleetDto();
        IVehicleQueryService vService = _iVehicleQueryService;
        IFleetQueryService fService = _iFleetQueryService;
        VehicleSupplementDto supplement = null;
        VehicleDto prevCurrentVeh = null;
        // RegistrantsDto
        RegistrantDto prevReg = new RegistrantDto();
        VehicleSupplementDto prevSupp = null;
        // prevVehicle receives only Remanufactured from the previous supplement. It then acts as
        // the baseline in CompareVehicleDetailsForHighlightFields against the fully filled current
        // model.
        VehicleDetailsVM prevVehicle = new VehicleDetailsVM();
        // Every later step reads this fleet for its name, type, USDOT, TIN, insurance fallback and
        // expiration date, so the lookup must succeed before anything else runs.
        fleet = fService.getFleet(Convert.ToInt32(ACT), Convert.ToInt16(FLEET), Convert.ToInt16(FltExpYr), Convert.ToInt16(FltExpM));
        #endregion
        // IsIntrastate is only ever set to true here, so a model that arrives with the flag
        // already true stays intrastate. The flag later selects the "FLTTYPEI" code table instead
        // of "FLTTYPE".
        if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
        {
            VehicleDetailsVM.IsIntrastate = true;
        }
        VehicleDetailsVM.fleetSelected = fleet;

        // For VehicleDetails
        fVeh = vService.getFleetVehicleDetail(ACT, FLEET, FltExpYr, FltExpM, vehicleid);
        // The customer number from the account picks the enterprise client record, whose
        // carrierType becomes RegistrantType.
        int getAccountCan = _iAccountQueryService.getCan(ACT);
        EntClientDto entclientDtoByCan = _iCustomerQueryService.getEntClientDtoByCan(getAccountCan);

        // The function decides which vehicle supplement is shown. The inquiry pages and VIN correction's cancel page (its
        // corrected vehicle is only on the open supplement) use the
        // requested SUPPNO, error correction takes the highest supplement number, and every other
        // function takes the highest supplement that is not open.
        if (StringUtil.equalsIgnoreCaseOr(VehicleDetailsVM.IrpFunction, DisplayPage.Vehicle_Inquiry.ToString(), DisplayPage.Vehicle_Transaction_Inquiry.ToString(),DisplayPage.Vehicle_Delete_Inquiry.ToString(), DisplayPage.USDOT_Vehicle_Inquiry.ToString(), DisplayPage.vehicleMaintenanceFunctionView.ToString()))
        {
            supplement = _iVehicleQueryService.fetchVehicleSupplementDetails(ACT, FLEET, FltExpYr, FltExpM, SUPPNO, vehicleid);


        }

        else if (VehicleDetailsVM.IrpFunction == DisplayPage.Process_ErrorCorrection_Vehicle.ToString())
        {
            supplement = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbr(ACT, FLEET, FltExpYr, FltExpM, vehicleid);
        }
        else
        {
            supplement = _iVehicleQueryService.fetchVehicleSupplementWithMaxSupNbrSuppNotOpen(ACT, FLEET, FltExpYr, FltExpM, vehicleid);
        }

        // get Prev Supplement Dtls by diff.
        prevSupp = _iVehicleQueryService.fetchPrevVehicleSuppDetails(ACT, FLEET, FltExpYr, FltExpM, SUPPNO, vehicleid, new string[0]);

        // The current and previous Remanufacture values are copied side by side so the detail
        // comparison at the end can flag a change between them.
        VehicleDetailsVM.Remanufactured = supplement.Remanufacture;
        prevVehicle.Remanufactured = prevSupp.Remanufacture;

        // The supplement header takes its account, fleet and expiration from the chosen vehicle
        // supplement but its number from the requested SUPPNO. The earlier header is read with the
        // previous supplement's own number.
        SupplementDto currSupp = _iSupplementQueryService.getSupplement(supplement.AccountNo, supplement.FleetNo, supplement.FltExpYr, supplement.FltExpM, SUPPNO);
        SupplementDto oldSupp = _iSupplementQueryService.getSupplement(prevSupp.AccountNo, prevSupp.FleetNo, prevSupp.FltExpYr, prevSupp.FltExpM, prevSupp.SuppNo);

        // Both registrant lookups key on the current supplement's RegId. The current one fills
        // most owner, plate, title and permit fields, and the previous one exists only for
        // highlighting.
        currReg = vService.fetchRegistrantDetails(supplement.getRegId());


        prevReg = _iVehicleQueryService.fetchPrevRegistrantDetails(supplement.RegId, supplement.AccountNo, supplement.FleetNo, supplement.FltExpYr, supplement.FltExpM, vehicleid);
        // When the registrant's USDOT differs from the fleet's, the view shows the USDOT in bold.
        // For example, fleet 123 against registrant 456 sets IsBoldUsdot.
        if (fleet.UsdotNbr != currReg.UsdotNo)
        {
            VehicleDetailsVM.IsBoldUsdot = true;
        }

        VehicleDetailsVM.ActualDistConfirmation = (StringUtil.equalsIgnoreCase(supplement.ActualDistanceVerified, "Y")) ? true : false;

        // This weight group is read only at the very end, where it builds VehDtlWeightGroupNo for
        // fleets that are not intrastate.
        WeightGroupDto weightGroup = _iWeightGroupQueryService.getWeightGroup(supplement.getAccountNo(), supplement.getFleetNo(), currReg.getWgtGrpNo(), supplement.getFltExpCcYy(), supplement.getFltExpMm(), supplement.getSupNo());
         CdJurDto[] jurisictionO = _iCdJurQueryService.getAllJurisdiction().ToArray();
        VehicleDetailsVM.JurTblTitleJurisdiction = Constants.AppUtil.getJurisdictionSelectListItemsWithCode(jurisictionO).ToSelectListItems();
        #region FetchPrevSupplementRegistrantAndVehicle
        // Service types "AXF" and "AXT" pull the linked vehicle's unit, VIN, cab card and plate.
        // Later steps overwrite ServiceType, ServiceTypeCd and CabCardNbr, so only
        // ToVehicleUnitNo, ToVehicleVIN and ToVehiclePlateNo keep their values from here.
        if (StringUtil.equalsIgnoreCaseOr(supplement.SrvcTypeInd, "AXF", "AXT"))
        {
            var AXVehicleDtl = _iVehicleQueryService.getFromVehicleSupplementDetailsAXV(supplement.AccountNo, supplement.FleetNo, supplement.FltExpYr, supplement.FltExpM, supplement.SuppNo, supplement.VehID, supplement.SrvcTransId);
            // The AX details are used only when they are found. A supplement with no AX vehicle
            // details keeps only the service type.
            if (AXVehicleDtl != null)
            {
                RegistrantDto AXRegistrantDtl = _iVehicleQueryService.fetchRegistrantDetails(AXVehicleDtl.RegId);
                VehicleDto AXVehicleSytemVIN = _iVehicleQueryService.fetchVehicleDetails(AXVehicleDtl.VehID, AXVehicleDtl.SeqNo);
                VehicleDetailsVM.ServiceType = supplement.SrvcTypeInd;
                VehicleDetailsVM.ServiceTypeCd = supplement.SrvcTypeInd;
                VehicleDetailsVM.ToVehicleUnitNo = AXRegistrantDtl.UnitNo;
                VehicleDetailsVM.ToVehicleVIN = AXVehicleSytemVIN.VIN;
                VehicleDetailsVM.CabCardNbr = AXRegistrantDtl.CabCardNbr;
                VehicleDetailsVM.ToVehiclePlateNo = AXRegistrantDtl.PlateNbr;
            }
            else
            {
                VehicleDetailsVM.ServiceType = supplement.SrvcTypeInd;
                VehicleDetailsVM.ServiceTypeCd = supplement.SrvcTypeInd;
            }
        }
        #endregion
        VehicleDetailsVM.LegalName = fleet.RegistrantName;
        // Pads to three digits: fleet 7 becomes "007".
        VehicleDetailsVM.FleetNo = fleet.FleetNbr.ToString("000");

		VehicleDetailsVM.DbaName = fleet.DBA;
        // Vehicle_Inquiry and Action_Close_Fleet_MVC count the fleet's active vehicles, and a null
        // list shows "0". Every other function counts the vehicles on the chosen supplement's
        // number.
        if (StringUtil.equalsIgnoreCaseOr(VehicleDetailsVM.IrpFunction, DisplayPage.Vehicle_Inquiry.ToString(), DisplayPage.Action_Close_Fleet_MVC.ToString()))
        {
            var fleetVehicles = _iVehicleQueryService.fetchActiveVehicle(supplement.AccountNo, supplement.FleetNo, supplement.FltExpYr, supplement.FltExpM);
            if (fleetVehicles != null)
            {
                VehicleDetailsVM.NoOfVehicle = fleetVehicles.Count().ToString();
            }
            else VehicleDetailsVM.NoOfVehicle = "0";

        }
        else
        {
            int count = -1;
            count = _iVehicleQueryService.getVehiclesCount(supplement.AccountNo, supplement.FleetNo, supplement.FltExpYr, supplement.FltExpM, supplement.SuppNo);

            VehicleDetailsVM.NoOfVehicle = count.ToString();
        }
        // The month is padded to two digits, so 3 becomes "03". This replaces the raw text the
        // caller supplied and that the method parsed at the start.
        VehicleDetailsVM.ExpirationMonth = fleet.FltExpMonth.ToString("00");
        VehicleDetailsVM.ExpirationYear = fleet.FltExpYear.ToString();
        VehicleDetailsVM.SuppEffectiveDate = currSupp.getSuppEffDate().ToString(Constants.DateFormat);
        // Intrastate fleets describe their type from code table "FLTTYPEI" and all others from
        // "FLTTYPE". Both cases upper-case the description and keep the raw code in FltType.
        if (VehicleDetailsVM.IsIntrastate)
        {
            VehicleDetailsVM.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleet.FltType, webContext.UserLanguagePref).ToUpper();
            VehicleDetailsVM.FltType = fleet.FltType;
        }
        else
        {
            VehicleDetailsVM.FleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleet.FltType, webContext.UserLanguagePref).ToUpper();
            VehicleDetailsVM.FltType = fleet.FltType;
        }
        VehicleDetailsVM.RegistrantType = entclientDtoByCan.carrierType;
        VehicleDetailsVM.OldVehDeletionDate = StringUtil.DateToString(supplement.DelDt);
        VehicleDetailsVM.OldVehDeletionResion = _iCodeTableQueryService.getCodeTableDescWithHyphen("PLATSTAT", supplement.DelReasonInd, webContext.UserLanguagePref).ToUpper();
        VehicleDetailsVM.plateReturnDate = StringUtil.DateToString(supplement.PlateReturnDate);

        // County plate type, county weight and the short-term lease flag are read only when the
        // base jurisdiction setting is "MO".
        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
        {
            VehicleDetailsVM.VehDtlCountyPlateType = _iCodeTableQueryService.getCodeTableDescWithHyphen("CNTYPLTTYPE", supplement.getCntyPlateType(), webContext.UserLanguagePref).ToUpper();
            VehicleDetailsVM.VehDtlCountyWeight = supplement.getCntyWgt();
            VehicleDetailsVM.IsLease = (StringUtil.equalsIgnoreCase(supplement.getShortTermLeageFlag(), "Y")) ? true : false;
        }

        // Amounts of 0.1 or less show nothing. For example, 0.05 gives null and 0.50 gives the
        // formatted amount.
        VehicleDetailsVM.GVWAdjustmentAmount = supplement.CNTYCreditAmt > 0.1m ? StringUtil.amtToString(supplement.CNTYCreditAmt, false) : null;
        // A positive USDOT is padded to nine digits, so 12345 becomes "000012345". Zero or a
        // negative value shows an empty string.
        VehicleDetailsVM.USDOT = fleet.UsdotNbr > 0 ? fleet.UsdotNbr.ToString("000000000") : "";
        VehicleDetailsVM.Tin = fleet.TinNbr;
        if (supplement != null)
        {
            // The vehicle row is chosen by the requested vehicle id together with the sequence
            // number stored on the chosen supplement, so the details match that supplement and not
            // the latest vehicle row.
            currentVeh = vService.fetchVehicleDetails(vehicleid, supplement.getSeqNo());
        }

        if (prevSupp != null)
        {
            prevCurrentVeh = _iVehicleQueryService.fetchVehicleDetails(prevSupp.VehID, prevSupp.getSeqNo());
        }

        #region FilDetailsSection
        // The description follows the supplement header type. "EOD" depends on the correction
        // record's operation type, and if that type is neither "VEHICLE" nor "MILEAGE" no
        // description is set. "EOU" and "AUD" use fixed labels, and everything else uses the
        // "SUPPTYPE" code table.
        if (StringUtil.equalsIgnoreCase(currSupp.SuppTypeInd, "EOD")) {
            var correctionDtls = _iErrorCorrectionQueryService.getCorDetails(currSupp.UId);
            if (StringUtil.equalsIgnoreCase(correctionDtls.OperationType, "VEHICLE"))
            {
                VehicleDetailsVM.SupplementDescription = AppResources.lblErrorDoVehicle;
            } else if (StringUtil.equalsIgnoreCase(correctionDtls.OperationType, "MILEAGE"))
            {
                VehicleDetailsVM.SupplementDescription = AppResources.lblErrorDoDistance;
            }
        }
        else if (StringUtil.equalsIgnoreCase(currSupp.SuppTypeInd, "EOU"))
        {
            VehicleDetailsVM.SupplementDescription = AppResources.lblErrorUndoVehicle;

        }
        else if (StringUtil.equalsIgnoreCase(currSupp.SuppTypeInd, "AUD"))
        {
            if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
            {
                VehicleDetailsVM.SupplementDescription = AppResources.lblIntrastateAudit.ToUpper();

            }
            else
            {
                VehicleDetailsVM.SupplementDescription = AppResources.lblProcessAuditFleetDistance.ToUpper();
            }

        }
        else if (fleet.CMVFleetType.Equals(Constants.CMV_FLEET_TYPES.INTRASTATE))
        {
            if (currSupp.SuppTypeInd.Equals("AFL"))
            {
                VehicleDetailsVM.SupplementDescription = ("NEW INTRASTATE FLEET").ToUpper();
            }
            else if (currSupp.SuppTypeInd.Equals("AAC"))
            {
                VehicleDetailsVM.SupplementDescription = ("NEW INTRASTATE ACCOUNT").ToUpper();
            }
            else
            {
                VehicleDetailsVM.SupplementDescription = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", currSupp.getSuppTypeInd(), webContext.UserLanguagePref);

            }
        }
        else
        {
            VehicleDetailsVM.SupplementDescription = _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", currSupp.getSuppTypeInd(), webContext.UserLanguagePref).ToUpper();
        }
        #endregion
        #region FillVehicleSection

        // The vehicle section builds most display values as "code - description" from code tables.
        // A description lookup that finds nothing still leaves the code followed by " - ".
        VehicleDetailsVM.VehDtlVin = currentVeh.VIN;
        VehicleDetailsVM.VehDtlYear = currentVeh.ModelCCYY;
        VehicleDetailsVM.LcsBodyType = currentVeh.LcsBodyType + " - " + _iCodeTableQueryService.getCodeTableDesc("LBDYSTYL", currentVeh.LcsBodyType, webContext.UserLanguagePref);
        VehicleDetailsVM.VehDtlFuleType = currentVeh.FuelTypeInd;
        VehicleDetailsVM.VehDtlMake = currentVeh.ModelMakeInd + " - " + _iCodeTableQueryService.getCodeTableDesc("VEHMAKE", currentVeh.ModelMakeInd, webContext.UserLanguagePref);
        VehicleDetailsVM.VehDtlModel = currentVeh.ModelModelInd;
        // A missing seat count shows "0", but a missing axle or combined axle count shows an empty
        // field.
        VehicleDetailsVM.VehDtlSeats = currentVeh.Seats > 0 ? currentVeh.Seats.ToString() : "0";
        VehicleDetailsVM.VehDtlAxles = currentVeh.Axles > 0 ? currentVeh.Axles.ToString() : "";

        VehicleDetailsVM.VehDtlCombinedAxles = currentVeh.CombinedAxles > 0 ? currentVeh.CombinedAxles.ToString() : "";
        VehicleDetailsVM.VehDtlUnitNo = currReg.UnitNo.ToString();
        // This replaces the raw fuel code assigned a few lines above with the "code - description"
        // form.
        VehicleDetailsVM.VehDtlFuleType = currentVeh.FuelTypeInd + " - " + _iCodeTableQueryService.getCodeTableDesc("FUELTYPE", currentVeh.FuelTypeInd, webContext.UserLanguagePref);
        VehicleDetailsVM.VehDtlColor = currentVeh.Color + " - " + _iCodeTableQueryService.getCodeTableDesc("COLOUR", currentVeh.Color, webContext.UserLanguagePref);
		VehicleDetailsVM.VehicleBrand = (currentVeh.LcsVehicleBrand != "") ? currentVeh.LcsVehicleBrand + " - " + _iCodeTableQueryService.getCodeTableDesc("VEHBRAND", currentVeh.LcsVehicleBrand, webContext.UserLanguagePref) : string.Empty;
        VehicleDetailsVM.Cylinders = currentVeh.CylindersN;
        VehicleDetailsVM.VehicleStatus = currentVeh.LcsVehicleStatus + " - " + _iCodeTableQueryService.getCodeTableDesc("VEHSTAT", currentVeh.LcsVehicleStatus, webContext.UserLanguagePref);

        VehicleDetailsVM.VehDtlBodyStyle = currentVeh.BodyStyleInd + " - " + Constants.BodystyleFullName[currentVeh.BodyStyleInd];
        // Looks for the vehicle's color code among the "COLOUR" code table values. If no value
        // matches, the display switches to "O - Other" and the raw code moves to VehDtlColortxt.
        // For example, a code missing from the table shows as Other with that code in the text
        // field.
        if (VehicleDetailsVM.VehDtlColor != String.Empty)
        {
            bool flag = false;
            VehicleDetailsVM.CdTblColor = Constants.AppUtil.getSelectListItemsWithCode(icodeTableQueryService.getAllCodeTable("COLOUR", webContext.UserLanguagePref), true, "").ToSelectListItems();
            foreach (var item in VehicleDetailsVM.CdTblColor)
            {
                if (currentVeh.Color == item.Value)
                {
                    flag = true;
                }
            }
            if (flag == false)
            {
                VehicleDetailsVM.VehDtlColor = ("O - Other");
                VehicleDetailsVM.VehDtlColortxt = currentVeh.Color;
            }
        }

        VehicleDetailsVM.VehDtlUnladenWeight = currentVeh.UnladenWeight <= 0 ? string.Empty : currentVeh.UnladenWeight.ToString();


        // Insurance falls back to the fleet when the registrant has none. A MinValue expiry uses
        // the fleet's date, and a null company name uses the fleet's name.
        VehicleDetailsVM.InsuranceExpiryDate = currReg.InsuranceExpiryDate != DateTime.MinValue ? currReg.InsuranceExpiryDate.ToString(Constants.DateFormat) : fleet.InsExpDt.ToString(Constants.DateFormat);
        VehicleDetailsVM.InsuranceComName = currReg.InsuranceComName != null ? currReg.InsuranceComName : fleet.InsuranceComName;
        VehicleDetailsVM.PermitNo1 = currReg.TitleNo;
        // The title jurisdiction always shows the base jurisdiction's description, whatever
        // jurisdiction is on the registrant.
        VehicleDetailsVM.VehDtlTitleJurisdiction = _iCodeTableQueryService.getJurisDescription( Constants.UtilSettings.BaseJuris);
        VehicleDetailsVM.VehDtlTitleNo = currReg.getTitleNo().ToString();
        // A TIN whose text is "0" is shown as blank.
        VehicleDetailsVM.VehDtlSafetyTin = currReg.TIN.ToString() == "0" ? string.Empty : currReg.TIN.ToString();
        VehicleDetailsVM.VehDtlSafetyUsdot = currReg.UsdotNo <= 0 ? "" : currReg.UsdotNo.ToString().PadLeft(9, '0');
        VehicleDetailsVM.LcsPlateStatus = currReg.LcsPlateStatus;
        VehicleDetailsVM.StkrType = " ";
        VehicleDetailsVM.OwnerRin = currReg.OwnerRin;
		VehicleDetailsVM.OfficeId = currentVeh.OfficeId;
        // Only a phone number that is exactly 10 characters after trimming is split as 3-3-4, so
        // "1234567890" becomes "123-456-7890". Any other value, including null, passes through
        // unchanged.
        VehicleDetailsVM.OwnerPhoneNo = currReg.OwnerPhoneNbr != null && currReg.OwnerPhoneNbr.Trim().Length == 10 ? currReg.OwnerPhoneNbr.Trim().Substring(0, 3) + "-" + currReg.OwnerPhoneNbr.Trim().Substring(3, 3) + "-" + currReg.OwnerPhoneNbr.Trim().Substring(6) : currReg.OwnerPhoneNbr;
        VehicleDetailsVM.SpecialOverLengthPermit = currReg.SpecialPMTF == "Y" ? true : false;
        VehicleDetailsVM.Luggage = supplement.LuggageF;
        VehicleDetailsVM.HorsePowerBuses = supplement.HorsePower <= 0 ? "" : supplement.HorsePower.ToString();
        VehicleDetailsVM.LeaseOrOwner = supplement.LEASEType;
        VehicleDetailsVM.PlateFeeOverride = supplement.PltFeeOvrrdF == "Y" ? true : false;
        VehicleDetailsVM.CabCardFeeOverride = supplement.CabCardFeeOvrrdF == "Y" ? true : false;
        VehicleDetailsVM.CitationF = supplement.CitationF == "Y" ? true : false;
        VehicleDetailsVM.TAFeeOverride = supplement.TearFeeOvrrd == "Y" ? true : false;
        // The sticker override string is set again further down with the same expression, so
        // either assignment gives the same "Y" or "N".
        VehicleDetailsVM.StkrFeeOverrideString = StringUtil.equalsIgnoreCase(supplement.StickerFeeOverride, "Y") ? "Y" : "N";
        VehicleDetailsVM.LateFeeOverride = supplement.LatePenaltyFlag == "Y" ? true : false;
        VehicleDetailsVM.BaseJurCreditWaiveF = StringUtil.equalsIgnoreCase(supplement.BaseJurCreditWaiveF, "Y") ? true : false;
        VehicleDetailsVM.HstSellDealerOvrNbr = supplement.HstSellDealerOvrNbr > 0 ? supplement.HstSellDealerOvrNbr.ToString() : string.Empty;
        VehicleDetailsVM.HstSellDealerNbr = supplement.HstSellDealerNbr > 0 ? supplement.HstSellDealerNbr.ToString() : string.Empty;
        VehicleDetailsVM.HstNbr = supplement.HstNbr > 0 ? supplement.HstNbr.ToString() : string.Empty;
        VehicleDetailsVM.HstSalTyp = supplement.HstSalesTypeInd;
        VehicleDetailsVM.HstBuyerDealerNbr = supplement.HstBuyerDealerNbr > 0 ? supplement.HstBuyerDealerNbr.ToString() : string.Empty;
        VehicleDetailsVM.HstBuyerDealerOvrNbr = supplement.HstBuyerDealerOvrNbr > 0 ? supplement.HstBuyerDealerOvrNbr.ToString() : string.Empty;
        VehicleDetailsVM.HstExemptionCd = supplement.HstExemptionCd;
        VehicleDetailsVM.TaxableM = supplement.TaxableM > 0 ? supplement.TaxableM.ToString() : string.Empty;
        VehicleDetailsVM.PurchLocation = supplement.PurchLoc;
        VehicleDetailsVM.LesseeCustNo = supplement.LesseeCustNo;
        VehicleDetailsVM.IftaAcctNbr = currReg.IftaAcctNbr;
        VehicleDetailsVM.ChargeReplaceVehiclePermitFString = StringUtil.equalsIgnoreCase(supplement.ChargeReplaceVehiclePermitF, "Y") ? "Y" : "N";
        VehicleDetailsVM.ChargeReplaceVehiclePermitF = StringUtil.equalsIgnoreCase(supplement.ChargeReplaceVehiclePermitF, "Y") ? true : false;
        VehicleDetailsVM.StkrFeeOverrideString = StringUtil.equalsIgnoreCase(supplement.StickerFeeOverride, "Y") ? "Y" : "N";
        VehicleDetailsVM.DbaName = currReg.OperatingAs;
        // PlateExpYear is blank when the registrant has no trailer fee year. It is also blank for
        // logo and permanent trailer fleet types. Otherwise it shows that year.
        VehicleDetailsVM.PlateExpYear = currReg.TrlLstFeeCcYy != null ? StringUtil.equalsIgnoreCaseOr(fleet.FltType, Constants.CMVFleetTypes.Logo_Fleet_Type, Constants.CMVFleetTypes.Permanent_Trailer_Fleet) ? string.Empty : currReg.TrlLstFeeCcYy : string.Empty;

        // && binds tighter than ?:, so this is true when the base jurisdiction is "DC" and the
        // function is not Edit_Fleet_Vehicle. Otherwise it is true only when ForUpdateChk is set
        // and the function is error correction. ForUpdateChk is reset to false further down, so
        // this check and its twin must stay above that reset.
        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC") && !StringUtil.equalsIgnoreCase(VehicleDetailsVM.IrpFunction, DisplayPage.Edit_Fleet_Vehicle.ToString()) ? true : (VehicleDetailsVM.ForUpdateChk ? StringUtil.equalsIgnoreCase(VehicleDetailsVM.IrpFunction, DisplayPage.Process_ErrorCorrection_Vehicle.ToString()) : false))
        {
            VehicleDetailsVM.InspectionFeeOverride = supplement.InspectionFeeOvrrd == "Y" ? true : false;
            VehicleDetailsVM.ReInspectionFeeOverride = supplement.ReInspectionFeeOvrrd == "Y" ? true : false;
            VehicleDetailsVM.LateInspectionFeeOverride = supplement.LateInspectionFeeOvrrd == "Y" ? true : false;
        }
        // For "DC" under the "VCV" function, the three inspection overrides just copied are
        // cleared, so this step must follow the block above.
        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC") && StringUtil.equalsIgnoreCase(webContext.IrpFunction, "VCV"))
        {
            VehicleDetailsVM.InspectionFeeOverride = false;
            VehicleDetailsVM.ReInspectionFeeOverride = false;
            VehicleDetailsVM.LateInspectionFeeOverride = false;
        }
        VehicleDetailsVM.CdTblMake = Constants.AppUtil.getSelectListItemsWithCode(icodeTableQueryService.getAllCodeTable("VEHMAKE", webContext.UserLanguagePref), true, "").ToSelectListItems();
        if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "VCV"))
        {
            // The USDOT address section is filled on page load for every function except "VCV".
            populateUsdotChangeAddr(VehicleDetailsVM, EventFired.PageLoad);


        }
        #endregion
        #region FillComplianceInformation



        // The gross weight from the supplement command service is shown only for fleets that are
        // not intrastate. Intrastate fleets show the registrant's gross weight together with
        // county, district, operation type and distance.
        int weight = _iVehicleSupplementCommandSevice.getGVW(currReg.AccountNo, currReg.FleetNo, currReg.FlExpCcYy, currReg.FltExpMm, currReg.SupNo, currReg.WeightGroupNo, Constants.UtilSettings.BaseJuris);
        if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
        {
            VehicleDetailsVM.VehDtlMaxDesiredWeight = currReg.getGrossWgtQ() <= 0 ? string.Empty : currReg.getGrossWgtQ().ToString();
            VehicleDetailsVM.County = supplement.CountyCode <= 0 ? string.Empty : supplement.CountyCode.ToString();
            VehicleDetailsVM.HighwayDistrict = supplement.HighwayDistCode <= 0 ? string.Empty : supplement.HighwayDistCode.ToString();
            VehicleDetailsVM.OperationType = supplement.OperationTypeCode;
            VehicleDetailsVM.Distance = supplement.Mileage > 0 ? supplement.Mileage.ToString() : "";
            VehicleDetailsVM.DistanceType = supplement.MileageType;
        }
        else
        {
            VehicleDetailsVM.VehDtlMaxDesiredWeight = weight.ToString();
        }
        VehicleDetailsVM.InsurancePolicyNo = currReg.InsurancePolicyNo;
        VehicleDetailsVM.OwnerDtlName = currReg.OwnerName;
        VehicleDetailsVM.PurchasePrice = currReg.PurchaseMCad.ToString();
        VehicleDetailsVM.PurchaseDate = StringUtil.DateToString(currReg.getPurDt());
        VehicleDetailsVM.IsTearIndicator = supplement.TmpAuthF == "Y";
        VehicleDetailsVM.NoOfDays = supplement.TmpAuthDaysNbr.ToString();
        // A factory price of zero is shown as null rather than "0.00".
        VehicleDetailsVM.FactoryPrice = currReg.FactoryPrice == 0.00m ? null : currReg.FactoryPrice.ToString();
        VehicleDetailsVM.SaftyChangeDuringYear = supplement.SafeF;
        VehicleDetailsVM.IsNewPlateRequired = supplement.NewPlateF == "Y";
        VehicleDetailsVM.IsNewPlateRequiredString = supplement.NewPlateF ?? string.Empty;
		// ServiceType is assigned twice: first as "code - description", then as the plain
		// description. Only the second value and the intrastate audit label below reach the view.
		VehicleDetailsVM.ServiceType = supplement.SrvcTypeInd + " - " + _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplement.getSrvcTypeInd(), webContext.UserLanguagePref);
        VehicleDetailsVM.ServiceTypeCd = supplement.SrvcTypeInd;  
        VehicleDetailsVM.ServiceType =  _iCodeTableQueryService.getCodeTableDesc("SUPPTYPE", supplement.SrvcTypeInd, webContext.UserLanguagePref);
        if(StringUtil.equalsIgnoreCase(supplement.SrvcTypeInd ,"AUD")  && StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
        {
            VehicleDetailsVM.ServiceType = AppResources.lblIntrastateAudit.ToUpper();
        }
		VehicleDetailsVM.ServiceTransID = supplement.getSrvcTransId().ToString();

        // The address fetched with type "D" becomes a single DomicileAddress entry at index 0. If
        // the lookup returns null, DomicileAddress is left as the caller supplied it.
        McsIrRegOwnerAddrDto mailingAddr = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("D", currReg.RegID);
        if (mailingAddr != null)
        {
            VehicleDetailsVM.DomicileAddress = new List<Utility.Core.Models.Address.AddressVM>();
            VehicleDetailsVM.DomicileAddress.Add(new Utility.Core.Models.Address.AddressVM { index = 0, ParentPropertyName = "DomicileAddress" });
            VehicleDetailsVM.DomicileAddress[0].AddrLine1 = mailingAddr.AddrLine1;
            VehicleDetailsVM.DomicileAddress[0].AddrLine2 = mailingAddr.AddrLine2;
            VehicleDetailsVM.DomicileAddress[0].City = mailingAddr.City;
            VehicleDetailsVM.DomicileAddress[0].County = mailingAddr.Cnty;
            VehicleDetailsVM.DomicileAddress[0].Zip = mailingAddr.Zip;
            VehicleDetailsVM.DomicileAddress[0].Jur = mailingAddr.Jur;
            VehicleDetailsVM.DomicileAddress[0].Country = mailingAddr.Country;
            VehicleDetailsVM.DomicileAddress[0].JurList = _iCdJurQueryService.getJur(true).ToSelectListItems();
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "CT"))
            {
                // With base jurisdiction "CT", the dropdown keeps only the blank entry and the
                // base jurisdiction itself.
                VehicleDetailsVM.DomicileAddress[0].JurList = VehicleDetailsVM.DomicileAddress[0].JurList.Where(x => x.Value == string.Empty || x.Value == Constants.UtilSettings.BaseJuris).ToList();
            }
            VehicleDetailsVM.DomicileAddress[0].TownShipId = mailingAddr.TownShipId;
            // A township id that is present and not "0" is shown before the name, so id "12" with
            // name "North" becomes "12 - North". Otherwise only the name is shown.
            VehicleDetailsVM.DomicileAddress[0].Township = !string.IsNullOrEmpty(mailingAddr.TownShipId) && mailingAddr.TownShipId != "0" ? string.Format("{0} - {1}", mailingAddr.TownShipId, mailingAddr.Township) : mailingAddr.Township;
            VehicleDetailsVM.DomicileAddress[0].ValidAddressInd = mailingAddr.ValidAddressInd;
        }

        // Plate and county fields are filled only when the supplement header type is not "VCV".
        if (!StringUtil.equalsIgnoreCase(currSupp.SuppTypeInd, "VCV"))
        {
            if (!string.IsNullOrEmpty(supplement.ExistingPlateF))
            {
                // "Y" shows as "Y - YES" and any other non-empty flag as "<flag> - NO", such as "N
                // - NO".
                VehicleDetailsVM.IsUseExistingPlateString = supplement.ExistingPlateF + " - " + (supplement.ExistingPlateF == "Y" ? "YES" : "NO");
            }
            VehicleDetailsVM.ExistingPlate = supplement.ExistingPlateNbr.ToString();
            // This replaces the earlier null-safe value with the raw flag, so a null NewPlateF
            // leaves the string null for supplements other than "VCV".
            VehicleDetailsVM.IsNewPlateRequiredString = supplement.NewPlateF;

            VehicleDetailsVM.VehDtlCountyPlate = supplement.CntyPlateNbr;



            VehicleDetailsVM.CountyStateFeeAmount = supplement.CntyStateAmt == 0.00m ? string.Empty : supplement.CntyStateAmt.ToString();
            VehicleDetailsVM.CountyFee = supplement.CntyFee == 0.00m ? string.Empty : supplement.CntyFee.ToString();
            VehicleDetailsVM.CountyPlateExpiration = StringUtil.DateToString(supplement.CntyPlateExpDT);
            VehicleDetailsVM.Personlized_F = supplement.PersonalizedF;


            VehicleDetailsVM.IsVenityPlate = VehicleDetailsVM.Personlized_F == "Y" ? true : false;
        }

        // Permit credits are read for base jurisdiction "ID" outside the "VCV" function, and for
        // "ON" under every function. Only the first three credits fill the numbered permit fields.
        // A fourth or later credit still advances the counter but sets nothing. The first credit's
        // number replaces the title number put in PermitNo1 earlier.
        if ((StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new[] { "VCV" }))
            || StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
        {
            List<VehiclePermitCreditDto> vehicleCreditDto = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(supplement.AccountNo, supplement.FleetNo, supplement.FltExpYr, supplement.FltExpM, supplement.SuppNo, supplement.VehID);
            if (vehicleCreditDto.Count > 0)
            {
                int i = 0;
                foreach (VehiclePermitCreditDto dto in vehicleCreditDto)
                {
                    if (i == 0)
                    {
                        VehicleDetailsVM.PermitIssueDate1 = StringUtil.DateToString(dto.PermitIssueDate);
                        VehicleDetailsVM.PermitNo1 = dto.PermitNo;
                        VehicleDetailsVM.CreditPermitAmount1 = dto.CreditPermitAmount == 0.00m ? string.Empty : dto.CreditPermitAmount.ToString();
                    }
                    if (i == 1)
                    {
                        VehicleDetailsVM.PermitIssueDate2 = StringUtil.DateToString(dto.PermitIssueDate);
                        VehicleDetailsVM.PermitNo2 = dto.PermitNo;
                        VehicleDetailsVM.CreditPermitAmount2 = dto.CreditPermitAmount == 0.00m ? string.Empty : dto.CreditPermitAmount.ToString();
                    }
                    if (i == 2)
                    {
                        VehicleDetailsVM.PermitIssueDate3 = StringUtil.DateToString(dto.PermitIssueDate);
                        VehicleDetailsVM.PermitNo3 = dto.PermitNo;
                        VehicleDetailsVM.CreditPermitAmount3 = dto.CreditPermitAmount == 0.00m ? string.Empty : dto.CreditPermitAmount.ToString();
                    }
                    i++;
                }
            }
        }





        // The owner address is flattened into one line from the address fetched with type "P".
        // Empty parts are skipped but the separators still join on, so "1 Main St", "Springfield",
        // "12345" and "ST" give "1 Main St, Springfield - 12345, ST", and a missing first line
        // gives a line starting with ", ".
        McsIrRegOwnerAddrDto ownerAddress = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("P", currReg.RegID);
        VehicleDetailsVM.OwnerAddress = string.Empty;
        if (ownerAddress != null)
        {
            VehicleDetailsVM.OwnerAddress = string.Empty;
            if (!StringUtil.isEmpty(ownerAddress.AddrLine1))
                VehicleDetailsVM.OwnerAddress += ownerAddress.AddrLine1;
            if (!StringUtil.isEmpty(ownerAddress.City))
                VehicleDetailsVM.OwnerAddress = VehicleDetailsVM.OwnerAddress + ", " + ownerAddress.City;

            if (!StringUtil.isEmpty(ownerAddress.Zip))
                VehicleDetailsVM.OwnerAddress = VehicleDetailsVM.OwnerAddress + " - " + ownerAddress.Zip;

            if (!StringUtil.isEmpty(ownerAddress.Jur))
                VehicleDetailsVM.OwnerAddress = VehicleDetailsVM.OwnerAddress + ", " + ownerAddress.Jur;

        }


        // The mailing address fetched with type "M" is flattened the same way into
        // OwnerMailAddress.
        McsIrRegOwnerAddrDto ownerMailAddress = _iMcsIrRegOwnerAddrQueryService.getMcsIrRegAddrDto("M", currReg.RegID);
        VehicleDetailsVM.OwnerMailAddress = string.Empty;
        if (ownerMailAddress != null)
        {
            VehicleDetailsVM.OwnerMailAddress = string.Empty;
            if (!StringUtil.isEmpty(ownerMailAddress.AddrLine1))
                VehicleDetailsVM.OwnerMailAddress += ownerMailAddress.AddrLine1;

            if (!StringUtil.isEmpty(ownerMailAddress.City))
                VehicleDetailsVM.OwnerMailAddress = VehicleDetailsVM.OwnerMailAddress + ", " + ownerMailAddress.City;

            if (!StringUtil.isEmpty(ownerMailAddress.Zip))
                VehicleDetailsVM.OwnerMailAddress = VehicleDetailsVM.OwnerMailAddress + " - " + ownerMailAddress.Zip;

            if (!StringUtil.isEmpty(ownerMailAddress.Jur))
                VehicleDetailsVM.OwnerMailAddress = VehicleDetailsVM.OwnerMailAddress + ", " + ownerMailAddress.Jur;
        }
        VehicleDetailsVM.CoSpecialTruck = supplement.CalrarioSptruckF;

        // ChangePurchaseDateF carries two meanings: "Y" sets PurchaseDateWithinSupEffMMYY and "F"
        // sets IsFirstVehicle, so at most one of the two is true.
        VehicleDetailsVM.SetEffectiveDateToPurchaseDate = StringUtil.equalsIgnoreCase(supplement.ChngSupEffDTF, "Y") ? true : false;
        VehicleDetailsVM.PurchaseDateWithinSupEffMMYY = StringUtil.equalsIgnoreCase(supplement.ChangePurchaseDateF, "Y") ? true : false;
        VehicleDetailsVM.IsFirstVehicle = StringUtil.equalsIgnoreCase(supplement.ChangePurchaseDateF, "F") ? true : false;
        VehicleDetailsVM.OverrideAdministrativeFee = StringUtil.equalsIgnoreCase(supplement.AdmF, "Y") ? true : false;
        VehicleDetailsVM.BaseJurCreditWaiveF = StringUtil.equalsIgnoreCase(supplement.BaseJurCreditWaiveF, "Y") ? true : false;
        VehicleDetailsVM.MSRPPrice = currReg.MsrpM.ToString();

        #endregion

        if (VehicleDetailsVM.IrpFunction != null)
        {
            // Audit stamps are shown for every function except error correction, USDOT inquiry and
            // fleet vehicle edit. The ViewBag receives the full user ids and the model receives
            // the truncated forms.
            if (!StringUtil.equalsIgnoreCaseOr(VehicleDetailsVM.IrpFunction, DisplayPage.Process_ErrorCorrection_Vehicle.ToString(), DisplayPage.USDOT_Vehicle_Inquiry.ToString(), DisplayPage.Edit_Fleet_Vehicle.ToString()))
            {
                VehicleDetailsVM.ShowHideFieldsDetails.ShowLastUpdatedUserIdTimeStampAndCreateUserIdTimeStamp = true;

                this.ViewBag.LastUpdateUserId = supplement.LastUpdUserId;
                VehicleDetailsVM.LastUpdatedUserID = Constants.AppUtil.TruncatedUserId(supplement.LastUpdUserId);
                VehicleDetailsVM.LastUpdatedTimeStamp = StringUtil.DateTimeToString(supplement.LastUpdTs);

                this.ViewBag.CreateUserId = supplement.getCreateUserId();
                VehicleDetailsVM.CreateUserId = Constants.AppUtil.TruncatedUserId(supplement.getCreateUserId());
                VehicleDetailsVM.CreateTimeStamp = StringUtil.DateTimeToString(supplement.getCreateTs());

                // Whichever office id is set here, the supplement's OfficeId is assigned again
                // near the end and is the value the view finally receives.
                VehicleDetailsVM.OfficeId = supplement.OfficeId;
            }
        }

        // A "VCV" supplement header clears the displayed fee overrides set earlier.
        // StkrFeeOverrideString keeps its "Y" or "N" value.
        if (StringUtil.equalsIgnoreCase(currSupp.SuppTypeInd, "VCV"))
        {
            VehicleDetailsVM.OverrideAdministrativeFee = false;
            VehicleDetailsVM.PlateFeeOverride = false;
            VehicleDetailsVM.CabCardFeeOverride = false;
            VehicleDetailsVM.TAFeeOverride = false;
            VehicleDetailsVM.StkrFeeOverride = false;
            VehicleDetailsVM.LateFeeOverride = false;
        }
        VehicleDetailsVM.SeqNoTxt = currentVeh.SequenceNo.ToString();

        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "DC") && !StringUtil.equalsIgnoreCase(VehicleDetailsVM.IrpFunction, DisplayPage.Edit_Fleet_Vehicle.ToString()) ? true : (VehicleDetailsVM.ForUpdateChk ? StringUtil.equalsIgnoreCase(VehicleDetailsVM.IrpFunction, DisplayPage.Process_ErrorCorrection_Vehicle.ToString()) : false))
        {
            VehicleDetailsVM.InspectionFee = supplement.InspectionFee == 0.00m ? string.Empty : supplement.InspectionFee.ToString();
            VehicleDetailsVM.ReinspectionFee = supplement.ReInspectionFee == 0.00m ? string.Empty : supplement.ReInspectionFee.ToString();
            VehicleDetailsVM.LateInspectionFee = supplement.LateInspectionFee == 0.00m ? string.Empty : supplement.LateInspectionFee.ToString();
            VehicleDetailsVM.ParkingFee = supplement.ParkingFee == 0.00m ? string.Empty : supplement.ParkingFee.ToString();


            VehicleDetailsVM.OriginalInspectionFee = supplement.OriginalInspectionFee == 0.00m ? string.Empty : supplement.OriginalInspectionFee.ToString();
            VehicleDetailsVM.OriginalReinspectionFee = supplement.OriginalReInspectionFee == 0.00m ? string.Empty : supplement.OriginalReInspectionFee.ToString();
            VehicleDetailsVM.OriginalLateInspectionFee = supplement.OriginalLateInspectionFee == 0.00m ? string.Empty : supplement.OriginalLateInspectionFee.ToString();
        }

        VehicleDetailsVM.RegistrationIssueDate = currReg.RegIssueDate != DateTime.MinValue ? currReg.RegIssueDate.ToString(Constants.DateFormat) : "";
        VehicleDetailsVM.RegistrationEffDate = currReg.RegEffDate != DateTime.MinValue ? currReg.RegEffDate.ToString(Constants.DateFormat) : "";
        // The expiration date is built from the fleet's year, month and day. A day that does not
        // exist in that month makes the DateTime constructor throw ArgumentOutOfRangeException.
        VehicleDetailsVM.RegistrationExpDate = new DateTime((int)fleet.getFltExpYear(), (int)fleet.getFltExpMonth(), (int)fleet.getFltExpDay()).ToString(Constants.DateFormat);
        // RegTitleIssueDate starts from the registration issue date and is replaced just below
        // when a permit issue date is present.
        VehicleDetailsVM.RegTitleIssueDate = currReg.RegIssueDate != DateTime.MinValue ? currReg.RegIssueDate.ToString(Constants.DateFormat) : "";
        VehicleDetailsVM.RegTitleNo = currReg.TitleNo;
        VehicleDetailsVM.PlatNo = currReg.PlateNbr;
        VehicleDetailsVM.PlateSubType = currReg.PlateSubType;
        VehicleDetailsVM.PlateYear = currReg.PlateCcYy;
        VehicleDetailsVM.PlateType = currReg.PlateType;
        VehicleDetailsVM.CabCardIssueDate = currReg.CabCardIssueDate != DateTime.MinValue ? currReg.CabCardIssueDate.ToString(Constants.DateFormat) : "";
        VehicleDetailsVM.VehicleVerificationDate = currReg.VehicleVerificationDate;
        VehicleDetailsVM.ToVehicleSystemVIN = currentVeh.SystemVIN.ToString();
        VehicleDetailsVM.CabCardNbr = currReg.CabCardNbr;
        VehicleDetailsVM.MV1 = currReg.MV1;
        VehicleDetailsVM.MV2 = currReg.MV2;
        VehicleDetailsVM.MVIssueDt = currReg.MVIssueDt;
        if (currReg.PermitIssueDt != DateTime.MinValue)
        {
            VehicleDetailsVM.RegTitleIssueDate = currReg.PermitIssueDt.ToString(Constants.DateFormat);
        }
        VehicleDetailsVM.SSCNbr = currReg.SSCNbr;
        VehicleDetailsVM.SSCDt = currReg.SSCDt;

        // When both a PMCVI date and an SSC date exist, whichever is later is shown. An SSC date
        // that is later keeps the SSC number and date, and an equal or earlier SSC date switches
        // to the PMCVI pair. If either date is missing, the SSC values set above remain.
        if (currReg != null && !string.IsNullOrEmpty(currReg.PMCVI))
        {
            if (StringUtil.IsNotNull(currReg.PMCVIDt) && StringUtil.IsNotNull(currReg.SSCDt))
            {
                if (DateTime.Compare(StringUtil.ConvertToDateTime(currReg.PMCVIDt), StringUtil.ConvertToDateTime(currReg.SSCDt)) < 0)
                {
                    VehicleDetailsVM.SSCNbr = currReg.SSCNbr;
                    VehicleDetailsVM.SSCDt = currReg.SSCDt;
                }
                else
                {
                    VehicleDetailsVM.SSCNbr = currReg.PMCVI;
                    VehicleDetailsVM.SSCDt = currReg.PMCVIDt;
                }
            }
        }
        VehicleDetailsVM.VICNNbr = currReg.VICNNbr;

		VehicleDetailsVM.OfficeId = supplement.OfficeId;
        // Resetting ForUpdateChk here means the model leaves in read mode. Both inspection-fee
        // conditions that read the flag run before this line.
        VehicleDetailsVM.ForUpdateChk = false;
		VehicleDetailsVM.RegStatus = currentVeh.LcsVehicleStatus;

        // History pages show the raw registrant status code. Other pages show DELETED when the
        // fleet vehicle is deleted and otherwise the registrant status, each described through
        // "VEHSTAT".
        if (StringUtil.equalsIgnoreCase(VehicleDetailsVM.IrpFunction, DisplayPage.History_Vehicle.ToString()))
        {
            VehicleDetailsVM.RegistrationStatus = currReg.RegStsCd;
        }
        else
        {
            string vehStatus = "";
            if (fVeh != null && fVeh.VehStsInd == Constants.FleetVehicleStatus.DELETED)
            {
                vehStatus = Constants.VehicleStatus.DELETED;
            }
            else
            {
                vehStatus = currReg.RegStsCd;
            }
            VehicleDetailsVM.RegistrationStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("VEHSTAT",vehStatus, webContext.UserLanguagePref); ;
        }
        VehicleDetailsVM.McsipLevel = currReg.MCSIP_LEVEL;
        VehicleDetailsVM.VehSuspLevel = currReg.TitleDocType;

        this.ViewBag.RegistrationLastUpdatedUserId = currReg.getLastUpdUserId();
        VehicleDetailsVM.RegistrationLastUpdatedUserId = Constants.AppUtil.TruncatedUserId(currReg.getLastUpdUserId());
        VehicleDetailsVM.RegistrationLastUpdatedTimeTs = StringUtil.DateTimeToString(currReg.getLastUpdTs());

        // The editable status dropdown leaves out DELETED, while the displayed status above can
        // still be DELETED.
        VehicleDetailsVM.CdTblRegistrationStatus = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("VEHSTAT", webContext.UserLanguagePref), true, "").Where(a => a.Value != Constants.VehicleStatus.DELETED).ToList().ToSelectListItems();
        VehicleDetailsVM.CdTblMcsIpLevel = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("IOOSMSGS", webContext.UserLanguagePref), true, "").ToSelectListItems();
        VehicleDetailsVM.CdTblVehSuspLevel = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("VEHSUSPLEVEL", webContext.UserLanguagePref), true, "").ToSelectListItems();
        VehicleDetailsVM.RegIdHField = currReg.RegID.ToString();
        // The temporary authority number is left unset for "EOD" supplements, but the temporary
        // authority dates below are filled for every type.
        if (!StringUtil.equalsIgnoreCase(currSupp.SuppTypeInd, "EOD"))
        {
            VehicleDetailsVM.TANo = currReg.TempAuthNbr;
        }

        VehicleDetailsVM.TAEffDate = currReg.TempAuthEffDt != DateTime.MinValue ? currReg.TempAuthEffDt.ToString(Constants.DateFormat) : "";
        VehicleDetailsVM.TAExpDate = currReg.TempAuthExpDt != DateTime.MinValue ? currReg.TempAuthExpDt.ToString(Constants.DateFormat) : "";
        VehicleDetailsVM.TAIssueDate = currReg.TempAuthIssueDate != DateTime.MinValue ? currReg.TempAuthIssueDate.ToString(Constants.DateFormat) : "";
        VehicleDetailsVM.VehDtlRestrictedPlateType = currReg.RestrictedPlateType;
        VehicleDetailsVM.DecalNo = currReg.StkrNbr;
        VehicleDetailsVM.DecalYear = currReg.StickerCcYy;
        VehicleDetailsVM.DecalIssueDate = currReg.StickerIssueDt != DateTime.MinValue ? currReg.StickerIssueDt.ToString(Constants.DateFormat) : "";
        int suppNo = -1;
        // Vehicle comments are fetched with -1 placeholders for the leading argument and the
        // trailing supplement number. For external users, the list keeps only comments they last
        // updated or that carry access level "P".
        List<CommentDtoVO> comtDto = _iCommentQueryService.getCommentDtosForIRP(-1, ACT, Convert.ToInt32(FLEET), Convert.ToInt32(FltExpYr), Convert.ToInt32(FltExpM), Convert.ToInt32(SUPPNO), supplement.VehID, "VEH", AppType.IRP, suppNo);
        if (!webContext.IsInternal)
            comtDto = comtDto.Where(a => a.LastUpdUserid.Equals(webContext.UserId) || a.AccessLevel.Equals("P")).ToList();
        if (comtDto.Count > 0)
        {
            VehicleDetailsVM.commentsVM1 = new Utility.Core.Models.Comments.CommentsVM();
            VehicleDetailsVM.commentsVM1.CommentList = VehicleDetailsVM.commentsVM1.SetCommentList(comtDto);
        }
        else
        {
            //We should get value for comments from supplement only if getCommentDtosForIRP returns nothing, some older supplmement records has comments dtls in supplement table
            if (StringUtil.isNotBlank(supplement.Comments))
            {
                // When no comment rows exist, a non-blank supplement comment is wrapped as one
                // comment with number 0 and deletion not allowed. Its timestamp is formatted and
                // parsed back, so it keeps only what that string format holds.
                comtDto = new List<CommentDtoVO>();
                CommentDtoVO SuppCommentDtoVO = new CommentDtoVO();
                SuppCommentDtoVO.ApplicationType = "IRP";
                SuppCommentDtoVO.CommentTxt = supplement.Comments;
                SuppCommentDtoVO.CommentType = "VEH";
                SuppCommentDtoVO.DelAllowed = "N";
                SuppCommentDtoVO.AccessLevel = string.Empty;
                SuppCommentDtoVO.CommentNbr = 0;
                SuppCommentDtoVO.LastUpdTs = StringUtil.ConvertToDateTime(StringUtil.DateTimeToString(supplement.LastUpdTs));
                SuppCommentDtoVO.LastUpdUserid = supplement.LastUpdUserId;
                SuppCommentDtoVO.OfficeId = supplement.OfficeId;
                SuppCommentDtoVO.WorkstationId = supplement.WorkStationId;
                comtDto.Add(SuppCommentDtoVO);
                VehicleDetailsVM.commentsVM1 = new Utility.Core.Models.Comments.CommentsVM()
                {
                    editComment = new Utility.Core.Models.Comments.CommentsModel { commentType = "VEH" },
                    CommentList = new List<Utility.Core.Models.Comments.CommentsModel>()
                };
                VehicleDetailsVM.commentsVM1.CommentList = _iCommentQueryService.getCommentsModelList(comtDto).ToVMs();
            }
        }

        VehicleDetailsVM.ToVehicleSystemVIN = currentVeh.SystemVIN.ToString();

        // For base jurisdiction "WV", consumed GVW and county-state credits for this supplement
        // and vehicle are merged. County-state ConCrdtM values are summed into AdvaloremCredit and
        // GVW OrigCrdtM values into RegistrationCredit. For example, county-state credits of 10.00
        // and 5.50 show "15.50".
        if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
        {
            List<McsIrVehCreditDto> mcsIrVehCreditDto = new List<McsIrVehCreditDto>();
            if (supplement != null)
            {
                mcsIrVehCreditDto.AddRange(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(ACT, Constants.CREDIT.GVW_CREDIT, FltExpYr, FltExpM, FLEET, Constants.paymentStatusInd.Consumed, Convert.ToInt16(SUPPNO), -1, supplement.VehID, -1, -1, -1));
                mcsIrVehCreditDto.AddRange(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(ACT, Constants.CREDIT.CNTY_STATE_CREDIT, FltExpYr, FltExpM, FLEET, Constants.paymentStatusInd.Consumed, Convert.ToInt16(SUPPNO), -1, supplement.VehID, -1, -1, -1));

                if (mcsIrVehCreditDto.Count > 0)
                {

                    txtMcs150Fee += mcsIrVehCreditDto.Where(a => StringUtil.equalsIgnoreCase(a.CrdtTypeInd, Constants.CREDIT.CNTY_STATE_CREDIT)).Sum(a => a.ConCrdtM);

                    supplementOdometerReading += mcsIrVehCreditDto.Where(a => StringUtil.equalsIgnoreCase(a.CrdtTypeInd, Constants.CREDIT.GVW_CREDIT)).Sum(a => a.OrigCrdtM);
                    // The credited VIN comes from the vehicle of the first merged credit, which
                    // comes from the GVW list when it has entries.
                    oldVeh = vService.fetchVehicleDetails(mcsIrVehCreditDto[0].VehId);
                }

            }
            VehicleDetailsVM.AdvaloremCredit = txtMcs150Fee.ToString();

            VehicleDetailsVM.RegistrationCredit = supplementOdometerReading.ToString();

            VehicleDetailsVM.CreditedVIN = oldVeh != null ? oldVeh.VIN : string.Empty;
        }

        List<McsDocumentRelIrpDto> documentRelIRPDtoList = new List<McsDocumentRelIrpDto>();
        // Documents for service types "AXF", "AFF" and "VCF" come from the previous vehicle
        // supplement. The "EOU"/"DEV" and "VCV" cases use the supplement's own number, and all
        // other cases use the requested SUPPNO. These service type checks are ordinal and
        // case-sensitive.
        if (supplement.SrvcTypeInd.Equals("AXF") || supplement.SrvcTypeInd.Equals("AFF") || supplement.SrvcTypeInd.Equals("VCF")) //For TO Vehicle
        {
            var prevVehSuppDto = _iVehicleQueryService.prevVehSupDtoForVehiTransInquiry(supplement.AccountNo, supplement.FleetNo, supplement.FltExpYr, supplement.FltExpM, supplement.VehID, supplement.SuppNo);
            documentRelIRPDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(prevVehSuppDto.AccountNo, prevVehSuppDto.FleetNo, prevVehSuppDto.FltExpYr, prevVehSuppDto.FltExpM, prevVehSuppDto.SuppNo, prevVehSuppDto.VehID, "VEH");
        }
        else if (StringUtil.equalsIgnoreCase(currSupp.SuppTypeInd, "EOU") && supplement.SrvcTypeInd.Equals("DEV")) //For Undelete
        {
            documentRelIRPDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(supplement.AccountNo, supplement.FleetNo, supplement.FltExpYr, supplement.FltExpM, supplement.SuppNo, supplement.VehID, "VEH");
        }
        else if (StringUtil.equalsIgnoreCase(currSupp.SuppTypeInd, "VCV"))
        {
            documentRelIRPDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(supplement.AccountNo, supplement.FleetNo, supplement.FltExpYr, supplement.FltExpM, supplement.SuppNo, supplement.VehID, "VEH");
        }
        else
        {
            documentRelIRPDtoList = _iDocumentQueryService.getMcsDocumentRelIrpDtoListWithVehId(supplement.AccountNo, supplement.FleetNo, supplement.FltExpYr, supplement.FltExpM, SUPPNO, supplement.VehID, "VEH");
        }
        // The document dropdown fill runs here and again after the flags below, so the second run
        // sees the document section and the "EOU" display flag already set.
        fillDocumentDDl(VehicleDetailsVM);
        FillDocumentSection(VehicleDetailsVM, documentRelIRPDtoList);
        bindDocumentDropdowns(VehicleDetailsVM);
        List<DocumentsVo> oldDocumentList = getDocumentVos(VehicleDetailsVM);
        VehicleDetailsVM.McoF = supplement.McoF;
        VehicleDetailsVM.CalrarioTrailerFlag = supplement.CalrarioTrlF;
        VehicleDetailsVM.CalrarioDistanceFlag = supplement.CalrarioF;
        VehicleDetailsVM.UTSpecialTruckFlag = StringUtil.equalsIgnoreCase(supplement.RalrorelSpecialTrkInd, "Y") ? "Y" : "N";
        VehicleDetailsVM.CoSpecialTruck = StringUtil.equalsIgnoreCase(supplement.CalrarioSptruckF, "Y") ? "Y" : "N";
        // Marks the route as a vehicle inquiry for whatever reads RouteData later in this request.
        this.RouteData.Values["IsVehInquiry"] = true;
        if (StringUtil.equalsIgnoreCase(currSupp.SuppTypeInd, "EOU"))
        {
            VehicleDetailsVM.isDisplayDltVehDocumentForUNDO = "N";
        }
        fillDocumentDDl(VehicleDetailsVM);
        // Hands the previous and current supplement, registrant and vehicle objects, the session
        // context and both view models over together before the comparisons run.
        SetVehicleDtoObjects(prevCurrentVeh, oldSupp, prevReg, prevSupp, prevVehicle, supplement, currReg, SessionContext, currentVeh, currSupp, VehicleDetailsVM);
        #region Compare HightlightVehicle
        // Highlighting runs only when the previous supplement has a nonzero account number, and
        // each comparison also needs both of its sides. The collected highlightedProperties are
        // then handed to the view model.
        if(prevSupp.AccountNo == 0)
        {

        }
        else
        {
            if (prevSupp != null && supplement != null && prevSupp.AccountNo != 0)
            {
                CompareSupplementForHighlightFields(prevSupp, supplement);
            }

            if (prevReg != null && currReg != null && prevReg.AccountNo != 0 )
            {
                CompareRegistrantForHighlightFields(prevReg, currReg, fleet);
            }

            if (prevCurrentVeh != null && currentVeh != null)
            {
                CompareVehicleForHighlightFields(prevCurrentVeh, currentVeh);
            }
            if (prevVehicle != null && VehicleDetailsVM != null)
            {
                CompareVehicleDetailsForHighlightFields(prevVehicle, VehicleDetailsVM);
            }
           
            VehicleDetailsVM.setHighlightedProps(highlightedProperties);
        }
        #endregion
        // Weight group text is built only for fleets that are not intrastate. Canadian
        // jurisdictions show group, kilograms and maximum weight, as in "5-36287-80000", and
        // others show group and maximum weight, as in "5-80000".
        if (!StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) {
            if (Constants.IsCanadianJurisdiction) {
                VehicleDetailsVM.VehDtlWeightGroupNo = currReg.WeightGroupNo.ToString() + "-" + weightGroup.MaxGrossWgtKgs.ToString() + "-" + weightGroup.getMaxGrossWgtQ();
            } else {
                VehicleDetailsVM.VehDtlWeightGroupNo = currReg.WeightGroupNo.ToString() + "-" + weightGroup.getMaxGrossWgtQ().ToString();
            }
        }
    }
}
