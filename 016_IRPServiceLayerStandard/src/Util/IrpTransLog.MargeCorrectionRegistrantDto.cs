/*
 * Builds a merged correction registrant record: for each field it passes the value from the
 * database record, the transaction's after-correction value and its before-correction value to
 * margeData, and stores the result on a caller-supplied newDto. Before merging CorUid and RegId,
 * it compares the database value with the after-correction value and raises a flag if they differ.
 * That flag is the return value. The merge of every field runs in the same way whether or not a
 * difference is found. The caller owns all four objects, and newDto is filled in place rather than
 * returned.
 */
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Gets its result by setting the flag from two string comparisons and then assigning each
        /// field of newDto, one statement per field, from margeData. All four DTOs are dereferenced
        /// without a null check, so a null argument throws NullReferenceException at its first use.
        /// The first use of dbCorrRegDto and transAfterCorrectionRegDto is the CorUid comparison.
        /// The first use of newDto and transBeforeCorrectionRegDto is the CorUid merge.
        /// </summary>
        private bool margeCorrectionRegistrantDto(CorrectionRegistrantDto dbCorrRegDto, CorrectionRegistrantDto transAfterCorrectionRegDto, CorrectionRegistrantDto transBeforeCorrectionRegDto, CorrectionRegistrantDto newDto)
        {
            // Starts false and is only ever set to true, so it ends true if either identity check
            // finds a difference. Neither check can clear it.
            bool isOverlap = false;
            string overlapColumn = "";
            // Only the database value and the after-correction value are compared; the
            // before-correction value plays no part in the flag. Example: database CorUid "A" and
            // after-correction CorUid "B" set the flag. The next line still merges CorUid
            // normally, so the flag reports the difference without changing what is written.
            if (!StringUtil.isEqual(dbCorrRegDto.getCorUid() , transAfterCorrectionRegDto.getCorUid()))
            {
                isOverlap = true;
                overlapColumn += "[getCorUid]";
            }
            // Every call passes its arguments in the same order: database value, after-correction
            // value, before-correction value. margeData receives them by position, so swapping two
            // of them on any line would give it different inputs for that field.
            newDto.setCorUid(margeData(dbCorrRegDto.getCorUid(), transAfterCorrectionRegDto.getCorUid(), transBeforeCorrectionRegDto.getCorUid()));
            // Each remaining field is merged on its own from the same field of the three inputs.
            // No line reads a value that an earlier line wrote to newDto.
            newDto.setAccountNo(margeData(dbCorrRegDto.getAccountNo(), transAfterCorrectionRegDto.getAccountNo(), transBeforeCorrectionRegDto.getAccountNo()));
            newDto.setCabCardIssDt(margeData(dbCorrRegDto.getCabCardIssDt(), transAfterCorrectionRegDto.getCabCardIssDt(), transBeforeCorrectionRegDto.getCabCardIssDt()));
            newDto.setDealerDt(margeData(dbCorrRegDto.getDealerDt(), transAfterCorrectionRegDto.getDealerDt(), transBeforeCorrectionRegDto.getDealerDt()));
            newDto.setFactoryPrice(margeData(dbCorrRegDto.getFactoryPrice(), transAfterCorrectionRegDto.getFactoryPrice(), transBeforeCorrectionRegDto.getFactoryPrice()));
            newDto.setFirstOperatedDt(margeData(dbCorrRegDto.getFirstOperatedDt(), transAfterCorrectionRegDto.getFirstOperatedDt(), transBeforeCorrectionRegDto.getFirstOperatedDt()));
            newDto.setGrossWgtQ(margeData(dbCorrRegDto.getGrossWgtQ(), transAfterCorrectionRegDto.getGrossWgtQ(), transBeforeCorrectionRegDto.getGrossWgtQ()));
            // LastUpdUserId goes through the same three-way merge as the business fields. newDto's
            // last-update user therefore comes from whatever margeData returns for these three
            // inputs; it is not stamped here.
            newDto.setLastUpdUserId(margeData(dbCorrRegDto.getLastUpdUserId(), transAfterCorrectionRegDto.getLastUpdUserId(), transBeforeCorrectionRegDto.getLastUpdUserId()));
            newDto.setLeaseDt(margeData(dbCorrRegDto.getLeaseDt(), transAfterCorrectionRegDto.getLeaseDt(), transBeforeCorrectionRegDto.getLeaseDt()));
            newDto.setLegalWgtQ(margeData(dbCorrRegDto.getLegalWgtQ(), transAfterCorrectionRegDto.getLegalWgtQ(), transBeforeCorrectionRegDto.getLegalWgtQ()));
            newDto.setOwnerName(margeData(dbCorrRegDto.getOwnerName(), transAfterCorrectionRegDto.getOwnerName(), transBeforeCorrectionRegDto.getOwnerName()));
            // Some fields are set through get/set method pairs and others through properties. Both
            // forms copy margeData's result straight into newDto, so adding a field means matching
            // whichever accessor style that DTO member uses.
            newDto.OperatingAs = margeData(dbCorrRegDto.OperatingAs, transAfterCorrectionRegDto.OperatingAs, transBeforeCorrectionRegDto.OperatingAs);
            newDto.setOutOfStateDt(margeData(dbCorrRegDto.getOutOfStateDt(), transAfterCorrectionRegDto.getOutOfStateDt(), transBeforeCorrectionRegDto.getOutOfStateDt()));
            newDto.setPlateCcYy(margeData(dbCorrRegDto.getPlateCcYy(), transAfterCorrectionRegDto.getPlateCcYy(), transBeforeCorrectionRegDto.getPlateCcYy()));
            newDto.setPlateNbr(margeData(dbCorrRegDto.getPlateNbr(), transAfterCorrectionRegDto.getPlateNbr(), transBeforeCorrectionRegDto.getPlateNbr()));
            newDto.setPlateType(margeData(dbCorrRegDto.getPlateType(), transAfterCorrectionRegDto.getPlateType(), transBeforeCorrectionRegDto.getPlateType()));
            newDto.PurchaseMUsd = margeData(dbCorrRegDto.PurchaseMUsd, transAfterCorrectionRegDto.PurchaseMUsd, transBeforeCorrectionRegDto.PurchaseMUsd);
            newDto.setPurDt(margeData(dbCorrRegDto.getPurDt(), transAfterCorrectionRegDto.getPurDt(), transBeforeCorrectionRegDto.getPurDt()));
            newDto.setRegEffDt(margeData(dbCorrRegDto.getRegEffDt(), transAfterCorrectionRegDto.getRegEffDt(), transBeforeCorrectionRegDto.getRegEffDt()));
            // Second identity check, made the same way as the CorUid check: database value against
            // after-correction value. Because overlapColumn is appended to rather than replaced, a
            // record whose CorUid and RegId both differ collects both names, in the order
            // "[getCorUid][getRegId]".
            if (!StringUtil.isEqual(dbCorrRegDto.getRegId() , transAfterCorrectionRegDto.getRegId()))
            {
                isOverlap = true;
                overlapColumn += "[getRegId]";
            }
            // RegId is merged after its check, exactly as CorUid is. If both RegId values match,
            // the flag keeps whatever the CorUid check set. Example: CorUid differs but RegId
            // matches, so the method still returns true.
            newDto.setRegId(margeData(dbCorrRegDto.getRegId(), transAfterCorrectionRegDto.getRegId(), transBeforeCorrectionRegDto.getRegId()));
            newDto.setRegIssDt(margeData(dbCorrRegDto.getRegIssDt(), transAfterCorrectionRegDto.getRegIssDt(), transBeforeCorrectionRegDto.getRegIssDt()));
            newDto.setRegSttsCd(margeData(dbCorrRegDto.getRegSttsCd(), transAfterCorrectionRegDto.getRegSttsCd(), transBeforeCorrectionRegDto.getRegSttsCd()));
            newDto.setShipmentDt(margeData(dbCorrRegDto.getShipmentDt(), transAfterCorrectionRegDto.getShipmentDt(), transBeforeCorrectionRegDto.getShipmentDt()));
            newDto.setStkrCcYy(margeData(dbCorrRegDto.getStkrCcYy(), transAfterCorrectionRegDto.getStkrCcYy(), transBeforeCorrectionRegDto.getStkrCcYy()));
            newDto.setStkrNbr(margeData(dbCorrRegDto.getStkrNbr(), transAfterCorrectionRegDto.getStkrNbr(), transBeforeCorrectionRegDto.getStkrNbr()));
            newDto.setCcPermnentF(margeData(dbCorrRegDto.getCcPermnentF(), transAfterCorrectionRegDto.getCcPermnentF(), transBeforeCorrectionRegDto.getCcPermnentF()));
            newDto.setTaxIdType(margeData(dbCorrRegDto.getTaxIdType(), transAfterCorrectionRegDto.getTaxIdType(), transBeforeCorrectionRegDto.getTaxIdType()));
            newDto.setTin(margeData(dbCorrRegDto.getTin(), transAfterCorrectionRegDto.getTin(), transBeforeCorrectionRegDto.getTin()));
            newDto.setTitleJur(margeData(dbCorrRegDto.getTitleJur(), transAfterCorrectionRegDto.getTitleJur(), transBeforeCorrectionRegDto.getTitleJur()));
            newDto.setTitleNo(margeData(dbCorrRegDto.getTitleNo(), transAfterCorrectionRegDto.getTitleNo(), transBeforeCorrectionRegDto.getTitleNo()));
            newDto.setTmpAuthEffDt(margeData(dbCorrRegDto.getTmpAuthEffDt(), transAfterCorrectionRegDto.getTmpAuthEffDt(), transBeforeCorrectionRegDto.getTmpAuthEffDt()));
            newDto.setTmpAuthExpDt(margeData(dbCorrRegDto.getTmpAuthExpDt(), transAfterCorrectionRegDto.getTmpAuthExpDt(), transBeforeCorrectionRegDto.getTmpAuthExpDt()));
            newDto.setTmpAuthIssDt(margeData(dbCorrRegDto.getTmpAuthIssDt(), transAfterCorrectionRegDto.getTmpAuthIssDt(), transBeforeCorrectionRegDto.getTmpAuthIssDt()));
            newDto.setTmpAuthNbr(margeData(dbCorrRegDto.getTmpAuthNbr(), transAfterCorrectionRegDto.getTmpAuthNbr(), transBeforeCorrectionRegDto.getTmpAuthNbr()));
            newDto.setUnitNo(margeData(dbCorrRegDto.getUnitNo(), transAfterCorrectionRegDto.getUnitNo(), transBeforeCorrectionRegDto.getUnitNo()));
            newDto.setUsdotNo(margeData(dbCorrRegDto.getUsdotNo(), transAfterCorrectionRegDto.getUsdotNo(), transBeforeCorrectionRegDto.getUsdotNo()));
            newDto.setVehId(margeData(dbCorrRegDto.getVehId(), transAfterCorrectionRegDto.getVehId(), transBeforeCorrectionRegDto.getVehId()));
            newDto.setFleetNo(margeData(dbCorrRegDto.getFleetNo(), transAfterCorrectionRegDto.getFleetNo(), transBeforeCorrectionRegDto.getFleetNo()));
            newDto.setFltExpCcYy(margeData(dbCorrRegDto.getFltExpCcYy(), transAfterCorrectionRegDto.getFltExpCcYy(), transBeforeCorrectionRegDto.getFltExpCcYy()));
            newDto.setFltExpMm(margeData(dbCorrRegDto.getFltExpMm(), transAfterCorrectionRegDto.getFltExpMm(), transBeforeCorrectionRegDto.getFltExpMm()));
            // LastUpdTs is treated like any other field. The timestamp on newDto is whatever
            // margeData picks from the database, after-correction and before-correction
            // timestamps, not the current time.
            newDto.setLastUpdTs(margeData(dbCorrRegDto.getLastUpdTs(), transAfterCorrectionRegDto.getLastUpdTs(), transBeforeCorrectionRegDto.getLastUpdTs()));
            newDto.setSupNo(margeData(dbCorrRegDto.getSupNo(), transAfterCorrectionRegDto.getSupNo(), transBeforeCorrectionRegDto.getSupNo()));
            newDto.setWgtGrpNo(margeData(dbCorrRegDto.getWgtGrpNo(), transAfterCorrectionRegDto.getWgtGrpNo(), transBeforeCorrectionRegDto.getWgtGrpNo()));
            newDto.setTrlLstFeeCcYy(margeData(dbCorrRegDto.getTrlLstFeeCcYy(), transAfterCorrectionRegDto.getTrlLstFeeCcYy(), transBeforeCorrectionRegDto.getTrlLstFeeCcYy()));
            newDto.setInsuranceComName(margeData(dbCorrRegDto.getInsuranceComName(), transAfterCorrectionRegDto.getInsuranceComName(), transBeforeCorrectionRegDto.getInsuranceComName()));
            newDto.setInsurancePolicyNo(margeData(dbCorrRegDto.getInsurancePolicyNo(), transAfterCorrectionRegDto.getInsurancePolicyNo(), transBeforeCorrectionRegDto.getInsurancePolicyNo()));
            newDto.setNaicNbr(margeData(dbCorrRegDto.getNaicNbr(), transAfterCorrectionRegDto.getNaicNbr(), transBeforeCorrectionRegDto.getNaicNbr()));
            newDto.setMcsipLevel(margeData(dbCorrRegDto.getMcsipLevel(), transAfterCorrectionRegDto.getMcsipLevel(), transBeforeCorrectionRegDto.getMcsipLevel()));
            newDto.setRG03ErrorCode(margeData(dbCorrRegDto.getRG03ErrorCode(), transAfterCorrectionRegDto.getRG03ErrorCode(), transBeforeCorrectionRegDto.getRG03ErrorCode()));
            // From here down, the fields are set through properties. The three-way pattern and
            // argument order are unchanged.
            newDto.StickerIssueDt = margeData(dbCorrRegDto.StickerIssueDt, transAfterCorrectionRegDto.StickerIssueDt, transBeforeCorrectionRegDto.StickerIssueDt);
            newDto.PermitIssueDt = margeData(dbCorrRegDto.PermitIssueDt, transAfterCorrectionRegDto.PermitIssueDt, transBeforeCorrectionRegDto.PermitIssueDt);
            newDto.LessorCvor = margeData(dbCorrRegDto.LessorCvor, transAfterCorrectionRegDto.LessorCvor, transBeforeCorrectionRegDto.LessorCvor);
            newDto.GratisPlateStatus = margeData(dbCorrRegDto.GratisPlateStatus, transAfterCorrectionRegDto.GratisPlateStatus, transBeforeCorrectionRegDto.GratisPlateStatus);
            newDto.OwnerRin = margeData(dbCorrRegDto.OwnerRin, transAfterCorrectionRegDto.OwnerRin, transBeforeCorrectionRegDto.OwnerRin);
            newDto.PurchaseMUsd = margeData(dbCorrRegDto.PurchaseMUsd, transAfterCorrectionRegDto.PurchaseMUsd, transBeforeCorrectionRegDto.PurchaseMUsd);
            newDto.CabCardNbr = margeData(dbCorrRegDto.CabCardNbr, transAfterCorrectionRegDto.CabCardNbr, transBeforeCorrectionRegDto.CabCardNbr);
            newDto.OfficeId = margeData(dbCorrRegDto.OfficeId, transAfterCorrectionRegDto.OfficeId, transBeforeCorrectionRegDto.OfficeId);
            newDto.IftaAcctNbr = margeData(dbCorrRegDto.IftaAcctNbr, transAfterCorrectionRegDto.IftaAcctNbr, transBeforeCorrectionRegDto.IftaAcctNbr);
            newDto.TaxableM = margeData(dbCorrRegDto.TaxableM, transAfterCorrectionRegDto.TaxableM, transBeforeCorrectionRegDto.TaxableM);
            newDto.OverWeightideF = margeData(dbCorrRegDto.OverWeightideF, transAfterCorrectionRegDto.OverWeightideF, transBeforeCorrectionRegDto.OverWeightideF);
            newDto.TransferableRegF = margeData(dbCorrRegDto.TransferableRegF, transAfterCorrectionRegDto.TransferableRegF, transBeforeCorrectionRegDto.TransferableRegF);
            newDto.TitleDocType = margeData(dbCorrRegDto.TitleDocType, transAfterCorrectionRegDto.TitleDocType, transBeforeCorrectionRegDto.TitleDocType);
            newDto.SafetyDuringRegYr = margeData(dbCorrRegDto.SafetyDuringRegYr, transAfterCorrectionRegDto.SafetyDuringRegYr, transBeforeCorrectionRegDto.SafetyDuringRegYr);
            newDto.RegStsDt = margeData(dbCorrRegDto.RegStsDt, transAfterCorrectionRegDto.RegStsDt, transBeforeCorrectionRegDto.RegStsDt);
            newDto.GATitleInd = margeData(dbCorrRegDto.GATitleInd, transAfterCorrectionRegDto.GATitleInd, transBeforeCorrectionRegDto.GATitleInd);
            newDto.OwnCustNbr = margeData(dbCorrRegDto.OwnCustNbr, transAfterCorrectionRegDto.OwnCustNbr, transBeforeCorrectionRegDto.OwnCustNbr);
            newDto.CmpOwnInd = margeData(dbCorrRegDto.CmpOwnInd, transAfterCorrectionRegDto.CmpOwnInd, transBeforeCorrectionRegDto.CmpOwnInd);
            newDto.RestrictedPlateType = margeData(dbCorrRegDto.RestrictedPlateType, transAfterCorrectionRegDto.RestrictedPlateType, transBeforeCorrectionRegDto.RestrictedPlateType);
            newDto.WorkstationId = margeData(dbCorrRegDto.WorkstationId, transAfterCorrectionRegDto.WorkstationId, transBeforeCorrectionRegDto.WorkstationId);
            newDto.GratisRgstrntInd = margeData(dbCorrRegDto.GratisRgstrntInd, transAfterCorrectionRegDto.GratisRgstrntInd, transBeforeCorrectionRegDto.GratisRgstrntInd);
            newDto.GratisOwnerCustId = margeData(dbCorrRegDto.GratisOwnerCustId, transAfterCorrectionRegDto.GratisOwnerCustId, transBeforeCorrectionRegDto.GratisOwnerCustId);
            newDto.PortLocation = margeData(dbCorrRegDto.PortLocation, transAfterCorrectionRegDto.PortLocation, transBeforeCorrectionRegDto.PortLocation);
            newDto.BadgeNumber = margeData(dbCorrRegDto.BadgeNumber, transAfterCorrectionRegDto.BadgeNumber, transBeforeCorrectionRegDto.BadgeNumber);
            // Returns true when CorUid or RegId differs between the database record and the
            // after-correction record, and false when both match. Differences in any other field
            // never affect the result. By this point newDto holds merged values for every field
            // assigned above, whichever way the flag came out.
            return isOverlap;
        }

    }
}
