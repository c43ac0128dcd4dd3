/*
 * Converts the service layer's working DTOs into their error-correction counterparts, with one
 * public static method per record kind plus one that copies an existing
 * CorrectionVehicleSupplementDto into a new one. Each method allocates a fresh target, copies
 * fields one at a time through getter/setter pairs or properties, and returns the target. No
 * method keeps state or calls another, so callers may invoke them in any order and any number of
 * times. Most values pass through unchanged. The exceptions are the Trim calls in the vehicle
 * supplement and registrant mappings, the decimal conversion of the registrant's taxable amount,
 * the fee amounts the vehicle fee mapping resets to zero, and the fleet mapping's correction id,
 * which comes from the session context rather than the fleet.
 */
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.ErrorCorrection.Util
{
    /// <summary>
    /// Contains only static conversion methods and no fields, so nothing carries over between
    /// calls. Converting the same source twice yields two separate target objects that share no
    /// state created by this class.
    /// </summary>
    public class ConvertDtoToCorrectionDto
    {
        /// <summary>
        /// Builds a correction supplement from a live supplement by copying each listed field
        /// unchanged, with no trimming, defaulting or conversion. The source is dereferenced on the
        /// first copy, so a null argument throws NullReferenceException before any object is
        /// returned.
        /// </summary>
        public static CorrectionSupplementDto SupplementDtoToCorrectionSupplementDto(SupplementDto supplementDto)
        {
            // A new target is created on every call. Any CorrectionSupplementDto member not
            // assigned below keeps whatever value the constructor gives it, not a value from the
            // source.
            CorrectionSupplementDto correctionSupplementDto = new CorrectionSupplementDto();
            // Account number, fleet number, fleet expiry (FltExpCcYy and FltExpMm) and supplement
            // number are copied verbatim. The correction therefore carries exactly the same
            // identifying values as the supplement it was built from.
            correctionSupplementDto.setAccountNbr(supplementDto.getAccountNbr());
            correctionSupplementDto.setAdvarolemF(supplementDto.getAdvarolemF());
            correctionSupplementDto.setBaseTrlFeeM(supplementDto.getBaseTrlFeeM());
            correctionSupplementDto.setBatchFeeF(supplementDto.getBatchFeeF());
            correctionSupplementDto.setBillReceiptD(supplementDto.getBillReceiptD());
            correctionSupplementDto.setBatchCredF(supplementDto.getBatchCredF());
            correctionSupplementDto.setCabCardIssD(supplementDto.getCabCardIssD());
            // The creation timestamp and user id come from the source rather than from the current
            // time or caller. The correction keeps the original record's audit values.
            correctionSupplementDto.setCreateTS(supplementDto.getCreateTS());
            correctionSupplementDto.setCreateUserId(supplementDto.getCreateUserId());
            correctionSupplementDto.setCrossXref(supplementDto.getCrossXref());
            correctionSupplementDto.setDelinLetterD(supplementDto.getDelinLetterD());
            correctionSupplementDto.setDistFeeOverF(supplementDto.getDistFeeOverF());
            correctionSupplementDto.setDuesFeeOverF(supplementDto.getDuesFeeOverF());
            correctionSupplementDto.setFedVehUseTaxF(supplementDto.getFedVehUseTaxF());
            correctionSupplementDto.setFeesOverrideReason(supplementDto.getFeesOverrideReason());
            correctionSupplementDto.setFinancialTrans(supplementDto.getFinancialTrans());
            // The first and second half-year amounts are copied separately. Nothing here adds
            // them, compares them or checks them against any total.
            correctionSupplementDto.setFirstHalfYrM(supplementDto.getFirstHalfYrM());
            correctionSupplementDto.setFltExpCcYy(supplementDto.getFltExpCcYy());
            correctionSupplementDto.setFltExpMm(supplementDto.getFltExpMm());
            correctionSupplementDto.setFltNbr(supplementDto.getFltNbr());
            correctionSupplementDto.setInvoiceD(supplementDto.getInvoiceD());
            correctionSupplementDto.setInvoiceNbrInd(supplementDto.getInvoiceNbrInd());
            correctionSupplementDto.setLatepayPenOverF(supplementDto.getLatepayPenOverF());
            correctionSupplementDto.setMailF(supplementDto.getMailF());
            // The manual adjustment amount and its reason are copied together, so an adjustment on
            // the correction always comes with the reason text the source held for it.
            correctionSupplementDto.setManualAdjAmt(supplementDto.getManualAdjAmt());
            correctionSupplementDto.setManualAdjReason(supplementDto.getManualAdjReason());
            correctionSupplementDto.setMcs150F(supplementDto.getMcs150F());
            correctionSupplementDto.setMlgComment(supplementDto.getMlgComment());
            correctionSupplementDto.setNonUseF(supplementDto.getNonUseF());
            correctionSupplementDto.setNonuseFeeOverF(supplementDto.getNonuseFeeOverF());
            correctionSupplementDto.setOldCarrierTypeInd(supplementDto.getOldCarrierTypeInd());
            correctionSupplementDto.setOldCommdtClassInd(supplementDto.getOldCommdtClassInd());
            correctionSupplementDto.setPaymentD(supplementDto.getPaymentD());
            correctionSupplementDto.setPayReceiptDt(supplementDto.getPayReceiptDt());
            // The penalty override flag and penalty percent are taken as stored. No penalty is
            // recalculated, so a source with percent 10 and override flag set gives a correction
            // with the same two values.
            correctionSupplementDto.setPenaltyOverF(supplementDto.getPenaltyOverF());
            correctionSupplementDto.setPenaltyPercent(supplementDto.getPenaltyPercent());
            correctionSupplementDto.setPrevInvDate(supplementDto.getPrevInvDate());
            correctionSupplementDto.setPrevInvNo(supplementDto.getPrevInvNo());
            correctionSupplementDto.setRadio(supplementDto.getRadio());
            correctionSupplementDto.setRemmitedD(supplementDto.getRemmitedD());
            correctionSupplementDto.setRplFeeOverF(supplementDto.getRplFeeOverF());
            correctionSupplementDto.setRprntComment(supplementDto.getRprntComment());
            correctionSupplementDto.setSecondHaldYrM(supplementDto.getSecondHaldYrM());
            // SessionNbr and, further down, UId are taken from the supplement itself. This method
            // receives no session context, unlike the fleet mapping, which fills its correction id
            // from one.
            correctionSupplementDto.setSessionNbr(supplementDto.getSessionNbr());
            correctionSupplementDto.setShipChk(supplementDto.getShipChk());
            correctionSupplementDto.setShipmentD(supplementDto.getShipmentD());
            correctionSupplementDto.setSuppEffDate(supplementDto.getSuppEffDate());
            correctionSupplementDto.setSuppNbr(supplementDto.getSuppNbr());
            correctionSupplementDto.setSuppNbrXref(supplementDto.getSuppNbrXref());
            correctionSupplementDto.setSuppStateInd(supplementDto.getSuppStateInd());
            correctionSupplementDto.setSuppTypeInd(supplementDto.getSuppTypeInd());
            correctionSupplementDto.setTempAuthDaysNbr(supplementDto.getTempAuthDaysNbr());
            correctionSupplementDto.setTempAuthF(supplementDto.getTempAuthF());
            correctionSupplementDto.setTvrIssueD(supplementDto.getTvrIssueD());
            correctionSupplementDto.setUId(supplementDto.getUId());
            correctionSupplementDto.setVehAmendQ(supplementDto.getVehAmendQ());
            correctionSupplementDto.setVehDeleteQ(supplementDto.getVehDeleteQ());
            correctionSupplementDto.setVehFtfQ(supplementDto.getVehFtfQ());
            correctionSupplementDto.setVehQ(supplementDto.getVehQ());
            // The remaining members are plain properties rather than getter/setter pairs. Both
            // forms copy the value unchanged, and their order here has no effect on the result.
            correctionSupplementDto.OfficeId = supplementDto.OfficeId;
            correctionSupplementDto.PickupLocation = supplementDto.PickupLocation;
            correctionSupplementDto.ElecDeliveryType = supplementDto.ElecDeliveryType;
            correctionSupplementDto.QuatPaymF = supplementDto.QuatPaymF;
            correctionSupplementDto.QuatPaymF = supplementDto.QuatPaymF;
            correctionSupplementDto.PwrAttorneyF = supplementDto.PwrAttorneyF;
            // BusinessDt is copied as it stands on the source, not set to the date the correction
            // is made.
            correctionSupplementDto.BusinessDt = supplementDto.BusinessDt;
            correctionSupplementDto.APPEALF = supplementDto.APPEALF;
            correctionSupplementDto.OneTimeMailFlag = supplementDto.OneTimeMailFlag;
            // PortLocation and BadgeNumber are also carried across by the vehicle supplement and
            // registrant mappings, so all three correction records receive the values their
            // sources held.
            correctionSupplementDto.PortLocation = supplementDto.PortLocation;
            correctionSupplementDto.BadgeNumber = supplementDto.BadgeNumber;

            // The source is only read through getters and properties. The returned object is the
            // single output of the call.
            return correctionSupplementDto;
        }

        /// <summary>
        /// Copies one mileage row into its correction form, field by field and without conversion.
        /// A null argument throws NullReferenceException at the first getter call.
        /// </summary>
        public static CorrectionMileageDto MileageDtoToCorrectionMileageDto(MileageDto mileageDto)
        {
            CorrectionMileageDto correctionMileageDto = new CorrectionMileageDto();
            // Account, fleet number and fleet expiry month and year identify the fleet period the
            // row belongs to. They are copied exactly so the correction row points at the same
            // period.
            correctionMileageDto.setAccountNumber(mileageDto.getAccountNumber());
            correctionMileageDto.setFleetNumber(mileageDto.getFleetNumber());
            correctionMileageDto.setFltExpMonth(mileageDto.getFltExpMonth());
            correctionMileageDto.setFltExpYear(mileageDto.getFltExpYear());
            // The jurisdiction and the mileage effective month and year are copied verbatim. No
            // date is rebuilt from the separate month and year values.
            correctionMileageDto.setJur(mileageDto.getJur());
            correctionMileageDto.setMileageEffMonth(mileageDto.getMileageEffMonth());
            correctionMileageDto.setMileageEffYear(mileageDto.getMileageEffYear());
            correctionMileageDto.setMileageNumber(mileageDto.getMileageNumber());
            // The numeric percentage is copied here, and its string form MileagePercentageStr is
            // copied separately below. Neither value is derived from the other, so a caller that
            // edits one on the result must update the other itself.
            correctionMileageDto.setMileagePercentage(mileageDto.getMileagePercentage());
            correctionMileageDto.setMileagePlan(mileageDto.getMileagePlan());
            correctionMileageDto.setMileageType(mileageDto.getMileageType());
            // Both string fields come straight from the source. If the source's
            // MileagePercentageStr does not match its numeric percentage, the correction carries
            // the same mismatch.
            correctionMileageDto.MileagePercentageStr = mileageDto.MileagePercentageStr;
            correctionMileageDto.MileageTypeString = mileageDto.MileageTypeString;
            correctionMileageDto.setSuppNumber(mileageDto.getSuppNumber());
            // Visibility and Within100Per are copied as they stand. This method does not recompute
            // either one from the mileage percentage.
            correctionMileageDto.Visibility = mileageDto.Visibility;
            correctionMileageDto.OfficeId = mileageDto.OfficeId;
            correctionMileageDto.Within100Per = mileageDto.Within100Per;

            return correctionMileageDto;
        }

        /// <summary>
        /// Converts a vehicle supplement into its correction form. Unlike most mappings here, it
        /// passes most string fields through Trim, which removes leading and trailing white space,
        /// so a padded "Y   " arrives as "Y". Trim is called directly on each getter result, so
        /// every trimmed field must be non-null. A single null one throws NullReferenceException,
        /// and no object is returned.
        /// </summary>
        public static CorrectionVehicleSupplementDto VehicleSupplementDtoToCorrectionVehicleSupplementDto(VehicleSupplementDto vehicleSupplementDto)
        {
            // The new target starts with constructor values. Only the members assigned below are
            // taken from the source.
            CorrectionVehicleSupplementDto correctionVehicleSupplementDto = new CorrectionVehicleSupplementDto();
            // The account number is copied without Trim. Numeric and date-like fields such as this
            // one, the timestamps and the ids keep their source values exactly.
            correctionVehicleSupplementDto.setAccountNo(vehicleSupplementDto.getAccountNo());
            // Flag and indicator strings are trimmed one by one. Values copied without Trim, such
            // as OtherDocF and OtherStateExpDate further down, keep any padding they had.
            correctionVehicleSupplementDto.setAdmF(vehicleSupplementDto.getAdmF().Trim());
            correctionVehicleSupplementDto.setAdvalorenF(vehicleSupplementDto.getAdvalorenF().Trim());
            correctionVehicleSupplementDto.setCabCardF(vehicleSupplementDto.getCabCardF().Trim());
            correctionVehicleSupplementDto.setCabCardPrintf(vehicleSupplementDto.getCabCardPrintf().Trim());
            correctionVehicleSupplementDto.setCabCardReturnF(vehicleSupplementDto.getCabCardReturnF().Trim());
            correctionVehicleSupplementDto.setChngOwnerF(vehicleSupplementDto.getChngOwnerF().Trim());
            correctionVehicleSupplementDto.setCitationF(vehicleSupplementDto.getCitationF().Trim());
            correctionVehicleSupplementDto.setCntyPlateNbr(vehicleSupplementDto.getCntyPlateNbr().Trim());
            correctionVehicleSupplementDto.setCntyPlateType(vehicleSupplementDto.getCntyPlateType().Trim());
            correctionVehicleSupplementDto.setCalrarioF(vehicleSupplementDto.getCalrarioF().Trim());
            correctionVehicleSupplementDto.setCalrarioTrlF(vehicleSupplementDto.getCalrarioTrlF().Trim());
            correctionVehicleSupplementDto.setComments(vehicleSupplementDto.getComments().Trim());
            // The creation timestamp is copied untrimmed, while CreateUserId on the next line is
            // trimmed. Audit values come from the source rather than the current caller.
            correctionVehicleSupplementDto.setCreateTs(vehicleSupplementDto.getCreateTs());
            correctionVehicleSupplementDto.setCreateUserId(vehicleSupplementDto.getCreateUserId().Trim());
            correctionVehicleSupplementDto.setCreditMm(vehicleSupplementDto.getCreditMm());
            correctionVehicleSupplementDto.setDelDt(vehicleSupplementDto.getDelDt());
            correctionVehicleSupplementDto.setDelReasonInd(vehicleSupplementDto.getDelReasonInd().Trim());
            correctionVehicleSupplementDto.setDistinctiveTagF(vehicleSupplementDto.getDistinctiveTagF().Trim());
            correctionVehicleSupplementDto.setFeeCompInd(vehicleSupplementDto.getFeeCompInd().Trim());
            correctionVehicleSupplementDto.setFedVehUseTaxF(vehicleSupplementDto.getFedVehUseTaxF().Trim());
            // Fleet number and fleet expiry year and month are copied unchanged. The correction
            // keeps the fleet period of the supplement it was built from.
            correctionVehicleSupplementDto.setFleetNo(vehicleSupplementDto.getFleetNo());
            correctionVehicleSupplementDto.setFltExpCcYy(vehicleSupplementDto.getFltExpCcYy());
            correctionVehicleSupplementDto.setFltExpMm(vehicleSupplementDto.getFltExpMm());
            correctionVehicleSupplementDto.setInvAssignf(vehicleSupplementDto.getInvAssignf().Trim());
            // StkrAssignF is set here through its setter with a trimmed value. Later the
            // StkrAssignF property is assigned again from the source without Trim, and the same
            // happens for TmpAuthF and NonUseF. Where setter and property share storage, the
            // later, untrimmed assignment is the value that remains.
            correctionVehicleSupplementDto.setStkrAssignF(vehicleSupplementDto.getStkrAssignF().Trim());
            correctionVehicleSupplementDto.setMcoF(vehicleSupplementDto.getMcoF().Trim());
            correctionVehicleSupplementDto.setChngSupEffDTF(vehicleSupplementDto.getChngSupEffDTF().Trim());
            correctionVehicleSupplementDto.setMfrmPayId(vehicleSupplementDto.getMfrmPayId().Trim());
            correctionVehicleSupplementDto.setMfrmUpdtF(vehicleSupplementDto.getMfrmUpdtF().Trim());
            correctionVehicleSupplementDto.setMoreDocsF(vehicleSupplementDto.getMoreDocsF().Trim());
            correctionVehicleSupplementDto.setNewPlateF(vehicleSupplementDto.getNewPlateF().Trim());
            correctionVehicleSupplementDto.setNewStkrF(vehicleSupplementDto.getNewStkrF().Trim());
            correctionVehicleSupplementDto.setNonUseF(vehicleSupplementDto.getNonUseF().Trim());
            correctionVehicleSupplementDto.setOldMfrmPayId(vehicleSupplementDto.getOldMfrmPayId().Trim());
            correctionVehicleSupplementDto.setOtherDocF(vehicleSupplementDto.getOtherDocF());
            correctionVehicleSupplementDto.setOtherStateExpDate(vehicleSupplementDto.getOtherStateExpDate());
            correctionVehicleSupplementDto.setOtherStatePlateNo(vehicleSupplementDto.getOtherStatePlateNo().Trim());
            correctionVehicleSupplementDto.setOverrideF(vehicleSupplementDto.getOverrideF().Trim());
            correctionVehicleSupplementDto.setPersonalizedF(vehicleSupplementDto.getPersonalizedF().Trim());
            correctionVehicleSupplementDto.setPlateReturnedF(vehicleSupplementDto.getPlateReturnedF().Trim());
            // RegId, SeqNo, SrvcTransId and SupNo are copied without change and without Trim. The
            // correction row keeps the same identifiers as its source.
            correctionVehicleSupplementDto.setRegId(vehicleSupplementDto.getRegId());
            correctionVehicleSupplementDto.setSafeF(vehicleSupplementDto.getSafeF().Trim());
            correctionVehicleSupplementDto.setSalesTaxF(vehicleSupplementDto.getSalesTaxF().Trim());
            correctionVehicleSupplementDto.setSeqNo(vehicleSupplementDto.getSeqNo());
            correctionVehicleSupplementDto.setShortTermLeageFlag(vehicleSupplementDto.getShortTermLeageFlag().Trim());
            correctionVehicleSupplementDto.setSrvcTransId(vehicleSupplementDto.getSrvcTransId());
            correctionVehicleSupplementDto.setSrvcTypeInd(vehicleSupplementDto.getSrvcTypeInd().Trim());
            correctionVehicleSupplementDto.setSupNo(vehicleSupplementDto.getSupNo());
            correctionVehicleSupplementDto.setTfr180DayF(vehicleSupplementDto.getTfr180DayF().Trim());
            // The transfer-from account, fleet month, fleet number and supplement number are
            // copied verbatim. The matching transfer-from year is copied separately near the end
            // of the setter block.
            correctionVehicleSupplementDto.setTfrFrmAcNbr(vehicleSupplementDto.getTfrFrmAcNbr());
            correctionVehicleSupplementDto.setTfrFrmFleetMm(vehicleSupplementDto.getTfrFrmFleetMm());
            correctionVehicleSupplementDto.setTfrFrmFleetNbr(vehicleSupplementDto.getTfrFrmFleetNbr());
            correctionVehicleSupplementDto.setTfrFrmSupNbr(vehicleSupplementDto.getTfrFrmSupNbr());
            // The transferred plate year is copied as is. The plate number and plate type that
            // follow are trimmed, so a padded plate number such as "AB123  " is stored as "AB123".
            correctionVehicleSupplementDto.setTfrPlateCcYy(vehicleSupplementDto.getTfrPlateCcYy());
            correctionVehicleSupplementDto.setTfrPlateNbr(vehicleSupplementDto.getTfrPlateNbr().Trim());
            correctionVehicleSupplementDto.setTfrPlateType(vehicleSupplementDto.getTfrPlateType().Trim());
            correctionVehicleSupplementDto.setTitleF(vehicleSupplementDto.getTitleF().Trim());
            correctionVehicleSupplementDto.setTmpAuthDaysNbr(vehicleSupplementDto.getTmpAuthDaysNbr());
            correctionVehicleSupplementDto.setTmpAuthF(vehicleSupplementDto.getTmpAuthF().Trim());
            correctionVehicleSupplementDto.setRalrorelSpecialTrkInd(vehicleSupplementDto.getRalrorelSpecialTrkInd().Trim());
            // The service timestamp, vehicle id and supplement effective date are copied exactly.
            // The two flags after them are trimmed like the other flags.
            correctionVehicleSupplementDto.setVehicleSrvcTs(vehicleSupplementDto.getVehicleSrvcTs());
            correctionVehicleSupplementDto.setVehId(vehicleSupplementDto.getVehId());
            correctionVehicleSupplementDto.setVehSupEffDt(vehicleSupplementDto.getVehSupEffDt());
            correctionVehicleSupplementDto.setVehUsedF(vehicleSupplementDto.getVehUsedF().Trim());
            correctionVehicleSupplementDto.setWgtIncrsF(vehicleSupplementDto.getWgtIncrsF().Trim());
            correctionVehicleSupplementDto.setTfrFrmFleetCcYy(vehicleSupplementDto.getTfrFrmFleetCcYy());
            // Back-registration expiry and registration expiry use a combined CcYyMm value and are
            // copied as is. Nothing splits them into year and month here, unlike the fleet expiry,
            // which travels as separate FltExpCcYy and FltExpMm values.
            correctionVehicleSupplementDto.setBackRegExpCcYyMm(vehicleSupplementDto.getBackRegExpCcYyMm());
            correctionVehicleSupplementDto.setBackWgt(vehicleSupplementDto.getBackWgt());
            correctionVehicleSupplementDto.setBackMonthQ(vehicleSupplementDto.getBackMonthQ());
            correctionVehicleSupplementDto.setRegExpCcYyMm(vehicleSupplementDto.getRegExpCcYyMm());
            correctionVehicleSupplementDto.setRegMonthQ(vehicleSupplementDto.getRegMonthQ());
            // County weight and the trailer fee invoice date are copied unchanged. No weight
            // conversion or date adjustment happens in this method.
            correctionVehicleSupplementDto.setCntyWgt(vehicleSupplementDto.getCntyWgt());
            correctionVehicleSupplementDto.setTrlFeeInvDate(vehicleSupplementDto.getTrlFeeInvDate());
            // The lessee customer number is read through getLesseeCust and stored through
            // setLesseeCustNo. The names differ, but one value flows from the first into the
            // second, trimmed.
            correctionVehicleSupplementDto.setLesseeCustNo(vehicleSupplementDto.getLesseeCust().Trim());
            // The property-style members from here to OfficeId are trimmed as well, so each must
            // be non-null on the source, or the call throws before returning.
            correctionVehicleSupplementDto.LatePenaltyFlag = vehicleSupplementDto.LatePenaltyFlag.Trim();

            correctionVehicleSupplementDto.ChargeReplaceVehiclePermitF = vehicleSupplementDto.ChargeReplaceVehiclePermitF.Trim();
            correctionVehicleSupplementDto.StickerFeeOverride = vehicleSupplementDto.StickerFeeOverride.Trim();
            correctionVehicleSupplementDto.ExistingPlateF = vehicleSupplementDto.ExistingPlateF.Trim();
            correctionVehicleSupplementDto.ExistingPlateNbr = vehicleSupplementDto.ExistingPlateNbr.Trim();
            correctionVehicleSupplementDto.WaiveF = vehicleSupplementDto.WaiveF.Trim();
            correctionVehicleSupplementDto.ForReporting = vehicleSupplementDto.ForReporting.Trim();
            // OfficeId is trimmed in this mapping only. Every other mapping in this class copies
            // OfficeId without Trim, so the same padded office id can reach different correction
            // records in different forms.
            correctionVehicleSupplementDto.OfficeId = vehicleSupplementDto.OfficeId.Trim();
            // From this point most members are copied without Trim, so nulls among them pass
            // through instead of throwing. The exceptions are the dealer fields,
            // ChargeReplaceValueStickerF, HstExemptionCd, HstSalesTypeInd and PurchLoc, which call
            // Trim again.
            correctionVehicleSupplementDto.HVUTTyp = vehicleSupplementDto.HVUTTyp;
            correctionVehicleSupplementDto.PltFeeOvrrdF = vehicleSupplementDto.PltFeeOvrrdF;
            correctionVehicleSupplementDto.CabCardFeeOvrrdF = vehicleSupplementDto.CabCardFeeOvrrdF;
            // This untrimmed property copy follows the trimmed setter call made earlier for the
            // same name. The same pattern applies to TmpAuthF and NonUseF just below, so moving
            // either step changes which form ends up stored if the two share storage.
            correctionVehicleSupplementDto.StkrAssignF = vehicleSupplementDto.StkrAssignF;
            correctionVehicleSupplementDto.TmpAuthF = vehicleSupplementDto.TmpAuthF;
            correctionVehicleSupplementDto.CntyUseTaxExempt = vehicleSupplementDto.CntyUseTaxExempt;
            // TaxAdjAmount and the county amounts below are taken from the source as they are. No
            // tax, fee or credit is recalculated here.
            correctionVehicleSupplementDto.TaxAdjAmount = vehicleSupplementDto.TaxAdjAmount;
            correctionVehicleSupplementDto.LienHolder = vehicleSupplementDto.LienHolder;
            correctionVehicleSupplementDto.NonUseF = vehicleSupplementDto.NonUseF;
            correctionVehicleSupplementDto.TearFeeOvrrd = vehicleSupplementDto.TearFeeOvrrd;
            correctionVehicleSupplementDto.LuggageF = vehicleSupplementDto.LuggageF;
            correctionVehicleSupplementDto.LEASEType = vehicleSupplementDto.LEASEType;
            correctionVehicleSupplementDto.HorsePower = vehicleSupplementDto.HorsePower;
            correctionVehicleSupplementDto.VINOverrideF = vehicleSupplementDto.VINOverrideF;
            // The county plate expiry, state amount and fee are copied unchanged. The county
            // credit amounts are not assigned by this mapping.
            correctionVehicleSupplementDto.CntyPlateExpDT = vehicleSupplementDto.CntyPlateExpDT;
            correctionVehicleSupplementDto.CntyStateAmt = vehicleSupplementDto.CntyStateAmt;
            correctionVehicleSupplementDto.CntyFee = vehicleSupplementDto.CntyFee;
            correctionVehicleSupplementDto.CalrarioSptruckF = vehicleSupplementDto.CalrarioSptruckF;
            correctionVehicleSupplementDto.ChangePurchaseDateF = vehicleSupplementDto.ChangePurchaseDateF;
            correctionVehicleSupplementDto.BaseJurCreditWaiveF = vehicleSupplementDto.BaseJurCreditWaiveF;
            // The permit issue date, number, credit amount and actual credit amount are copied
            // independently. Nothing checks that the actual credit matches the credit amount.
            correctionVehicleSupplementDto.PermitIssueDate = vehicleSupplementDto.PermitIssueDate;
            correctionVehicleSupplementDto.PermitNo = vehicleSupplementDto.PermitNo;
            correctionVehicleSupplementDto.CreditPermitAmount = vehicleSupplementDto.CreditPermitAmount;
            correctionVehicleSupplementDto.ActualCreditPermitAmount = vehicleSupplementDto.ActualCreditPermitAmount;
            correctionVehicleSupplementDto.PortLocation = vehicleSupplementDto.PortLocation;
            correctionVehicleSupplementDto.BadgeNumber = vehicleSupplementDto.BadgeNumber;
            // The dealer name, dealer plate state and private dealer flag are trimmed, so each
            // must be non-null on the source, like the trimmed fields earlier.
            correctionVehicleSupplementDto.setDealerName(vehicleSupplementDto.getDealerName().Trim());
            correctionVehicleSupplementDto.setDealerPlateState(vehicleSupplementDto.getDealerPlateState().Trim());
            correctionVehicleSupplementDto.setPrivateDealerF(vehicleSupplementDto.getPrivateDealerF().Trim());
            correctionVehicleSupplementDto.CabCardComment = vehicleSupplementDto.CabCardComment;
            correctionVehicleSupplementDto.ChargeReplaceValueStickerF = vehicleSupplementDto.ChargeReplaceValueStickerF.Trim();
            // Within the Hst group, dealer numbers, override numbers and HstNbr are copied as is,
            // while HstExemptionCd and HstSalesTypeInd are trimmed and must therefore be non-null.
            correctionVehicleSupplementDto.HstBuyerDealerNbr = vehicleSupplementDto.HstBuyerDealerNbr;
            correctionVehicleSupplementDto.HstBuyerDealerOvrNbr = vehicleSupplementDto.HstBuyerDealerOvrNbr;
            correctionVehicleSupplementDto.HstExemptionCd = vehicleSupplementDto.HstExemptionCd.Trim();
            correctionVehicleSupplementDto.HstNbr = vehicleSupplementDto.HstNbr;
            correctionVehicleSupplementDto.HstSalesTypeInd = vehicleSupplementDto.HstSalesTypeInd.Trim();
            correctionVehicleSupplementDto.HstSellDealerNbr = vehicleSupplementDto.HstSellDealerNbr;
            correctionVehicleSupplementDto.HstSellDealerOvrNbr = vehicleSupplementDto.HstSellDealerOvrNbr;
            // PurchLoc is trimmed here. The registrant mapping copies its own PurchLoc without
            // Trim.
            correctionVehicleSupplementDto.PurchLoc = vehicleSupplementDto.PurchLoc.Trim();

            // CorUid, LastUpdTs, LastUpdUserId, the county credit amounts and the inspection fees
            // are not assigned by this method. The returned object holds its constructor values
            // for them.
            return correctionVehicleSupplementDto;
        }

        /// <summary>
        /// Creates a correction fee row for one vehicle and jurisdiction. Identity fields and the
        /// amounts CreditM, IrpFeeM, IrpFee2ndM and VehFullM come from the source. The advalorem
        /// tax, base, base extra, permit and permit credit amounts and the trailer fee flag are set
        /// to fixed values, whatever the source holds.
        /// </summary>
        public static CorrectionVehicleFeeDto VehicleFeeDtoToCorrectionVehicleFeeDto(VehicleFeeDto vehicleFeeDto)
        {
            CorrectionVehicleFeeDto correctionVehicleFeeDto = new CorrectionVehicleFeeDto();
            // Carrier account, fleet number, fleet expiry, jurisdiction, supplement number and
            // vehicle id are copied unchanged. They tie the correction fee row to the same vehicle
            // and jurisdiction as its source.
            correctionVehicleFeeDto.setCarrierAcNbr(vehicleFeeDto.getCarrierAcNbr());
            correctionVehicleFeeDto.CreditM = vehicleFeeDto.CreditM;
            correctionVehicleFeeDto.setFltExpCcYy(vehicleFeeDto.getFltExpCcYy());
            correctionVehicleFeeDto.setFltExpMm(vehicleFeeDto.getFltExpMm());
            correctionVehicleFeeDto.setFltNbr(vehicleFeeDto.getFltNbr());
            // Both fee amounts, the credit and the full vehicle amount are copied as stored.
            // Nothing here adds or nets them, so a fee of 200.00 and a credit of 50.00 arrive as
            // 200.00 and 50.00, not as 150.00.
            correctionVehicleFeeDto.IrpFee2ndM = vehicleFeeDto.IrpFee2ndM;
            correctionVehicleFeeDto.IrpFeeM = vehicleFeeDto.IrpFeeM;
            correctionVehicleFeeDto.setJur(vehicleFeeDto.getJur());
            correctionVehicleFeeDto.setSupNbr(vehicleFeeDto.getSupNbr());
            correctionVehicleFeeDto.VehFullM = vehicleFeeDto.VehFullM;
            correctionVehicleFeeDto.setVehId(vehicleFeeDto.getVehId());
            // These decimal literals reset five amounts to 0.00. For example, a source row whose
            // base fee is 150.00 still yields a correction with BaseM 0.00, so any caller that
            // needs these amounts must fill them in after this call.
            correctionVehicleFeeDto.setAdvaloremTaxM(0.00M);
            correctionVehicleFeeDto.setBaseExtraM(0.00M);
            correctionVehicleFeeDto.setBaseM(0.00M);
            correctionVehicleFeeDto.setPermitCrdFeeM(0.00M);
            correctionVehicleFeeDto.setPermitFeeM(0.00M);
            // The trailer fee flag is set to an empty string rather than copied from the source.
            correctionVehicleFeeDto.setTrailerFeeF("");
            // OfficeId is copied last. Its position after the resets has no effect on the other
            // members.
            correctionVehicleFeeDto.OfficeId = vehicleFeeDto.OfficeId;

            return correctionVehicleFeeDto;
        }

        /// <summary>
        /// Copies a special fee row into the correction type McsIrCorVehSpecialFeesDto, using
        /// properties only and without trimming or conversion. Unlike most mappings here, it
        /// assigns no OfficeId, so that member keeps the new object's initial value.
        /// </summary>
        public static McsIrCorVehSpecialFeesDto VehicleSpecialFeeDtoToCorrectionVehicleSpecialFeeDto(McsIrVehSpecialFeesDto vehicleSpecialFeeDto)
        {
            McsIrCorVehSpecialFeesDto cVehicleSpecialFeeDto = new McsIrCorVehSpecialFeesDto();
            // Account, fleet number, fleet expiry, supplement, vehicle and jurisdiction are copied
            // exactly. The correction row has the same identifying values as the source row.
            cVehicleSpecialFeeDto.AccountNbr = vehicleSpecialFeeDto.AccountNbr;
            cVehicleSpecialFeeDto.FlNbr = vehicleSpecialFeeDto.FlNbr;
            cVehicleSpecialFeeDto.FlExpCcyy = vehicleSpecialFeeDto.FlExpCcyy;
            cVehicleSpecialFeeDto.FlExpMm = vehicleSpecialFeeDto.FlExpMm;
            cVehicleSpecialFeeDto.SupNbr = vehicleSpecialFeeDto.SupNbr;
            cVehicleSpecialFeeDto.VehId = vehicleSpecialFeeDto.VehId;
            cVehicleSpecialFeeDto.Jur = vehicleSpecialFeeDto.Jur;
            // FeeType, the fee amount and the credit are taken as stored. No amount is recomputed,
            // and the fee is not netted against the credit.
            cVehicleSpecialFeeDto.FeeType = vehicleSpecialFeeDto.FeeType;
            cVehicleSpecialFeeDto.IrpFeeM = vehicleSpecialFeeDto.IrpFeeM;
            cVehicleSpecialFeeDto.CreditM = vehicleSpecialFeeDto.CreditM;
            // The last-update timestamp and user id are carried from the source, not set to the
            // time or user of this conversion.
            cVehicleSpecialFeeDto.LastUpdTs = vehicleSpecialFeeDto.LastUpdTs;
            cVehicleSpecialFeeDto.LastUpdUserid = vehicleSpecialFeeDto.LastUpdUserid;

            return cVehicleSpecialFeeDto;

        }

        /// <summary>
        /// Copies a base vehicle fee row into its correction form. Every fee and credit member is
        /// copied individually, with no arithmetic, no rounding and no zeroing, unlike the vehicle
        /// fee mapping above, which resets its base and permit amounts.
        /// </summary>
        public static CorrectionBaseVehFeesDto BaseVehicleFeeDtoToCorrectionBaseVehicleFeesDto(BaseVehFeesDto baseVehicleFeeDto)
        {
            CorrectionBaseVehFeesDto correctionBaseVehicleFeeDto = new CorrectionBaseVehFeesDto();
            // Account, fleet expiry and fleet number are read through getters. Supplement number,
            // vehicle id and base amount below are read through properties and passed to setters;
            // the result is the same.
            correctionBaseVehicleFeeDto.setAccountNbr(baseVehicleFeeDto.getAccountNbr());
            correctionBaseVehicleFeeDto.setFltExpCcYy(baseVehicleFeeDto.getFltExpCcYy());
            correctionBaseVehicleFeeDto.setFltExpMm(baseVehicleFeeDto.getFltExpMm());
            correctionBaseVehicleFeeDto.setFltNbr(baseVehicleFeeDto.getFltNbr());

            correctionBaseVehicleFeeDto.setSupNbr(baseVehicleFeeDto.SupNbr);
            correctionBaseVehicleFeeDto.setVehId(baseVehicleFeeDto.VehId);
            correctionBaseVehicleFeeDto.setBaseM(baseVehicleFeeDto.BaseM);
            correctionBaseVehicleFeeDto.OfficeId = baseVehicleFeeDto.OfficeId;

            // The diesel amount, base credit and advalorem tax are copied separately. For example,
            // a source with BaseM 300.00 and BaseCreditM 75.00 keeps both figures rather than a
            // net 225.00.
            correctionBaseVehicleFeeDto.MtaDieselM = baseVehicleFeeDto.MtaDieselM;
            correctionBaseVehicleFeeDto.BaseCreditM = baseVehicleFeeDto.BaseCreditM;
            correctionBaseVehicleFeeDto.AdvaloremTaxM = baseVehicleFeeDto.AdvaloremTaxM;

            // The trailer fee flag and permit credit fee are copied from the source here. The
            // vehicle fee mapping, by contrast, sets its trailer flag to an empty string and its
            // permit credit to zero.
            correctionBaseVehicleFeeDto.TrailerFeeF = baseVehicleFeeDto.TrailerFeeF;
            correctionBaseVehicleFeeDto.PermitCreditFeeM = baseVehicleFeeDto.PermitCreditFeeM;

            // Each fee and its matching credit are copied as a pair: weight, hybrid, electric,
            // age, light vehicle, equal highway and county registration. Keeping both halves means
            // the correction can be compared with the source one component at a time.
            correctionBaseVehicleFeeDto.WeightFeeM = baseVehicleFeeDto.WeightFeeM;
            correctionBaseVehicleFeeDto.WeightCreditM = baseVehicleFeeDto.WeightCreditM;
            correctionBaseVehicleFeeDto.HybridFeeM = baseVehicleFeeDto.HybridFeeM;
            correctionBaseVehicleFeeDto.ElectricFeeM = baseVehicleFeeDto.ElectricFeeM;

            correctionBaseVehicleFeeDto.HybridCreditM = baseVehicleFeeDto.HybridCreditM;
            correctionBaseVehicleFeeDto.ElectricCreditM = baseVehicleFeeDto.ElectricCreditM;

            correctionBaseVehicleFeeDto.AgeFeeM = baseVehicleFeeDto.AgeFeeM;
            correctionBaseVehicleFeeDto.AgeCreditM = baseVehicleFeeDto.AgeCreditM;

            correctionBaseVehicleFeeDto.LightVehFeeM = baseVehicleFeeDto.LightVehFeeM;
            correctionBaseVehicleFeeDto.LightVehCreditM = baseVehicleFeeDto.LightVehCreditM;

            correctionBaseVehicleFeeDto.EqualHWYFeeM = baseVehicleFeeDto.EqualHWYFeeM;
            correctionBaseVehicleFeeDto.EqualHWYFeeCreditM = baseVehicleFeeDto.EqualHWYFeeCreditM;

            correctionBaseVehicleFeeDto.BaseCntyRegM = baseVehicleFeeDto.BaseCntyRegM;
            correctionBaseVehicleFeeDto.BaseCntyRegCreditM = baseVehicleFeeDto.BaseCntyRegCreditM;
            // WorkStationId comes from the source row rather than from the caller's environment.
            correctionBaseVehicleFeeDto.WorkStationId = baseVehicleFeeDto.WorkStationId;
            return correctionBaseVehicleFeeDto;
        }

        /// <summary>
        /// Copies a weight group into its correction form. The current and old maximum gross
        /// weights are carried in both their Q form and their Kgs form, and each of the four is
        /// copied independently. No unit conversion links them, so a caller that changes one form
        /// on the result must update the other itself.
        /// </summary>
        public static CorrectionWeightGroupDto WeightGroupDtoToCorrectionWeightGroupDto(WeightGroupDto weightGroupDto)
        {
            CorrectionWeightGroupDto correctionWeightGroupDto = new CorrectionWeightGroupDto();
            correctionWeightGroupDto.setCarrierAcNbr(weightGroupDto.getCarrierAcNbr());
            correctionWeightGroupDto.setFltExpCcYy(weightGroupDto.getFltExpCcYy());
            correctionWeightGroupDto.setFltExpMm(weightGroupDto.getFltExpMm());
            correctionWeightGroupDto.setFltNbr(weightGroupDto.getFltNbr());
            // The current and previous maximum gross weight are both kept. A correction can
            // therefore show the earlier value beside the new one, exactly as the source recorded
            // them.
            correctionWeightGroupDto.setMaxGrossWgtQ(weightGroupDto.getMaxGrossWgtQ());
            correctionWeightGroupDto.setOldMaxGrossWgtQ(weightGroupDto.getOldMaxGrossWgtQ());
            // The registrant name and supplement description are copied as they are, without Trim.
            correctionWeightGroupDto.setRegistrantName(weightGroupDto.getRegistrantName());
            correctionWeightGroupDto.setSupNbr(weightGroupDto.getSupNbr());
            correctionWeightGroupDto.setSuppDesc(weightGroupDto.getSuppDesc());
            correctionWeightGroupDto.setWgtGroupNbr(weightGroupDto.getWgtGroupNbr());
            correctionWeightGroupDto.setWgtGrpTypeInd(weightGroupDto.getWgtGrpTypeInd());
            // The audit timestamp and user come from the source. The lower-case setter
            // setlastUpdUserId is the one this correction type exposes.
            correctionWeightGroupDto.setLastUpdTs(weightGroupDto.getLastUpdTs());
            correctionWeightGroupDto.setlastUpdUserId(weightGroupDto.getLastUpdUserId());
            // The Kgs values are copied directly, not derived from the Q values. A source holding
            // 80000 in MaxGrossWgtQ and an unrelated Kgs figure passes both through unchanged.
            correctionWeightGroupDto.MaxGrossWgtKgs = weightGroupDto.MaxGrossWgtKgs;
            correctionWeightGroupDto.OldMaxGrossWgtKgs = weightGroupDto.OldMaxGrossWgtKgs;
            correctionWeightGroupDto.OfficeId = weightGroupDto.OfficeId;

            return correctionWeightGroupDto;
        }
        /// <summary>
        /// Copies one per-jurisdiction weight row into its correction form. As with weight groups,
        /// WgtQ and WgtKgs, and OldWgtQ and OldWgtKgs, are copied independently, with no conversion
        /// between them.
        /// </summary>
        public static CorrectionWeightDto WeightDtoToCorrectionWeightDto(WeightDto weightDto)
        {
            CorrectionWeightDto correctionWeightDto = new CorrectionWeightDto();
            // Account, fleet expiry, fleet number, jurisdiction, supplement number and weight
            // group number identify the row. All are copied unchanged.
            correctionWeightDto.setAccountNbr(weightDto.getAccountNbr());
            correctionWeightDto.setFltExpCcYy(weightDto.getFltExpCcYy());
            correctionWeightDto.setFltExpMm(weightDto.getFltExpMm());
            correctionWeightDto.setFltNbr(weightDto.getFltNbr());
            correctionWeightDto.setJuris(weightDto.getJuris());
            correctionWeightDto.setOldWgtQ(weightDto.getOldWgtQ());
            correctionWeightDto.setSupNbr(weightDto.getSupNbr());
            correctionWeightDto.setWgtGroupNbr(weightDto.getWgtGroupNbr());
            correctionWeightDto.setWgtQ(weightDto.getWgtQ());
            // The last-update timestamp and user id are carried from the source, not stamped with
            // the time of the conversion.
            correctionWeightDto.setLastUpdTs(weightDto.getLastUpdTs());
            correctionWeightDto.setLastUpdUserId(weightDto.getLastUpdUserId());
            correctionWeightDto.WgtKgs = weightDto.WgtKgs;
            correctionWeightDto.OldWgtKgs = weightDto.OldWgtKgs;
            // OfficeId is copied untrimmed, as in every mapping here except the vehicle supplement
            // one.
            correctionWeightDto.OfficeId = weightDto.OfficeId;
            correctionWeightDto.setOldWgtQ(weightDto.getOldWgtQ());

            return correctionWeightDto;
        }

        /// <summary>
        /// Builds a correction fleet from a fleet plus the session context. It is the only mapping
        /// here whose result depends on more than its source DTO: the correction id comes from
        /// irpSessionContext. Both arguments are dereferenced, so either one being null throws
        /// NullReferenceException.
        /// </summary>
        public static CorrectionFleetDto FleetDtoToCorrectionFleetDto(FleetDto fleetDto, SessionContext irpSessionContext)
        {
            CorrectionFleetDto correctionFleetDto = new CorrectionFleetDto();
            // Fleet identity, names, contact details and fleet expiry day, month and year are
            // copied without trimming. Any padding on the source stays in the correction.
            correctionFleetDto.setAbrInd(fleetDto.getAbrInd());
            correctionFleetDto.setAccountName(fleetDto.getAccountName());
            correctionFleetDto.setAccountNbr(fleetDto.getAccountNbr());
            correctionFleetDto.setAllocatedFltF(fleetDto.getAllocatedFltF());
            correctionFleetDto.setBondHolder(fleetDto.getBondHolder());
            correctionFleetDto.setComment(fleetDto.getComment());
            correctionFleetDto.setCommodityClass(fleetDto.getCommodityClass());
            correctionFleetDto.setContactPerson(fleetDto.getContactPerson());
            correctionFleetDto.setDba(fleetDto.getDba());
            correctionFleetDto.setDbaAcronym(fleetDto.getDbaAcronym());
            correctionFleetDto.setEmailId(fleetDto.getEmailId());
            correctionFleetDto.setExtension(fleetDto.getExtension());
            correctionFleetDto.setFaxNbr(fleetDto.getFaxNbr());
            correctionFleetDto.setFleetNbr(fleetDto.getFleetNbr());
            // Fleet effective date, status effective date and status are copied as they stand. No
            // status is derived from the dates.
            correctionFleetDto.setFltEffDate(fleetDto.getFltEffDate());
            correctionFleetDto.setFltExpDay(fleetDto.getFltExpDay());
            correctionFleetDto.setFltExpMonth(fleetDto.getFltExpMonth());
            correctionFleetDto.setFltExpYear(fleetDto.getFltExpYear());
            correctionFleetDto.setFltStatus(fleetDto.getFltStatus());
            correctionFleetDto.setFltStEffDate(fleetDto.getFltStEffDate());
            correctionFleetDto.setFltType(fleetDto.getFltType());
            correctionFleetDto.setNoQuartPaymentDt(fleetDto.getNoQuartPaymentDt());
            correctionFleetDto.setIftaMileage(fleetDto.getIftaMileage());
            correctionFleetDto.setNextYearBondF(fleetDto.getNextYearBondF());
            correctionFleetDto.setPhNbr(fleetDto.getPhNbr());
            correctionFleetDto.setRegAcronym(fleetDto.getRegAcronym());
            correctionFleetDto.setRegistrationName(fleetDto.getRegistrationName());
            correctionFleetDto.setRenewalRecvDate(fleetDto.getRenewalRecvDate());
            correctionFleetDto.setTinNbr(fleetDto.getTinNbr());
            correctionFleetDto.setTinType(fleetDto.getTinType());
            correctionFleetDto.setUsdotNbr(fleetDto.getUsdotNbr());
            correctionFleetDto.setEFillerF(fleetDto.getEFillerF());
            correctionFleetDto.setWyIntraStF(fleetDto.getWyIntraStF());
            // The source getter is named getLastUpTs, and the correction setter setLastUpdTs. They
            // carry the same last-update timestamp across.
            correctionFleetDto.setLastUpdTs(fleetDto.getLastUpTs());
            correctionFleetDto.setUserId(fleetDto.getUserId());
            // CorUid is the one value read from the session context instead of the fleet. Two
            // conversions of the same fleet under different sessions differ in this member.
            correctionFleetDto.setCorUid(irpSessionContext.getCorUid());
            correctionFleetDto.setSrvcProviderId(fleetDto.getSrvcProviderId());
            correctionFleetDto.setTrailerFlag(fleetDto.getTrailerFlag());
            correctionFleetDto.setPowerOfAttorney(fleetDto.getPowerOfAttorney());
            // The insurance company and policy number, old account number, first operation date
            // and audit values are copied directly as properties.
            correctionFleetDto.InsuranceComName = fleetDto.InsuranceComName;
            correctionFleetDto.InsurancePolicyNo = fleetDto.InsurancePolicyNo;
            correctionFleetDto.OldAccountNbr = fleetDto.OldAccountNbr;
            correctionFleetDto.FirstOperationDate = fleetDto.FirstOperationDate;
            correctionFleetDto.LastAuditDate = fleetDto.LastAuditDate;
            correctionFleetDto.AuditFlag = fleetDto.AuditFlag;
            correctionFleetDto.NaicNbr = fleetDto.NaicNbr;
            correctionFleetDto.FlCvor = fleetDto.FlCvor;
            // The correction's FlRin is filled from the source's FlFleetRin. The member names
            // differ, but the value passes through unchanged.
            correctionFleetDto.FlRin = fleetDto.FlFleetRin;
            correctionFleetDto.FlCellNbr = fleetDto.FlCellNbr;
            correctionFleetDto.CourierAcctNbr = fleetDto.CourierAcctNbr;
            correctionFleetDto.CourierN = fleetDto.CourierN;
            correctionFleetDto.FlGratisDbaCustId = fleetDto.FlGratisDbaCustId;
            correctionFleetDto.SrvcLocation = fleetDto.SrvcLocation;
            correctionFleetDto.IftaAcctNbr = fleetDto.IftaAcctNbr;
            correctionFleetDto.IftaNoAcctF = fleetDto.IftaNoAcctF;
            correctionFleetDto.OfficeId = fleetDto.OfficeId;
            correctionFleetDto.InsExpDt = fleetDto.InsExpDt;
            correctionFleetDto.CredLangPref = fleetDto.CredLangPref;
            // RegistrantName and DBA are copied as their own properties, separately from the
            // registration name and dba set through setters above. Each comes from its own
            // counterpart on the source.
            correctionFleetDto.RegistrantName = fleetDto.RegistrantName;
            correctionFleetDto.DBA = fleetDto.DBA;
            correctionFleetDto.CMVFleetType = fleetDto.CMVFleetType;
            correctionFleetDto.CustomHarvestF = fleetDto.CustomHarvestF;
            correctionFleetDto.AuditPotentialF = fleetDto.AuditPotentialF;
            correctionFleetDto.SalesTaxExemptF = fleetDto.SalesTaxExemptF;
            // VehicleCount is taken from the source as stored. This method does not count any
            // vehicles.
            correctionFleetDto.VehicleCount = fleetDto.VehicleCount;
            correctionFleetDto.Name2 = fleetDto.Name2;
          

            return correctionFleetDto;
        }
        /// <summary>
        /// Copies a vehicle's descriptive record into its correction form, field by field, with no
        /// trimming or conversion. A null argument throws NullReferenceException at the first
        /// getter call.
        /// </summary>
        public static CorrectionVehicleDto VehicleDtoToCorrectionVehicleDto(VehicleDto vehicleDto)
        {
            CorrectionVehicleDto correctionVehicleDto = new CorrectionVehicleDto();
            // Axles, combined axles, seats and unladen weight are copied as stored. Nothing checks
            // that combined axles is at least axles.
            correctionVehicleDto.setAxles(vehicleDto.getAxles());
            correctionVehicleDto.setBodyStyleInd(vehicleDto.getBodyStyleInd());
            correctionVehicleDto.setColor(vehicleDto.getColor());
            correctionVehicleDto.setCombinedAxles(vehicleDto.getCombinedAxles());
            correctionVehicleDto.setFuelTypeInd(vehicleDto.getFuelTypeInd());
            correctionVehicleDto.setModelCcYy(vehicleDto.getModelCcYy());
            correctionVehicleDto.setModelMakeInd(vehicleDto.getModelMakeInd());
            correctionVehicleDto.setSeats(vehicleDto.getSeats());
            correctionVehicleDto.setSeqNo(vehicleDto.getSeqNo());
            correctionVehicleDto.setSharedF(vehicleDto.getSharedF());
            correctionVehicleDto.setUnladenWgt(vehicleDto.getUnladenWgt());
            correctionVehicleDto.setVehicleSrvcTs(vehicleDto.getVehicleSrvcTs());
            // The vehicle id and VIN come first through setters. SystemVIN is copied separately
            // below, so the two VIN values stay exactly as different or as equal as they were on
            // the source.
            correctionVehicleDto.setVehId(vehicleDto.getVehId());
            correctionVehicleDto.setVin(vehicleDto.getVin());
            // Cylinder count, brand, status and body type, along with the other property-style
            // members, are copied without change.
            correctionVehicleDto.CylindersN = vehicleDto.CylindersN;
            correctionVehicleDto.LcsVehicleBrand = vehicleDto.LcsVehicleBrand;
            correctionVehicleDto.PhoenixVehId = vehicleDto.PhoenixVehId;
            correctionVehicleDto.ModelMakeOtherDesc = vehicleDto.ModelMakeOtherDesc;
            correctionVehicleDto.LcsVehicleStatus = vehicleDto.LcsVehicleStatus;
            correctionVehicleDto.ModelModelInd = vehicleDto.ModelModelInd;
            correctionVehicleDto.OfficeId = vehicleDto.OfficeId;
            correctionVehicleDto.LcsBodyType = vehicleDto.LcsBodyType;
            correctionVehicleDto.SystemVIN = vehicleDto.SystemVIN;
            correctionVehicleDto.NADAInd = vehicleDto.NADAInd;
            correctionVehicleDto.WheelBase = vehicleDto.WheelBase;


            return correctionVehicleDto;
        }

        /// <summary>
        /// Converts a registrant (per-vehicle registration) record into its correction form. Two
        /// steps do more than copy: OwnerName is trimmed, and TaxableM is converted to decimal.
        /// Everything else passes through unchanged.
        /// </summary>
        public static CorrectionRegistrantDto RegistrantDtoTocorrectionRegistrantDto(RegistrantDto registrantDto)
        {
            CorrectionRegistrantDto correctionRegistrantDto = new CorrectionRegistrantDto();
            // Account, fleet number, fleet expiry, supplement number, vehicle id and registration
            // id are copied verbatim. The correction stays tied to the same registration as its
            // source.
            correctionRegistrantDto.setAccountNo(registrantDto.getAccountNo());
            correctionRegistrantDto.setCabCardIssDt(registrantDto.getCabCardIssDt());
            correctionRegistrantDto.setDealerDt(registrantDto.getDealerDt());
            correctionRegistrantDto.setFactoryPrice(registrantDto.getFactoryPrice());
            correctionRegistrantDto.setFirstOperatedDt(registrantDto.getFirstOperatedDt());
            correctionRegistrantDto.setFleetNo(registrantDto.getFleetNo());
            correctionRegistrantDto.setFltExpCcYy(registrantDto.getFltExpCcYy());
            correctionRegistrantDto.setFltExpMm(registrantDto.getFltExpMm());
            // The gross weight and legal weight are copied as is. GrossWgtKgs and GrossWgtLbs are
            // copied separately further down, with no conversion among the three.
            correctionRegistrantDto.setGrossWgtQ(registrantDto.getGrossWgtQ());
            // OwnerName is read as a property and trimmed before the setter stores it. A padded
            // "ACME TRUCKING   " becomes "ACME TRUCKING", and a null OwnerName throws
            // NullReferenceException, so the source must always have one.
            correctionRegistrantDto.setOwnerName(registrantDto.OwnerName.Trim());
            // OperatingAs is copied without Trim, even though the owner name just before it is
            // trimmed.
            correctionRegistrantDto.OperatingAs = registrantDto.OperatingAs;
            correctionRegistrantDto.setOutOfStateDt(registrantDto.getOutOfStateDt());
            correctionRegistrantDto.setLeaseDt(registrantDto.getLeaseDt());
            correctionRegistrantDto.setLegalWgtQ(registrantDto.getLegalWgtQ());
            // Plate year, number and type are copied untrimmed, unlike the transfer plate fields
            // in the vehicle supplement mapping, which are trimmed.
            correctionRegistrantDto.setPlateCcYy(registrantDto.getPlateCcYy());
            correctionRegistrantDto.setPlateNbr(registrantDto.getPlateNbr());
            correctionRegistrantDto.setPlateType(registrantDto.getPlateType());
            // The USD and CAD purchase amounts are copied independently. No exchange rate is
            // applied, so a correction can hold 1000.00 and 1350.00 only if the source held those
            // two figures.
            correctionRegistrantDto.PurchaseMUsd = registrantDto.PurchaseMUsd;
            correctionRegistrantDto.PurchaseMCad = registrantDto.PurchaseMCad;
            correctionRegistrantDto.setPurDt(registrantDto.getPurDt());
            correctionRegistrantDto.setRegEffDt(registrantDto.getRegEffDt());
            correctionRegistrantDto.setRegId(registrantDto.getRegId());
            correctionRegistrantDto.setRegIssDt(registrantDto.getRegIssDt());
            correctionRegistrantDto.setRegSttsCd(registrantDto.getRegSttsCd());
            correctionRegistrantDto.setShipmentDt(registrantDto.getShipmentDt());
            correctionRegistrantDto.setStkrCcYy(registrantDto.getStkrCcYy());
            correctionRegistrantDto.setStkrNbr(registrantDto.getStkrNbr());
            // The cab card permanent flag, tax id type and tin are copied as they stand. No check
            // is made on the format of the tax id.
            correctionRegistrantDto.setCcPermnentF(registrantDto.getCcPermnentF());
            correctionRegistrantDto.setSupNo(registrantDto.getSupNo());
            correctionRegistrantDto.setTaxIdType(registrantDto.getTaxIdType());
            correctionRegistrantDto.setTin(registrantDto.getTin());
            correctionRegistrantDto.setTitleJur(registrantDto.getTitleJur());
            correctionRegistrantDto.setTitleNo(registrantDto.getTitleNo());
            // The temporary authority effective, expiry and issue dates and its number are copied
            // separately. Nothing checks that the expiry falls after the effective date.
            correctionRegistrantDto.setTmpAuthEffDt(registrantDto.getTmpAuthEffDt());
            correctionRegistrantDto.setTmpAuthExpDt(registrantDto.getTmpAuthExpDt());
            correctionRegistrantDto.setTmpAuthIssDt(registrantDto.getTmpAuthIssDt());
            correctionRegistrantDto.setTmpAuthNbr(registrantDto.getTmpAuthNbr());
            correctionRegistrantDto.setUnitNo(registrantDto.getUnitNo());
            correctionRegistrantDto.setUsdotNo(registrantDto.getUsdotNo());
            correctionRegistrantDto.setVehId(registrantDto.getVehId());
            correctionRegistrantDto.setWgtGrpNo(registrantDto.getWgtGrpNo());
            correctionRegistrantDto.setTrlLstFeeCcYy(registrantDto.getTrlLstFeeCcYy());
            correctionRegistrantDto.setInsuranceComName(registrantDto.getInsuranceComName());
            correctionRegistrantDto.setInsurancePolicyNo(registrantDto.getInsurancePolicyNo());
            correctionRegistrantDto.NaicNbr = registrantDto.NaicNbr;
            correctionRegistrantDto.setMcsipLevel(registrantDto.getMcsipLevel());
            // The RG03 error code is carried over unchanged, so the correction shows whatever code
            // the source record held.
            correctionRegistrantDto.setRG03ErrorCode(registrantDto.getRG03ErrorCode());
            correctionRegistrantDto.StickerIssueDt = registrantDto.StickerIssueDt;
            correctionRegistrantDto.PermitIssueDt = registrantDto.PermitIssueDt;
            correctionRegistrantDto.LessorCvor = registrantDto.LessorCvor;
            correctionRegistrantDto.GratisPlateStatus = registrantDto.GratisPlateStatus;
            correctionRegistrantDto.CabCardNbr = registrantDto.CabCardNbr;
            correctionRegistrantDto.OfficeId = registrantDto.OfficeId;
            correctionRegistrantDto.IftaAcctNbr = registrantDto.IftaAcctNbr;
            // TaxableM is converted with System.Convert.ToDecimal rather than assigned directly. A
            // null source value yields 0 instead of an exception. If the value is a string, it is
            // parsed under the current culture, so text that is not numeric throws
            // FormatException.
            correctionRegistrantDto.TaxableM = System.Convert.ToDecimal(registrantDto.TaxableM);
            // PurchLoc is copied without Trim here, while the vehicle supplement mapping trims its
            // PurchLoc.
            correctionRegistrantDto.PurchLoc = registrantDto.PurchLoc;
            correctionRegistrantDto.InsuranceExpiryDate = registrantDto.InsuranceExpiryDate;
            correctionRegistrantDto.OverWeightideF = registrantDto.OverWeightideF;
            correctionRegistrantDto.TitleDocType = registrantDto.TitleDocType;
            correctionRegistrantDto.TitleDocType = registrantDto.TitleDocType;
            correctionRegistrantDto.TransferableRegF = registrantDto.TransferableRegF;
            correctionRegistrantDto.FS6TNbr = registrantDto.FS6TNbr;
            correctionRegistrantDto.TitleDocType = registrantDto.TitleDocType;
            correctionRegistrantDto.GATitleInd = registrantDto.GATitleInd;
            correctionRegistrantDto.CmpOwnInd = registrantDto.CmpOwnInd;
            // The owner customer number, the gratis owner values and the gratis service
            // transaction id are copied as stored, with no lookup or validation.
            correctionRegistrantDto.OwnCustNbr = registrantDto.OwnCustNbr;
            correctionRegistrantDto.GratisRgstrntInd = registrantDto.GratisRgstrntInd;
            correctionRegistrantDto.GratisOwnerCustId = registrantDto.GratisOwnerCustId;
            correctionRegistrantDto.GratisPlateStatus = registrantDto.GratisPlateStatus;
            correctionRegistrantDto.GratisSrvcTransId = registrantDto.GratisSrvcTransId;
            correctionRegistrantDto.SpecialPMTF = registrantDto.SpecialPMTF;
            correctionRegistrantDto.OwnerPhoneNbr = registrantDto.OwnerPhoneNbr;
            // WorkstationId, BadgeNumber and PortLocation come from the source record, not from
            // the current session or workstation.
            correctionRegistrantDto.WorkstationId = registrantDto.WorkstationId;
            correctionRegistrantDto.BadgeNumber = registrantDto.BadgeNumber;
            correctionRegistrantDto.PortLocation = registrantDto.PortLocation;
            // GrossWgtKgs is copied here and GrossWgtLbs at the end, independently of GrossWgtQ. A
            // change to one weight on the result does not update the others.
            correctionRegistrantDto.GrossWgtKgs = registrantDto.GrossWgtKgs;
            correctionRegistrantDto.MsrpM = registrantDto.MsrpM;
            // The property tax owner and TIN are copied through setters and left unchanged.
            correctionRegistrantDto.setPropertyTaxOwn(registrantDto.getPropertyTaxOwn());
            correctionRegistrantDto.setPropertyTaxTIN(registrantDto.getPropertyTaxTIN());
            correctionRegistrantDto.OwnerRin = registrantDto.OwnerRin;
            correctionRegistrantDto.LcsPlateStatus = registrantDto.LcsPlateStatus;
            // The VICN, SSC, MV1, MV2 and sticker values are copied without conversion. SSCDt and
            // MVIssueDt keep the source's dates.
            correctionRegistrantDto.VICNNbr = registrantDto.VICNNbr;
            correctionRegistrantDto.SSCNbr = registrantDto.SSCNbr;
            correctionRegistrantDto.MV1 = registrantDto.MV1;
            correctionRegistrantDto.MV2 = registrantDto.MV2;
            correctionRegistrantDto.SSCDt = registrantDto.SSCDt;
            correctionRegistrantDto.MVIssueDt = registrantDto.MVIssueDt;
            correctionRegistrantDto.StkrType = registrantDto.StkrType;
            correctionRegistrantDto.GrossWgtLbs = registrantDto.GrossWgtLbs;

            return correctionRegistrantDto;


        }

        /// <summary>
        /// Makes a new CorrectionVehicleSupplementDto from an existing one. Unlike the mapping from
        /// VehicleSupplementDto, it calls no Trim, so null strings pass through without throwing.
        /// It also copies CorUid, the last-update audit fields, the county credit amounts and the
        /// inspection fees. LatePenaltyFlag, CabCardComment, TrlFeeInvDate, PortLocation,
        /// BadgeNumber, ChargeReplaceValueStickerF, HstExemptionCd, HstNbr and HstSalesTypeInd are
        /// not assigned, so the result holds its constructor values for them.
        /// </summary>
        public static CorrectionVehicleSupplementDto corrVehicleSuppDtoToCorrVehicleSuppDto(CorrectionVehicleSupplementDto corrVehicleSuppDto)
        {
            // The result is always a different instance from the argument, built member by member.
            CorrectionVehicleSupplementDto correctionVehicleSupplementDto = new CorrectionVehicleSupplementDto();
            correctionVehicleSupplementDto.setAccountNo(corrVehicleSuppDto.getAccountNo());
            correctionVehicleSupplementDto.setAdmF(corrVehicleSuppDto.getAdmF());
            correctionVehicleSupplementDto.setAdvalorenF(corrVehicleSuppDto.getAdvalorenF());
            correctionVehicleSupplementDto.setCabCardF(corrVehicleSuppDto.getCabCardF());
            correctionVehicleSupplementDto.setCabCardPrintf(corrVehicleSuppDto.getCabCardPrintf());
            correctionVehicleSupplementDto.setCabCardReturnF(corrVehicleSuppDto.getCabCardReturnF());
            correctionVehicleSupplementDto.setChngOwnerF(corrVehicleSuppDto.getChngOwnerF());
            correctionVehicleSupplementDto.setCitationF(corrVehicleSuppDto.getCitationF());
            correctionVehicleSupplementDto.setCntyPlateNbr(corrVehicleSuppDto.getCntyPlateNbr());
            correctionVehicleSupplementDto.setCntyPlateType(corrVehicleSuppDto.getCntyPlateType());
            correctionVehicleSupplementDto.setCalrarioF(corrVehicleSuppDto.getCalrarioF());
            correctionVehicleSupplementDto.setCalrarioTrlF(corrVehicleSuppDto.getCalrarioTrlF());
            correctionVehicleSupplementDto.setComments(corrVehicleSuppDto.getComments());
            // CorUid is carried from the argument, so the new object belongs to the same
            // correction as the one it was made from.
            correctionVehicleSupplementDto.setCorUid(corrVehicleSuppDto.getCorUid());
            correctionVehicleSupplementDto.setCreateTs(corrVehicleSuppDto.getCreateTs());
            correctionVehicleSupplementDto.setCreateUserId(corrVehicleSuppDto.getCreateUserId());
            correctionVehicleSupplementDto.setCreditMm(corrVehicleSuppDto.getCreditMm());
            correctionVehicleSupplementDto.setDelDt(corrVehicleSuppDto.getDelDt());
            correctionVehicleSupplementDto.setDelReasonInd(corrVehicleSuppDto.getDelReasonInd());
            correctionVehicleSupplementDto.setDistinctiveTagF(corrVehicleSuppDto.getDistinctiveTagF());
            correctionVehicleSupplementDto.setFedVehUseTaxF(corrVehicleSuppDto.getFedVehUseTaxF());
            correctionVehicleSupplementDto.setFeeCompInd(corrVehicleSuppDto.getFeeCompInd());
            correctionVehicleSupplementDto.setFleetNo(corrVehicleSuppDto.getFleetNo());
            correctionVehicleSupplementDto.setFltExpCcYy(corrVehicleSuppDto.getFltExpCcYy());
            correctionVehicleSupplementDto.setFltExpMm(corrVehicleSuppDto.getFltExpMm());
            correctionVehicleSupplementDto.setInvAssignf(corrVehicleSuppDto.getInvAssignf());
            // The last-update timestamp and user id are copied as well as the creation values.
            // Neither is set by the VehicleSupplementDto mapping above.
            correctionVehicleSupplementDto.setLastUpdTs(corrVehicleSuppDto.getLastUpdTs());
            correctionVehicleSupplementDto.setLastUpdUserId(corrVehicleSuppDto.getLastUpdUserId());
            correctionVehicleSupplementDto.setMcoF(corrVehicleSuppDto.getMcoF());
            correctionVehicleSupplementDto.setChngSupEffDTF(corrVehicleSuppDto.getChngSupEffDTF());
            correctionVehicleSupplementDto.setMfrmPayId(corrVehicleSuppDto.getMfrmPayId());
            correctionVehicleSupplementDto.setMfrmUpdtF(corrVehicleSuppDto.getMfrmUpdtF());
            correctionVehicleSupplementDto.setMoreDocsF(corrVehicleSuppDto.getMoreDocsF());
            correctionVehicleSupplementDto.setNewPlateF(corrVehicleSuppDto.getNewPlateF());
            correctionVehicleSupplementDto.setNewStkrF(corrVehicleSuppDto.getNewStkrF());
            correctionVehicleSupplementDto.setNonUseF(corrVehicleSuppDto.getNonUseF());
            correctionVehicleSupplementDto.setOldMfrmPayId(corrVehicleSuppDto.getOldMfrmPayId());
            correctionVehicleSupplementDto.setOtherDocF(corrVehicleSuppDto.getOtherDocF());
            correctionVehicleSupplementDto.setOtherStateExpDate(corrVehicleSuppDto.getOtherStateExpDate());
            correctionVehicleSupplementDto.setOtherStatePlateNo(corrVehicleSuppDto.getOtherStatePlateNo());
            correctionVehicleSupplementDto.setOverrideF(corrVehicleSuppDto.getOverrideF());
            correctionVehicleSupplementDto.setPersonalizedF(corrVehicleSuppDto.getPersonalizedF());
            correctionVehicleSupplementDto.setPlateReturnedF(corrVehicleSuppDto.getPlateReturnedF());
            correctionVehicleSupplementDto.setRegId(corrVehicleSuppDto.getRegId());
            correctionVehicleSupplementDto.setSafeF(corrVehicleSuppDto.getSafeF());
            correctionVehicleSupplementDto.setSalesTaxF(corrVehicleSuppDto.getSalesTaxF());
            correctionVehicleSupplementDto.setSeqNo(corrVehicleSuppDto.getSeqNo());
            correctionVehicleSupplementDto.setShortTermLeageFlag(corrVehicleSuppDto.getShortTermLeageFlag());
            correctionVehicleSupplementDto.setSrvcTransId(corrVehicleSuppDto.getSrvcTransId());
            correctionVehicleSupplementDto.setSrvcTypeInd(corrVehicleSuppDto.getSrvcTypeInd());
            correctionVehicleSupplementDto.setSupNo(corrVehicleSuppDto.getSupNo());
            correctionVehicleSupplementDto.setTfr180DayF(corrVehicleSuppDto.getTfr180DayF());
            correctionVehicleSupplementDto.setTfrFrmAcNbr(corrVehicleSuppDto.getTfrFrmAcNbr());
            correctionVehicleSupplementDto.setTfrFrmFleetMm(corrVehicleSuppDto.getTfrFrmFleetMm());
            correctionVehicleSupplementDto.setTfrFrmFleetNbr(corrVehicleSuppDto.getTfrFrmFleetNbr());
            correctionVehicleSupplementDto.setTfrFrmSupNbr(corrVehicleSuppDto.getTfrFrmSupNbr());
            correctionVehicleSupplementDto.setTfrPlateCcYy(corrVehicleSuppDto.getTfrPlateCcYy());
            correctionVehicleSupplementDto.setTfrPlateNbr(corrVehicleSuppDto.getTfrPlateNbr());
            correctionVehicleSupplementDto.setTfrPlateType(corrVehicleSuppDto.getTfrPlateType());
            correctionVehicleSupplementDto.setTitleF(corrVehicleSuppDto.getTitleF());
            correctionVehicleSupplementDto.setTmpAuthDaysNbr(corrVehicleSuppDto.getTmpAuthDaysNbr());
            correctionVehicleSupplementDto.setTmpAuthF(corrVehicleSuppDto.getTmpAuthF());
            correctionVehicleSupplementDto.setRalrorelSpecialTrkInd(corrVehicleSuppDto.getRalrorelSpecialTrkInd());
            correctionVehicleSupplementDto.setVehicleSrvcTs(corrVehicleSuppDto.getVehicleSrvcTs());
            correctionVehicleSupplementDto.setVehId(corrVehicleSuppDto.getVehId());
            correctionVehicleSupplementDto.setVehSupEffDt(corrVehicleSuppDto.getVehSupEffDt());
            correctionVehicleSupplementDto.setVehUsedF(corrVehicleSuppDto.getVehUsedF());
            correctionVehicleSupplementDto.setWgtIncrsF(corrVehicleSuppDto.getWgtIncrsF());
            correctionVehicleSupplementDto.setTfrFrmFleetCcYy(corrVehicleSuppDto.getTfrFrmFleetCcYy());
            correctionVehicleSupplementDto.setBackRegExpCcYyMm(corrVehicleSuppDto.getBackRegExpCcYyMm());
            correctionVehicleSupplementDto.setBackWgt(corrVehicleSuppDto.getBackWgt());
            correctionVehicleSupplementDto.setBackMonthQ(corrVehicleSuppDto.getBackMonthQ());
            correctionVehicleSupplementDto.setRegExpCcYyMm(corrVehicleSuppDto.getRegExpCcYyMm());
            correctionVehicleSupplementDto.setRegMonthQ(corrVehicleSuppDto.getRegMonthQ());
            correctionVehicleSupplementDto.setCntyWgt(corrVehicleSuppDto.getCntyWgt());
            correctionVehicleSupplementDto.OfficeId = corrVehicleSuppDto.OfficeId;
            correctionVehicleSupplementDto.ExistingPlateF = corrVehicleSuppDto.ExistingPlateF;
            correctionVehicleSupplementDto.ExistingPlateNbr = corrVehicleSuppDto.ExistingPlateNbr;
            correctionVehicleSupplementDto.ForReporting = corrVehicleSuppDto.ForReporting;
            correctionVehicleSupplementDto.WaiveF = corrVehicleSuppDto.WaiveF;
            correctionVehicleSupplementDto.ChargeReplaceVehiclePermitF = corrVehicleSuppDto.ChargeReplaceVehiclePermitF;
            correctionVehicleSupplementDto.StickerFeeOverride = corrVehicleSuppDto.StickerFeeOverride;
            correctionVehicleSupplementDto.HVUTTyp = corrVehicleSuppDto.HVUTTyp;
            correctionVehicleSupplementDto.PltFeeOvrrdF = corrVehicleSuppDto.PltFeeOvrrdF;
            correctionVehicleSupplementDto.CabCardFeeOvrrdF = corrVehicleSuppDto.CabCardFeeOvrrdF;
            // StkrAssignF and TmpAuthF are copied only through their properties here. The other
            // mapping sets them through both a setter and a property.
            correctionVehicleSupplementDto.StkrAssignF = corrVehicleSuppDto.StkrAssignF;
            correctionVehicleSupplementDto.TmpAuthF = corrVehicleSuppDto.TmpAuthF;
            correctionVehicleSupplementDto.CntyUseTaxExempt = corrVehicleSuppDto.CntyUseTaxExempt;
            correctionVehicleSupplementDto.TaxAdjAmount = corrVehicleSuppDto.TaxAdjAmount;
            // The county credit consumed amount and county credit amount are copied together. This
            // method is the only one in the class that carries them.
            correctionVehicleSupplementDto.CountyCreditConsumedAmt = corrVehicleSuppDto.CountyCreditConsumedAmt;
            correctionVehicleSupplementDto.CNTYCreditAmt = corrVehicleSuppDto.CNTYCreditAmt;
            correctionVehicleSupplementDto.TearFeeOvrrd = corrVehicleSuppDto.TearFeeOvrrd;
            correctionVehicleSupplementDto.LuggageF = corrVehicleSuppDto.LuggageF;
            correctionVehicleSupplementDto. LEASEType = corrVehicleSuppDto. LEASEType;
            correctionVehicleSupplementDto. HorsePower = corrVehicleSuppDto.HorsePower;
            correctionVehicleSupplementDto.VINOverrideF = corrVehicleSuppDto.VINOverrideF;
            correctionVehicleSupplementDto.CntyPlateExpDT = corrVehicleSuppDto.CntyPlateExpDT;
            // The county state credit and credit-consumed amounts sit beside CntyStateAmt and
            // CntyFee. All four are copied unchanged, with no netting.
            correctionVehicleSupplementDto.CntyStateCreditAmt = corrVehicleSuppDto.CntyStateCreditAmt;
            correctionVehicleSupplementDto.CntyStateCreditConAmt = corrVehicleSuppDto.CntyStateCreditConAmt;
            correctionVehicleSupplementDto.CntyStateAmt = corrVehicleSuppDto.CntyStateAmt;
            correctionVehicleSupplementDto.CntyFee = corrVehicleSuppDto.CntyFee;
            correctionVehicleSupplementDto.CalrarioSptruckF = corrVehicleSuppDto.CalrarioSptruckF;
            correctionVehicleSupplementDto.ChangePurchaseDateF = corrVehicleSuppDto.ChangePurchaseDateF;
            correctionVehicleSupplementDto.BaseJurCreditWaiveF = corrVehicleSuppDto.BaseJurCreditWaiveF;
            correctionVehicleSupplementDto.LienHolder = corrVehicleSuppDto.LienHolder;
            // LesseeCustNo is copied through its property, while the VehicleSupplementDto mapping
            // stores it through setLesseeCustNo.
            correctionVehicleSupplementDto.LesseeCustNo = corrVehicleSuppDto.LesseeCustNo;
            correctionVehicleSupplementDto.PermitIssueDate = corrVehicleSuppDto.PermitIssueDate;
            correctionVehicleSupplementDto.PermitNo = corrVehicleSuppDto.PermitNo;
            correctionVehicleSupplementDto.CreditPermitAmount = corrVehicleSuppDto.CreditPermitAmount;
            correctionVehicleSupplementDto.ActualCreditPermitAmount = corrVehicleSuppDto.ActualCreditPermitAmount;
            // The dealer name, plate state and private dealer flag are copied without Trim, unlike
            // the trimmed dealer fields in the VehicleSupplementDto mapping.
            correctionVehicleSupplementDto.setDealerName(corrVehicleSuppDto.getDealerName());
            correctionVehicleSupplementDto.setDealerPlateState(corrVehicleSuppDto.getDealerPlateState());
            correctionVehicleSupplementDto.setPrivateDealerF(corrVehicleSuppDto.getPrivateDealerF());
            correctionVehicleSupplementDto.HstBuyerDealerNbr = corrVehicleSuppDto.HstBuyerDealerNbr;
            correctionVehicleSupplementDto.HstBuyerDealerOvrNbr = corrVehicleSuppDto.HstBuyerDealerOvrNbr;
            correctionVehicleSupplementDto.HstSellDealerNbr = corrVehicleSuppDto.HstSellDealerNbr;
            correctionVehicleSupplementDto.HstSellDealerOvrNbr = corrVehicleSuppDto.HstSellDealerOvrNbr;
            correctionVehicleSupplementDto.PurchLoc = corrVehicleSuppDto.PurchLoc;
            // The three inspection fees, their override values and their Original amounts are
            // copied as separate members. The original figures stay available for comparison after
            // a caller changes the current ones.
            correctionVehicleSupplementDto.InspectionFee = corrVehicleSuppDto.InspectionFee;
            correctionVehicleSupplementDto.ReInspectionFee = corrVehicleSuppDto.ReInspectionFee;
            correctionVehicleSupplementDto.LateInspectionFee = corrVehicleSuppDto.LateInspectionFee;
            correctionVehicleSupplementDto.InspectionFeeOvrrd = corrVehicleSuppDto.InspectionFeeOvrrd;
            correctionVehicleSupplementDto.ReInspectionFeeOvrrd = corrVehicleSuppDto.ReInspectionFeeOvrrd;
            correctionVehicleSupplementDto.LateInspectionFeeOvrrd = corrVehicleSuppDto.LateInspectionFeeOvrrd;
            correctionVehicleSupplementDto.OriginalInspectionFee = corrVehicleSuppDto.OriginalInspectionFee;
            correctionVehicleSupplementDto.OriginalReInspectionFee = corrVehicleSuppDto.OriginalReInspectionFee;
            correctionVehicleSupplementDto.OriginalLateInspectionFee = corrVehicleSuppDto.OriginalLateInspectionFee;


            return correctionVehicleSupplementDto;
        }

        /// <summary>
        /// Copies a vehicle supplement fee row into its correction form using properties only,
        /// without trimming or conversion. A null argument throws NullReferenceException at the
        /// first property read.
        /// </summary>
        public static CorrectionVehicleSuppFeeDto VehicleSuppFeeDtoToCorrectionVehicleSuppFeeDto(VehicleSuppFeeDto vehicleSuppFeeDto)
        {
            CorrectionVehicleSuppFeeDto correctionVehicleSuppFeeDto = new CorrectionVehicleSuppFeeDto();
            correctionVehicleSuppFeeDto.AccountNbr = vehicleSuppFeeDto.AccountNbr;
            // The fee amount and its type are copied together, so the correction row keeps both
            // the amount and the kind of fee it represents.
            correctionVehicleSuppFeeDto.AdmFeeM = vehicleSuppFeeDto.AdmFeeM;
            correctionVehicleSuppFeeDto.AdmFeeType = vehicleSuppFeeDto.AdmFeeType;
            correctionVehicleSuppFeeDto.FltExpCcyy = vehicleSuppFeeDto.FltExpCcyy;
            correctionVehicleSuppFeeDto.FltExpMm = vehicleSuppFeeDto.FltExpMm;
            correctionVehicleSuppFeeDto.FltNbr = vehicleSuppFeeDto.FltNbr;
            // The last-update audit values come from the source rather than the time or user of
            // this call.
            correctionVehicleSuppFeeDto.LastUpdTs = vehicleSuppFeeDto.LastUpdTs;
            correctionVehicleSuppFeeDto.LastUpdUserid = vehicleSuppFeeDto.LastUpdUserid;
            correctionVehicleSuppFeeDto.OfficeId = vehicleSuppFeeDto.OfficeId;
            correctionVehicleSuppFeeDto.SuppNbr = vehicleSuppFeeDto.SuppNbr;
            // VehicleId is copied under the same name on both sides. Other correction types in
            // this class use VehId for the vehicle identifier.
            correctionVehicleSuppFeeDto.VehicleId = vehicleSuppFeeDto.VehicleId;

            return correctionVehicleSuppFeeDto;
        }
    }
}
