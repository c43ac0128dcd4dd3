/*
 * Combines three copies of one vehicle supplement record (the stored row, the logged after image
 * and the logged before image) into a fourth copy that the caller supplies, and reports whether
 * the record's identity moved. The single method walks the fields in a fixed sequence. It hands
 * each triple of values to the class's margeData and writes the result through the matching setter
 * or property. Six identity fields are compared with StringUtil.isEqual just before their own
 * merge: account, vehicle id, fleet number, fleet expiry year, fleet expiry month and supplement
 * number. Besides the fields written into newDto, the boolean result is the only output, and the
 * tag string built alongside it stays local.
 */
using IRPServiceLayer.Standard.Service;
using Unity;
using Utility.Standard.Dto.IRP;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service;
using Utility.Standard.Util;
using IRPUICOutbound.Standard.Service;
using GenServiceLayer.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Builds newDto field by field from three views of one vehicle supplement record: the
        /// stored row (dbVehicleSupplementDto), the logged state after the transaction
        /// (transAfterVehicleSupplementDto) and the logged state before it
        /// (transBeforeVehicleSupplementDto). Every field goes through margeData with the arguments
        /// always in the order stored, after, before, so a new field must keep that order. Returns
        /// true when any of the key identifiers differs between the stored row and the logged after
        /// state: account number, vehicle id, fleet number, fleet expiry year or month, and
        /// supplement number. None of the four records is null-checked; a null argument throws
        /// NullReferenceException at the first access.
        /// </summary>
        private bool margeVehSuppDto(VehicleSupplementDto dbVehicleSupplementDto, VehicleSupplementDto transAfterVehicleSupplementDto, VehicleSupplementDto transBeforeVehicleSupplementDto, VehicleSupplementDto newDto)
        {
            // Stays false unless one of the key checks below finds a difference. Once it is set,
            // no later step clears it.
            bool ret = false;
            // Gains one bracketed tag for each failed key check, in the order the checks run. A
            // record whose vehicle id and supplement number both moved ends up with
            // "[getVehId][getSupNo]", and a record with no key change keeps the empty string.
            string logString = "";
            // Each key check compares the stored value with the logged after state only; the
            // before state plays no part in the return value. The check reads from
            // dbVehicleSupplementDto before the matching setter runs, so it still sees the stored
            // value even if the caller passes the same instance as both dbVehicleSupplementDto and
            // newDto.
            if (!(StringUtil.isEqual(dbVehicleSupplementDto.getAccountNo(), transAfterVehicleSupplementDto.getAccountNo())))
            {
                // Once set here, the return value is fixed at true regardless of what the
                // remaining five key checks find.
                ret = true;
                // The tag names the getter used for the comparison rather than a column, so the
                // tag text leads straight back to this check.
                logString += "[getAccountNo]";
            }
            // The account number is written only after the comparison above, so the merged value
            // cannot affect that check.
            newDto.setAccountNo(margeData(dbVehicleSupplementDto.getAccountNo(), transAfterVehicleSupplementDto.getAccountNo(), transBeforeVehicleSupplementDto.getAccountNo()));

            // The fields below this point are merged without any key check, so a difference in
            // them never changes the return value.
            newDto.setOverrideF(margeData(dbVehicleSupplementDto.getOverrideF(), transAfterVehicleSupplementDto.getOverrideF(), transBeforeVehicleSupplementDto.getOverrideF()));
            // Each of these lines evaluates all three getters inside the margeData call before the
            // setter runs. Every source is therefore read for a field before newDto's copy of that
            // field is replaced.
            newDto.setMoreDocsF(margeData(dbVehicleSupplementDto.getMoreDocsF(), transAfterVehicleSupplementDto.getMoreDocsF(), transBeforeVehicleSupplementDto.getMoreDocsF()));
            // Free-text comments are handled like any flag: a single merge call on the field, with
            // no key check and no handling of length or content in this method.
            newDto.setComments(margeData(dbVehicleSupplementDto.getComments(), transAfterVehicleSupplementDto.getComments(), transBeforeVehicleSupplementDto.getComments()));
            newDto.setAdmF(margeData(dbVehicleSupplementDto.getAdmF(), transAfterVehicleSupplementDto.getAdmF(), transBeforeVehicleSupplementDto.getAdmF()));
            // The indicator flags in this run are merged one at a time. No flag's merged value
            // depends on another flag, so their relative order can change without affecting
            // newDto.
            newDto.setAdvalorenF(margeData(dbVehicleSupplementDto.getAdvalorenF(), transAfterVehicleSupplementDto.getAdvalorenF(), transBeforeVehicleSupplementDto.getAdvalorenF()));
            newDto.setCabCardF(margeData(dbVehicleSupplementDto.getCabCardF(), transAfterVehicleSupplementDto.getCabCardF(), transBeforeVehicleSupplementDto.getCabCardF()));
            newDto.setCabCardPrintf(margeData(dbVehicleSupplementDto.getCabCardPrintf(), transAfterVehicleSupplementDto.getCabCardPrintf(), transBeforeVehicleSupplementDto.getCabCardPrintf()));
            newDto.setCabCardReturnF(margeData(dbVehicleSupplementDto.getCabCardReturnF(), transAfterVehicleSupplementDto.getCabCardReturnF(), transBeforeVehicleSupplementDto.getCabCardReturnF()));
            newDto.setChngOwnerF(margeData(dbVehicleSupplementDto.getChngOwnerF(), transAfterVehicleSupplementDto.getChngOwnerF(), transBeforeVehicleSupplementDto.getChngOwnerF()));
            newDto.setCitationF(margeData(dbVehicleSupplementDto.getCitationF(), transAfterVehicleSupplementDto.getCitationF(), transBeforeVehicleSupplementDto.getCitationF()));
            // The county plate number and plate type are merged in two separate calls, so nothing
            // in this method keeps the pair drawn from the same source record.
            newDto.setCntyPlateNbr(margeData(dbVehicleSupplementDto.getCntyPlateNbr(), transAfterVehicleSupplementDto.getCntyPlateNbr(), transBeforeVehicleSupplementDto.getCntyPlateNbr()));
            newDto.setCntyPlateType(margeData(dbVehicleSupplementDto.getCntyPlateType(), transAfterVehicleSupplementDto.getCntyPlateType(), transBeforeVehicleSupplementDto.getCntyPlateType()));
            newDto.setCalrarioF(margeData(dbVehicleSupplementDto.getCalrarioF(), transAfterVehicleSupplementDto.getCalrarioF(), transBeforeVehicleSupplementDto.getCalrarioF()));
            newDto.setCalrarioTrlF(margeData(dbVehicleSupplementDto.getCalrarioTrlF(), transAfterVehicleSupplementDto.getCalrarioTrlF(), transBeforeVehicleSupplementDto.getCalrarioTrlF()));
            // The creating user id comes only from the three records. This method does not stamp
            // the current user, and the same holds for the last-update user id further down.
            newDto.setCreateUserId(margeData(dbVehicleSupplementDto.getCreateUserId(), transAfterVehicleSupplementDto.getCreateUserId(), transBeforeVehicleSupplementDto.getCreateUserId()));
            // The delete date and delete reason are merged independently. No rule here ties a
            // reason to the presence of a date or clears one when the other is empty.
            newDto.setDelDt(margeData(dbVehicleSupplementDto.getDelDt(), transAfterVehicleSupplementDto.getDelDt(), transBeforeVehicleSupplementDto.getDelDt()));
            newDto.setDelReasonInd(margeData(dbVehicleSupplementDto.getDelReasonInd(), transAfterVehicleSupplementDto.getDelReasonInd(), transBeforeVehicleSupplementDto.getDelReasonInd()));
            newDto.setDistinctiveTagF(margeData(dbVehicleSupplementDto.getDistinctiveTagF(), transAfterVehicleSupplementDto.getDistinctiveTagF(), transBeforeVehicleSupplementDto.getDistinctiveTagF()));
            newDto.setFeeCompInd(margeData(dbVehicleSupplementDto.getFeeCompInd(), transAfterVehicleSupplementDto.getFeeCompInd(), transBeforeVehicleSupplementDto.getFeeCompInd()));
            newDto.setFedVehUseTaxF(margeData(dbVehicleSupplementDto.getFedVehUseTaxF(), transAfterVehicleSupplementDto.getFedVehUseTaxF(), transBeforeVehicleSupplementDto.getFedVehUseTaxF()));
            newDto.setInvAssignf(margeData(dbVehicleSupplementDto.getInvAssignf(), transAfterVehicleSupplementDto.getInvAssignf(), transBeforeVehicleSupplementDto.getInvAssignf()));
            newDto.setLastUpdUserId(margeData(dbVehicleSupplementDto.getLastUpdUserId(), transAfterVehicleSupplementDto.getLastUpdUserId(), transBeforeVehicleSupplementDto.getLastUpdUserId()));
            newDto.setMcoF(margeData(dbVehicleSupplementDto.getMcoF(), transAfterVehicleSupplementDto.getMcoF(), transBeforeVehicleSupplementDto.getMcoF()));
            // The same name is merged again later through the ChngSupEffDTF property. If the
            // setter and the property share one value, the later property assignment is the one
            // left in newDto.
            newDto.setChngSupEffDTF(margeData(dbVehicleSupplementDto.getChngSupEffDTF(), transAfterVehicleSupplementDto.getChngSupEffDTF(), transBeforeVehicleSupplementDto.getChngSupEffDTF()));
            // The payment id is not a key field. A record whose stored payment id differs from the
            // after image still returns false unless one of the six key identifiers also moved.
            newDto.setMfrmPayId(margeData(dbVehicleSupplementDto.getMfrmPayId(), transAfterVehicleSupplementDto.getMfrmPayId(), transBeforeVehicleSupplementDto.getMfrmPayId()));
            newDto.setMfrmUpdtF(margeData(dbVehicleSupplementDto.getMfrmUpdtF(), transAfterVehicleSupplementDto.getMfrmUpdtF(), transBeforeVehicleSupplementDto.getMfrmUpdtF()));
            newDto.setNewPlateF(margeData(dbVehicleSupplementDto.getNewPlateF(), transAfterVehicleSupplementDto.getNewPlateF(), transBeforeVehicleSupplementDto.getNewPlateF()));
            newDto.setNewStkrF(margeData(dbVehicleSupplementDto.getNewStkrF(), transAfterVehicleSupplementDto.getNewStkrF(), transBeforeVehicleSupplementDto.getNewStkrF()));
            newDto.setNonUseF(margeData(dbVehicleSupplementDto.getNonUseF(), transAfterVehicleSupplementDto.getNonUseF(), transBeforeVehicleSupplementDto.getNonUseF()));
            // The old payment id gets its own merge and is not derived from the current payment id
            // merged a few lines above.
            newDto.setOldMfrmPayId(margeData(dbVehicleSupplementDto.getOldMfrmPayId(), transAfterVehicleSupplementDto.getOldMfrmPayId(), transBeforeVehicleSupplementDto.getOldMfrmPayId()));
            newDto.setOtherDocF(margeData(dbVehicleSupplementDto.getOtherDocF(), transAfterVehicleSupplementDto.getOtherDocF(), transBeforeVehicleSupplementDto.getOtherDocF()));
            // The other-state plate number and its expiry date are separate merges. A plate number
            // from one version can sit beside an expiry date from another if margeData picks
            // differently for them.
            newDto.setOtherStatePlateNo(margeData(dbVehicleSupplementDto.getOtherStatePlateNo(), transAfterVehicleSupplementDto.getOtherStatePlateNo(), transBeforeVehicleSupplementDto.getOtherStatePlateNo()));
            newDto.setOtherStateExpDate(margeData(dbVehicleSupplementDto.getOtherStateExpDate(), transAfterVehicleSupplementDto.getOtherStateExpDate(), transBeforeVehicleSupplementDto.getOtherStateExpDate()));
            newDto.setPersonalizedF(margeData(dbVehicleSupplementDto.getPersonalizedF(), transAfterVehicleSupplementDto.getPersonalizedF(), transBeforeVehicleSupplementDto.getPersonalizedF()));
            newDto.setPlateReturnedF(margeData(dbVehicleSupplementDto.getPlateReturnedF(), transAfterVehicleSupplementDto.getPlateReturnedF(), transBeforeVehicleSupplementDto.getPlateReturnedF()));
            newDto.setRegId(margeData(dbVehicleSupplementDto.getRegId(), transAfterVehicleSupplementDto.getRegId(), transBeforeVehicleSupplementDto.getRegId()));
            newDto.setSafeF(margeData(dbVehicleSupplementDto.getSafeF(), transAfterVehicleSupplementDto.getSafeF(), transBeforeVehicleSupplementDto.getSafeF()));
            newDto.setSalesTaxF(margeData(dbVehicleSupplementDto.getSalesTaxF(), transAfterVehicleSupplementDto.getSalesTaxF(), transBeforeVehicleSupplementDto.getSalesTaxF()));
            newDto.setSeqNo(margeData(dbVehicleSupplementDto.getSeqNo(), transAfterVehicleSupplementDto.getSeqNo(), transBeforeVehicleSupplementDto.getSeqNo()));
            newDto.setShortTermLeageFlag(margeData(dbVehicleSupplementDto.getShortTermLeageFlag(), transAfterVehicleSupplementDto.getShortTermLeageFlag(), transBeforeVehicleSupplementDto.getShortTermLeageFlag()));
            // The service transaction id and the service type indicator are merged as two
            // independent values, with no check that they belong together.
            newDto.setSrvcTransId(margeData(dbVehicleSupplementDto.getSrvcTransId(), transAfterVehicleSupplementDto.getSrvcTransId(), transBeforeVehicleSupplementDto.getSrvcTransId()));
            newDto.setSrvcTypeInd(margeData(dbVehicleSupplementDto.getSrvcTypeInd(), transAfterVehicleSupplementDto.getSrvcTypeInd(), transBeforeVehicleSupplementDto.getSrvcTypeInd()));
            newDto.setTfr180DayF(margeData(dbVehicleSupplementDto.getTfr180DayF(), transAfterVehicleSupplementDto.getTfr180DayF(), transBeforeVehicleSupplementDto.getTfr180DayF()));
            // This transfer-from account value is separate from the account number checked at the
            // top. A difference here never reaches the key checks, even though its getter name
            // also refers to an account.
            newDto.setTfrFrmAcNbr(margeData(dbVehicleSupplementDto.getTfrFrmAcNbr(), transAfterVehicleSupplementDto.getTfrFrmAcNbr(), transBeforeVehicleSupplementDto.getTfrFrmAcNbr()));
            // The transfer plate year, number and type are three independent merges, and none of
            // them is compared.
            newDto.setTfrPlateCcYy(margeData(dbVehicleSupplementDto.getTfrPlateCcYy(), transAfterVehicleSupplementDto.getTfrPlateCcYy(), transBeforeVehicleSupplementDto.getTfrPlateCcYy()));
            newDto.setTfrPlateNbr(margeData(dbVehicleSupplementDto.getTfrPlateNbr(), transAfterVehicleSupplementDto.getTfrPlateNbr(), transBeforeVehicleSupplementDto.getTfrPlateNbr()));
            newDto.setTfrPlateType(margeData(dbVehicleSupplementDto.getTfrPlateType(), transAfterVehicleSupplementDto.getTfrPlateType(), transBeforeVehicleSupplementDto.getTfrPlateType()));
            newDto.setTitleF(margeData(dbVehicleSupplementDto.getTitleF(), transAfterVehicleSupplementDto.getTitleF(), transBeforeVehicleSupplementDto.getTitleF()));
            newDto.setTmpAuthF(margeData(dbVehicleSupplementDto.getTmpAuthF(), transAfterVehicleSupplementDto.getTmpAuthF(), transBeforeVehicleSupplementDto.getTmpAuthF()));
            // This is the last setter before the vehicle id check, so by this point any account
            // number mismatch has already set ret and added its tag.
            newDto.setRalrorelSpecialTrkInd(margeData(dbVehicleSupplementDto.getRalrorelSpecialTrkInd(), transAfterVehicleSupplementDto.getRalrorelSpecialTrkInd(), transBeforeVehicleSupplementDto.getRalrorelSpecialTrkInd()));
            
            // The vehicle id is the second key identifier. A mismatch here sets the flag even if
            // the account number matched.
            if (!(StringUtil.isEqual(dbVehicleSupplementDto.getVehId(), transAfterVehicleSupplementDto.getVehId())))
            {
                // The account number and the vehicle id give the same true whether one or both
                // differ. Only the tag string shows which of them triggered it.
                ret = true;
                // With an account mismatch already recorded, the tag string reads
                // "[getAccountNo][getVehId]" after this append.
                logString += "[getVehId]";
            }
            
            // Written after the vehicle id comparison, for the same reason as the account number.
            newDto.setVehId(margeData(dbVehicleSupplementDto.getVehId(), transAfterVehicleSupplementDto.getVehId(), transBeforeVehicleSupplementDto.getVehId()));
            // The supplement effective date follows the vehicle id but is not a key, so moving it
            // alone does not change the result.
            newDto.setVehSupEffDt(margeData(dbVehicleSupplementDto.getVehSupEffDt(), transAfterVehicleSupplementDto.getVehSupEffDt(), transBeforeVehicleSupplementDto.getVehSupEffDt()));
            newDto.setVehUsedF(margeData(dbVehicleSupplementDto.getVehUsedF(), transAfterVehicleSupplementDto.getVehUsedF(), transBeforeVehicleSupplementDto.getVehUsedF()));
            newDto.setWgtIncrsF(margeData(dbVehicleSupplementDto.getWgtIncrsF(), transAfterVehicleSupplementDto.getWgtIncrsF(), transBeforeVehicleSupplementDto.getWgtIncrsF()));
            // The creation timestamp sits in the middle of the sequence. Its position has no
            // effect on the result because no check reads it, and it is taken from the records
            // rather than the clock.
            newDto.setCreateTs(margeData(dbVehicleSupplementDto.getCreateTs(), transAfterVehicleSupplementDto.getCreateTs(), transBeforeVehicleSupplementDto.getCreateTs()));
            // CreditMm is merged as a plain value, and nothing in this method checks its range.
            newDto.setCreditMm(margeData(dbVehicleSupplementDto.getCreditMm(), transAfterVehicleSupplementDto.getCreditMm(), transBeforeVehicleSupplementDto.getCreditMm()));
            
            // The fleet number is a key identifier and is checked against the logged after state
            // before it is merged.
            if (!(StringUtil.isEqual(dbVehicleSupplementDto.getFleetNo(), transAfterVehicleSupplementDto.getFleetNo())))
            {
                // A fleet number mismatch sets the flag here even when the fleet expiry year and
                // month both still match.
                ret = true;
                logString += "[getFleetNo]";
            }
            
            newDto.setFleetNo(margeData(dbVehicleSupplementDto.getFleetNo(), transAfterVehicleSupplementDto.getFleetNo(), transBeforeVehicleSupplementDto.getFleetNo()));
            
            // Fleet expiry is stored as two separate fields, the year and the month, and each is
            // checked on its own. For example, a stored expiry with the same year but a different
            // month still sets the flag through the month check.
            if (!(StringUtil.isEqual(dbVehicleSupplementDto.getFltExpCcYy(), transAfterVehicleSupplementDto.getFltExpCcYy())))
            {
                ret = true;
                // The two expiry halves have separate tags, so a change in both appends
                // "[getFltExpCcYy][getFltExpMm]".
                logString += "[getFltExpCcYy]";
            }
            
            // The year is merged before the month check runs. The month comparison reads only the
            // month getters, so the merged year cannot influence it.
            newDto.setFltExpCcYy(margeData(dbVehicleSupplementDto.getFltExpCcYy(), transAfterVehicleSupplementDto.getFltExpCcYy(), transBeforeVehicleSupplementDto.getFltExpCcYy()));
            
            // The month half of the fleet expiry. It counts on its own as a key change, even when
            // the year matched.
            if (!(StringUtil.isEqual(dbVehicleSupplementDto.getFltExpMm(), transAfterVehicleSupplementDto.getFltExpMm())))
            {
                ret = true;
                logString += "[getFltExpMm]";
            }
            
            // Year and month go through separate margeData calls, so nothing here ensures that
            // newDto's year and month come from the same source record.
            newDto.setFltExpMm(margeData(dbVehicleSupplementDto.getFltExpMm(), transAfterVehicleSupplementDto.getFltExpMm(), transBeforeVehicleSupplementDto.getFltExpMm()));
            // The last-update timestamp is merged from the records and is not replaced with the
            // current time here. Whatever margeData returns for it is what newDto carries.
            newDto.setLastUpdTs(margeData(dbVehicleSupplementDto.getLastUpdTs(), transAfterVehicleSupplementDto.getLastUpdTs(), transBeforeVehicleSupplementDto.getLastUpdTs()));
            
            // The supplement number is the last key identifier. From here on, the return value can
            // no longer change.
            if (!(StringUtil.isEqual(dbVehicleSupplementDto.getSupNo(), transAfterVehicleSupplementDto.getSupNo())))
            {
                // A differing supplement number is the sixth and final way to set the flag. With
                // all six keys equal, the method returns false no matter how many other fields
                // differ.
                ret = true;
                logString += "[getSupNo]";
            }
            
            newDto.setSupNo(margeData(dbVehicleSupplementDto.getSupNo(), transAfterVehicleSupplementDto.getSupNo(), transBeforeVehicleSupplementDto.getSupNo()));
            // The transfer-from fleet month, number and supplement number are never compared, so a
            // change in any of them leaves the result as the key checks left it.
            newDto.setTfrFrmFleetMm(margeData(dbVehicleSupplementDto.getTfrFrmFleetMm(), transAfterVehicleSupplementDto.getTfrFrmFleetMm(), transBeforeVehicleSupplementDto.getTfrFrmFleetMm()));
            newDto.setTfrFrmFleetNbr(margeData(dbVehicleSupplementDto.getTfrFrmFleetNbr(), transAfterVehicleSupplementDto.getTfrFrmFleetNbr(), transBeforeVehicleSupplementDto.getTfrFrmFleetNbr()));
            newDto.setTfrFrmSupNbr(margeData(dbVehicleSupplementDto.getTfrFrmSupNbr(), transAfterVehicleSupplementDto.getTfrFrmSupNbr(), transBeforeVehicleSupplementDto.getTfrFrmSupNbr()));
            // The temporary authority day count is merged as a plain value, with no range or zero
            // check in this method.
            newDto.setTmpAuthDaysNbr(margeData(dbVehicleSupplementDto.getTmpAuthDaysNbr(), transAfterVehicleSupplementDto.getTmpAuthDaysNbr(), transBeforeVehicleSupplementDto.getTmpAuthDaysNbr()));
            newDto.setVehicleSrvcTs(margeData(dbVehicleSupplementDto.getVehicleSrvcTs(), transAfterVehicleSupplementDto.getVehicleSrvcTs(), transBeforeVehicleSupplementDto.getVehicleSrvcTs()));
            newDto.setTfrFrmFleetCcYy(margeData(dbVehicleSupplementDto.getTfrFrmFleetCcYy(), transAfterVehicleSupplementDto.getTfrFrmFleetCcYy(), transBeforeVehicleSupplementDto.getTfrFrmFleetCcYy()));
            // Unlike the fleet expiry, which is checked as two fields, this expiry is merged as
            // one value with no comparison.
            newDto.setBackRegExpCcYyMm(margeData(dbVehicleSupplementDto.getBackRegExpCcYyMm(), transAfterVehicleSupplementDto.getBackRegExpCcYyMm(), transBeforeVehicleSupplementDto.getBackRegExpCcYyMm()));
            newDto.setBackWgt(margeData(dbVehicleSupplementDto.getBackWgt(), transAfterVehicleSupplementDto.getBackWgt(), transBeforeVehicleSupplementDto.getBackWgt()));
            newDto.setBackMonthQ(margeData(dbVehicleSupplementDto.getBackMonthQ(), transAfterVehicleSupplementDto.getBackMonthQ(), transBeforeVehicleSupplementDto.getBackMonthQ()));
            // The registration expiry and its month count are merged like the back registration
            // values above. A change in them does not count as a key change.
            newDto.setRegExpCcYyMm(margeData(dbVehicleSupplementDto.getRegExpCcYyMm(), transAfterVehicleSupplementDto.getRegExpCcYyMm(), transBeforeVehicleSupplementDto.getRegExpCcYyMm()));
            newDto.setRegMonthQ(margeData(dbVehicleSupplementDto.getRegMonthQ(), transAfterVehicleSupplementDto.getRegMonthQ(), transBeforeVehicleSupplementDto.getRegMonthQ()));
            newDto.setCntyWgt(margeData(dbVehicleSupplementDto.getCntyWgt(), transAfterVehicleSupplementDto.getCntyWgt(), transBeforeVehicleSupplementDto.getCntyWgt()));
            newDto.setTrlFeeInvDate(margeData(dbVehicleSupplementDto.getTrlFeeInvDate(), transAfterVehicleSupplementDto.getTrlFeeInvDate(), transBeforeVehicleSupplementDto.getTrlFeeInvDate()));
            // A late penalty flag that differs between the stored row and the after image does
            // not, on its own, make the method return true.
            newDto.setLatePenaltyFlag(margeData(dbVehicleSupplementDto.getLatePenaltyFlag(), transAfterVehicleSupplementDto.getLatePenaltyFlag(), transBeforeVehicleSupplementDto.getLatePenaltyFlag()));
            // The value read from each record is getLesseeCust, and it is written through
            // setLesseeCustNo.
            newDto.setLesseeCustNo(margeData(dbVehicleSupplementDto.getLesseeCust(), transAfterVehicleSupplementDto.getLesseeCust(), transBeforeVehicleSupplementDto.getLesseeCust()));

            // From here on, fields are copied through properties instead of get/set methods. They
            // use the same three-way margeData call in the same stored, after, before order, and
            // none of them affects the return value.
            newDto.ChargeReplaceVehiclePermitF = margeData(dbVehicleSupplementDto.ChargeReplaceVehiclePermitF, transAfterVehicleSupplementDto.ChargeReplaceVehiclePermitF, transBeforeVehicleSupplementDto.ChargeReplaceVehiclePermitF);
            // Override values such as this one are merged like data fields. This method does not
            // link an override flag to the fee it overrides.
            newDto.StickerFeeOverride = margeData(dbVehicleSupplementDto.StickerFeeOverride, transAfterVehicleSupplementDto.StickerFeeOverride, transBeforeVehicleSupplementDto.StickerFeeOverride);
            newDto.ExistingPlateF = margeData(dbVehicleSupplementDto.ExistingPlateF, transAfterVehicleSupplementDto.ExistingPlateF, transBeforeVehicleSupplementDto.ExistingPlateF);
            newDto.ExistingPlateNbr = margeData(dbVehicleSupplementDto.ExistingPlateNbr, transAfterVehicleSupplementDto.ExistingPlateNbr, transBeforeVehicleSupplementDto.ExistingPlateNbr);
            newDto.WaiveF = margeData(dbVehicleSupplementDto.WaiveF, transAfterVehicleSupplementDto.WaiveF, transBeforeVehicleSupplementDto.WaiveF);
            newDto.ForReporting = margeData(dbVehicleSupplementDto.ForReporting, transAfterVehicleSupplementDto.ForReporting, transBeforeVehicleSupplementDto.ForReporting);
            // Merged as a single value like its neighbours; no type or code list is consulted
            // here.
            newDto.HVUTTyp = margeData(dbVehicleSupplementDto.HVUTTyp, transAfterVehicleSupplementDto.HVUTTyp, transBeforeVehicleSupplementDto.HVUTTyp);
            newDto.PltFeeOvrrdF = margeData(dbVehicleSupplementDto.PltFeeOvrrdF, transAfterVehicleSupplementDto.PltFeeOvrrdF, transBeforeVehicleSupplementDto.PltFeeOvrrdF);
            newDto.CabCardFeeOvrrdF = margeData(dbVehicleSupplementDto.CabCardFeeOvrrdF, transAfterVehicleSupplementDto.CabCardFeeOvrrdF, transBeforeVehicleSupplementDto.CabCardFeeOvrrdF);
            newDto.StkrAssignF = margeData(dbVehicleSupplementDto.StkrAssignF, transAfterVehicleSupplementDto.StkrAssignF, transBeforeVehicleSupplementDto.StkrAssignF);
            newDto.TearFeeOvrrd = margeData(dbVehicleSupplementDto.TearFeeOvrrd, transAfterVehicleSupplementDto.TearFeeOvrrd, transBeforeVehicleSupplementDto.TearFeeOvrrd);
            // This is the second merge on this name, now through the property. The setter call of
            // the same name has already run, and this assignment comes after it.
            newDto.ChngSupEffDTF = margeData(dbVehicleSupplementDto.ChngSupEffDTF, transAfterVehicleSupplementDto.ChngSupEffDTF, transBeforeVehicleSupplementDto.ChngSupEffDTF);
            newDto.CntyUseTaxExempt = margeData(dbVehicleSupplementDto.CntyUseTaxExempt, transAfterVehicleSupplementDto.CntyUseTaxExempt, transBeforeVehicleSupplementDto.CntyUseTaxExempt);
            // Amounts are merged as whole values, and no totals are recomputed here. The county
            // and state amounts in newDto are only as consistent with one another as the values
            // margeData returns for each one.
            newDto.TaxAdjAmount = margeData(dbVehicleSupplementDto.TaxAdjAmount, transAfterVehicleSupplementDto.TaxAdjAmount, transBeforeVehicleSupplementDto.TaxAdjAmount);
            newDto.CountyCreditConsumedAmt = margeData(dbVehicleSupplementDto.CountyCreditConsumedAmt, transAfterVehicleSupplementDto.CountyCreditConsumedAmt, transBeforeVehicleSupplementDto.CountyCreditConsumedAmt);
            newDto.RefundInd = margeData(dbVehicleSupplementDto.RefundInd, transAfterVehicleSupplementDto.RefundInd, transBeforeVehicleSupplementDto.RefundInd);
            newDto.PlateReturnDate = margeData(dbVehicleSupplementDto.PlateReturnDate, transAfterVehicleSupplementDto.PlateReturnDate, transBeforeVehicleSupplementDto.PlateReturnDate);
            newDto.LienHolder = margeData(dbVehicleSupplementDto.LienHolder, transAfterVehicleSupplementDto.LienHolder, transBeforeVehicleSupplementDto.LienHolder);
            // Office and workstation ids come from the three records, not from the current session
            // or device.
            newDto.OfficeId = margeData(dbVehicleSupplementDto.OfficeId, transAfterVehicleSupplementDto.OfficeId, transBeforeVehicleSupplementDto.OfficeId);
            newDto.WorkStationId = margeData(dbVehicleSupplementDto.WorkStationId, transAfterVehicleSupplementDto.WorkStationId, transBeforeVehicleSupplementDto.WorkStationId);
            newDto.CNTYCreditAmt = margeData(dbVehicleSupplementDto.CNTYCreditAmt, transAfterVehicleSupplementDto.CNTYCreditAmt, transBeforeVehicleSupplementDto.CNTYCreditAmt);
            newDto.LuggageF = margeData(dbVehicleSupplementDto.LuggageF, transAfterVehicleSupplementDto.LuggageF, transBeforeVehicleSupplementDto.LuggageF);
            newDto.HorsePower = margeData(dbVehicleSupplementDto.HorsePower, transAfterVehicleSupplementDto.HorsePower, transBeforeVehicleSupplementDto.HorsePower);
            newDto.LEASEType = margeData(dbVehicleSupplementDto.LEASEType, transAfterVehicleSupplementDto.LEASEType, transBeforeVehicleSupplementDto.LEASEType);
            newDto.VINOverrideF = margeData(dbVehicleSupplementDto.VINOverrideF, transAfterVehicleSupplementDto.VINOverrideF, transBeforeVehicleSupplementDto.VINOverrideF);
            // The county plate expiry date is merged through its property, apart from the county
            // plate number and type set through setters earlier. None of the three is compared.
            newDto.CntyPlateExpDT = margeData(dbVehicleSupplementDto.CntyPlateExpDT, transAfterVehicleSupplementDto.CntyPlateExpDT, transBeforeVehicleSupplementDto.CntyPlateExpDT);
            newDto.CntyStateCreditAmt = margeData(dbVehicleSupplementDto.CntyStateCreditAmt, transAfterVehicleSupplementDto.CntyStateCreditAmt, transBeforeVehicleSupplementDto.CntyStateCreditAmt);
            newDto.CntyStateCreditConAmt = margeData(dbVehicleSupplementDto.CntyStateCreditConAmt, transAfterVehicleSupplementDto.CntyStateCreditConAmt, transBeforeVehicleSupplementDto.CntyStateCreditConAmt);
            newDto.CntyStateAmt = margeData(dbVehicleSupplementDto.CntyStateAmt, transAfterVehicleSupplementDto.CntyStateAmt, transBeforeVehicleSupplementDto.CntyStateAmt);
            // The county fee is the last county amount merged. No check ties it to the credit
            // amounts merged just before it.
            newDto.CntyFee = margeData(dbVehicleSupplementDto.CntyFee, transAfterVehicleSupplementDto.CntyFee, transBeforeVehicleSupplementDto.CntyFee);

            // This flag is merged separately from the two similarly named flags set through
            // setters earlier, and none of the three is compared.
            newDto.CalrarioSptruckF = margeData(dbVehicleSupplementDto.CalrarioSptruckF, transAfterVehicleSupplementDto.CalrarioSptruckF, transBeforeVehicleSupplementDto.CalrarioSptruckF);
            newDto.ChangePurchaseDateF = margeData(dbVehicleSupplementDto.ChangePurchaseDateF, transAfterVehicleSupplementDto.ChangePurchaseDateF, transBeforeVehicleSupplementDto.ChangePurchaseDateF);
            newDto.BaseJurCreditWaiveF = margeData(dbVehicleSupplementDto.BaseJurCreditWaiveF, transAfterVehicleSupplementDto.BaseJurCreditWaiveF, transBeforeVehicleSupplementDto.BaseJurCreditWaiveF);
            newDto.InspectionFeeOvrrd = margeData(dbVehicleSupplementDto.InspectionFeeOvrrd, transAfterVehicleSupplementDto.InspectionFeeOvrrd, transBeforeVehicleSupplementDto.InspectionFeeOvrrd);
            newDto.ReInspectionFeeOvrrd = margeData(dbVehicleSupplementDto.ReInspectionFeeOvrrd, transAfterVehicleSupplementDto.ReInspectionFeeOvrrd, transBeforeVehicleSupplementDto.ReInspectionFeeOvrrd);
            newDto.LateInspectionFeeOvrrd = margeData(dbVehicleSupplementDto.LateInspectionFeeOvrrd, transAfterVehicleSupplementDto.LateInspectionFeeOvrrd, transBeforeVehicleSupplementDto.LateInspectionFeeOvrrd);

            // The current inspection fees are merged separately from the override flags above and
            // the original amounts below. Each one is combined only from the same field in the
            // three records.
            newDto.InspectionFee = margeData(dbVehicleSupplementDto.InspectionFee, transAfterVehicleSupplementDto.InspectionFee, transBeforeVehicleSupplementDto.InspectionFee);
            newDto.ReInspectionFee = margeData(dbVehicleSupplementDto.ReInspectionFee, transAfterVehicleSupplementDto.ReInspectionFee, transBeforeVehicleSupplementDto.ReInspectionFee);
            newDto.LateInspectionFee = margeData(dbVehicleSupplementDto.LateInspectionFee, transAfterVehicleSupplementDto.LateInspectionFee, transBeforeVehicleSupplementDto.LateInspectionFee);

            // The original inspection amounts are merged on their own as well, so they can differ
            // from the current fees merged above.
            newDto.OriginalInspectionFee = margeData(dbVehicleSupplementDto.OriginalInspectionFee, transAfterVehicleSupplementDto.OriginalInspectionFee, transBeforeVehicleSupplementDto.OriginalInspectionFee);
            newDto.OriginalReInspectionFee = margeData(dbVehicleSupplementDto.OriginalReInspectionFee, transAfterVehicleSupplementDto.OriginalReInspectionFee, transBeforeVehicleSupplementDto.OriginalReInspectionFee);
            newDto.OriginalLateInspectionFee = margeData(dbVehicleSupplementDto.OriginalLateInspectionFee, transAfterVehicleSupplementDto.OriginalLateInspectionFee, transBeforeVehicleSupplementDto.OriginalLateInspectionFee);

            // The parking fee and the mileage pair are merged one by one, so the mileage value and
            // its type are not kept paired by this method.
            newDto.ParkingFee = margeData(dbVehicleSupplementDto.ParkingFee, transAfterVehicleSupplementDto.ParkingFee, transBeforeVehicleSupplementDto.ParkingFee);
            newDto.Mileage = margeData(dbVehicleSupplementDto.Mileage, transAfterVehicleSupplementDto.Mileage, transBeforeVehicleSupplementDto.Mileage);
            newDto.MileageType = margeData(dbVehicleSupplementDto.MileageType, transAfterVehicleSupplementDto.MileageType, transBeforeVehicleSupplementDto.MileageType);

            // The county code and the highway district code are merged independently, and nothing
            // here checks that they agree with each other.
            newDto.CountyCode = margeData(dbVehicleSupplementDto.CountyCode, transAfterVehicleSupplementDto.CountyCode, transBeforeVehicleSupplementDto.CountyCode);
            newDto.HighwayDistCode = margeData(dbVehicleSupplementDto.HighwayDistCode, transAfterVehicleSupplementDto.HighwayDistCode, transBeforeVehicleSupplementDto.HighwayDistCode);
            newDto.OperationTypeCode = margeData(dbVehicleSupplementDto.OperationTypeCode, transAfterVehicleSupplementDto.OperationTypeCode, transBeforeVehicleSupplementDto.OperationTypeCode);
            // Merged like the location codes above, with no comparison, so it cannot change the
            // returned flag.
            newDto.Remanufacture = margeData(dbVehicleSupplementDto.Remanufacture, transAfterVehicleSupplementDto.Remanufacture, transBeforeVehicleSupplementDto.Remanufacture);

            // These permit fields share names with fields of the vehicle permit credit record.
            // Here, though, they are merged only from the three vehicle supplement records passed
            // in.
            newDto.ActualDistanceVerified = margeData(dbVehicleSupplementDto.ActualDistanceVerified, transAfterVehicleSupplementDto.ActualDistanceVerified, transBeforeVehicleSupplementDto.ActualDistanceVerified);
            newDto.ActualCreditPermitAmount = margeData(dbVehicleSupplementDto.ActualCreditPermitAmount, transAfterVehicleSupplementDto.ActualCreditPermitAmount, transBeforeVehicleSupplementDto.ActualCreditPermitAmount);
            newDto.PermitIssueDate = margeData(dbVehicleSupplementDto.PermitIssueDate, transAfterVehicleSupplementDto.PermitIssueDate, transBeforeVehicleSupplementDto.PermitIssueDate);
            // The permit credit merge counts the permit number as a key field. Here it is merged
            // without comparison, so a changed permit number alone does not set the flag.
            newDto.PermitNo = margeData(dbVehicleSupplementDto.PermitNo, transAfterVehicleSupplementDto.PermitNo, transBeforeVehicleSupplementDto.PermitNo);
            newDto.CreditPermitAmount = margeData(dbVehicleSupplementDto.CreditPermitAmount, transAfterVehicleSupplementDto.CreditPermitAmount, transBeforeVehicleSupplementDto.CreditPermitAmount);
            newDto.PortLocation = margeData(dbVehicleSupplementDto.PortLocation, transAfterVehicleSupplementDto.PortLocation, transBeforeVehicleSupplementDto.PortLocation);
            // BadgeNumber is the last field written. A field added to the record is merged only if
            // its line is placed before the return below.
            newDto.BadgeNumber = margeData(dbVehicleSupplementDto.BadgeNumber, transAfterVehicleSupplementDto.BadgeNumber, transBeforeVehicleSupplementDto.BadgeNumber);
            // The flag covers only the key identifiers checked above. Differences in other fields
            // are still written into newDto but are not reported.
            return ret;
        }
    }
}
