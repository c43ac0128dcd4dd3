/*
 * Declares the billing query contract: invoice, exchange-rate, supplement-fee, fleet, account and
 * escrow lookups, plus validation, fee conversion and fee-calculation entry points. Most lookups
 * key a supplement by account number, fleet number, fleet expiry year and month, and supplement
 * number, in that order. Several members report results through ref decimal parameters or a
 * returned AppErrors rather than only through the return value, so callers must read both.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using System.Collections.Generic;
using static Utility.Standard.Vo.IRP.BillingVo;
using Utility.Standard.Dto.Errorcorrection;

namespace IRPServiceLayer.Standard.Service.IQuery
{
    public interface IBillingQueryService
    {
        EntInvoiceDto fetchInvoiceFor(int invNo);
        ExchRateDto fetchExchRateFor(ExchRateDto exchRtDto);
        SuppFeeDto[] getSuppFeeFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        SupplementDto searchSupplementsFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        FleetDto getFleet(int accountNumber, short fleetNumber, short fleetExpCcYy, short fleetExpMm);
        AccountDto getAccount(int accountNbr);
        CodeTableDto getCodeTableDesc(string tableName, string tableCd);
        /// <summary>
        /// The AppErrors parameter is both an input and the return type. It shares the method's
        /// name, which C# allows because parameters and methods sit in different scopes.
        /// </summary>
        AppErrors validate(SupplementDto supplementDto, EntInvoiceDto entInvDto, int totalVehicleEnter, List<CommentDtoVO> commentList, AppErrors validate, SessionContext context);
        AppErrors ValidateVehicleLevel(SupplementDto supplementDto);
        decimal getShippingFeeByType(int vehPlateCount, int vehStkrCount, DateTime suppEffDate);
        /// <summary>
        /// Both amounts are ref, so an implementation can overwrite the caller's variables. C#
        /// requires them to be definitely assigned before the call.
        /// </summary>
        void getHalfPaymentAmounts(SessionContext SessionContext, ref decimal firstHalfM, ref decimal secondHalfM);
        Boolean isPenaltyCharged(DateTime PaymentReciptDate, DateTime InstallmentDuedate);
        McsIrSupFeeUsdDto[] getSuppFeeUSDFor(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo);
        /// <summary>
        /// The filters arrive as lists (application types, session ids, payments) together with a
        /// single escrow status string and a flag.
        /// </summary>
        List<MvCustCrEscrowDto> getMaxAvailableProcessedCustCrEscrowDtoList(int accountNo, List<string> appType, List<int> sessionId, List<string> paymentList, string escrowPaymentStatus, bool considerCurAmtF);
        SuppFeeDto getSuppFee(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, string feeType);
        MvCustCrEscrowDto getMvCustCrEscrowForPrePayment(int accountNo, int sessionId, string escrowReason, string apptype);
        AppErrors validateMaualAdj(int invoiceNbr);
        int getYearsInService(int modelYear, DateTime effectiveDate);
        EntInvoiceDto convertToEntInvoiceDto(SupplementDto supplementDto, EntInvoiceDto entInvDto, string officeId);
        /// <summary>
        /// isErrorCorrection is optional with a default of false. The default is compiled into each
        /// call site, so changing it only affects callers once they are rebuilt.
        /// </summary>
        OverrideSupfeeDto GetOverrideSuppFeeDto(List<SuppFeeDto> suppFeeDtos, List<CorrectionSupplementFeeDto> corrSuppFeeDtos, bool isErrorCorrection = false);
        decimal getCurrentExchangeRate(DateTime currentDate);
        /// <summary>
        /// The three convertToFeeDetails overloads are chosen by the element type of the list.
        /// Passing a literal null as the second argument is ambiguous between the first two and
        /// will not compile without a cast.
        /// </summary>
        List<FeeDetailRow> convertToFeeDetails(SessionContext context, List<SuppFeeDto> suppFeeDtos);
        List<FeeDetailRow> convertToFeeDetails(SessionContext context, List<CorrectionSupplementFeeDto> suppFeeDtos);
        /// <summary>
        /// Unlike the other two overloads, this one takes no SessionContext and returns
        /// FeeDetailsRowVo rows rather than FeeDetailRow rows.
        /// </summary>
        List<FeeDetailsRowVo> convertToFeeDetails(List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos);
        string callFeeCalculator(SessionContext irpSessionContext, bool restartableMode, SupplementDto supplementDto);
        /// <summary>
        /// Results come back two ways: a Tuple of two decimals and writes through the ref baseFee
        /// and ref creditFee parameters.
        /// </summary>
        Tuple<decimal, decimal> getSplitedScheduledFees(int accountNumber, short fleetNumber, short fleetExpYear, short fleetExpMonth, short suppNo, List<BaseVehFeesDto> baseVehFeesDtos, ref decimal baseFee, ref decimal creditFee);
    }
}
