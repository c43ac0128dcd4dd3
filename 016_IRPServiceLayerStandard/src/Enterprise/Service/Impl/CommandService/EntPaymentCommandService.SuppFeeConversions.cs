/*
 * Turns payment-screen choices and session keys into fee records. It picks a delivery destination
 * from the chosen delivery type. It merges entered fee amounts into the stored supplement fee
 * rows, in a regular form and a correction form. It also builds one service transaction fee line
 * per service fee type. convertToSuppFeeDtos and convertToCorrSuppFeeDtos follow the same steps:
 * load the stored rows for the session's account and fleet, overwrite the amounts of matching
 * types, then append rows for the remaining nonzero types.
 */
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Hosting;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Service.Impl.CommandService;
using Utility.Standard.Util;
using Utility.Standard.Vo.IRP;
using IRPServiceLayer.Standard.Service.Impl.QueryService;
using Microsoft.Extensions.Configuration;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Vo.Enterprise;
using IRPServiceLayer.Standard.Enterprise.Service.Impl.QueryService;
using static Utility.Standard.Util.AdminFeesTypes;
using Ionic.Zip;
using Newtonsoft.Json;

using IRPDataLayer.ErrorCorrection.Dao;
using CommonConstants = Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Errorcorrection;
using iTextSharp.text;
using static Utility.Standard.Util.Constants;
using iTextSharp.text.pdf;
using System.Transactions;
using System.ServiceModel;
using System.Data;
using System.Net.Mail;
using Newtonsoft.Json.Linq;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class EntPaymentCommandService : IEntPaymentCommandService
    {
        /// <summary>
        /// Maps the case-insensitive delivery type to one field of the model: P gives the printer,
        /// E the email address and F the fax number. Any other type, including null, returns an
        /// empty string.
        /// </summary>
        private string getDeliveryDetails(InitPaymentVo model)
        {
            string deliveryDetails = string.Empty;
            if (StringUtil.equalsIgnoreCase(model.ElectronicDeliveryType, "P"))
            {
                deliveryDetails = model.Prinnter;
            }
            else if (StringUtil.equalsIgnoreCase(model.ElectronicDeliveryType, "E"))
            {
                deliveryDetails = model.EmailId;
            }
            else if (StringUtil.equalsIgnoreCase(model.ElectronicDeliveryType, "F"))
            {
                // Removes the underscores and hyphens left by the input mask, then trims, so
                // "555-123_4567 " becomes "5551234567".
                deliveryDetails = model.FaxNo.Replace("_", "").Replace("-", "").Trim();
            }

            return deliveryDetails;
        }

        /// <summary>
        /// Copies only the account, fleet, expiry and supplement keys plus the fee amount, and
        /// stamps the current time. The fee type, original amount, office and user are not carried
        /// over.
        /// </summary>
        private CorrectionSupplementFeeDto ConvertToSuppFeeDto(SuppFeeDto supFee)
        {
            var dto = new CorrectionSupplementFeeDto();
            dto.setAccountNbr(supFee.getAccountNbr());
            dto.setFltNbr(supFee.getFltNbr());
            dto.setFltExpCcyy(supFee.getFltExpCcyy());
            dto.setFltExpMm(supFee.getFltExpMm());
            dto.AdmFeeM = supFee.AdmFeeM;
            dto.setSuppNbr(supFee.getSuppNbr());
            dto.setlastUpdTs(DateTime.Now);
            return dto;
        }

        /// <summary>
        /// Returns the stored supplement fee rows with entered amounts applied, followed by new
        /// rows for fee types that have no stored row. The LRP fee, and the USD wire transfer fee
        /// for MO, can also come from the model's fee rows.
        /// </summary>
        private List<SuppFeeDto> convertToSuppFeeDtos(Dictionary<string, decimal> feetypes, SessionContext sessionContext, InitPaymentVo model)
        {
            List<SuppFeeDto> SuppFeeDtos = new List<SuppFeeDto>();
            var supFeeRes = _iPaymentQueryService.getSuppFeeFor(Convert.ToInt32(sessionContext.getAccountNumber()),
                                                           sessionContext.getFleetNumber(),
                                                           sessionContext.getFleetExpCcYy(),
                                                           sessionContext.getFleetExpMm(),
                                                           sessionContext.getSupplementNbr());
            SuppFeeDtos = supFeeRes.ToList();
            // A stored row whose type is a key in feetypes takes that amount; other stored rows
            // keep their amounts. For example, stored LRP=10 and DEN=5 with feetypes {DEN:20,
            // ABC:7} gives LRP=10 and DEN=20.
            SuppFeeDtos.ForEach(a => a.AdmFeeM = feetypes.Keys.Contains(a.AdmFeeType) ? feetypes[a.AdmFeeType] : a.AdmFeeM);

            // Keeps only the types with no stored row, so in the example only ABC:7 remains. The
            // result is a new dictionary, so the Add calls below do not change the caller's
            // dictionary.
            feetypes = feetypes.Where(a => !SuppFeeDtos.Any(b => b.AdmFeeType.Equals(a.Key))).ToList().ToDictionary(a => a.Key, a => a.Value);

            // Takes the first LRP row on the payment model with a positive amount; zero or
            // negative LRP entries are ignored.
            var intersect = model.FeeDetailRows.Where(a => a.FeeCode.Equals("LRP") && a.FeeAmount > 0)
                .FirstOrDefault();

            var facSuppFee = SuppFeeDtos.Where(a => a.AdmFeeType.Equals("LRP")).FirstOrDefault();
            // The model's LRP amount is used only when no stored LRP row exists, so a stored LRP
            // row is never overwritten from the model here.
            if (facSuppFee == null && intersect != null)
            {
                feetypes.Add(intersect.FeeCode, intersect.FeeAmount);
            }

            // The USD wire transfer fee is taken from the model only when the base jurisdiction is
            // MO, by the same stored-row-first rule as LRP.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                var intersectUSWT = model.FeeDetailRows.Where(a => a.FeeCode.Equals(AdminFeesTypes.USD_WIRE_TRANSFER) && a.FeeAmount > 0)
                        .FirstOrDefault();

                var facSuppFeeUSWT = SuppFeeDtos.Where(a => a.AdmFeeType.Equals(AdminFeesTypes.USD_WIRE_TRANSFER)).FirstOrDefault();
                if (facSuppFeeUSWT == null && intersectUSWT != null)
                {
                    feetypes.Add(intersectUSWT.FeeCode, intersectUSWT.FeeAmount);
                }
            }

            foreach (var feeType in feetypes)
            {
                var supFee = new SuppFeeDto();
                // Types whose amount is exactly zero produce no row. Negative amounts still
                // produce one.
                if (feeType.Value != 0)
                {
                    supFee.setAccountNbr(Convert.ToInt32(sessionContext.getAccountNumber()));
                    supFee.setFltNbr(sessionContext.getFleetNumber());
                    supFee.setFltExpCcyy(sessionContext.getFleetExpCcYy());
                    supFee.setFltExpMm(sessionContext.getFleetExpMm());
                    supFee.setSuppNbr(sessionContext.getSupplementNbr());
                    supFee.AdmFeeM = feeType.Value;
                    supFee.AdmFeeType = feeType.Key;
                    // A new row starts with its original amount equal to its current amount, both
                    // taken from the entered value.
                    supFee.OriFeeM = feeType.Value;
                    supFee.OfficeId = sessionContext.OfficeId;
                    supFee.LastUpdUserid = sessionContext.UserId;
                    supFee.LastUpdTs = DateTime.Now;
                    SuppFeeDtos.Add(supFee);
                }
            }
            return SuppFeeDtos;
        }

        /// <summary>
        /// Correction counterpart of convertToSuppFeeDtos. Stored rows are read through the
        /// correction DAO using the session's CorUid, and new rows are tagged with that CorUid. No
        /// fee types are added from the payment model.
        /// </summary>
        private List<CorrectionSupplementFeeDto> convertToCorrSuppFeeDtos(Dictionary<string, decimal> feetypes, Utility.Standard.Util.SessionContext context)
        {
            List<CorrectionSupplementFeeDto> SuppFeeDtos = new List<CorrectionSupplementFeeDto>();
            var supFeeRes = _correctionSupplementFeeDao.getSupplementFeeDetail(Convert.ToInt32(context.getAccountNumber()),
                                                       context.getFleetNumber(),
                                                       context.getFleetExpCcYy(),
                                                       context.getFleetExpMm(),
                                                       context.CorUid);
            SuppFeeDtos = supFeeRes.ToList();
            // Same overwrite rule as the regular version: a stored type present in feetypes takes
            // the new amount, and the others keep theirs.
            SuppFeeDtos.ForEach(a => a.AdmFeeM = feetypes.Keys.Contains(a.AdmFeeType) ? feetypes[a.AdmFeeType] : a.AdmFeeM);

            feetypes = feetypes.Where(a => !SuppFeeDtos.Any(b => b.AdmFeeType.Equals(a.Key))).ToList().ToDictionary(a => a.Key, a => a.Value);

            foreach (var feeType in feetypes)
            {
                var supFee = new CorrectionSupplementFeeDto();
                // Zero amounts are skipped, so a fee entered as zero adds no new correction row.
                if (feeType.Value != 0)
                {
                    supFee.setUid(context.CorUid);
                    supFee.setAccountNbr(Convert.ToInt32(context.getAccountNumber()));
                    supFee.setFltNbr(context.getFleetNumber());
                    supFee.setFltExpCcyy(context.getFleetExpCcYy());
                    supFee.setFltExpMm(context.getFleetExpMm());
                    supFee.setSuppNbr(context.getSupplementNbr());
                    supFee.AdmFeeM = feeType.Value;
                    supFee.AdmFeeType = feeType.Key;
                    supFee.OriFeeM = feeType.Value;
                    supFee.OfficeId = context.OfficeId;
                    supFee.LastUpdUserid = context.UserId;
                    supFee.LastUpdTs = DateTime.Now;
                    SuppFeeDtos.Add(supFee);
                }
            }

            return SuppFeeDtos;
        }

        /// <summary>
        /// Builds one transaction fee line for each service fee type, in input order. The line's
        /// name and GL code come from the fee type. The amount comes from the first supplement fee
        /// row with the same type. Failing that, it comes from a per-code fallback: CAD and USD
        /// totals, the USD supplement list, or invoice amounts.
        /// </summary>
        private List<MvSrvcTransFeeDto> converToMvSrvcTransFeeDtoList(SessionContext context, List<CdSrvcFeeTypeDto> cdSrvcTransFeeDtoList, List<SuppFeeDto> suppFeeDtoList, decimal amtCad, decimal amtUsd, List<McsIrSupFeeUsdDto> suppFeeUSD, EntInvoiceDto entinvoiceDto)
        {
            logger.debug("Entering EntPaymentCommandService.converToMvSrvcTransFeeDtoList()");
            var mvSrvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();
            foreach (CdSrvcFeeTypeDto srvcFeeDto in cdSrvcTransFeeDtoList)
            {
                MvSrvcTransFeeDto mvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                mvSrvcTransFeeDto.SrvcTransFeeNm = srvcFeeDto.SrvcFeeType;
                mvSrvcTransFeeDto.SrvcTransGlCd = srvcFeeDto.FeeGlCd;

                // A direct type match wins over every special code below, so an NSF supplement row
                // is used before the DEN fallback.
                if (suppFeeDtoList.Any(a => a.AdmFeeType.Equals(srvcFeeDto.SrvcFeeType)))
                {
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(suppFeeDtoList.Where(a => a.AdmFeeType.Equals(srvcFeeDto.SrvcFeeType)).Select(a => a.AdmFeeM).FirstOrDefault()); ;
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("NSF"))
                {
                    // Without an NSF row, NSF takes the DEN row's amount. If there is no DEN row
                    // either, the amount is 0.
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(suppFeeDtoList.Where(a => a.AdmFeeType.Equals("DEN")).Select(a => a.AdmFeeM).FirstOrDefault());
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("JRC"))
                {
                    // JRC and JRU take the passed CAD and USD amounts unchanged.
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(amtCad);
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("JRU"))
                {
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(amtUsd);
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("NSU"))
                {
                    // NSU is read from the USD supplement list's NSF row, not from suppFeeDtoList.
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(suppFeeUSD.Where(a => a.AdmFeeType.Equals("NSF")).Select(a => a.AdmFeeM).FirstOrDefault());
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("MAC"))
                {
                    // MAC is set only when the invoice's CAD adjustment is positive. Otherwise
                    // SrvcFeeAmt is left unassigned on this line.
                    if (entinvoiceDto.InvoiceAdjAmtCad > 0)
                    {
                        mvSrvcTransFeeDto.SrvcFeeAmt = entinvoiceDto.InvoiceAdjAmtCad;
                    }
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("RUS"))
                {
                    // RUS likewise takes the rounded USD amount due only when it is positive.
                    if (entinvoiceDto.InvoiceAmtDueRoundedUsd > 0)
                    {
                        mvSrvcTransFeeDto.SrvcFeeAmt = entinvoiceDto.InvoiceAmtDueRoundedUsd;
                    }
                }

                // Every line gets today's date, a zero override amount, an empty override
                // authority and an override flag of "N", whatever its fee type.
                mvSrvcTransFeeDto.SrvcTransDt = DateTime.Today;
                mvSrvcTransFeeDto.OrAmt = 0;
                mvSrvcTransFeeDto.OrAuth = "";
                mvSrvcTransFeeDto.OverF = "N";

                mvSrvcTransFeeDtoList.Add(mvSrvcTransFeeDto);
            }
            logger.debug("Exiting EntPaymentCommandService.converToMvSrvcTransFeeDtoList()");
            return mvSrvcTransFeeDtoList;
        }
    }
}
