/*
 * Prepares an IRP payment for the supplement identified by the account, fleet, expiry and
 * supplement keys in the web context. The supplement, fleet and invoice are loaded first, and
 * nothing is done unless the supplement's state indicator is something other than "P" or "C". In
 * that case a fresh SupplementDto is filled with the delivery and payment details, and a list of
 * fee types is built. That list is turned into MvSrvcTransFeeDto rows by
 * converToMvSrvcTransFeeDtoList and passed, with the CMV fee rows, to IrpInitpayment. Errors from
 * that call are copied into AppErrors; otherwise a positive net amount fills the response's
 * summary fields.
 */
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Linq;

namespace IRPMvc.Core.Controllers.API;

public partial class IRPServiceController : ControllerBase
{
    public PrePaymentResponseDto InitPayment_Proceed(AppErrors AppErrors, DateTime paymentReceiptDt, string serviceLocation, string mailingFlag,
        string electronicDeliveryType, string faxNo, string emailId, decimal netAmountDue, decimal cmvFee, string elecDelDetails, string batchCredF,
        PrePaymentResponseDto prePaymentResponse, string paymentType)
    {
        // The keys are copied out once so the lookups below all address the same supplement.
        int accountNumber = Convert.ToInt32(webContext.AccountNumber);
        short fleetNumber = webContext.FleetNumber;
        short fleetExpMm = webContext.FleetExpMm;
        short fleetExpCcYy = webContext.FleetExpCcYy;
        short supplementNbr = webContext.SupplementNbr;
        SessionContext sessionContext = webContext.ToSessionContext();

        SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);
        FleetDto fleetDto = _iFleetQueryService.getFleet(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm);
        Utility.Standard.Dto.Enterprise.EntInvoiceDto entinvoiceDto = _iPaymentQueryService.getEntInvoicDto(supplementDto.getInvoiceNbrInd());

