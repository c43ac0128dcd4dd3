/*
 * Declares the contract for a billing command service. Its members take supplement, invoice, fee,
 * document and comment objects, usually with a SessionContext, and give results back in two ways:
 * through return values (AppErrors, bool, int, decimal, string, a SupplementDto, an EntInvoiceDto
 * or a list of SuppFeeDto) or through ref parameters. GVWConsumeAndUpdate,
 * CalculateRegandCreditForQuaterPayment, IseligibleforLaterenewalPanelty, BillingProcess and
 * CheckToGenerateVehiclePermitReport write into the caller's variables. C# requires those
 * variables to be definitely assigned before the call, and callers read them afterwards.
 * reCalculateBilling and generateBilling each take an AppErrors argument and also return an
 * AppErrors.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;

namespace IRPServiceLayer.Standard.Service.ICommand
{
    public interface IBillingCommandService
    {
        void updateSupplementsFor(SupplementDto supplementDto, EntInvoiceDto entInvoiceDto);
        void updateFromSupplementStatus(SessionContext irpContext, string supplementStatus);
        bool reinstatementProcess(SessionContext SessionContext);
        /// <summary>
        /// The document value objects and the document relation objects arrive as two separate
        /// lists, and scanDocumentsNowOrLater is passed as a string rather than a bool.
        /// </summary>
        void supplementDocumentCollection(List<DocumentsVo> allDocumetVos, List<McsDocumentRelIrpDto> McsDocumentRelIrpDtos,
                                          SessionContext context, string scanDocumentsNowOrLater);
        /// <summary>
        /// Takes both the SupplementDto and an array of VehicleSupplementDto for that supplement
        /// alongside the context.
        /// </summary>
        void updateMcsIrVehCreditforIntCredit(SupplementDto supplementDto, VehicleSupplementDto[] vehicleSupplementDtos, SessionContext context);
        /// <summary>
        /// The three bool switches share one type and are positional, so callers must keep their
        /// order: cabcard, tear, plate.
        /// </summary>
        void updateVehicleSupplementFees(SupplementDto supplementDto, bool cabcard, bool tear, bool plate, SessionContext context);
        void insertUpdateDocuments(List<DocumentsVo> allDocuments, List<McsDocumentDto> mcsDocuments, SessionContext context, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtosForm, bool docSp5, string scanDocumentsNowOrLater);
        int insertSupplementFee(SuppFeeDto suppFeeDto);
        /// <summary>
        /// ConsumedGVWCreditAmt is passed by ref, so the implementation can change the caller's
        /// decimal. The account, fleet expiry year and month, fleet number and supplement number
        /// are passed as separate arguments alongside suppDto.
        /// </summary>
        void GVWConsumeAndUpdate(SupplementDto suppDto, int invoiceNo, SessionContext context, int accountNo, short fleetExpYear, short fleetExpMonth, short fleetNo, int suppNbr, ref decimal ConsumedGVWCreditAmt);
        /// <summary>
        /// mailingFee and adjMailingFee are both decimals, and three comment lists of the same type
        /// follow mailIn. Swapping any of them still compiles, so argument order must be kept
        /// exactly.
        /// </summary>
        AppErrors reCalculateBilling(SessionContext context, AppErrors errors, SupplementDto suppDto, EntInvoiceDto entInvDto, OverrideSupfeeDto overrideSupfeeDto,
                                     decimal mailingFee, decimal adjMailingFee, bool mailIn, List<CommentDtoVO> IMcommentList, List<CommentDtoVO> IFcommentList, List<CommentDtoVO> IcommentList,
                                     List<McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, List<DocumentsVo> allDocumetVos,
                                     string remoteAddr, List<Utility.Standard.Vo.IRP.BillingVo.FeeDetailRow> IFeeTypeList);
        /// <summary>
        /// Takes the same account, fleet, expiry and supplement key as
        /// calculateAndStoreTierForErrorCorrection. This overload takes a SessionContext, while the
        /// other takes an int corUid instead, and both report only a bool.
        /// </summary>
        bool calculateAndStoreTier(int account_nbr, short fl_nbr, short fl_exp_ccyy, short fl_exp_mm, short sup_nbr, SessionContext context);
        bool calculateAndStoreTierForErrorCorrection(int accountNbr, short flNbr, short flExpCcyy, short flExpMm, short supNbr, int corUid);
        /// <summary>
        /// Returns nothing directly: all twelve results come back through the ref decimal
        /// parameters, covering fees, credits and adjustments plus separate figures for
        /// non-eligible vehicles. Each must be an assigned variable in the caller.
        /// </summary>
        void CalculateRegandCreditForQuaterPayment(FleetDto fleetdto, SupplementDto suppdto, VehicleSupplementDto[] vehSupplementDtos, List<BaseVehFeesDto> baseVehFeesDtos, List<VehiclePermitCreditDto> vehiclePermitCreditDtos, VehicleFeeDto[] vehicleFeeDtos, ref decimal registrationFee, ref decimal CreditApplied,
                                                   ref decimal regAdjust, ref decimal creditAdjust, ref decimal registrationFeeOfNonEligibleveh, ref decimal CreditAppliedOfNonEligibleveh,
                                                   ref decimal InstateCreditOfNonEligibleveh, ref decimal PermitCreditOfNonEligibleveh, ref decimal PCRegfees, ref decimal PCRegFeesOfNoneligibleveh,
                                                   ref decimal PCInstateCreditOfNonEligible, ref decimal PCPermitCreditOfNonEligibleveh);
        /// <summary>
        /// Has the longest parameter list. shippingFee, nsfUSDFees and adjMailingFee are decimals
        /// and four comment lists share one type, so named arguments help keep them apart. Fee type
        /// amounts arrive as a string-to-decimal dictionary.
        /// </summary>
        AppErrors generateBilling(SupplementDto suppDto, EntInvoiceDto entInvDto, decimal shippingFee, decimal nsfUSDFees, bool restartableMode,
                                  SessionContext irpSessionContext, string remoteAddr, OverrideSupfeeDto overrideSupfeeDto,
                                  List<CommentDtoVO> IMcommentList, List<CommentDtoVO> IFcommentList, List<CommentDtoVO> IcommentList, AppErrors irpErrors,
                                  List<McsDocumentDto> mcsDocumentDtoList, List<McsDocumentRelIrpDto> mcsDocumentRelIrpDtoList, List<DocumentsVo> allDocumetVos, List<CommentDtoVO> CHcommentList,
                                  decimal adjMailingFee, string scanDocumentsNowOrLater, Dictionary<string, decimal> FeetypePairs, SessionDocumentVo sessionDocumentVo);      
        /// <summary>
        /// Returns a bool and also writes noofveh back to the caller by ref.
        /// </summary>
        bool IseligibleforLaterenewalPanelty(SupplementDto suppDto, string supplementtype, VehicleSupplementDto[] vehicleSupplementDtos, DateTime billOrPayDate, ref int noofveh, SessionContext context);
        int getTierValue(decimal total_miles);
        decimal calculateInvoiceamountForFirstInstallment(SessionContext context);
        AppErrors validateMaualAdjForInstallment(int invoiceNbr,SessionContext context);
        /// <summary>
        /// entInvDto is passed by ref, so the implementation may replace the caller's EntInvoiceDto
        /// reference with a different object, not only change its fields.
        /// </summary>
        AppErrors BillingProcess(SessionContext context, SessionDocumentVo sessionDocumentVo,ref EntInvoiceDto entInvDto);
        string callFeeCalculator(SessionContext context, bool restartableMode, SupplementDto supplementDto,bool Chk30daysTear);
        /// <summary>
        /// Takes a SupplementDto and returns a SupplementDto, plus batch and tear switches, a short
        /// day count, a decimal adjustment, two dates and an office id.
        /// </summary>
        SupplementDto convertToSupplementDto(SupplementDto supplementDto, string userId, bool BatchBilling, bool Chk30daysTear, short NoOfdaysTear, decimal ManualAdjBaseJur,
                                             DateTime InvoiceDate, DateTime ReceiptDate, string OfficeId);
        Utility.Standard.Dto.Enterprise.EntInvoiceDto convertToEntInvoiceDto(SupplementDto supplementDto, string officeId);
        /// <summary>
        /// generatePermitReport is a ref bool, so the caller's flag carries whatever value the
        /// implementation leaves in it.
        /// </summary>
        void CheckToGenerateVehiclePermitReport(VehicleSupplementDto vehSuppDto, RegistrantDto regDto, VehicleDto vehicleDto, SupplementDto suppDto, ref bool generatePermitReport);

        /// <summary>
        /// Builds a list of SuppFeeDto from an LcsDenialInfo, with overrideFlag passed as a string.
        /// </summary>
        List<SuppFeeDto> getSuppFeeDtosFromLcsDenialInfo(Utility.Standard.Dto.UIC.LCS.LcsDenialInfo lcsDenialInfo, SessionContext context, string overrideFlag);
        }
}
