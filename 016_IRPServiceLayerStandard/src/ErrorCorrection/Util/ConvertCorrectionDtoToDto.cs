/*
 * Converts between the error-correction DTOs and the ordinary IRP DTOs by creating a new target
 * object and copying members across one at a time. Four of the five static methods go from a
 * correction type (vehicle supplement, vehicle, owner address, vehicle permit credit) to its plain
 * counterpart. The registrant method goes the other way, from RegistrantDto to
 * CorrectionRegistrantDto. The methods share no state and can be called in any order, since each
 * reads only its argument and returns a fresh object. Apart from trimming the owner name, values
 * pass through unchanged. Any member a method does not name keeps the target constructor's
 * default.
 */
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.Standard.ErrorCorrection.Util {
    using Utility.Standard.Dto.IRP;


    /// <summary>
    /// Holds only static mapping methods and no fields, so nothing needs to be constructed or set
    /// up before calling them. A member added to either side of a pair is carried over only if a
    /// matching line is added to its method here.
    /// </summary>
    public class ConvertCorrectionDtoToDto {

		/// <summary>
		/// The parameter is the correction supplement and the result is a new plain
		/// VehicleSupplementDto. The argument is read on the first copy line with no null check, so
		/// a null argument raises NullReferenceException before anything is returned.
		/// </summary>
		public static VehicleSupplementDto VehicleSupplementDtoToCorrectionVehicleSupplementDto(Utility.Standard.Dto.Errorcorrection.CorrectionVehicleSupplementDto correctionVehicleSupplementDto) {
			// The target starts from its parameterless constructor, so any member not copied below
			// holds that constructor's default in the returned object.
			VehicleSupplementDto vehicleSupplementDto = new VehicleSupplementDto();

		// This first block copies through getter and setter method pairs. Each line reads one
		// source member and writes the like-named target member.
		vehicleSupplementDto.setAccountNo(correctionVehicleSupplementDto.getAccountNo());
		vehicleSupplementDto.setAdmF(correctionVehicleSupplementDto.getAdmF());
		vehicleSupplementDto.setAdvalorenF(correctionVehicleSupplementDto.getAdvalorenF());
		vehicleSupplementDto.setCabCardF(correctionVehicleSupplementDto.getCabCardF());
		vehicleSupplementDto.setCabCardPrintf(correctionVehicleSupplementDto.getCabCardPrintf());
		vehicleSupplementDto.setCabCardReturnF(correctionVehicleSupplementDto.getCabCardReturnF());
		vehicleSupplementDto.setChngOwnerF(correctionVehicleSupplementDto.getChngOwnerF());
		vehicleSupplementDto.setCitationF(correctionVehicleSupplementDto.getCitationF());
		vehicleSupplementDto.setCntyPlateNbr(correctionVehicleSupplementDto.getCntyPlateNbr());
		vehicleSupplementDto.setCntyPlateType(correctionVehicleSupplementDto.getCntyPlateType());
		vehicleSupplementDto.setCalrarioF(correctionVehicleSupplementDto.getCalrarioF());
		vehicleSupplementDto.setCalrarioTrlF(correctionVehicleSupplementDto.getCalrarioTrlF());
		vehicleSupplementDto.setComments(correctionVehicleSupplementDto.getComments());
		vehicleSupplementDto.setCreateTs(correctionVehicleSupplementDto.getCreateTs());
		vehicleSupplementDto.setCreateUserId(correctionVehicleSupplementDto.getCreateUserId());
		vehicleSupplementDto.setCreditMm(correctionVehicleSupplementDto.getCreditMm());
		vehicleSupplementDto.setDelDt(correctionVehicleSupplementDto.getDelDt());
		vehicleSupplementDto.setDelReasonInd(correctionVehicleSupplementDto.getDelReasonInd());
		vehicleSupplementDto.setDistinctiveTagF(correctionVehicleSupplementDto.getDistinctiveTagF());
		vehicleSupplementDto.setFeeCompInd(correctionVehicleSupplementDto.getFeeCompInd());
		vehicleSupplementDto.setFedVehUseTaxF(correctionVehicleSupplementDto.getFedVehUseTaxF());
		vehicleSupplementDto.setFleetNo(correctionVehicleSupplementDto.getFleetNo());
		vehicleSupplementDto.setFltExpCcYy(correctionVehicleSupplementDto.getFltExpCcYy());
		vehicleSupplementDto.setFltExpMm(correctionVehicleSupplementDto.getFltExpMm());
		vehicleSupplementDto.setInvAssignf(correctionVehicleSupplementDto.getInvAssignf());
		vehicleSupplementDto.setStkrAssignF(correctionVehicleSupplementDto.getStkrAssignF());
		vehicleSupplementDto.setMcoF(correctionVehicleSupplementDto.getMcoF());
		vehicleSupplementDto.setChngSupEffDTF(correctionVehicleSupplementDto.getChngSupEffDTF());
		vehicleSupplementDto.setMfrmPayId(correctionVehicleSupplementDto.getMfrmPayId());
		vehicleSupplementDto.setMfrmUpdtF(correctionVehicleSupplementDto.getMfrmUpdtF());
		vehicleSupplementDto.setMoreDocsF(correctionVehicleSupplementDto.getMoreDocsF());
		vehicleSupplementDto.setNewPlateF(correctionVehicleSupplementDto.getNewPlateF());
		vehicleSupplementDto.setNewStkrF(correctionVehicleSupplementDto.getNewStkrF());
		vehicleSupplementDto.setNonUseF(correctionVehicleSupplementDto.getNonUseF());
		vehicleSupplementDto.setOldMfrmPayId(correctionVehicleSupplementDto.getOldMfrmPayId());
		vehicleSupplementDto.setOtherDocF(correctionVehicleSupplementDto.getOtherDocF());
		vehicleSupplementDto.setOtherStateExpDate(correctionVehicleSupplementDto.getOtherStateExpDate());
		vehicleSupplementDto.setOtherStatePlateNo(correctionVehicleSupplementDto.getOtherStatePlateNo());
		vehicleSupplementDto.setOverrideF(correctionVehicleSupplementDto.getOverrideF());
		vehicleSupplementDto.setPersonalizedF(correctionVehicleSupplementDto.getPersonalizedF());
		vehicleSupplementDto.setPlateReturnedF(correctionVehicleSupplementDto.getPlateReturnedF());
		vehicleSupplementDto.setRegId(correctionVehicleSupplementDto.getRegId());
		vehicleSupplementDto.setSafeF(correctionVehicleSupplementDto.getSafeF());
		vehicleSupplementDto.setSalesTaxF(correctionVehicleSupplementDto.getSalesTaxF());
		vehicleSupplementDto.setSeqNo(correctionVehicleSupplementDto.getSeqNo());
		vehicleSupplementDto.setShortTermLeageFlag(correctionVehicleSupplementDto.getShortTermLeageFlag());
		vehicleSupplementDto.setSrvcTransId(correctionVehicleSupplementDto.getSrvcTransId());
		vehicleSupplementDto.setSrvcTypeInd(correctionVehicleSupplementDto.getSrvcTypeInd());
		vehicleSupplementDto.setSupNo(correctionVehicleSupplementDto.getSupNo());
		vehicleSupplementDto.setTfr180DayF(correctionVehicleSupplementDto.getTfr180DayF());
		vehicleSupplementDto.setTfrFrmAcNbr(correctionVehicleSupplementDto.getTfrFrmAcNbr());
		vehicleSupplementDto.setTfrFrmFleetMm(correctionVehicleSupplementDto.getTfrFrmFleetMm());
		vehicleSupplementDto.setTfrFrmFleetNbr(correctionVehicleSupplementDto.getTfrFrmFleetNbr());
		vehicleSupplementDto.setTfrFrmSupNbr(correctionVehicleSupplementDto.getTfrFrmSupNbr());
		vehicleSupplementDto.setTfrPlateCcYy(correctionVehicleSupplementDto.getTfrPlateCcYy());
		vehicleSupplementDto.setTfrPlateNbr(correctionVehicleSupplementDto.getTfrPlateNbr());
		vehicleSupplementDto.setTfrPlateType(correctionVehicleSupplementDto.getTfrPlateType());
		vehicleSupplementDto.setTitleF(correctionVehicleSupplementDto.getTitleF());
		vehicleSupplementDto.setTmpAuthDaysNbr(correctionVehicleSupplementDto.getTmpAuthDaysNbr());
		vehicleSupplementDto.setTmpAuthF(correctionVehicleSupplementDto.getTmpAuthF());
		vehicleSupplementDto.setRalrorelSpecialTrkInd(correctionVehicleSupplementDto.getRalrorelSpecialTrkInd());
		vehicleSupplementDto.setVehicleSrvcTs(correctionVehicleSupplementDto.getVehicleSrvcTs());
		vehicleSupplementDto.setVehId(correctionVehicleSupplementDto.getVehId());
		vehicleSupplementDto.setVehSupEffDt(correctionVehicleSupplementDto.getVehSupEffDt());
		vehicleSupplementDto.setVehUsedF(correctionVehicleSupplementDto.getVehUsedF());
		vehicleSupplementDto.setWgtIncrsF(correctionVehicleSupplementDto.getWgtIncrsF());
		vehicleSupplementDto.setTfrFrmFleetCcYy(correctionVehicleSupplementDto.getTfrFrmFleetCcYy());
		// Back-registration expiry, weight and month quantity are copied as members separate from
		// the current expiry and month quantity on the following lines, so neither pair overwrites
		// the other.
		vehicleSupplementDto.setBackRegExpCcYyMm(correctionVehicleSupplementDto.getBackRegExpCcYyMm());
		vehicleSupplementDto.setBackWgt(correctionVehicleSupplementDto.getBackWgt());
		vehicleSupplementDto.setBackMonthQ(correctionVehicleSupplementDto.getBackMonthQ());
		vehicleSupplementDto.setRegExpCcYyMm(correctionVehicleSupplementDto.getRegExpCcYyMm());
		vehicleSupplementDto.setRegMonthQ(correctionVehicleSupplementDto.getRegMonthQ());
		vehicleSupplementDto.setCntyWgt(correctionVehicleSupplementDto.getCntyWgt());
		vehicleSupplementDto.setTrlFeeInvDate(correctionVehicleSupplementDto.getTrlFeeInvDate());
		vehicleSupplementDto.setLastUpdTs(correctionVehicleSupplementDto.getLastUpdTs());
		vehicleSupplementDto.setLastUpdUserId(correctionVehicleSupplementDto.getLastUpdUserId());
		// The names differ on the two sides here: the source getter is getLesseeCust and the
		// target setter is setLesseeCustNo. A search by one name will not find the other.
		vehicleSupplementDto.setLesseeCustNo(correctionVehicleSupplementDto.getLesseeCust());
		// From here the copy switches to direct property assignment. Members that these types
		// expose as properties are handled in this block rather than through method pairs.
		vehicleSupplementDto.ForReporting = correctionVehicleSupplementDto.ForReporting;
		vehicleSupplementDto.OfficeId = correctionVehicleSupplementDto.OfficeId;
		vehicleSupplementDto.WaiveF = correctionVehicleSupplementDto.WaiveF;
		vehicleSupplementDto.ExistingPlateF = correctionVehicleSupplementDto.ExistingPlateF;
		vehicleSupplementDto.ExistingPlateNbr = correctionVehicleSupplementDto.ExistingPlateNbr;
		vehicleSupplementDto.StickerFeeOverride = correctionVehicleSupplementDto.StickerFeeOverride;
		vehicleSupplementDto.ChargeReplaceVehiclePermitF = correctionVehicleSupplementDto.ChargeReplaceVehiclePermitF;
		vehicleSupplementDto.PltFeeOvrrdF = correctionVehicleSupplementDto.PltFeeOvrrdF;
		vehicleSupplementDto.CabCardFeeOvrrdF = correctionVehicleSupplementDto.CabCardFeeOvrrdF;
		// StkrAssignF was already passed through setStkrAssignF above. This line runs later, so if
		// both paths reach the same stored value, the value written here is what the returned
		// object holds.
		vehicleSupplementDto.StkrAssignF = correctionVehicleSupplementDto.StkrAssignF;
		vehicleSupplementDto.CntyUseTaxExempt = correctionVehicleSupplementDto.CntyUseTaxExempt;
		// TmpAuthDaysNbr was also set earlier through setTmpAuthDaysNbr, and the same
		// later-write-wins order applies to it.
		vehicleSupplementDto.TmpAuthDaysNbr = correctionVehicleSupplementDto.TmpAuthDaysNbr;
		vehicleSupplementDto.HVUTTyp = correctionVehicleSupplementDto.HVUTTyp;
		vehicleSupplementDto.TearFeeOvrrd = correctionVehicleSupplementDto.TearFeeOvrrd;
		vehicleSupplementDto.RefundInd = correctionVehicleSupplementDto.RefundInd;
		vehicleSupplementDto.CountyCreditConsumedAmt = correctionVehicleSupplementDto.CountyCreditConsumedAmt;
		vehicleSupplementDto.CNTYCreditAmt = correctionVehicleSupplementDto.CNTYCreditAmt;
		vehicleSupplementDto.LEASEType = correctionVehicleSupplementDto.LEASEType;
		vehicleSupplementDto.LuggageF = correctionVehicleSupplementDto.LuggageF;
		vehicleSupplementDto.VINOverrideF = correctionVehicleSupplementDto.VINOverrideF;
		vehicleSupplementDto.WorkStationId = correctionVehicleSupplementDto.WorkStationId;
		vehicleSupplementDto.HorsePower = correctionVehicleSupplementDto.HorsePower;
		vehicleSupplementDto.CntyPlateExpDT = correctionVehicleSupplementDto.CntyPlateExpDT;
		vehicleSupplementDto.CntyStateCreditAmt = correctionVehicleSupplementDto.CntyStateCreditAmt;
		vehicleSupplementDto.CntyStateCreditConAmt = correctionVehicleSupplementDto.CntyStateCreditConAmt;
		vehicleSupplementDto.CntyStateAmt = correctionVehicleSupplementDto.CntyStateAmt;
		vehicleSupplementDto.CntyFee = correctionVehicleSupplementDto.CntyFee;
		vehicleSupplementDto.CalrarioSptruckF = correctionVehicleSupplementDto.CalrarioSptruckF;
		vehicleSupplementDto.ChangePurchaseDateF = correctionVehicleSupplementDto.ChangePurchaseDateF;
		vehicleSupplementDto.BaseJurCreditWaiveF = correctionVehicleSupplementDto.BaseJurCreditWaiveF;
		vehicleSupplementDto.InspectionFeeOvrrd = correctionVehicleSupplementDto.InspectionFeeOvrrd;
		vehicleSupplementDto.ReInspectionFeeOvrrd = correctionVehicleSupplementDto.ReInspectionFeeOvrrd;
		vehicleSupplementDto.LateInspectionFeeOvrrd = correctionVehicleSupplementDto.LateInspectionFeeOvrrd;
		vehicleSupplementDto.InspectionFee = correctionVehicleSupplementDto.InspectionFee;
		vehicleSupplementDto.ReInspectionFee = correctionVehicleSupplementDto.ReInspectionFee;
		vehicleSupplementDto.LateInspectionFee = correctionVehicleSupplementDto.LateInspectionFee;
		vehicleSupplementDto.OriginalInspectionFee = correctionVehicleSupplementDto.OriginalInspectionFee;
		vehicleSupplementDto.OriginalReInspectionFee = correctionVehicleSupplementDto.OriginalReInspectionFee;
		vehicleSupplementDto.OriginalLateInspectionFee = correctionVehicleSupplementDto.OriginalLateInspectionFee;
		vehicleSupplementDto.ParkingFee = correctionVehicleSupplementDto.ParkingFee;
		vehicleSupplementDto.ActualDistanceVerified = correctionVehicleSupplementDto.ActualDistanceVerified;
		vehicleSupplementDto.Mileage = correctionVehicleSupplementDto.Mileage;
		vehicleSupplementDto.MileageType = correctionVehicleSupplementDto.MileageType;
		vehicleSupplementDto.CountyCode = correctionVehicleSupplementDto.CountyCode;
		vehicleSupplementDto.HighwayDistCode = correctionVehicleSupplementDto.HighwayDistCode;
		vehicleSupplementDto.OperationTypeCode = correctionVehicleSupplementDto.OperationTypeCode;
		vehicleSupplementDto.Remanufacture = correctionVehicleSupplementDto.Remanufacture;
		vehicleSupplementDto.PortLocation = correctionVehicleSupplementDto.PortLocation;
		vehicleSupplementDto.BadgeNumber = correctionVehicleSupplementDto.BadgeNumber;

		// These dealer-related members go back to getter and setter calls, so both access styles
		// coexist in this method. A new member should follow whichever style the two DTO types
		// expose for it.
		vehicleSupplementDto.setDealerName(correctionVehicleSupplementDto.getDealerName());
		vehicleSupplementDto.setDealerPlateState(correctionVehicleSupplementDto.getDealerPlateState());
		vehicleSupplementDto.setMcs150F(correctionVehicleSupplementDto.getMcs150F());
		vehicleSupplementDto.setPrivateDealerF(correctionVehicleSupplementDto.getPrivateDealerF());

		// The HST block carries the buyer and seller dealer numbers and their override numbers as
		// separate members, so an override value travels independently of its base number.
		vehicleSupplementDto.CabCardComment = correctionVehicleSupplementDto.CabCardComment;
		vehicleSupplementDto.HstBuyerDealerNbr = correctionVehicleSupplementDto.HstBuyerDealerNbr;
		vehicleSupplementDto.HstBuyerDealerOvrNbr = correctionVehicleSupplementDto.HstBuyerDealerOvrNbr;
		vehicleSupplementDto.HstSellDealerNbr = correctionVehicleSupplementDto.HstSellDealerNbr;
		vehicleSupplementDto.HstSellDealerOvrNbr = correctionVehicleSupplementDto.HstSellDealerOvrNbr;
		vehicleSupplementDto.HstExemptionCd = correctionVehicleSupplementDto.HstExemptionCd;
		vehicleSupplementDto.HstNbr = correctionVehicleSupplementDto.HstNbr;
		vehicleSupplementDto.HstSalesTypeInd = correctionVehicleSupplementDto.HstSalesTypeInd;
		vehicleSupplementDto.PurchLoc = correctionVehicleSupplementDto.PurchLoc;
		vehicleSupplementDto.ChargeReplaceValueStickerF = correctionVehicleSupplementDto.ChargeReplaceValueStickerF;
		// ChargeReplaceVehiclePermitF is assigned for the second time here, after the property
		// block above. Both writes read the same source property, so the result does not depend on
		// which one runs last.
		vehicleSupplementDto.ChargeReplaceVehiclePermitF = correctionVehicleSupplementDto.ChargeReplaceVehiclePermitF;
            // The populated object is returned as built. Nothing here validates or defaults a
            // copied value, so empty or out-of-range source values arrive in the result unchanged.
            return vehicleSupplementDto;
	    }

		/// <summary>
		/// Builds a plain VehicleDto from a correction vehicle, copying descriptive attributes such
		/// as axles, VIN, unladen weight and body style. As in the supplement conversion, a null
		/// argument throws on the first getter call.
		/// </summary>
		public static VehicleDto VehicleDtoToCorrectionVehicleDto (Utility.Standard.Dto.Errorcorrection.CorrectionVehicleDto correctionVehicleDto) {
			// The new VehicleDto starts with constructor defaults, and only the members listed
			// below are overwritten.
			VehicleDto vehicleDto = new VehicleDto();

			vehicleDto.setAxles(correctionVehicleDto.getAxles());
			vehicleDto.setBodyStyleInd(correctionVehicleDto.getBodyStyleInd());
			vehicleDto.setColor(correctionVehicleDto.getColor());
			vehicleDto.setCombinedAxles(correctionVehicleDto.getCombinedAxles());
			vehicleDto.setFuelTypeInd(correctionVehicleDto.getFuelTypeInd());
			vehicleDto.setModelCcYy(correctionVehicleDto.getModelCcYy());
			vehicleDto.setModelMakeInd(correctionVehicleDto.getModelMakeInd());
			vehicleDto.setSeats(correctionVehicleDto.getSeats());
			vehicleDto.setSeqNo(correctionVehicleDto.getSeqNo());
			vehicleDto.setSharedF(correctionVehicleDto.getSharedF());
			vehicleDto.setUnladenWgt(correctionVehicleDto.getUnladenWgt());
			vehicleDto.setVehicleSrvcTs(correctionVehicleDto.getVehicleSrvcTs());
			vehicleDto.setVehId(correctionVehicleDto.getVehId());
			vehicleDto.setVin(correctionVehicleDto.getVin());
			// The remaining members use property assignment. OfficeId, LcsVehicleStatus and
			// LcsBodyType are included, so the result carries the same office and status values as
			// the correction record.
			vehicleDto.CylindersN = correctionVehicleDto.CylindersN;
			vehicleDto.ModelMakeOtherDesc = correctionVehicleDto.ModelMakeOtherDesc;
			vehicleDto.LcsVehicleStatus = correctionVehicleDto.LcsVehicleStatus;
			vehicleDto.ModelModelInd = correctionVehicleDto.ModelModelInd;
			vehicleDto.OfficeId = correctionVehicleDto.OfficeId;
			vehicleDto.LcsBodyType = correctionVehicleDto.LcsBodyType;
			vehicleDto.WheelBase = correctionVehicleDto.WheelBase;

		// Every call returns a fresh instance, even for the same input, so two calls never hand
		// back the same object.
		return vehicleDto;
	}

		/// <summary>
		/// Runs in the opposite direction from the other methods: it takes an IRP RegistrantDto and
		/// returns a new CorrectionRegistrantDto. Both the registrant argument and its owner name
		/// must be non-null, because of the Trim call below.
		/// </summary>
		public static CorrectionRegistrantDto RegistrantDtoTocorrectionRegistrantDto (Utility.Standard.Dto.IRP.RegistrantDto registrantDto) {
			CorrectionRegistrantDto correctionRegistrantDto = new CorrectionRegistrantDto();

        correctionRegistrantDto.setAccountNo(registrantDto.getAccountNo());
        correctionRegistrantDto.setCabCardIssDt(registrantDto.getCabCardIssDt());
        correctionRegistrantDto.setDealerDt(registrantDto.getDealerDt());
        correctionRegistrantDto.setFactoryPrice(registrantDto.getFactoryPrice());
        correctionRegistrantDto.setFirstOperatedDt(registrantDto.getFirstOperatedDt());
        correctionRegistrantDto.setFleetNo(registrantDto.getFleetNo());
        correctionRegistrantDto.setFltExpCcYy(registrantDto.getFltExpCcYy());
        correctionRegistrantDto.setFltExpMm(registrantDto.getFltExpMm());
        correctionRegistrantDto.setGrossWgtQ(registrantDto.getGrossWgtQ());
        // The owner name is the only value in this file that changes on the way through. Trim
        // removes leading and trailing white space, so "  Owner Name  " becomes "Owner Name" while
        // the inner space stays. A null owner name makes Trim throw NullReferenceException, which
        // ends the whole conversion.
        correctionRegistrantDto.setOwnerName(registrantDto.getOwnerName().Trim());
        correctionRegistrantDto.setOutOfStateDt(registrantDto.getOutOfStateDt());
        correctionRegistrantDto.setLeaseDt(registrantDto.getLeaseDt());
        correctionRegistrantDto.setLegalWgtQ(registrantDto.getLegalWgtQ());
        correctionRegistrantDto.setPlateCcYy(registrantDto.getPlateCcYy());
        correctionRegistrantDto.setPlateNbr(registrantDto.getPlateNbr());
        correctionRegistrantDto.setPlateType(registrantDto.getPlateType());
        // PurchaseMUsd is the only member in this method copied as a property rather than through
        // a getter and setter pair.
        correctionRegistrantDto.PurchaseMUsd = registrantDto.PurchaseMUsd;
        correctionRegistrantDto.setPurDt(registrantDto.getPurDt());
        correctionRegistrantDto.setRegEffDt(registrantDto.getRegEffDt());
        correctionRegistrantDto.setRegId(registrantDto.getRegId());
        correctionRegistrantDto.setRegIssDt(registrantDto.getRegIssDt());
        correctionRegistrantDto.setRegSttsCd(registrantDto.getRegSttsCd());
        correctionRegistrantDto.setShipmentDt(registrantDto.getShipmentDt());
        correctionRegistrantDto.setStkrCcYy(registrantDto.getStkrCcYy());
        correctionRegistrantDto.setStkrNbr(registrantDto.getStkrNbr());
        correctionRegistrantDto.setCcPermnentF(registrantDto.getCcPermnentF());
        correctionRegistrantDto.setSupNo(registrantDto.getSupNo());
        correctionRegistrantDto.setTaxIdType(registrantDto.getTaxIdType());
        correctionRegistrantDto.setTin(registrantDto.getTin());
        correctionRegistrantDto.setTitleJur(registrantDto.getTitleJur());
        correctionRegistrantDto.setTitleNo(registrantDto.getTitleNo());
        correctionRegistrantDto.setTmpAuthEffDt(registrantDto.getTmpAuthEffDt());
        correctionRegistrantDto.setTmpAuthExpDt(registrantDto.getTmpAuthExpDt());
        correctionRegistrantDto.setTmpAuthIssDt(registrantDto.getTmpAuthIssDt());
        correctionRegistrantDto.setTmpAuthNbr(registrantDto.getTmpAuthNbr());
        correctionRegistrantDto.setUnitNo(registrantDto.getUnitNo());
        correctionRegistrantDto.setUsdotNo(registrantDto.getUsdotNo());
        correctionRegistrantDto.setVehId(registrantDto.getVehId());
        correctionRegistrantDto.setWgtGrpNo(registrantDto.getWgtGrpNo());
        correctionRegistrantDto.setTrlLstFeeCcYy(registrantDto.getTrlLstFeeCcYy());
        correctionRegistrantDto.setStkrType(registrantDto.getStkrType());

        // Any CorrectionRegistrantDto member not set above keeps its constructor default in the
        // returned object.
        return correctionRegistrantDto;
    }

    /// <summary>
    /// Copies a correction owner address into a new McsIrRegOwnerAddrDto member by member, with no
    /// trimming or validation. A null argument throws on the first line that reads it.
    /// </summary>
    public static McsIrRegOwnerAddrDto McsIrCorRegOwnerAddDtoToMcsIrRegOwnerAddrDto(McsIrCorRegOwnerAddrDto correctionRegistrantOwnerAddrDto){
        McsIrRegOwnerAddrDto owneradddto = new McsIrRegOwnerAddrDto();
        owneradddto.AddressType = correctionRegistrantOwnerAddrDto.AddressType;
        owneradddto.AddrLine1 = correctionRegistrantOwnerAddrDto.AddrLine1;
        owneradddto.AddrLine2 = correctionRegistrantOwnerAddrDto.AddrLine2;
        owneradddto.City = correctionRegistrantOwnerAddrDto.City;
        owneradddto.CityCd = correctionRegistrantOwnerAddrDto.CityCd;
        owneradddto.Cnty = correctionRegistrantOwnerAddrDto.Cnty;
        owneradddto.CntyCd = correctionRegistrantOwnerAddrDto.CntyCd;
        owneradddto.Country = correctionRegistrantOwnerAddrDto.Country;
        owneradddto.Jur = correctionRegistrantOwnerAddrDto.Jur;
        owneradddto.TownShipId = correctionRegistrantOwnerAddrDto.TownShipId;
        owneradddto.Township = correctionRegistrantOwnerAddrDto.Township;
        owneradddto.Zip = correctionRegistrantOwnerAddrDto.Zip;
        owneradddto.ZipDpbc = correctionRegistrantOwnerAddrDto.ZipDpbc;
        // The last-update timestamp and user are taken from the correction address rather than
        // being set here. The result therefore reports the source address's audit values.
        owneradddto.LastUpdTs = correctionRegistrantOwnerAddrDto.LastUpdTs;
        owneradddto.LastUpdUserid = correctionRegistrantOwnerAddrDto.LastUpdUserid;
        owneradddto.OfficeId = correctionRegistrantOwnerAddrDto.OfficeId;
        // RegId is copied as is, so the converted address stays attached to the same registration
        // id as the source.
        owneradddto.RegId = correctionRegistrantOwnerAddrDto.RegId;
        owneradddto.ValidAddressInd = correctionRegistrantOwnerAddrDto.ValidAddressInd;
        return owneradddto;
    }

		/// <summary>
		/// Converts a correction vehicle permit credit into a new VehiclePermitCreditDto using
		/// property assignment only. The credit amount and the actual credit amount are kept as
		/// separate values.
		/// </summary>
		public static VehiclePermitCreditDto VehiclePermitCreditDtoToCorrectionVehiclePermitCreditDto (Utility.Standard.Dto.Errorcorrection.CorrectionVehiclePermitCreditDto corVehiclePermitCreditDto) {
			VehiclePermitCreditDto vehiclePermitCreditDto = new VehiclePermitCreditDto();

			vehiclePermitCreditDto.AccountNo = corVehiclePermitCreditDto.AccountNo;
			vehiclePermitCreditDto.FleetNo = corVehiclePermitCreditDto.FleetNo;
			vehiclePermitCreditDto.FltExpYr = corVehiclePermitCreditDto.FltExpYr;
			vehiclePermitCreditDto.FltExpM = corVehiclePermitCreditDto.FltExpM;
			vehiclePermitCreditDto.VehID = corVehiclePermitCreditDto.VehID;
			vehiclePermitCreditDto.PermitNo = corVehiclePermitCreditDto.PermitNo;
			vehiclePermitCreditDto.RegID = corVehiclePermitCreditDto.RegID;
			vehiclePermitCreditDto.CreditPermitAmount = corVehiclePermitCreditDto.CreditPermitAmount;
			vehiclePermitCreditDto.ActualCreditPermitAmount = corVehiclePermitCreditDto.ActualCreditPermitAmount;
			vehiclePermitCreditDto.PermitIssueDate = corVehiclePermitCreditDto.PermitIssueDate;
			vehiclePermitCreditDto.WorkStationId = corVehiclePermitCreditDto.WorkStationId;
			// createTs and lastUpdTs begin with a lower-case letter on both types, unlike the
			// neighbouring CreateUserId and LastUpdUserId. C# is case-sensitive, so both sides
			// must be renamed together.
			vehiclePermitCreditDto.createTs = corVehiclePermitCreditDto.createTs;
			vehiclePermitCreditDto.CreateUserId = corVehiclePermitCreditDto.CreateUserId;
			vehiclePermitCreditDto.lastUpdTs = corVehiclePermitCreditDto.lastUpdTs;
			vehiclePermitCreditDto.LastUpdUserId = corVehiclePermitCreditDto.LastUpdUserId;
			vehiclePermitCreditDto.OfficeId = corVehiclePermitCreditDto.OfficeId;

		// Returns the credit with the correction's audit timestamps and user ids intact, since
		// this method sets none of them itself.
		return vehiclePermitCreditDto;
	}

	
}
}
