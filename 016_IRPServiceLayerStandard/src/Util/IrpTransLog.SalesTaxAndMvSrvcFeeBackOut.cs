/*
 * Backs out logged changes to sales tax rows and service transaction fee rows. Each back-out
 * method decodes a transaction log entry's row image, reads the current database row by the key
 * found in that image, and then acts on the entry's table action character. For an insert entry it
 * deletes the row when the merge helper returns false, and for a delete entry it reinserts the
 * logged image. For an update entry it pairs the entry with the next one in tlogDtos through the
 * caller's ref counter and builds a field-by-field result with margeData. Each entry that is
 * undone is marked through _transLogDao.updateTransLog with the session user id, and failures are
 * logged and rethrown.
 */
using System;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.Standard.Util
{
    public partial class IrpTransLog : TransLog
    {
        /// <summary>
        /// Undoes one McsIrSalesTaxDto log entry and returns 0, or 1 when an insert entry with row
        /// image 'A' is left in place because the merge reported true; any exception is rethrown
        /// wrapped. locTransLogCounter moves forward only in the update case, so the caller's loop
        /// skips the paired entry.
        /// </summary>
        private int backOutSalesTaxDetails(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {


            char tableActionInd;
            // Filled from the log entry's text below, so its key fields drive the lookup, the
            // delete and the insert.
            McsIrSalesTaxDto irSalesTaxDtoRow = new McsIrSalesTaxDto();
            // This placeholder is replaced by the lookup result; the merge helper treats a null
            // lookup result as a case where no merge is possible.
            McsIrSalesTaxDto irSalesTaxDecodeDto = new McsIrSalesTaxDto();
            int runStatus = 0;
            logger.debug("Entering TransLog.backOutSalesTaxDetails()");
            try
            {

                // setObject fills every field from the logged row image text, and the key fields
                // read on the next line come from it.
                irSalesTaxDtoRow.setObject(transLogDto.getRowImageText());
                // Current database row, looked up by the six key fields of the logged image:
                // account, expiry year and month, FlNbr, SupNbr and VehId.
                irSalesTaxDecodeDto = this._mcsIrSalesTaxDao.getMcsIrSalesTaxDto(irSalesTaxDtoRow.AccountNbr, irSalesTaxDtoRow.FlExpCcyy, irSalesTaxDtoRow.FlExpMm, irSalesTaxDtoRow.FlNbr, irSalesTaxDtoRow.SupNbr, irSalesTaxDtoRow.VehId);

                // Only the first character of the action indicator is examined; a character other
                // than 'I', 'U' or 'D' matches no case, so nothing is changed and 0 is returned.
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {

                    // Undoing an insert means removing the row again, but only when the entry's
                    // row image type is 'A'.
                    case 'I':
                        //Back out for ADD
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            //If the record could not be merged, back out the add (delete the record)
                            bool added = false;
                            // Receives the merged field values, but this branch decides only from
                            // the boolean result.
                            McsIrSalesTaxDto mergedDto = new McsIrSalesTaxDto();
                            // The arguments are the database row, the logged image and an empty
                            // DTO as the third input; mergeSalesTaxDto returns a flag that stays
                            // false, so this call leads to the delete below.
                            bool merged = mergeSalesTaxDto(irSalesTaxDecodeDto, irSalesTaxDtoRow, new McsIrSalesTaxDto(), mergedDto);
                            if (!merged)
                            {
                                // Deletes by the same six key fields that were used for the
                                // lookup, so the row removed is the one the logged insert created.
                                this._mcsIrSalesTaxDao.deleteMcsIrSalesTaxDto(irSalesTaxDtoRow.AccountNbr, irSalesTaxDtoRow.FlExpCcyy, irSalesTaxDtoRow.FlExpMm, irSalesTaxDtoRow.FlNbr, irSalesTaxDtoRow.SupNbr, irSalesTaxDtoRow.VehId);
                                // The log entry is marked only after the delete returns; if the
                                // delete throws, the catch below runs and the entry stays
                                // unmarked.
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                added = true;
                            }
                            // added stays false only when the merge returned true, and status 1
                            // then tells the caller that the added row was kept.
                            if (!added)
                            {
                                runStatus = 1;
                            }
                        }
                        break;

                    // An update is logged as two consecutive entries, and the second one is read
                    // at tlogDtos[++locTransLogCounter]. Because the counter is passed by ref, the
                    // increment also moves the caller past that entry. If no entry exists at that
                    // position, the resulting exception is caught below and rethrown wrapped.
                    case 'U':
                        //Back out for Update
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            //Do merge decoding
                            TransLogDto afterSideTransLogDto = tlogDtos[++locTransLogCounter];
                            // Decodes the row image of the paired entry that follows the current
                            // one.
                            McsIrSalesTaxDto transAfterSalesTaDto = new McsIrSalesTaxDto();
                            transAfterSalesTaDto.setObject(afterSideTransLogDto.getRowImageText());
                            McsIrSalesTaxDto mergedSalesTaxDto = new McsIrSalesTaxDto();
                            // Argument order is the database row, then this entry's image in the
                            // second position, then the paired entry's image in the third
                            // position; mergedSalesTaxDto receives the results.
                            bool merged = mergeSalesTaxDto(irSalesTaxDecodeDto, irSalesTaxDtoRow, transAfterSalesTaDto, mergedSalesTaxDto);


                        }
                        break;

                    // Undoing a delete is handled only for row image type 'B'; any other type
                    // leaves the table and the log entry unchanged.
                    case 'D':
                        //Back out for delete
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // Reinserts the logged row exactly as decoded, key fields included,
                            // and then marks the log entry as done.
                            this._mcsIrSalesTaxDao.insertMcsIrSalesTaxDto(irSalesTaxDtoRow);
                            this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());


                        }
                        break;
                }

            }
            catch (Exception re)
            {
                // Logs the full exception text at fatal level; the wrapped rethrow keeps the
                // original exception as the inner exception and adds the method name to the
                // message.
                logger.fatal("Error While Back Out Sales Tax Details Back Out TransLog.backOutSalesTaxDetails():" + re?.ToString());
                runStatus = 4;
                throw new Exception(
                    "Exception in TransLog.backOutSalesTaxDetails() :"
                    + re.Message, re);
            }

            // Reached only when no exception was thrown.
            logger.debug("Exiting TransLog.backOutSalesTaxDetails()");
            return runStatus;
        }

        /// <summary>
        /// For each field, passes the database value, the value from the second argument and the
        /// value from the third argument to margeData, and stores the result in newSalesTaxDto,
        /// which the caller supplies and reads. When the database row or the second argument is
        /// null, no field is written. The third argument is dereferenced without a check, so both
        /// callers pass a non-null DTO. The return value is the changed flag.
        /// </summary>
        private bool mergeSalesTaxDto(McsIrSalesTaxDto dbSalesTaDto, McsIrSalesTaxDto transAfterSalesTaDto, McsIrSalesTaxDto transBeforeSalesTaDto, McsIrSalesTaxDto newSalesTaxDto)
        {

            
            // No statement in this method assigns changed again, so the method returns false
            // whether or not a merge took place.
            bool changed = false;
            //if current db record is null, we can't do a merge,
            //return false and back out whatever we can previously
            if (dbSalesTaDto != null && transAfterSalesTaDto != null)
            {
                // Key fields go through margeData like the other fields, so the merged DTO's key
                // comes from the same three-way choice.
                newSalesTaxDto.AccountNbr = margeData(dbSalesTaDto.AccountNbr,
                    transAfterSalesTaDto.AccountNbr,
                    transBeforeSalesTaDto.AccountNbr);
                newSalesTaxDto.BuyerAddr = margeData(dbSalesTaDto.BuyerAddr,
                    transAfterSalesTaDto.BuyerAddr,
                    transBeforeSalesTaDto.BuyerAddr);
                newSalesTaxDto.BuyerCity = margeData(dbSalesTaDto.BuyerCity,
                    transAfterSalesTaDto.BuyerCity,
                    transBeforeSalesTaDto.BuyerCity);
                newSalesTaxDto.BuyerJur = margeData(dbSalesTaDto.BuyerJur,
                    transAfterSalesTaDto.BuyerJur,
                    transBeforeSalesTaDto.BuyerJur);
                newSalesTaxDto.BuyerName = margeData(dbSalesTaDto.BuyerName,
                    transAfterSalesTaDto.BuyerName,
                    transBeforeSalesTaDto.BuyerName);
                newSalesTaxDto.BuyerPostcode = margeData(dbSalesTaDto.BuyerPostcode,
                    transAfterSalesTaDto.BuyerPostcode,
                    transBeforeSalesTaDto.BuyerPostcode);
                newSalesTaxDto.BuyerRegTypeInd = margeData(dbSalesTaDto.BuyerRegTypeInd,
                    transAfterSalesTaDto.BuyerRegTypeInd,
                    transBeforeSalesTaDto.BuyerRegTypeInd);
                newSalesTaxDto.BuyerRin = margeData(dbSalesTaDto.BuyerRin,
                    transAfterSalesTaDto.BuyerRin,
                    transBeforeSalesTaDto.BuyerRin);
                newSalesTaxDto.FlExpCcyy = margeData(dbSalesTaDto.FlExpCcyy,
                    transAfterSalesTaDto.FlExpCcyy,
                    transBeforeSalesTaDto.FlExpCcyy);
                newSalesTaxDto.FlExpMm = margeData(dbSalesTaDto.FlExpMm,
                    transAfterSalesTaDto.FlExpMm,
                    transBeforeSalesTaDto.FlExpMm);
                newSalesTaxDto.FlNbr = margeData(dbSalesTaDto.FlNbr,
                    transAfterSalesTaDto.FlNbr,
                    transBeforeSalesTaDto.FlNbr);
                newSalesTaxDto.FuelTypeInd = margeData(dbSalesTaDto.FuelTypeInd,
                    transAfterSalesTaDto.FuelTypeInd,
                    transBeforeSalesTaDto.FuelTypeInd);
                newSalesTaxDto.GlCode = margeData(dbSalesTaDto.GlCode,
                    transAfterSalesTaDto.GlCode,
                    transBeforeSalesTaDto.GlCode);
                newSalesTaxDto.HstBuyerDealerNbr = margeData(dbSalesTaDto.HstBuyerDealerNbr,
                    transAfterSalesTaDto.HstBuyerDealerNbr,
                    transBeforeSalesTaDto.HstBuyerDealerNbr);
                newSalesTaxDto.HstBuyerDealerOvrNbr = margeData(dbSalesTaDto.HstBuyerDealerOvrNbr,
                    transAfterSalesTaDto.HstBuyerDealerOvrNbr,
                    transBeforeSalesTaDto.HstBuyerDealerOvrNbr);
                newSalesTaxDto.HstExemptionCd = margeData(dbSalesTaDto.HstExemptionCd,
                    transAfterSalesTaDto.HstExemptionCd,
                    transBeforeSalesTaDto.HstExemptionCd);
                newSalesTaxDto.HstSalesTypeInd = margeData(dbSalesTaDto.HstSalesTypeInd,
                    transAfterSalesTaDto.HstSalesTypeInd,
                    transBeforeSalesTaDto.HstSalesTypeInd);
                newSalesTaxDto.HstSellDealerNbr = margeData(dbSalesTaDto.HstSellDealerNbr,
                    transAfterSalesTaDto.HstSellDealerNbr,
                    transBeforeSalesTaDto.HstSellDealerNbr);
                newSalesTaxDto.HstSellDealerOvrNbr = margeData(dbSalesTaDto.HstSellDealerOvrNbr,
                    transAfterSalesTaDto.HstSellDealerOvrNbr,
                    transBeforeSalesTaDto.HstSellDealerOvrNbr);
                newSalesTaxDto.LcsBodyType = margeData(dbSalesTaDto.LcsBodyType,
                    transAfterSalesTaDto.LcsBodyType,
                    transBeforeSalesTaDto.LcsBodyType);
                newSalesTaxDto.LcsVehicleStatus = margeData(dbSalesTaDto.LcsVehicleStatus,
                    transAfterSalesTaDto.LcsVehicleStatus,
                    transBeforeSalesTaDto.LcsVehicleStatus);
                newSalesTaxDto.LeaseInd = margeData(dbSalesTaDto.LeaseInd,
                    transAfterSalesTaDto.LeaseInd,
                    transBeforeSalesTaDto.LeaseInd);
                newSalesTaxDto.MakeInd = margeData(dbSalesTaDto.MakeInd,
                    transAfterSalesTaDto.MakeInd,
                    transBeforeSalesTaDto.MakeInd);
                newSalesTaxDto.ModelInd = margeData(dbSalesTaDto.ModelInd,
                    transAfterSalesTaDto.ModelInd,
                    transBeforeSalesTaDto.ModelInd);
                newSalesTaxDto.MvNbr = margeData(dbSalesTaDto.MvNbr,
                    transAfterSalesTaDto.MvNbr,
                    transBeforeSalesTaDto.MvNbr);
                newSalesTaxDto.MvType = margeData(dbSalesTaDto.MvType,
                    transAfterSalesTaDto.MvType,
                    transBeforeSalesTaDto.MvType);
                newSalesTaxDto.OfficeId = margeData(dbSalesTaDto.OfficeId,
                    transAfterSalesTaDto.OfficeId,
                    transBeforeSalesTaDto.OfficeId);
                newSalesTaxDto.OperatorId = margeData(dbSalesTaDto.OperatorId,
                    transAfterSalesTaDto.OperatorId,
                    transBeforeSalesTaDto.OperatorId);
                newSalesTaxDto.PayReceiptDt = margeData(dbSalesTaDto.PayReceiptDt,
                    transAfterSalesTaDto.PayReceiptDt,
                    transBeforeSalesTaDto.PayReceiptDt);
                newSalesTaxDto.PlateNbr = margeData(dbSalesTaDto.PlateNbr,
                    transAfterSalesTaDto.PlateNbr,
                    transBeforeSalesTaDto.PlateNbr);
                newSalesTaxDto.PurchLoc = margeData(dbSalesTaDto.PurchLoc,
                    transAfterSalesTaDto.PurchLoc,
                    transBeforeSalesTaDto.PurchLoc);
                newSalesTaxDto.RecordId = margeData(dbSalesTaDto.RecordId,
                    transAfterSalesTaDto.RecordId,
                    transBeforeSalesTaDto.RecordId);
                newSalesTaxDto.RecStatInd = margeData(dbSalesTaDto.RecStatInd,
                    transAfterSalesTaDto.RecStatInd,
                    transBeforeSalesTaDto.RecStatInd);
                newSalesTaxDto.SalesTaxRsn = margeData(dbSalesTaDto.SalesTaxRsn,
                    transAfterSalesTaDto.SalesTaxRsn,
                    transBeforeSalesTaDto.SalesTaxRsn);
                newSalesTaxDto.SellerAddr = margeData(dbSalesTaDto.SellerAddr,
                    transAfterSalesTaDto.SellerAddr,
                    transBeforeSalesTaDto.SellerAddr);
                newSalesTaxDto.SellerCity = margeData(dbSalesTaDto.SellerCity,
                    transAfterSalesTaDto.SellerCity,
                    transBeforeSalesTaDto.SellerCity);
                newSalesTaxDto.SellerJur = margeData(dbSalesTaDto.SellerJur,
                    transAfterSalesTaDto.SellerJur,
                    transBeforeSalesTaDto.SellerJur);
                newSalesTaxDto.SellerName = margeData(dbSalesTaDto.SellerName,
                    transAfterSalesTaDto.SellerName,
                    transBeforeSalesTaDto.SellerName);
                newSalesTaxDto.SellerPostcode = margeData(dbSalesTaDto.SellerPostcode,
                    transAfterSalesTaDto.SellerPostcode,
                    transBeforeSalesTaDto.SellerPostcode);
                newSalesTaxDto.SellerRegTypeInd = margeData(dbSalesTaDto.SellerRegTypeInd,
                    transAfterSalesTaDto.SellerRegTypeInd,
                    transBeforeSalesTaDto.SellerRegTypeInd);
                newSalesTaxDto.SellerRin = margeData(dbSalesTaDto.SellerRin,
                    transAfterSalesTaDto.SellerRin,
                    transBeforeSalesTaDto.SellerRin);
                newSalesTaxDto.SellPrice = margeData(dbSalesTaDto.SellPrice,
                    transAfterSalesTaDto.SellPrice,
                    transBeforeSalesTaDto.SellPrice);
                newSalesTaxDto.SeqNbr = margeData(dbSalesTaDto.SeqNbr,
                    transAfterSalesTaDto.SeqNbr,
                    transBeforeSalesTaDto.SeqNbr);
                newSalesTaxDto.SupEffDt = margeData(dbSalesTaDto.SupEffDt,
                    transAfterSalesTaDto.SupEffDt,
                    transBeforeSalesTaDto.SupEffDt);
                newSalesTaxDto.SupNbr = margeData(dbSalesTaDto.SupNbr,
                    transAfterSalesTaDto.SupNbr,
                    transBeforeSalesTaDto.SupNbr);
                newSalesTaxDto.TaxAmt = margeData(dbSalesTaDto.TaxAmt,
                    transAfterSalesTaDto.TaxAmt,
                    transBeforeSalesTaDto.TaxAmt);
                newSalesTaxDto.TaxRateInd = margeData(dbSalesTaDto.TaxRateInd,
                    transAfterSalesTaDto.TaxRateInd,
                    transBeforeSalesTaDto.TaxRateInd);
                newSalesTaxDto.VehCcyy = margeData(dbSalesTaDto.VehCcyy,
                    transAfterSalesTaDto.VehCcyy,
                    transBeforeSalesTaDto.VehCcyy);
                newSalesTaxDto.VehClassInd = margeData(dbSalesTaDto.VehClassInd,
                    transAfterSalesTaDto.VehClassInd,
                    transBeforeSalesTaDto.VehClassInd);
                newSalesTaxDto.VehId = margeData(dbSalesTaDto.VehId,
                    transAfterSalesTaDto.VehId,
                    transBeforeSalesTaDto.VehId);
                newSalesTaxDto.Vin = margeData(dbSalesTaDto.Vin,
                    transAfterSalesTaDto.Vin,
                    transBeforeSalesTaDto.Vin);
                newSalesTaxDto.WorkStationId = margeData(dbSalesTaDto.WorkStationId,
                    transAfterSalesTaDto.WorkStationId,
                    transBeforeSalesTaDto.WorkStationId);

            }

            // The return value does not reflect which fields differed among the three inputs.
            return changed;

        }

        /// <summary>
        /// Undoes one MvSrvcTransFeeDto log entry, following the same steps and status codes as the
        /// sales tax back-out. In the update case it also writes the merged row and marks both
        /// paired log entries.
        /// </summary>
        private int backOutMvSrvcTransFee(SessionContext irpContext, TransLogDto transLogDto, ref int locTransLogCounter)
        {


            char tableActionInd;
            // Decoded from the log entry's text; its SrvcTransFeeNm and SrvcTransId form the key
            // for the lookup, delete and insert.
            MvSrvcTransFeeDto mvSrvcTransFeeDtoRow = new MvSrvcTransFeeDto();
            MvSrvcTransFeeDto mvSrvcTransFeeDecodeDto = new MvSrvcTransFeeDto();
            int runStatus = 0;
            logger.debug("Entering TransLog.backOutMvSrvcTransFee()");
            try
            {

                mvSrvcTransFeeDtoRow.setObject(transLogDto.getRowImageText());
                // Current database row, found by fee name and service transaction id; a null
                // result makes the merge helper skip every field.
                mvSrvcTransFeeDecodeDto = this._mvSrvcTransFeeDao.getMvSrvcTransFeeDto(mvSrvcTransFeeDtoRow.SrvcTransFeeNm, mvSrvcTransFeeDtoRow.SrvcTransId);

                // Only the first character of the action indicator is examined; an unmatched
                // character changes nothing and leaves the status at 0.
                tableActionInd = transLogDto.getTableActionInd()[0];
                switch (tableActionInd)
                {

                    case 'I':
                        //Back out for ADD
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            //If the record could not be merged, back out the add (delete the record)
                            bool added = false;
                            MvSrvcTransFeeDto mergedDto = new MvSrvcTransFeeDto();
                            // The current database row, the logged image and an empty DTO are
                            // merged; a false result, which is what mergeMvSrvcTransFee returns,
                            // leads to the delete.
                            bool merged = mergeMvSrvcTransFee(mvSrvcTransFeeDecodeDto, mvSrvcTransFeeDtoRow, new MvSrvcTransFeeDto(), mergedDto);
                            if (!merged)
                            {
                                // Removes the row that the logged insert created, using the key
                                // fields of the logged image.
                                this._mvSrvcTransFeeDao.deleteMvSrvcTransFeeDto(mvSrvcTransFeeDtoRow.SrvcTransFeeNm, mvSrvcTransFeeDtoRow.SrvcTransId);
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());
                                added = true;
                            }
                            // Status 1 is returned only when the merge returned true and the added
                            // row was therefore kept.
                            if (!added)
                            {
                                runStatus = 1;
                            }
                        }
                        break;

                    // As with sales tax, an update occupies two consecutive log entries, and
                    // tlogDtos[++locTransLogCounter] reads the second one. The ref counter
                    // advances for the caller, and a missing entry ends in the wrapped rethrow
                    // below.
                    case 'U':
                        //Back out for Update
                        if (transLogDto.getRowImageTyeInd()[0] == 'A')
                        {
                            //Do merge decoding
                            TransLogDto afterSideTransLogDto = tlogDtos[++locTransLogCounter];
                            MvSrvcTransFeeDto transAfterMvSrvcTransFee = new MvSrvcTransFeeDto();
                            // Decodes the row image of the paired entry.
                            transAfterMvSrvcTransFee.setObject(afterSideTransLogDto.getRowImageText());
                            MvSrvcTransFeeDto mergedMvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                            // The database row, this entry's image and the paired entry's image go
                            // in the same positions as in the sales tax update case.
                            bool merged = mergeMvSrvcTransFee(mvSrvcTransFeeDecodeDto, mvSrvcTransFeeDtoRow, transAfterMvSrvcTransFee, mergedMvSrvcTransFeeDto);
                            // These three audit fields are set after the merge, so whatever
                            // margeData chose for them is replaced with the local time, the
                            // session user and the session office.
                            mergedMvSrvcTransFeeDto.LastUpdTs = DateTime.Now;
                            mergedMvSrvcTransFeeDto.LastUpdUserid = irpContext.getUserId();
                            mergedMvSrvcTransFeeDto.OfficeId = irpContext.OfficeId;
                            // mergeMvSrvcTransFee returns false, so the update and both log marks
                            // run on this path.
                            if (!merged)
                            {
                                // Writes the merged DTO; its key fields came out of the merge
                                // rather than directly from the logged image.
                                this._mvSrvcTransFeeDao.updateMvSrvcTransFeeDto(mergedMvSrvcTransFeeDto);
                                // Both entries of the pair are marked, so neither is processed
                                // again as a separate back-out.
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.TransLogUid, irpContext.getUserId());
                                this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), afterSideTransLogDto.TransLogUid, irpContext.getUserId());
                            }
                        }
                        break;

                    case 'D':
                        //Back out for delete
                        if (transLogDto.getRowImageTyeInd()[0] == 'B')
                        {
                            // Inserts the logged row image unchanged, then marks the entry.
                            this._mvSrvcTransFeeDao.insertMvSrvcTransFeeDto(mvSrvcTransFeeDtoRow);
                            this._transLogDao.updateTransLog(transLogDto.getServiceTransID(), transLogDto.getTransLogUid(), irpContext.getUserId());


                        }
                        break;
                }

            }
            catch (Exception re)
            {
                // Logs the full exception text, then rethrows it wrapped with the original as the
                // inner exception.
                logger.fatal("Error While Back Out Service Trans Fee : Back Out TransLog.backOutMvSrvcTransFee():" + re?.ToString());
                runStatus = 4;
                throw new Exception(
                    "Exception in TransLog.backOutMvSrvcTransFee() :"
                    + re.Message, re);
            }

            logger.debug("Exiting TransLog.backOutMvSrvcTransFee()");
            return runStatus;
        }

        /// <summary>
        /// Builds newMvSrvcTransFee field by field from the database row, the second argument and
        /// the third argument through margeData. No field is written when the database row or the
        /// second argument is null, and the third argument must be non-null. The return value is a
        /// flag that no statement sets to true.
        /// </summary>
        private bool mergeMvSrvcTransFee(
                MvSrvcTransFeeDto dbMvSrvcTransFee,
                MvSrvcTransFeeDto transAfterMvSrvcTransFee,
                MvSrvcTransFeeDto transBeforeMvSrvcTransFee,
                MvSrvcTransFeeDto newMvSrvcTransFee)
        {
            
            bool changed = false;

            //if current db record is null, we can't do a merge,
            //return false and back out whatever we can previously
            if (dbMvSrvcTransFee != null && transAfterMvSrvcTransFee != null)
            {

                // Audit fields are merged here as well; in the update back-out, LastUpdTs,
                // LastUpdUserid and OfficeId are then overwritten by the caller.
                newMvSrvcTransFee.CreateTs = margeData(dbMvSrvcTransFee.CreateTs,
                    transAfterMvSrvcTransFee.CreateTs,
                    transBeforeMvSrvcTransFee.CreateTs);
                newMvSrvcTransFee.CreateUserid = margeData(dbMvSrvcTransFee.CreateUserid,
                    transAfterMvSrvcTransFee.CreateUserid,
                    transBeforeMvSrvcTransFee.CreateUserid);
                newMvSrvcTransFee.LastUpdTs = margeData(dbMvSrvcTransFee.LastUpdTs,
                    transAfterMvSrvcTransFee.LastUpdTs,
                    transBeforeMvSrvcTransFee.LastUpdTs
                );
                newMvSrvcTransFee.LastUpdUserid = margeData(dbMvSrvcTransFee.LastUpdUserid,
                                            transAfterMvSrvcTransFee.LastUpdUserid,
                                            transBeforeMvSrvcTransFee.LastUpdUserid);
                newMvSrvcTransFee.OfficeId = margeData(dbMvSrvcTransFee.OfficeId,
                                            transAfterMvSrvcTransFee.OfficeId,
                                            transBeforeMvSrvcTransFee.OfficeId);
                newMvSrvcTransFee.OrAmt = margeData(dbMvSrvcTransFee.OrAmt,
                                            transAfterMvSrvcTransFee.OrAmt,
                                            transBeforeMvSrvcTransFee.OrAmt);
                newMvSrvcTransFee.OrAuth = margeData(dbMvSrvcTransFee.OrAuth,
                                            transAfterMvSrvcTransFee.OrAuth,
                                            transBeforeMvSrvcTransFee.OrAuth);
                newMvSrvcTransFee.OverF = margeData(dbMvSrvcTransFee.OverF,
                                            transAfterMvSrvcTransFee.OverF,
                                            transBeforeMvSrvcTransFee.OverF);
                newMvSrvcTransFee.SrvcFeeAmt = margeData(dbMvSrvcTransFee.SrvcFeeAmt,
                                            transAfterMvSrvcTransFee.SrvcFeeAmt,
                                            transBeforeMvSrvcTransFee.SrvcFeeAmt);
                newMvSrvcTransFee.SrvcTransDt = margeData(dbMvSrvcTransFee.SrvcTransDt,
                                            transAfterMvSrvcTransFee.SrvcTransDt,
                                            transBeforeMvSrvcTransFee.SrvcTransDt);
                newMvSrvcTransFee.SrvcTransFeeNm = margeData(dbMvSrvcTransFee.SrvcTransFeeNm,
                                            transAfterMvSrvcTransFee.SrvcTransFeeNm,
                                            transBeforeMvSrvcTransFee.SrvcTransFeeNm);
                newMvSrvcTransFee.SrvcTransFeeType = margeData(dbMvSrvcTransFee.SrvcTransFeeType,
                                            transAfterMvSrvcTransFee.SrvcTransFeeType,
                                            transBeforeMvSrvcTransFee.SrvcTransFeeType);
                newMvSrvcTransFee.SrvcTransGlCd = margeData(dbMvSrvcTransFee.SrvcTransGlCd,
                                            transAfterMvSrvcTransFee.SrvcTransGlCd,
                                            transBeforeMvSrvcTransFee.SrvcTransGlCd);
                // Key fields are merged like any other field, and the update writes the row under
                // the key chosen here.
                newMvSrvcTransFee.SrvcTransId = margeData(dbMvSrvcTransFee.SrvcTransId,
                                            transAfterMvSrvcTransFee.SrvcTransId,
                                            transBeforeMvSrvcTransFee.SrvcTransId);
                newMvSrvcTransFee.WorkstationId = margeData(dbMvSrvcTransFee.WorkstationId,
                                            transAfterMvSrvcTransFee.WorkstationId,
                                            transBeforeMvSrvcTransFee.WorkstationId);
            }

            // Returns the unchanged false flag.
            return changed;

        }

        /// <summary>
        /// Merges McsIrCorRegOwnerAddrDto records the same way and also compares RegId first. It
        /// returns true only when both the database row and the second argument are non-null and
        /// their RegId values are not equal according to StringUtil.isEqual. RegId itself is never
        /// written to newDto, whichever case occurs.
        /// </summary>
        private bool mergeCorOwnerRegAddrDto(McsIrCorRegOwnerAddrDto dbOwnerRegAddrDto,
           McsIrCorRegOwnerAddrDto transAfterOwnerRegAddrDto,
           McsIrCorRegOwnerAddrDto transBeforeOwnerRegAddrDto,
           McsIrCorRegOwnerAddrDto newDto)
        {
            
            bool changed = false;
            string notChangedFields = "";

            //if current db record is null, we can't do a merge,
            //return false and back out whatever we can previously
            if (dbOwnerRegAddrDto != null && transAfterOwnerRegAddrDto != null)
            {
                // The RegId check sets the return flag but does not stop the field merge that
                // follows.
                if (!StringUtil.isEqual(dbOwnerRegAddrDto.RegId,
                                    transAfterOwnerRegAddrDto.RegId))
                {
                    changed = true;
                    notChangedFields += "[RegId]";
                }
                // Address fields are merged whether or not RegId matched, and the third argument
                // must be non-null here too.
                newDto.AddrLine1 = margeData(dbOwnerRegAddrDto.AddrLine1,
                                            transAfterOwnerRegAddrDto.AddrLine1,
                                            transBeforeOwnerRegAddrDto.AddrLine1);
                newDto.AddrLine2 = margeData(dbOwnerRegAddrDto.AddrLine2,
                                    transAfterOwnerRegAddrDto.AddrLine2,
                                    transBeforeOwnerRegAddrDto.AddrLine2);
                newDto.City = margeData(dbOwnerRegAddrDto.City,
                                    transAfterOwnerRegAddrDto.City,
                                    transBeforeOwnerRegAddrDto.City);
                newDto.Jur = margeData(dbOwnerRegAddrDto.Jur,
                                    transAfterOwnerRegAddrDto.Jur,
                                    transBeforeOwnerRegAddrDto.Jur);
                newDto.Zip = margeData(dbOwnerRegAddrDto.Zip,
                                    transAfterOwnerRegAddrDto.Zip,
                                    transBeforeOwnerRegAddrDto.Zip);
                newDto.Country = margeData(dbOwnerRegAddrDto.Country,
                                            transAfterOwnerRegAddrDto.Country,
                                            transBeforeOwnerRegAddrDto.Country);
                // CorUid is merged like the address fields.
                newDto.CorUid = margeData(dbOwnerRegAddrDto.CorUid,
                                            transAfterOwnerRegAddrDto.CorUid,
                                            transBeforeOwnerRegAddrDto.CorUid);
                newDto.CityLimitF = margeData(dbOwnerRegAddrDto.CityLimitF,
                                    transAfterOwnerRegAddrDto.CityLimitF,
                                    transBeforeOwnerRegAddrDto.CityLimitF);
                newDto.WorkStationId = margeData(dbOwnerRegAddrDto.WorkStationId,
                                            transAfterOwnerRegAddrDto.WorkStationId,
                                            transBeforeOwnerRegAddrDto.WorkStationId);
            }

            // A true result means only that RegId differed; it says nothing about the other
            // fields.
            return changed;
        }

    }
}
