/*
 * Reverses logged registrant and vehicle changes, one transaction log entry per call, by reading
 * the entry's row image and acting on the row fetched for the same keys. Each back-out method
 * branches on the entry's table action. An insert is undone by deleting the row, an update by
 * writing a row merged from the fetched row, the after image and the before image held in the
 * following entry, and a delete by re-inserting the before image. The merge methods build that row
 * field by field through margeData and report an error when the fetched row's keys differ from the
 * image's, which blocks the write. The update path reads ahead in tlogDtos and advances the
 * caller's counter by reference, so an update's before image must directly follow its after image.
 */
using System;
using GenServiceLayer.Standard.Util;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Dto.IRP;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Method backOutRegistrant().
        /// 
        /// It has the code to backout the transaction one by one.
        /// </summary>
        /// <param name="irpContext">IRP Session Context</param>
        /// <param name="transLogDto">TransLogDto</param>
        /// <param name="locTransLogCounter">Integer</param>
        /// <returns>Integer</returns>
        private int backOutRegistrant(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // Filled from this log entry's row image text; the insert and update branches act on
            // it only as an after image, the delete branch only as a before image.
            RegistrantDto transAfterRegistrantDto = new RegistrantDto();
            RegistrantDto dbRegistrantDto = new RegistrantDto();
            char rowImageTyeInd;
            char tableActionInd;
            // Stays 0 when the entry is applied or skipped because its action or image type is not
            // handled, and becomes 1 only when the merge check rejects the entry; failures leave
            // by exception instead.
            int returnCode = 0;

            logger.debug("Entering TransLog.backOutRegistrant()");
            try
            {
                transAfterRegistrantDto.setObject(transLogDto.getRowImageText());
                // The row is looked up by the RegId parsed from the image, so the image must be
                // read first; the DTO created above is replaced by this result.
                dbRegistrantDto = _registrantDao.fetchRegistrantDetails(transAfterRegistrantDto.getRegId());

                // Only the first character of the action indicator is used; an empty indicator
                // makes the index throw, which the catch below wraps.
                tableActionInd = transLogDto.getTableActionInd()[0];

                // Any action other than 'I', 'U' or 'D' matches no case, so nothing is changed and
                // 0 is returned.
                switch (tableActionInd)
                {
                    // An insert is backed out by deleting the inserted row, but only after the
                    // merge confirms that the fetched row carries the same RegId as the image.
                    case 'I':
                        {
                            // Only in the after image we are handling the INSERT
                            //      Else-leave it as it is
                            rowImageTyeInd = transLogDto.getRowImageTyeInd()[0];
                            if (rowImageTyeInd == 'A')
                            {
                                bool receivingError = false;
                                // An insert has no before image, so an empty DTO is passed; the
                                // merged newDto is never used afterwards, and the call serves only
                                // for its RegId check.
                                RegistrantDto transBeforeRegistrantDto = new RegistrantDto();
                                RegistrantDto newDto = new RegistrantDto();
                                // Example: image RegId R1 against fetched RegId R1 gives false and
                                // the row is removed; if the two RegIds differ the result is true,
                                // nothing is written and returnCode becomes 1.
                                bool isError = margeRegistrantDto(dbRegistrantDto, transAfterRegistrantDto, transBeforeRegistrantDto, newDto);

                                if (!isError)
                                {
                                    // The removal keys, RegId and AccountNo, come from the image
                                    // and not from the fetched row.
                                    _registrantDao.removeRegistrantDetail(transAfterRegistrantDto.getRegId(), transAfterRegistrantDto.getAccountNo());
                                    // The entry is passed to updateTransLog only after the removal
                                    // returns, so a throwing removal skips this call.
                                    _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                    // Set true only on the success path, so the check below sets
                                    // returnCode to 1 exactly when the merge reported an error.
                                    receivingError = true;
                                }
                                if (!receivingError)
                                {
                                    returnCode = 1;
                                }
                            }

                            break;
                        }

                    // An update is backed out by writing a row merged from the fetched row, this
                    // after image and the before image taken from the next log entry.
                    case 'U':
                        {
                            // Only in the after image we are handling the update operation
                            //      Else-leave it as it is
                            rowImageTyeInd = transLogDto.getRowImageTyeInd()[0];
                            if (rowImageTyeInd == 'A')
                            {
                                bool receivingError = false;
                                // Reads ahead: the next entry in tlogDtos must be the before image
                                // of the same update. The increment reaches the caller through ref
                                // and happens even when the merge later fails. An index past the
                                // end throws and is wrapped by the catch.
                                TransLogDto tlog3Dto = tlogDtos[++locTransLogCounter];
                                RegistrantDto transBeforeRegistrantDto = new RegistrantDto();
                                // The image type indicator of the read-ahead entry is not checked;
                                // its row text is used as the before image as it stands.
                                transBeforeRegistrantDto.setObject(tlog3Dto.getRowImageText());
                                RegistrantDto newDto = new RegistrantDto();
                                // The merge runs first, so the three lines below replace whatever
                                // margeData chose for LastUpdTs, LastUpdUserId and OfficeId with
                                // the current time and the session's user and office.
                                bool isError = margeRegistrantDto(dbRegistrantDto, transAfterRegistrantDto, transBeforeRegistrantDto, newDto);

                                newDto.setLastUpdTs(DateTime.Now);
                                newDto.setLastUpdUserId(irpContext.getUserId());
                                newDto.OfficeId = irpContext.OfficeId;

                                // On a RegId mismatch the row update and both log updates are
                                // skipped, and newDto is discarded.
                                if (!isError)
                                {
                                    _registrantDao.updateRegistrant(newDto);
                                    // Both entries of the pair, the after image and the read-ahead
                                    // before image, are passed to updateTransLog under this
                                    // entry's service transaction ID, and only after the row
                                    // update returns.
                                    _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                    _transLogDao.updateTransLog(transLogDto.getServiceTransID(), tlog3Dto.getTransLogUid(), irpContext.getUserId());
                                    receivingError = true;
                                }

                                if (!receivingError)
                                {
                                    returnCode = 1;
                                }
                            }

                            break;
                        }

                    // A delete is backed out by re-inserting the before image; unlike the other
                    // branches no merge or key check is made, so the fetched row plays no part
                    // here.
                    case 'D':
                        {
                            // Only in the before image we are handling the DELETE
                            //      Else-leave it as it is
                            rowImageTyeInd = transLogDto.getRowImageTyeInd()[0];
                            if (rowImageTyeInd == 'B')
                            {
                                // In this branch the DTO holds this entry's before image; only the
                                // last-update time and user are refreshed before the insert, and
                                // OfficeId keeps the value stored in the image.
                                transAfterRegistrantDto.setLastUpdTs(DateTime.Now);
                                transAfterRegistrantDto.setLastUpdUserId(irpContext.getUserId());
                                _registrantDao.insertRegistrant(transAfterRegistrantDto);
                                // Only this single entry is passed to updateTransLog; no
                                // read-ahead happens for a delete.
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }

                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // Any failure in parsing, fetching, indexing or the DAO calls lands here and is
                // logged as fatal before being rethrown.
                logger.fatal("Error While BackoutRegistrant Back Out TransLog.backOutRegistrant():" + e);
                returnCode = 4;
                // The original exception is kept as the inner exception, so callers receive a
                // plain Exception wrapping the specific one.
                throw new Exception("Exception in TransLog.backOutRegistrant() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutRegistrant()");
            // Reached only when no exception was thrown, so the value returned here is 0 or 1.
            return returnCode;
        }

        /// <summary>
        /// Fills the caller's newDto with one margeData result per field, always passing the
        /// fetched value, the after-image value and the before-image value in that order. Returns
        /// true only when the fetched and after-image RegId differ; no other field affects the
        /// result, and newDto is fully filled even then.
        /// </summary>
        private bool margeRegistrantDto(RegistrantDto dbRegistrantDto, RegistrantDto transAfterRegistrantDto,
            RegistrantDto transBeforeRegistrantDto, RegistrantDto newDto)
        {
            bool isError = false;
            string errors = "";
            newDto.setAccountNo(margeData(dbRegistrantDto.getAccountNo(), transAfterRegistrantDto.getAccountNo(), transBeforeRegistrantDto.getAccountNo()));
            newDto.setCabCardIssDt(margeData(dbRegistrantDto.getCabCardIssDt(), transAfterRegistrantDto.getCabCardIssDt(), transBeforeRegistrantDto.getCabCardIssDt()));
            newDto.setDealerDt(margeData(dbRegistrantDto.getDealerDt(), transAfterRegistrantDto.getDealerDt(), transBeforeRegistrantDto.getDealerDt()));
            newDto.setFactoryPrice(margeData(dbRegistrantDto.getFactoryPrice(), transAfterRegistrantDto.getFactoryPrice(), transBeforeRegistrantDto.getFactoryPrice()));
            newDto.setFirstOperatedDt(margeData(dbRegistrantDto.getFirstOperatedDt(), transAfterRegistrantDto.getFirstOperatedDt(), transBeforeRegistrantDto.getFirstOperatedDt()));
            newDto.setGrossWgtQ(margeData(dbRegistrantDto.getGrossWgtQ(), transAfterRegistrantDto.getGrossWgtQ(), transBeforeRegistrantDto.getGrossWgtQ()));
            newDto.setGrossWgtkgs(margeData(dbRegistrantDto.getGrossWgtKgs(), transAfterRegistrantDto.getGrossWgtKgs(), transBeforeRegistrantDto.getGrossWgtKgs()));
            // LastUpdUserId, and LastUpdTs further down, are merged like any other field; the
            // update path in backOutRegistrant overwrites both once this returns.
            newDto.setLastUpdUserId(margeData(dbRegistrantDto.getLastUpdUserId(), transAfterRegistrantDto.getLastUpdUserId(), transBeforeRegistrantDto.getLastUpdUserId()));
            newDto.setLeaseDt(margeData(dbRegistrantDto.getLeaseDt(), transAfterRegistrantDto.getLeaseDt(), transBeforeRegistrantDto.getLeaseDt()));
            newDto.setLegalWgtQ(margeData(dbRegistrantDto.getLegalWgtQ(), transAfterRegistrantDto.getLegalWgtQ(), transBeforeRegistrantDto.getLegalWgtQ()));
            newDto.setOwnerName(margeData(dbRegistrantDto.getOwnerName(), transAfterRegistrantDto.getOwnerName(), transBeforeRegistrantDto.getOwnerName()));
            newDto.OperatingAs = margeData(dbRegistrantDto.OperatingAs, transAfterRegistrantDto.OperatingAs, transBeforeRegistrantDto.OperatingAs);
            newDto.setOutOfStateDt(margeData(dbRegistrantDto.getOutOfStateDt(), transAfterRegistrantDto.getOutOfStateDt(), transBeforeRegistrantDto.getOutOfStateDt()));
            newDto.setPlateCcYy(margeData(dbRegistrantDto.getPlateCcYy(), transAfterRegistrantDto.getPlateCcYy(), transBeforeRegistrantDto.getPlateCcYy()));
            newDto.setPlateNbr(margeData(dbRegistrantDto.getPlateNbr(), transAfterRegistrantDto.getPlateNbr(), transBeforeRegistrantDto.getPlateNbr()));
            newDto.setPlateType(margeData(dbRegistrantDto.getPlateType(), transAfterRegistrantDto.getPlateType(), transBeforeRegistrantDto.getPlateType()));
            newDto.PurchaseMUsd = margeData(dbRegistrantDto.PurchaseMUsd, transAfterRegistrantDto.PurchaseMUsd, transBeforeRegistrantDto.PurchaseMUsd);
            newDto.setPurDt(margeData(dbRegistrantDto.getPurDt(), transAfterRegistrantDto.getPurDt(), transBeforeRegistrantDto.getPurDt()));
            newDto.setRegEffDt(margeData(dbRegistrantDto.getRegEffDt(), transAfterRegistrantDto.getRegEffDt(), transBeforeRegistrantDto.getRegEffDt()));
            // RegId is the only field compared. Its place among the merges does not matter, since
            // isError is returned only after every field is set. Example: fetched R1 against image
            // R1 passes, while R1 against R9 sets the flag.
            if (!StringUtil.isEqual(dbRegistrantDto.getRegId(), transAfterRegistrantDto.getRegId()))
            {
                isError = true;
                errors += "[getRegId]";
            }
            newDto.setRegId(margeData(dbRegistrantDto.getRegId(), transAfterRegistrantDto.getRegId(), transBeforeRegistrantDto.getRegId()));
            newDto.setRegIssDt(margeData(dbRegistrantDto.getRegIssDt(), transAfterRegistrantDto.getRegIssDt(), transBeforeRegistrantDto.getRegIssDt()));
            newDto.setRegSttsCd(margeData(dbRegistrantDto.getRegSttsCd(), transAfterRegistrantDto.getRegSttsCd(), transBeforeRegistrantDto.getRegSttsCd()));
            newDto.setShipmentDt(margeData(dbRegistrantDto.getShipmentDt(), transAfterRegistrantDto.getShipmentDt(), transBeforeRegistrantDto.getShipmentDt()));
            newDto.setStkrCcYy(margeData(dbRegistrantDto.getStkrCcYy(), transAfterRegistrantDto.getStkrCcYy(), transBeforeRegistrantDto.getStkrCcYy()));
            newDto.setStkrNbr(margeData(dbRegistrantDto.getStkrNbr(), transAfterRegistrantDto.getStkrNbr(), transBeforeRegistrantDto.getStkrNbr()));
            newDto.setStkrType(margeData(dbRegistrantDto.getStkrType(), transAfterRegistrantDto.getStkrType(), transBeforeRegistrantDto.getStkrType()));
            newDto.setCcPermnentF(margeData(dbRegistrantDto.getCcPermnentF(), transAfterRegistrantDto.getCcPermnentF(), transBeforeRegistrantDto.getCcPermnentF()));
            newDto.setTaxIdType(margeData(dbRegistrantDto.getTaxIdType(), transAfterRegistrantDto.getTaxIdType(), transBeforeRegistrantDto.getTaxIdType()));
            newDto.setTin(margeData(dbRegistrantDto.getTin(), transAfterRegistrantDto.getTin(), transBeforeRegistrantDto.getTin()));
            newDto.setTitleJur(margeData(dbRegistrantDto.getTitleJur(), transAfterRegistrantDto.getTitleJur(), transBeforeRegistrantDto.getTitleJur()));
            newDto.setTitleNo(margeData(dbRegistrantDto.getTitleNo(), transAfterRegistrantDto.getTitleNo(), transBeforeRegistrantDto.getTitleNo()));
            newDto.setTmpAuthEffDt(margeData(dbRegistrantDto.getTmpAuthEffDt(), transAfterRegistrantDto.getTmpAuthEffDt(), transBeforeRegistrantDto.getTmpAuthEffDt()));
            newDto.setTmpAuthExpDt(margeData(dbRegistrantDto.getTmpAuthExpDt(), transAfterRegistrantDto.getTmpAuthExpDt(), transBeforeRegistrantDto.getTmpAuthExpDt()));
            newDto.setTmpAuthIssDt(margeData(dbRegistrantDto.getTmpAuthIssDt(), transAfterRegistrantDto.getTmpAuthIssDt(), transBeforeRegistrantDto.getTmpAuthIssDt()));
            newDto.setTmpAuthNbr(margeData(dbRegistrantDto.getTmpAuthNbr(), transAfterRegistrantDto.getTmpAuthNbr(), transBeforeRegistrantDto.getTmpAuthNbr()));
            newDto.setUnitNo(margeData(dbRegistrantDto.getUnitNo(), transAfterRegistrantDto.getUnitNo(), transBeforeRegistrantDto.getUnitNo()));
            newDto.setUsdotNo(margeData(dbRegistrantDto.getUsdotNo(), transAfterRegistrantDto.getUsdotNo(), transBeforeRegistrantDto.getUsdotNo()));
            newDto.setVehId(margeData(dbRegistrantDto.getVehId(), transAfterRegistrantDto.getVehId(), transBeforeRegistrantDto.getVehId()));
            newDto.setFleetNo(margeData(dbRegistrantDto.getFleetNo(), transAfterRegistrantDto.getFleetNo(), transBeforeRegistrantDto.getFleetNo()));
            newDto.setFltExpCcYy(margeData(dbRegistrantDto.getFltExpCcYy(), transAfterRegistrantDto.getFltExpCcYy(), transBeforeRegistrantDto.getFltExpCcYy()));
            newDto.setFltExpMm(margeData(dbRegistrantDto.getFltExpMm(), transAfterRegistrantDto.getFltExpMm(), transBeforeRegistrantDto.getFltExpMm()));
            newDto.setLastUpdTs(margeData(dbRegistrantDto.getLastUpdTs(), transAfterRegistrantDto.getLastUpdTs(), transBeforeRegistrantDto.getLastUpdTs()));
            newDto.setSupNo(margeData(dbRegistrantDto.getSupNo(), transAfterRegistrantDto.getSupNo(), transBeforeRegistrantDto.getSupNo()));
            newDto.setWgtGrpNo(margeData(dbRegistrantDto.getWgtGrpNo(), transAfterRegistrantDto.getWgtGrpNo(), transBeforeRegistrantDto.getWgtGrpNo()));
            newDto.setTrlLstFeeCcYy(margeData(dbRegistrantDto.getTrlLstFeeCcYy(), transAfterRegistrantDto.getTrlLstFeeCcYy(), transBeforeRegistrantDto.getTrlLstFeeCcYy()));
            newDto.setInsuranceComName(margeData(dbRegistrantDto.getInsuranceComName(), transAfterRegistrantDto.getInsuranceComName(), transBeforeRegistrantDto.getInsuranceComName()));
            newDto.setInsurancePolicyNo(margeData(dbRegistrantDto.getInsurancePolicyNo(), transAfterRegistrantDto.getInsurancePolicyNo(), transBeforeRegistrantDto.getInsurancePolicyNo()));
            newDto.InsuranceExpiryDate = margeData(dbRegistrantDto.InsuranceExpiryDate, transAfterRegistrantDto.InsuranceExpiryDate, transBeforeRegistrantDto.InsuranceExpiryDate);
            newDto.setPropertyTaxOwn(margeData(dbRegistrantDto.getPropertyTaxOwn(), transAfterRegistrantDto.getPropertyTaxOwn(), transBeforeRegistrantDto.getPropertyTaxOwn()));
            newDto.setPropertyTaxTIN(margeData(dbRegistrantDto.getPropertyTaxTIN(), transAfterRegistrantDto.getPropertyTaxTIN(), transBeforeRegistrantDto.getPropertyTaxTIN()));
            newDto.setNaicNbr(margeData(dbRegistrantDto.getNaicNbr(), transAfterRegistrantDto.getNaicNbr(), transBeforeRegistrantDto.getNaicNbr()));
            newDto.setMcsipLevel(margeData(dbRegistrantDto.getMcsipLevel(), transAfterRegistrantDto.getMcsipLevel(), transBeforeRegistrantDto.getMcsipLevel()));
            newDto.setRG03ErrorCode(margeData(dbRegistrantDto.getRG03ErrorCode(), transAfterRegistrantDto.getRG03ErrorCode(), transBeforeRegistrantDto.getRG03ErrorCode()));

            newDto.StickerIssueDt = margeData(dbRegistrantDto.StickerIssueDt, transAfterRegistrantDto.StickerIssueDt, transBeforeRegistrantDto.StickerIssueDt);
            newDto.PermitIssueDt = margeData(dbRegistrantDto.PermitIssueDt, transAfterRegistrantDto.PermitIssueDt, transBeforeRegistrantDto.PermitIssueDt);
            newDto.LessorCvor = margeData(dbRegistrantDto.LessorCvor, transAfterRegistrantDto.LessorCvor, transBeforeRegistrantDto.LessorCvor);
            newDto.GratisPlateStatus = margeData(dbRegistrantDto.GratisPlateStatus, transAfterRegistrantDto.GratisPlateStatus, transBeforeRegistrantDto.GratisPlateStatus);
            newDto.LcsPlateStatus = margeData(dbRegistrantDto.LcsPlateStatus, transAfterRegistrantDto.LcsPlateStatus, transBeforeRegistrantDto.LcsPlateStatus);
            newDto.VICNNbr = margeData(dbRegistrantDto.VICNNbr, transAfterRegistrantDto.VICNNbr, transBeforeRegistrantDto.VICNNbr);
            newDto.SSCNbr = margeData(dbRegistrantDto.SSCNbr, transAfterRegistrantDto.SSCNbr, transBeforeRegistrantDto.SSCNbr);
            newDto.SSCDt = margeData(dbRegistrantDto.SSCDt, transAfterRegistrantDto.SSCDt, transBeforeRegistrantDto.SSCDt);
            newDto.OwnerRin = margeData(dbRegistrantDto.OwnerRin, transAfterRegistrantDto.OwnerRin, transBeforeRegistrantDto.OwnerRin);
            newDto.PurchaseMCad = margeData(dbRegistrantDto.PurchaseMCad, transAfterRegistrantDto.PurchaseMCad, transBeforeRegistrantDto.PurchaseMCad);
            newDto.CabCardNbr = margeData(dbRegistrantDto.CabCardNbr, transAfterRegistrantDto.CabCardNbr, transBeforeRegistrantDto.CabCardNbr);
            // OfficeId is merged here, but the update path replaces it with the session's office
            // after this returns.
            newDto.OfficeId = margeData(dbRegistrantDto.OfficeId, transAfterRegistrantDto.OfficeId, transBeforeRegistrantDto.OfficeId);
            newDto.IftaAcctNbr = margeData(dbRegistrantDto.IftaAcctNbr, transAfterRegistrantDto.IftaAcctNbr, transBeforeRegistrantDto.IftaAcctNbr);
            newDto.TaxableM = margeData(dbRegistrantDto.TaxableM, transAfterRegistrantDto.TaxableM, transBeforeRegistrantDto.TaxableM);
            newDto.MV1 = margeData(dbRegistrantDto.MV1, transAfterRegistrantDto.MV1, transBeforeRegistrantDto.MV1);
            newDto.MV2 = margeData(dbRegistrantDto.MV2, transAfterRegistrantDto.MV2, transBeforeRegistrantDto.MV2);
            newDto.MVIssueDt = margeData(dbRegistrantDto.MVIssueDt, transAfterRegistrantDto.MVIssueDt, transBeforeRegistrantDto.MVIssueDt);
            newDto.OverWeightideF = margeData(dbRegistrantDto.OverWeightideF, transAfterRegistrantDto.OverWeightideF, transBeforeRegistrantDto.OverWeightideF);
            newDto.TransferableRegF = margeData(dbRegistrantDto.TransferableRegF, transAfterRegistrantDto.TransferableRegF, transBeforeRegistrantDto.TransferableRegF);
            newDto.TitleDocType = margeData(dbRegistrantDto.TitleDocType, transAfterRegistrantDto.TitleDocType, transBeforeRegistrantDto.TitleDocType);
            newDto.SafetyDuringRegYr = margeData(dbRegistrantDto.SafetyDuringRegYr, transAfterRegistrantDto.SafetyDuringRegYr, transBeforeRegistrantDto.SafetyDuringRegYr);
            newDto.RegStsDt = margeData(dbRegistrantDto.RegStsDt, transAfterRegistrantDto.RegStsDt, transBeforeRegistrantDto.RegStsDt);
            newDto.GATitleInd = margeData(dbRegistrantDto.GATitleInd, transAfterRegistrantDto.GATitleInd, transBeforeRegistrantDto.GATitleInd);
            newDto.OwnCustNbr = margeData(dbRegistrantDto.OwnCustNbr, transAfterRegistrantDto.OwnCustNbr, transBeforeRegistrantDto.OwnCustNbr);
            newDto.CmpOwnInd = margeData(dbRegistrantDto.CmpOwnInd, transAfterRegistrantDto.CmpOwnInd, transBeforeRegistrantDto.CmpOwnInd);
            newDto.RestrictedPlateType = margeData(dbRegistrantDto.RestrictedPlateType, transAfterRegistrantDto.RestrictedPlateType, transBeforeRegistrantDto.RestrictedPlateType);
            newDto.WorkstationId = margeData(dbRegistrantDto.WorkstationId, transAfterRegistrantDto.WorkstationId, transBeforeRegistrantDto.WorkstationId);
            newDto.GratisRgstrntInd = margeData(dbRegistrantDto.GratisRgstrntInd, transAfterRegistrantDto.GratisRgstrntInd, transBeforeRegistrantDto.GratisRgstrntInd);
            newDto.GratisOwnerCustId = margeData(dbRegistrantDto.GratisOwnerCustId, transAfterRegistrantDto.GratisOwnerCustId, transBeforeRegistrantDto.GratisOwnerCustId);
            newDto.SpecialPMTF = margeData(dbRegistrantDto.SpecialPMTF, transAfterRegistrantDto.SpecialPMTF, transBeforeRegistrantDto.SpecialPMTF);
            newDto.OwnerPhoneNbr = margeData(dbRegistrantDto.OwnerPhoneNbr, transAfterRegistrantDto.OwnerPhoneNbr, transBeforeRegistrantDto.OwnerPhoneNbr);
            newDto.MsrpM = margeData(dbRegistrantDto.MsrpM, transAfterRegistrantDto.MsrpM, transBeforeRegistrantDto.MsrpM);
            newDto.VehicleVerificationDate = margeData(dbRegistrantDto.VehicleVerificationDate, transAfterRegistrantDto.VehicleVerificationDate, transBeforeRegistrantDto.VehicleVerificationDate);
            newDto.PortLocation = margeData(dbRegistrantDto.PortLocation, transAfterRegistrantDto.PortLocation, transBeforeRegistrantDto.PortLocation);
            newDto.BadgeNumber = margeData(dbRegistrantDto.BadgeNumber, transAfterRegistrantDto.BadgeNumber, transBeforeRegistrantDto.BadgeNumber);

            // True means the caller must not write newDto or update the log entries.
            return isError;
        }

    /// <summary>
    /// Method backOutVehicle().
    /// 
    /// It has the code to backout the transaction one by one.
    /// </summary>
    /// <param name="irpContext">IRP Session Context</param>
    /// <param name="transLogDto">TransLogDto</param>
    /// <param name="locTransLogCounter">Integer</param>
    /// <returns>Integer</returns>
    private int backOutVehicle(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {
            // Works like the registrant back-out but on vehicle rows keyed by VehId and SeqNo; the
            // merge check also compares SharedF.
            VehicleDto transAfterVehicleDto = new VehicleDto();
            VehicleDto dbVehicleDto = new VehicleDto();
            char rowImageTyeInd;
            char tableActionInd;
            int returnCode = 0;

            logger.debug("Entering TransLog.backOutVehicle()");
            try
            {
                transAfterVehicleDto.setObject(transLogDto.getRowImageText());
                // The row is fetched by the VehId and SeqNo parsed from the image, so the image
                // must be read first; the DTO created above is replaced.
                dbVehicleDto = _vehicleDao.fetchVehicleDetails(transAfterVehicleDto.getVehId(), transAfterVehicleDto.getSeqNo());

                // Only the first character of the indicator is used; an empty value throws and is
                // wrapped by the catch below.
                tableActionInd = transLogDto.getTableActionInd()[0];

                // Actions other than 'I', 'U' and 'D' match no case, leave the table untouched and
                // return 0.
                switch (tableActionInd)
                {
                    // An insert is undone by removing the vehicle row, once the merge confirms
                    // that the fetched row matches the image on VehId, SeqNo and SharedF.
                    case 'I':
                        {
                            // Only in the after image we are handling the INSERT
                            //      Else-leave it as it is
                            rowImageTyeInd = transLogDto.getRowImageTyeInd()[0];
                            if (rowImageTyeInd == 'A')
                            {
                                bool receivingError = false;
                                // Inserts have no before image, so an empty DTO goes to the merge,
                                // whose newDto is then discarded; only its key check is used.
                                VehicleDto transBeforeVehicleDto = new VehicleDto();
                                VehicleDto newDto = new VehicleDto();
                                bool isError = margeVehicleDto(dbVehicleDto, transAfterVehicleDto, transBeforeVehicleDto, newDto);

                                if (!isError)
                                {
                                    // Unlike the registrant branch, the removal keys come from the
                                    // fetched row, which the check has just matched against the
                                    // image.
                                    _vehicleDao.remove(dbVehicleDto.getVehId(), dbVehicleDto.getSeqNo());
                                    // Passed to updateTransLog only after the removal returns
                                    // without throwing.
                                    _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                    receivingError = true;
                                }
                                if (!receivingError)
                                {
                                    // Reached only when VehId, SeqNo or SharedF differ between the
                                    // fetched row and the image.
                                    returnCode = 1;
                                }
                            }

                            break;
                        }

                    // An update is undone by writing the merge of the fetched row, the after image
                    // and the before image from the following log entry.
                    case 'U':
                        {
                            // Only in the after image we are handling the update operation
                            //      Else-leave it as it is
                            rowImageTyeInd = transLogDto.getRowImageTyeInd()[0];
                            if (rowImageTyeInd == 'A')
                            {
                                bool receivingError = false;
                                // Reads the next entry as this update's before image and advances
                                // the caller's counter through ref, even when the merge below
                                // fails; a missing next entry throws and is wrapped by the catch.
                                TransLogDto tlog3Dto = tlogDtos[++locTransLogCounter];
                                VehicleDto transBeforeVehicleDto = new VehicleDto();
                                transBeforeVehicleDto.setObject(tlog3Dto.getRowImageText());
                                VehicleDto newDto = new VehicleDto();
                                bool isError = margeVehicleDto(dbVehicleDto, transAfterVehicleDto, transBeforeVehicleDto, newDto);

                                // Set after the merge so they replace the merged last-update time,
                                // user and office with the current time and the session's values.
                                newDto.setLastUpdTs(DateTime.Now);
                                newDto.setLastUpdUserId(irpContext.getUserId());
                                newDto.OfficeId = irpContext.OfficeId;

                                // On a key or SharedF mismatch neither the row nor either log
                                // entry is changed, and returnCode becomes 1.
                                if (!isError)
                                {
                                    _vehicleDao.updateVehicle(newDto);
                                    // Both the after-image entry and the read-ahead before-image
                                    // entry are passed to updateTransLog, only after the row
                                    // update returns.
                                    _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                    _transLogDao.updateTransLog(transLogDto.getServiceTransID(), tlog3Dto.getTransLogUid(), irpContext.getUserId());
                                    receivingError = true;
                                }

                                if (!receivingError)
                                {
                                    returnCode = 1;
                                }
                            }

                            break;
                        }

                    case 'D':
                        {
                            // Only in the before image we are handling the DELETE
                            //      Else-leave it as it is
                            rowImageTyeInd = transLogDto.getRowImageTyeInd()[0];
                            // A deleted vehicle is restored from its before image, with the
                            // last-update time and user set to the current session.
                            if (rowImageTyeInd == 'B')
                            {
                                transAfterVehicleDto.setLastUpdTs(DateTime.Now);
                                transAfterVehicleDto.setLastUpdUserId(irpContext.getUserId());
                                // No merge or key check is made here, and the row fetched above is
                                // not used in this branch.
                                _vehicleDao.insertVehicle(transAfterVehicleDto);
                                _transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                            }

                            break;
                        }
                }
            }
            catch (Exception e)
            {
                // Every failure is logged as fatal and rethrown, wrapped, with the original as
                // inner exception.
                logger.fatal("TransLog.backOutVehicle():" + e);
                returnCode = 4;
                throw new Exception("Exception in TransLog.backOutVehicle() :" + e.Message, e);
            }
            logger.debug("Exiting TransLog.backOutVehicle()");
            // Reached only without an exception, so the result is 0 or 1.
            return returnCode;
        }

        /// <summary>
        /// margeVehicleDto(VehicleDto dbVehicleDto, VehicleDto transAfterVehicleDto, VehicleDto transBeforeVehicleDto, VehicleDto newDto)
        /// </summary>
        private bool margeVehicleDto(VehicleDto dbVehicleDto, VehicleDto transAfterVehicleDto,
            VehicleDto transBeforeVehicleDto, VehicleDto newDto)
        {
            // Returns true when VehId, SeqNo or SharedF differs between the fetched row and the
            // after image; every field of newDto is still filled through margeData from fetched,
            // after-image and before-image values in that order. Example: fetched SeqNo 2 against
            // image SeqNo 3 sets the flag even when VehId matches, and the caller then writes
            // nothing.
            bool isError = false;
            string errors = "";
            if (!StringUtil.isEqual(dbVehicleDto.getVehId(), transAfterVehicleDto.getVehId()))
            {
                isError = true;
                errors += "[getVehId]";
            }
            // Only the three comparisons in this method feed the result; every other field is
            // merged without a check.
            newDto.setVehId(margeData(dbVehicleDto.getVehId(), transAfterVehicleDto.getVehId(), transBeforeVehicleDto.getVehId()));
            newDto.setVin(margeData(dbVehicleDto.getVin(), transAfterVehicleDto.getVin(), transBeforeVehicleDto.getVin()));
            newDto.setModelCcYy(margeData(dbVehicleDto.getModelCcYy(), transAfterVehicleDto.getModelCcYy(), transBeforeVehicleDto.getModelCcYy()));
            newDto.setAxles(margeData(dbVehicleDto.getAxles(), transAfterVehicleDto.getAxles(), transBeforeVehicleDto.getAxles()));
            newDto.setCombinedAxles(margeData(dbVehicleDto.getCombinedAxles(), transAfterVehicleDto.getCombinedAxles(), transBeforeVehicleDto.getCombinedAxles()));
            newDto.setSeats(margeData(dbVehicleDto.getSeats(), transAfterVehicleDto.getSeats(), transBeforeVehicleDto.getSeats()));
            newDto.setUnladenWgt(margeData(dbVehicleDto.getUnladenWgt(), transAfterVehicleDto.getUnladenWgt(), transBeforeVehicleDto.getUnladenWgt()));
            newDto.setColor(margeData(dbVehicleDto.getColor(), transAfterVehicleDto.getColor(), transBeforeVehicleDto.getColor()));
            newDto.setModelMakeInd(margeData(dbVehicleDto.getModelMakeInd(), transAfterVehicleDto.getModelMakeInd(), transBeforeVehicleDto.getModelMakeInd()));
            newDto.setFuelTypeInd(margeData(dbVehicleDto.getFuelTypeInd(), transAfterVehicleDto.getFuelTypeInd(), transBeforeVehicleDto.getFuelTypeInd()));
            newDto.setBodyStyleInd(margeData(dbVehicleDto.getBodyStyleInd(), transAfterVehicleDto.getBodyStyleInd(), transBeforeVehicleDto.getBodyStyleInd()));
            newDto.setVehicleSrvcTs(margeData(dbVehicleDto.getVehicleSrvcTs(), transAfterVehicleDto.getVehicleSrvcTs(), transBeforeVehicleDto.getVehicleSrvcTs()));
            // The last-update time and user merged here, and OfficeId below, are replaced by the
            // update path after this returns.
            newDto.setLastUpdTs(margeData(dbVehicleDto.getLastUpdTs(), transAfterVehicleDto.getLastUpdTs(), transBeforeVehicleDto.getLastUpdTs()));
            newDto.setLastUpdUserId(margeData(dbVehicleDto.getLastUpdUserId(), transAfterVehicleDto.getLastUpdUserId(), transBeforeVehicleDto.getLastUpdUserId()));
            newDto.setModelModelInd(margeData(dbVehicleDto.getModelModelInd(), transAfterVehicleDto.getModelModelInd(), transBeforeVehicleDto.getModelModelInd()));
            if (!StringUtil.isEqual(dbVehicleDto.getSeqNo(), transAfterVehicleDto.getSeqNo()))
            {
                isError = true;
                errors += "[getSeqNo]";
            }
            newDto.setSeqNo(margeData(dbVehicleDto.getSeqNo(), transAfterVehicleDto.getSeqNo(), transBeforeVehicleDto.getSeqNo()));
            // SharedF is compared as well as the two keys, so a row whose shared flag differs from
            // the image is not written back.
            if (!StringUtil.isEqual(dbVehicleDto.getSharedF(), transAfterVehicleDto.getSharedF()))
            {
                isError = true;
                errors += "[SharedF]";
            }
            newDto.setSharedF(margeData(dbVehicleDto.getSharedF(), transAfterVehicleDto.getSharedF(), transBeforeVehicleDto.getSharedF()));
            newDto.setPhoenixVehId(margeData(dbVehicleDto.getPhoenixVehId(), transAfterVehicleDto.getPhoenixVehId(), transBeforeVehicleDto.getPhoenixVehId()));
            newDto.CylindersN = margeData(dbVehicleDto.CylindersN, transAfterVehicleDto.CylindersN, transBeforeVehicleDto.CylindersN);
            newDto.LcsBodyType = margeData(dbVehicleDto.LcsBodyType, transAfterVehicleDto.LcsBodyType, transBeforeVehicleDto.LcsBodyType);
            newDto.NADAInd = margeData(dbVehicleDto.NADAInd, transAfterVehicleDto.NADAInd, transBeforeVehicleDto.NADAInd);
            newDto.WheelBase = margeData(dbVehicleDto.WheelBase, transAfterVehicleDto.WheelBase, transBeforeVehicleDto.WheelBase);
            newDto.OfficeId = margeData(dbVehicleDto.OfficeId, transAfterVehicleDto.OfficeId, transBeforeVehicleDto.OfficeId);
            newDto.WorkStationId = margeData(dbVehicleDto.WorkStationId, transAfterVehicleDto.WorkStationId, transBeforeVehicleDto.WorkStationId);

            // True tells the caller to skip both the table change and the log updates.
            return isError;
        }
    }
}