        // When the state is "P" or "C" (any case), the block is skipped and the caller's
        // prePaymentResponse is returned unchanged.
        if (!StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppStateInd(), "P", "C"))
        {
            SupplementDto supp = new();
            supp.setPaymentD(paymentReceiptDt);
            supp.setPayReceiptDt(paymentReceiptDt);
            supp.setShipChk("N");
            supp.SrvcLocation = serviceLocation;
            supp.MailF = mailingFlag;
            supp.ElecDeliveryType = electronicDeliveryType;

            // A fax number is kept as digits only: underscores, hyphens and outer spaces are
            // stripped.
            if (electronicDeliveryType.Trim() == "F")
            {
                supp.RprntComment = faxNo.Replace("_", "").Replace("-", "").Trim();
            }

            if (electronicDeliveryType.Trim() == "E")
            {
                supp.RprntComment = emailId;
            }

            if (paymentType == "FP")
            {
                supp.setPaymentOption("F");
            }
            else
            {
                supp.setPaymentOption(Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE);
            }

            // These fees are read through the session context; their "CBKFPTY" rows reduce the CMV
            // fee, and the array is also passed on to IrpInitpayment.
            SuppFeeDto[] suppFeeDtosforCMV = _iPaymentQueryService.getSuppFeeFor(Convert.ToInt32(sessionContext.getAccountNumber()),
                sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(), sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr());

            decimal cmvsuppFees = 0.00M;
            string sq = "N";
            // Example: cmvFee 50.00 with "CBKFPTY" rows totalling 20.00 leaves 30.00; with no such
            // rows the sum is 0 and cmvFee is unchanged.
            cmvFee = cmvFee - suppFeeDtosforCMV.Where(x => x.AdmFeeType == "CBKFPTY").Sum(x => x.AdmFeeM);

            // The reprint comment is reassigned from elecDelDetails here, so the fax or email
            // value written above is replaced.
            supp.ElecDeliveryType = electronicDeliveryType;
            supp.RprntComment = elecDelDetails;
            supp.BatchCredF = batchCredF;
            SuppFeeDto[] suppFeeFor = _iPaymentQueryService.getSuppFeeFor(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr);
            List<Utility.Standard.Dto.Enterprise.CdSrvcFeeTypeDto> cdSrvcFeeTypeDtoList = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();
            List<SuppFeeDto> suppFeeList = suppFeeFor.ToList();
            // Keeps only the code-table fee types that appear, by case-sensitive match, among the
            // supplement's own fee rows; these later take their amounts from those rows.
            List<Utility.Standard.Dto.Enterprise.CdSrvcFeeTypeDto> feeTypes = cdSrvcFeeTypeDtoList
                .Where(a => suppFeeList.Any(b => b.AdmFeeType.Equals(a.SrvcFeeType))).ToList();

            // A nonzero invoice adjustment adds "MADJ" for IRP fleets, or "MADJI" for any other
            // fleet type; the converter fills either one with the adjustment amount.
            if (entinvoiceDto.InvoiceAdjAmtUsd != 0.00M)
            {
                if (fleetDto.CMVFleetType == AppType.IRP)
                {
                    feeTypes.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("MADJ")).ToList());
                }
                else
                {
                    feeTypes.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("MADJI")).ToList());
                }
            }

            if (cmvsuppFees > 0.00M)
            {
                feeTypes.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("JRB")).ToList());
            }

            if (Constants.IsCanadianJurisdiction)
            {
                feeTypes.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("JRFCAD")).ToList());
            }

            // "JRF" is always appended, so a full-fee row is produced on every pass through this
            // block.
            feeTypes.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("JRF")).ToList());

            // A CMV fee row is only added while the reduced fee is still positive. Adding it to
            // suppFeeList lets the converter take its amount through the matching-fee branch.
            if (cmvFee > 0.00M)
            {
                SuppFeeDto suppFeeDtoNew = new();
                suppFeeDtoNew.setAccountNbr(supp.getAccountNbr());
                suppFeeDtoNew.setFltNbr(supp.getFltNbr());
                suppFeeDtoNew.setFltExpCcyy(supp.getFltExpCcYy());
                suppFeeDtoNew.setFltExpMm(supp.getFltExpMm());
                suppFeeDtoNew.setSuppNbr(supp.getSuppNbr());
                suppFeeDtoNew.setAdmFeeType("CMV");
                suppFeeDtoNew.setAdmFeeM(cmvFee);
                suppFeeDtoNew.setWaiveFlag("N");
                suppFeeDtoNew.setlastUpdTs(System.DateTime.Now.Date);
                suppFeeDtoNew.setLastUpdUserid(supp.getLastUpdUserId());
                suppFeeDtoNew.OfficeId = supp.OfficeId;
                suppFeeDtoNew.setOriFeeM(cmvFee);
                suppFeeList.Add(suppFeeDtoNew);
                feeTypes.AddRange(cdSrvcFeeTypeDtoList.Where(a => a.SrvcFeeType.Equals("CMV")).ToList());
            }

            decimal addedTailerFees = 0.0M;
            VehicleSupplementDto[] vehFees = _iVehicleQueryService.fetchVehicleSuppDetails(Convert.ToInt32(sessionContext.getAccountNumber()),
                       sessionContext.getFleetNumber(), sessionContext.getFleetExpCcYy(),
                       sessionContext.getFleetExpMm(), sessionContext.getSupplementNbr());

            // Trailer fees from every vehicle on the supplement are summed for the installment
            // split of the base fee.
            foreach (var record in vehFees)
            {
                addedTailerFees += _iPaymentQueryService.GetTrailerFeesCalculation(record);
            }

            decimal baseFee = new();
            decimal baseCredit = new();
            decimal fullFee = new();
            decimal fullCredit = new();

            // The four totals start at zero and are filled through the ref arguments for the base
            // jurisdiction.
            _iVehicleQueryService.getVehiclesFees(accountNumber, fleetNumber, fleetExpCcYy, fleetExpMm, supplementNbr, Constants.UtilSettings.BaseJuris, ref baseFee,
                ref baseCredit, ref fullFee, ref fullCredit, false);
            List<Utility.Standard.Dto.Enterprise.MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = converToMvSrvcTransFeeDtoList(feeTypes, suppFeeList, baseFee, baseCredit, fullFee, fullCredit, entinvoiceDto, null, 0.00M, supp,addedTailerFees);

            prePaymentResponse = IrpInitpayment(supp, suppFeeDtosforCMV,
                    paymentReceiptDt, false, null,
                    netAmountDue, sq, mvSrvcTransFeeDtoList);

            // A non-null error set wins: it is recorded in AppErrors and the response is returned
            // without the summary fields.
            if (prePaymentResponse.getIrpErrors() != null)
            {
                AppErrors.addAppErrors(prePaymentResponse.getIrpErrors());
                return prePaymentResponse;
            }
            else if (netAmountDue > 0.00M)
            {
                prePaymentResponse.setCanId(Convert.ToString(sessionContext.AccountNumber));
                prePaymentResponse.setTotalDue(netAmountDue.ToString());
                prePaymentResponse.setNetAmt(netAmountDue.ToString());
                prePaymentResponse.setAppType(AppType.IRP);
                prePaymentResponse.setUserId(sessionContext.getUserId());
            }
        }
        return prePaymentResponse;
    }

    /// <summary>
    /// Builds one fee row per fee type, in list order. A type present in suppFeeDtoList takes that
    /// fee's amount; "MADJ"/"MADJI" take the invoice adjustment; "JRB" and "JRF" are derived from
    /// the vehicle totals. Any other type keeps the amount a new entity starts with.
    /// </summary>
    private List<Utility.Standard.Dto.Enterprise.MvSrvcTransFeeDto> converToMvSrvcTransFeeDtoList(List<Utility.Standard.Dto.Enterprise.CdSrvcFeeTypeDto> cdSrvcTransFeeDtoList,
        List<SuppFeeDto> suppFeeDtoList, decimal baseFee, decimal baseCredit, decimal fullFee, decimal fullCredit,
        Utility.Standard.Dto.Enterprise.EntInvoiceDto entinvoiceDto, List<BaseVehFeesDto> baseVehFeesDtos, decimal extConCredit, SupplementDto suppDto, decimal addedTailerFees)
    {
        List<Utility.Standard.Dto.Enterprise.MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = new();

        foreach (var srvcFeeDto in cdSrvcTransFeeDtoList)
        {
            Utility.Standard.Dto.Enterprise.MvSrvcTransFeeDto entity = new();
            entity.SrvcTransFeeNm = srvcFeeDto.SrvcFeeType;
            entity.SrvcTransGlCd = srvcFeeDto.FeeGlCd;

            // If several fee rows share a type, only the first one's amount is used.
            if (suppFeeDtoList.Any(a => a.AdmFeeType.Equals(srvcFeeDto.SrvcFeeType)))
            {
                entity.SrvcFeeAmt = Convert.ToDecimal(suppFeeDtoList.Where(a => a.AdmFeeType.Equals(srvcFeeDto.SrvcFeeType))
                    .Select(a => a.AdmFeeM).FirstOrDefault());
            }
            else if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "MADJ", "MADJI"))
            {
                if (entinvoiceDto.InvoiceAdjAmtUsd != 0.00M)
                {
                    entity.SrvcFeeAmt = entinvoiceDto.InvoiceAdjAmtUsd;
                }
            }
            else if (srvcFeeDto.SrvcFeeType.Equals("JRB"))
            {
                // For installment payments the base amount is split into quarters, and this row
                // carries the first installment.
                if ((StringUtil.equalsIgnoreCase(suppDto.PaymentOption, Constants.PaymentTypeForIRP.INSTALLMENT_PAYMENT_TYPE)))
                {
                    // Worked example with net base 1000.10 and no trailer fees: a quarter rounds
                    // to 250.03, four of them make 1000.12, over is -0.02, and the row is 250.03 -
                    // 0.02 = 250.01. The first installment thus absorbs the rounding gap. Trailer
                    // fees are left out of the quartering and added in full to this first
                    // installment.
                    decimal val1 = baseFee - baseCredit;
                    decimal val2 = val1;
                    decimal val3 = Math.Round(val1/4, 2, MidpointRounding.AwayFromZero) * 4;
                    decimal over = val2 - val3;
                    val1 = Math.Round((val1-addedTailerFees) / 4, 2, MidpointRounding.AwayFromZero) + addedTailerFees;
                    val1 = val1 + over;
                    entity.SrvcFeeAmt = val1;
                }
                else entity.SrvcFeeAmt = (baseFee - baseCredit);
            }
            else if (srvcFeeDto.SrvcFeeType.Equals("JRF"))
            {
                // Full-fee part beyond the base, net of the matching credits. Example: full 1500,
                // base 1000, full credit 300, base credit 100 gives 500 - 200 = 300.
                entity.SrvcFeeAmt = ((fullFee - baseFee) - (fullCredit - baseCredit));
            }
            // Every row is stamped with today's date and an empty override, with its override flag
            // set to "N".
            entity.SrvcTransDt = System.DateTime.Today;
            entity.OrAmt = 0.00M;
            entity.OrAuth = string.Empty;
            entity.OverF = "N";
            mvSrvcTransFeeDtoList.Add(entity);
        }
        return mvSrvcTransFeeDtoList;
    }
}
