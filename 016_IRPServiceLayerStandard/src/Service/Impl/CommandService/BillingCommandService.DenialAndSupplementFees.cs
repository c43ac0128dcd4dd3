/*
 * Builds supplement fee records from denial data, links intangible-credit rows to supplement
 * vehicles, waives selected vehicle supplement fees, and inserts one supplement fee through the
 * DAO. The two update methods write each row the same way: a before ("B") trans log entry, then
 * the DAO update, then an after ("A") entry, all under the session's transaction id. The
 * DAO-calling methods log a fatal message on failure and rethrow a new Exception that wraps the
 * original. supplementDocumentCollection only forwards its documents to insertUpdateDocuments with
 * the IRP flag set and a fresh empty upload list.
 */
using System;
using System.Collections.Generic;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.ICommand;
using System.Linq;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class BillingCommandService : IBillingCommandService
    {
        /// <summary>
        /// This method is to build Supplement fee dto's from the LCS data
        /// </summary>
        public List<SuppFeeDto> getSuppFeeDtosFromLcsDenialInfo(LcsDenialInfo lcsDenialInfo, SessionContext context, string overrideFlag)
        {
            // The result stays empty, and is returned that way, when lcsDenialInfo is null or when
            // no total comes out above zero.
            List<SuppFeeDto> allSuppFeeDtos = new List<SuppFeeDto>();

            if (lcsDenialInfo != null)
            {
                // Holds running totals keyed by fee type code. A key exists only once a denial for
                // its account has been seen, so codes for absent accounts never produce rows.
                var listData = new Dictionary<string, decimal>();

                foreach (LcsDenialInfo.LcsDenial lcsDenial in lcsDenialInfo.LcsDenials)
                {
                    // One NSF denial feeds four totals at once: Amount to NSF, AdminFee to NSA,
                    // PenaltyFee to NSP and CheckAmt to NSC. For example, two NSF denials with
                    // AdminFee 10 and 15 give NSA a total of 25.
                    if (lcsDenial.Account == "NSF")
                    {
                        // The four NSF keys are always added together, so checking for NSF alone
                        // is enough to keep Add from throwing on a duplicate key.
                        if (!listData.ContainsKey("NSF"))
                        {
                            listData.Add("NSF", decimal.Zero);
                            listData.Add("NSA", decimal.Zero);
                            listData.Add("NSP", decimal.Zero);
                            listData.Add("NSC", decimal.Zero);
                        }
                        listData["NSF"] += lcsDenial.Amount;
                        listData["NSA"] += lcsDenial.AdminFee;
                        listData["NSP"] += lcsDenial.PenaltyFee;
                        listData["NSC"] += lcsDenial.CheckAmt;
                    }
                    else if (lcsDenial.Account == "407")
                    {
                        // Account "407" denials are totaled under the fee code TLL, not under the
                        // account string. Denials for any account other than NSF, 407 or DFC are
                        // ignored.
                        if (!listData.ContainsKey("TLL"))
                        {
                            listData.Add("TLL", decimal.Zero);
                        }
                        listData["TLL"] += lcsDenial.Amount;
                    }
                    else if (lcsDenial.Account == "DFC")
                    {
                        if (!listData.ContainsKey("DFC"))
                        {
                            listData.Add("DFC", decimal.Zero);
                        }
                        listData["DFC"] += lcsDenial.Amount;
                    }
                }
                foreach (var entry in listData)
                {
                    // Only positive totals become fee rows. A zero or negative total, such as NSP
                    // when no penalty was charged, is dropped.
                    if (entry.Value > decimal.Zero)
                    {
                        SuppFeeDto suppFeeDto = new SuppFeeDto();
                        // The key fields come from the session context, so every row targets the
                        // current account, fleet, expiration and supplement number.
                        suppFeeDto.setAccountNbr(context.getAccountNumber());
                        suppFeeDto.setFltNbr(context.getFleetNumber());
                        suppFeeDto.setFltExpCcyy(context.getFleetExpCcYy());
                        suppFeeDto.setFltExpMm(context.getFleetExpMm());
                        suppFeeDto.setSuppNbr(context.getSupplementNbr());
                        suppFeeDto.setAdmFeeType(entry.Key);
                        // With overrideFlag "N" the fee is charged at the full total, and with any
                        // other value it is 0.00. WaiveFlag is "Y" only when overrideFlag is
                        // exactly "Y". overrideFlag must not be null, because Equals is called on
                        // it.
                        suppFeeDto.setAdmFeeM((overrideFlag.Equals("N") ? Convert.ToDecimal(entry.Value) : 0.00M));
                        suppFeeDto.WaiveFlag = (overrideFlag.Equals("Y")? "Y":"N");
                        suppFeeDto.setlastUpdTs(DateTime.Now);
                        suppFeeDto.setLastUpdUserid(context.getUserId());
                        // The original fee always keeps the summed total, so the amount is still
                        // recorded when the charged fee is zeroed.
                        suppFeeDto.setOriFeeM(Convert.ToDecimal(entry.Value));
                        suppFeeDto.OfficeId = context.OfficeId;
                        allSuppFeeDtos.Add(suppFeeDto);
                    }
                }
            }
            return allSuppFeeDtos;
        }

        public void supplementDocumentCollection(List<DocumentsVo> allDocumetVos, List<McsDocumentRelIrpDto> McsDocumentRelIrpDtos,
          SessionContext context, string scanDocumentsNowOrLater)
        {
            bool irpFlag = true;
            List<McsDocumentDto> mcsDocumentsDtoForUpload = new List<McsDocumentDto>();
            insertUpdateDocuments(allDocumetVos, mcsDocumentsDtoForUpload, context, McsDocumentRelIrpDtos, irpFlag , scanDocumentsNowOrLater);
        }

        /// <summary>
        /// This method is to update MCS_IR_VEH_CRDT when its intagible credit.
        /// </summary>
        /// <param name="supplementDto"></param>
        /// <param name="irpSessionContext"></param>
        public void updateMcsIrVehCreditforIntCredit(SupplementDto supplementDto, VehicleSupplementDto[] vehicleSupplementDtos, SessionContext irpSessionContext)
        {
            logger.debug("Entering BillingCommandService.updateMcsIrVehCreditforIntCredit()");
            try
            {
                {
                    TransLog transLog = _transLog;
                    // Looks up the code table entry for refund status PENDING, and its table code
                    // filters the credit query. If the lookup returns null, the next line throws
                    // and the catch block wraps the error.
                    CodeTableDto codeTableDto = _codeTableDao.getCodeTableCd("RFNDSTS", "PENDING");

                    List<McsIrVehCreditDto> mcsIrVehCreditDtos = _mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr,
                        Constants.CREDIT.INT_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, codeTableDto.getTableCode(), -1);

                    // Index into vehids. It moves forward only when a supplement vehicle takes a
                    // credit vehicle.
                    int VehId = 0;
                    if (mcsIrVehCreditDtos.Count > 0)
                    {
                        // Lists each credit vehicle once, in the order the DAO returns the credit rows.
                        // Credits are paired with supplement vehicles by position in this list.
                        List<int> vehids = mcsIrVehCreditDtos.Select(credit => credit.VehId).Distinct().ToList();

                        foreach (VehicleSupplementDto veh in vehicleSupplementDtos)
                        {

                            // Only supplement vehicles with a zero tax adjustment take a credit.
                            // For example, vehicles A (adjustment 0), B (12.50) and C (0) with
                            // credit vehicles 7 and 9: A gets the rows of 7, C gets the rows of 9,
                            // and B is skipped without moving the index.
                            if (veh.TaxAdjAmount.Equals(decimal.Zero))
                            {
                                // After every credit vehicle has been used, any remaining
                                // zero-adjustment vehicles are left unchanged. Credit vehicles
                                // beyond the number of eligible supplement vehicles are never
                                // touched.
                                if (VehId < vehids.Count)
                                {
                                    var dtos = mcsIrVehCreditDtos.Where(dto => dto.VehId.Equals(vehids[VehId])).ToList();

                                    foreach (McsIrVehCreditDto cr in dtos)
                                    {
                                        // The before image is logged ahead of any change, so the
                                        // trans log keeps the row as it was. The after image is
                                        // logged once the update has run.
                                        transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_CREDIT, "U", "B", TransLog.INVOICE_PROGRAM_IND, cr.getString());
                                        // Links the credit to the supplement and vehicle that
                                        // consumed it. SuppNo is cast to int.
                                        cr.ConSupNbr = (int)veh.SuppNo;
                                        cr.ConVehId = veh.VehID;
                                        cr.LastUpdTs = DateTime.Now;
                                        cr.LastUpdUserid = irpSessionContext.getUserId();
                                        cr.WorkStationId = irpSessionContext.WorkstationId;
                                        _mcsIrVehCreditDao.updateMcsIrVehCreditDto(cr);
                                        transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_CREDIT, "U", "A", TransLog.INVOICE_PROGRAM_IND, cr.getString());
                                    }
                                    VehId = VehId + 1;
                                }

                            }
                        }

                    }
                }
            }
            catch (Exception m)
            {                
                logger.fatal("Exception while fetching BillingCommandService.updateMcsIrVehCreditforIntCredit() from database.", m);
                // The new exception carries the original as its inner exception and adds the
                // original message to a fixed text.
                throw new Exception("Exception while fetching BillingCommandService.updateMcsIrVehCreditforIntCredit() from database." + m.Message, m);
            }
            finally
            {
            }

            logger.debug("Exiting BillingCommandService.updateMcsIrVehCreditforIntCredit()");
        }

        /// <summary>
        /// This method is to update MCS_IR_VEH_SUP_FEE
        /// </summary>
        /// <param name="supplementDto"></param>
        /// <param name="cabcard"></param>
        /// <param name="tear"></param>
        /// <param name="plate"></param>
        /// <param name="irpSessionContext"></param>
        public void updateVehicleSupplementFees(SupplementDto supplementDto, bool cabcard, bool tear, bool plate, SessionContext irpSessionContext)
        {
            logger.debug("Entering BillingCommandService.updateVehicleSupplementFees()");
            try
            {
                TransLog transLog = _transLog;
                List<VehicleSuppFeeDto> vehicleSuppFeeDtos = _vehSupFeeDao.getVehicleSupplementFeeDtos(
                    supplementDto.AccountNbr, supplementDto.FltNbr,
                        supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);

                // Every fee row of the supplement is updated and logged, even when no waiver
                // applies. In that case the before and after images are the same.
                foreach (var vfee in vehicleSuppFeeDtos)
                {
                    transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUP_FEE, "U", "B", TransLog.INVOICE_PROGRAM_IND, vfee.getString());

                    // The non-short-circuit & evaluates both operands, and the fee type comparison
                    // ignores case. A waived row moves its charged amount into OriFeesM and sets
                    // AdmFeeM to zero.
                    if (StringUtil.equalsIgnoreCase(vfee.AdmFeeType, "PLT") & plate)
                    {
                        vfee.WaiveF = "Y";
                        // OriFeesM has to be copied before AdmFeeM is zeroed, or the charged
                        // amount would be lost.
                        vfee.OriFeesM = vfee.AdmFeeM;
                        vfee.AdmFeeM = decimal.Zero;
                    }

                    // CAB and CHB fee types are both waived by the cab card flag.
                    if (StringUtil.equalsIgnoreCaseOr(vfee.AdmFeeType, new string[] { "CAB" , "CHB"}) & cabcard)
                    {
                        vfee.WaiveF = "Y";
                        vfee.OriFeesM = vfee.AdmFeeM;
                        vfee.AdmFeeM = decimal.Zero;
                    }

                    // TA fee types are waived by the tear flag in the same way as plates and cab
                    // cards.
                    if (StringUtil.equalsIgnoreCase(vfee.AdmFeeType, "TA") & tear)
                    {
                        vfee.WaiveF = "Y";
                        vfee.OriFeesM = vfee.AdmFeeM;
                        vfee.AdmFeeM = decimal.Zero;
                    }
                    _vehSupFeeDao.updateMcsIrVehSupFeeDto(vfee);
                    transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_SUP_FEE, "U", "A", TransLog.INVOICE_PROGRAM_IND, vfee.getString());
                }
            }
            catch (Exception m)
            {                
                logger.fatal("Exception while fetching BillingCommandService.updateVehicleSupplementFees() from database.", m);
                throw new Exception("Exception while fetching BillingCommandService.updateVehicleSupplementFees() from database." + m.Message, m);
            }
            finally
            {
            }

            logger.debug("Exiting BillingCommandService.updateVehicleSupplementFees()");
        }

        /// <summary>
        /// This method is to insert into supplement FEE table
        /// </summary>
        public int insertSupplementFee(SuppFeeDto suppFeeDto)
        {
            logger.debug("Entering BillingCommandService.insertSupplementFee()");
            // The method returns whatever the DAO insert returns. A failure is rethrown, so it
            // never shows up as the initial 0.
            int suppFeeId = 0;
            try
            {
                suppFeeId = _suppFeeDao.insertSupplementFee(suppFeeDto);

            }
            catch (Exception m)
            {                
                logger.fatal("Exception while fetching BillingCommandService.insertSupplementFee() from database.", m);
                throw new Exception("Exception while fetching BillingCommandService.insertSupplementFee() from database." + m.Message, m);
            }
            finally
            {
            }

            logger.debug("Exiting BillingCommandService.insertSupplementFee()");
            return suppFeeId;
        }

    }
}
