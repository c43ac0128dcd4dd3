/*
 * Converts lists between view-model types and value-object types, with one overload for each
 * element type. ToVOs turns each view model into a value object by calling that model's own
 * conversion method. ToVMs builds each view model by passing the value object to the view model's
 * constructor. Every method maps a null list to null and otherwise projects the elements with LINQ
 * Select and materializes them with ToList, so the result is a new list with the same count and
 * order. The methods share no state and need no call order, and the compiler picks the overload
 * from the static element type of the list.
 */
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Models.Address;
using Utility.Core.Models.Audit;
using Utility.Core.Models.Billing;
using Utility.Core.Models.Comments;
using Utility.Core.Models.HandCalculator;
using Utility.Core.Models.IFTAAccount;
using Utility.Core.Models.IFTAInitPayment;
using Utility.Core.Models.JurisdictionFeeInquiry;
using Utility.Core.Models.Mileage;
using Utility.Core.Models.MiscellaneousFee;
using Utility.Core.Models.Payment;
using Utility.Core.Models.ReportingService;
using Utility.Core.Models.ReprintIrp;
using Utility.Core.Models.SelfRegistration;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IFTA;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Vo.AuditTracking;
using Utility.Core.Models.Admin;

namespace Utility.Core.Extensions
{
    /// <summary>
    /// The overloads share the names ToVOs and ToVMs, so a call such as list.ToVOs() is resolved by
    /// the list's element type alone. Because List&lt;T&gt; is invariant, a list declared with a
    /// base or derived element type will not bind to these overloads.
    /// </summary>
    public static class VOExtensions
    {
        /// <summary>
        /// Three PaymentVM items give three PaymentVo items in the same order, and an empty list
        /// gives a new empty list. A null list gives null instead of throwing, so callers still
        /// have to check the result. ToList runs every conversion at once, so an exception from a
        /// converter surfaces here, and items added to the input list afterwards do not appear in
        /// the result.
        /// </summary>
        public static List<PaymentVo> ToVOs(this List<PaymentVM> paymentVMs)
        {
            return paymentVMs != null ? paymentVMs.Select(a => a.ToPaymentVo()).ToList() : null;
        }

        /// <summary>
        /// Because null stays null and empty stays empty in both directions, a round trip through
        /// ToVOs and then ToVMs keeps the shape of the input list.
        /// </summary>
        public static List<PaymentVM> ToVMs(this List<PaymentVo> paymentVos)
        {
            return paymentVos != null ? paymentVos.Select(a => new PaymentVM(a)).ToList() : null;
        }

        /// <summary>
        /// Denomination has no VM suffix, but it pairs with DenominationVo in the same way as the
        /// other view models.
        /// </summary>
        public static List<DenominationVo> ToVOs(this List<Denomination> denomination)
        {
            return denomination != null ? denomination.Select(a => a.ToDenominationVo()).ToList() : null;
        }

        public static List<Denomination> ToVMs(this List<DenominationVo> denominationVos)
        {
            return denominationVos != null ? denominationVos.Select(a => new Denomination(a)).ToList() : null;
        }

        /// <summary>
        /// Miscellaneous fees convert only from view model to value object in this class, since no
        /// ToVMs overload takes a List&lt;MiscellaneousFeeVo&gt;.
        /// </summary>
        public static List<MiscellaneousFeeVo> ToVOs(this List<MiscellaneousFeeVM> miscellaneousFeeVM)
        {
            return miscellaneousFeeVM != null ? miscellaneousFeeVM.Select(a => a.ToMiscellaneousFeeVo()).ToList() : null;
        }

        public static List<CommentsVo> ToVOs(this List<CommentsVM> commentsVM)
        {
            return commentsVM != null ? commentsVM.Select(a => a.ToCommentsVo()).ToList() : null;
        }
        /// <summary>
        /// Both element types are nested classes named IftaIrpInvoiceRow, so the outer type names
        /// decide which is which. The source type is written from Models, which resolves against
        /// the enclosing Utility.Core namespace.
        /// </summary>
        public static List<IftaIrpInvoiceVo.IftaIrpInvoiceRow> ToVOs(this List<Models.IftaIrpInvoiceVm.IftaIrpInvoiceRow> iftaIrpInvoiceRow)
        {
            return iftaIrpInvoiceRow != null ? iftaIrpInvoiceRow.Select(a => a.ToIftaIrpInvoiceRowVo()).ToList() : null;
        }
        /// <summary>
        /// Self-registration questions go only from value object to view model here, through the
        /// SelfRegQuestionVM constructor.
        /// </summary>
        public static List<SelfRegQuestionVM> ToVMs(this List<SelfRegQuestionVO> selfRegQuestionVO)
        {
            return selfRegQuestionVO != null ? selfRegQuestionVO.Select(a => new SelfRegQuestionVM(a)).ToList() : null;
        }
        public static List<CommentsModelVo> ToVOs(this List<CommentsModel> commentsModel)
        {
            return commentsModel != null ? commentsModel.Select(a => a.ToCommentsModelVo()).ToList() : null;
        }
        public static List<CommentsModel> ToVMs(this List<CommentsModelVo> commentsModelVos)
        {
            return commentsModelVos != null ? commentsModelVos.Select(a => new CommentsModel(a)).ToList() : null;
        }

        /// <summary>
        /// The two FeeDetailRow types are nested in different outer types and are told apart only
        /// by them. The per-item converter is ToMiscellaneousFeeDetailRow.
        /// </summary>
        public static List<MiscellaneousFeeVo.FeeDetailRow> ToVOs(this List<MiscellaneousFeeVM.FeeDetailRow> miscellaneousFeeDetailRow)
        {
            return miscellaneousFeeDetailRow != null ? miscellaneousFeeDetailRow.Select(a => a.ToMiscellaneousFeeDetailRow()).ToList() : null;
        }
        public static List<PrismSuspensionSearchVo> ToVOs(this List<PrismSuspensionSearchVM> prismSuspensionSearchVm)
        {
            return prismSuspensionSearchVm != null ? prismSuspensionSearchVm.Select(a => a.ToPrismSuspensionSearchVo()).ToList() : null;
        }

        /// <summary>
        /// InitPaymentVo exists in both the imported IFTA and IRP namespaces, so the bare name
        /// would be ambiguous and the full name is required. This overload takes the view model
        /// from Models.IFTAInitPayment, so it does not collide with the IRP one below.
        /// </summary>
        public static List<Utility.Standard.Vo.IFTA.InitPaymentVo> ToVOs(this List<Models.IFTAInitPayment.InitPaymentVM> initPaymentVM)
        {
            return initPaymentVM != null ? initPaymentVM.Select(a => a.toInitPaymentVo()).ToList() : null;
        }
        /// <summary>
        /// The value-object name has the plural FeeDetailsRowVo while the view model is
        /// BillingVM.FeeDetailRow, so both spellings are needed when searching for this pairing.
        /// </summary>
        public static List<BillingVM.FeeDetailRow> ToVMs(this List<FeeDetailsRowVo> feeDetailsRowVo)
        {
            return feeDetailsRowVo != null ? feeDetailsRowVo.Select(a => new BillingVM.FeeDetailRow(a)).ToList() : null;
        }

        public static List<FeeDetailsRowVo> ToVOs(this List<BillingVM.FeeDetailRow> feeDetailRow)
        {
            return feeDetailRow != null ? feeDetailRow.Select(a => a.toFeeDetailsRowVo()).ToList() : null;
        }

        /// <summary>
        /// This is the IRP counterpart of the IFTA overload above, selected by the element type
        /// Models.Payment.InitPaymentVM.
        /// </summary>
        public static List<Utility.Standard.Vo.IRP.InitPaymentVo> ToVOs(this List<Models.Payment.InitPaymentVM> initPaymentVM)
        {
            return initPaymentVM != null ? initPaymentVM.Select(a => a.toInitPaymentVo()).ToList() : null;
        }
        public static List<AddressVo> ToVOs(this List<AddressVM> addressVMs)
        {
            return addressVMs != null ? addressVMs.Select(a => a.ToAddressVo()).ToList() : null;
        }

        public static List<AddressVM> ToVMs(this List<AddressVo> addressVos)
        {
            return addressVos != null ? addressVos.Select(a => new AddressVM(a)).ToList() : null;
        }


        public static List<ClientAuditPercentVo> ToVOs(this List<ClientAuditPercentVM> clientAuditPercentVMs)
        {
            return clientAuditPercentVMs != null ? clientAuditPercentVMs.Select(a => a.ToClientAuditPercentVo()).ToList() : null;
        }

        public static List<ClientAuditPercentVM> ToVMs(this List<ClientAuditPercentVo> clientAuditPercentVos)
        {
            return clientAuditPercentVos != null ? clientAuditPercentVos.Select(a => new ClientAuditPercentVM(a)).ToList() : null;
        }
        /// <summary>
        /// AccountDetailVo is pinned to the IFTA value-object namespace by its full name, and the
        /// view model converts through toAccountDetailVo.
        /// </summary>
        public static List<Utility.Standard.Vo.IFTA.AccountDetailVo> ToVOs(this List<AccountDetailVM> accountDetailVM)
        {
            return accountDetailVM != null ? accountDetailVM.Select(a => a.toAccountDetailVo()).ToList() : null;
        }
        /// <summary>
        /// The Supplement namespace is not imported, so the nested VehicleListVM type is written
        /// out in full here and in the reverse overload.
        /// </summary>
        public static List<DeleteVehicleVo.VehicleListVo> ToVOs(this List<Models.Supplement.DeleteVehicleVM.VehicleListVM> vehicleListVMs)
        {
            return vehicleListVMs != null ? vehicleListVMs.Select(a => a.ToVehicleListVo()).ToList() : null;
        }

        public static List<Models.Supplement.DeleteVehicleVM.VehicleListVM> ToVMs(this List<DeleteVehicleVo.VehicleListVo> vehicleListVos)
        {
            return vehicleListVos != null ? vehicleListVos.Select(a => new Models.Supplement.DeleteVehicleVM.VehicleListVM(a)).ToList() : null;
        }

        public static List<HandCalculatorVo> ToVOs(this List<HandCalculatorVM> handCalculatorVMs)
        {
            return handCalculatorVMs != null ? handCalculatorVMs.Select(a => a.toHandCalculatorVo()).ToList() : null;
        }

        public static List<HandCalculatorVM> ToVMs(this List<HandCalculatorVo> handCalculatorVos)
        {
            return handCalculatorVos != null ? handCalculatorVos.Select(a => new HandCalculatorVM(a)).ToList() : null;
        }

        public static List<ReportingServiceVo> ToVOs(this List<ReportingServiceVM> reportingServiceVm)
        {
            return reportingServiceVm != null ? reportingServiceVm.Select(a => a.ToReportingServiceVo()).ToList() : null;
        }
        public static List<ReportingServiceVM> ToVMs(this List<ReportingServiceVo> reportingServiceVo)
        {
            return reportingServiceVo != null ? reportingServiceVo.Select(a => new ReportingServiceVM(a)).ToList() : null;
        }

        public static List<ReprintcabcardVo> ToVOs(this List<ReprintcabcardVM> reprintcabcardVMs)
        {
            return reprintcabcardVMs != null ? reprintcabcardVMs.Select(a => a.toReprintcabcardVo()).ToList() : null;
        }

        public static List<ReprintcabcardVM> ToVMs(this List<ReprintcabcardVo> reprintcabcardVos)
        {
            return reprintcabcardVos != null ? reprintcabcardVos.Select(a => new ReprintcabcardVM(a)).ToList() : null;
        }
        public static List<ReprintTAVo> ToVOs(this List<ReprintTAVM> reprintTAVMs)
        {
            return reprintTAVMs != null ? reprintTAVMs.Select(a => a.toReprintTAVo()).ToList() : null;
        }

        public static List<ReprintTAVM> ToVMs(this List<ReprintTAVo> reprintTAVos)
        {
            return reprintTAVos != null ? reprintTAVos.Select(a => new ReprintTAVM(a)).ToList() : null;
        }

        public static List<ReprintDeleteVehicleVo> ToVOs(this List<ReprintDeleteVehicleVM> reprintDeleteVehicleVMs)
        {
            return reprintDeleteVehicleVMs != null ? reprintDeleteVehicleVMs.Select(a => a.toReprintDeleteVehicleVo()).ToList() : null;
        }

        public static List<ReprintDeleteVehicleVM> ToVMs(this List<ReprintDeleteVehicleVo> reprintDeleteVehicleVos)
        {
            return reprintDeleteVehicleVos != null ? reprintDeleteVehicleVos.Select(a => new ReprintDeleteVehicleVM(a)).ToList() : null;
        }

        /// <summary>
        /// Mileage data rows convert only toward the nested MileageVo.MileageDataVo type in this
        /// class.
        /// </summary>
        public static List<MileageVo.MileageDataVo> ToVOs(this List<MileageVM.MileageDataVM> mileageDataVm)
        {
            return mileageDataVm != null ? mileageDataVm.Select(a => a.ToMileageDataVo()).ToList() : null;
        }
        /// <summary>
        /// The view model VehicleFeeVM is referenced unqualified, but its value object is nested in
        /// JurisdictionFeeInquiryVo.
        /// </summary>
        public static List<JurisdictionFeeInquiryVo.VehicleFeeVo> ToVOs(this List<VehicleFeeVM> vehicleFeeVMs)
        {
            return vehicleFeeVMs != null ? vehicleFeeVMs.Select(a => a.toVehicleFeeVo()).ToList() : null;
        }

        public static List<VehicleFeeVM> ToVMs(this List<JurisdictionFeeInquiryVo.VehicleFeeVo> vehicleFeeVos)
        {
            return vehicleFeeVos != null ? vehicleFeeVos.Select(a => new VehicleFeeVM(a)).ToList() : null;
        }
        public static List<InvoiceReportVO> ToVOs(this List<InvoiceReportVM> invoiceReportVMs)
        {
            return invoiceReportVMs != null ? invoiceReportVMs.Select(a => a.ToInvoiceReportVO()).ToList() : null;
        }

        public static List<InvoiceReportVM> ToVMs(this List<InvoiceReportVO> invoiceReportVOs)
        {
            return invoiceReportVOs != null ? invoiceReportVOs.Select(a => new InvoiceReportVM(a)).ToList() : null;
        }
        /// <summary>
        /// The per-item converter is named toreprintMv1Mv2Vo, in lowercase as written, and a rename
        /// has to keep this call in step.
        /// </summary>
        public static List<ReprintMv1Mv2Vo> ToVOs(this List<ReprintMv1Mv2VM> reprintMv1Mv2VM)
        {
            return reprintMv1Mv2VM != null ? reprintMv1Mv2VM.Select(a => a.toreprintMv1Mv2Vo()).ToList() : null;
        }

        public static List<ReprintMv1Mv2VM> ToVMs(this List<ReprintMv1Mv2Vo> reprintMv1Mv2Vo)
        {
            return reprintMv1Mv2Vo != null ? reprintMv1Mv2Vo.Select(a => new ReprintMv1Mv2VM(a)).ToList() : null;
        }
        public static List<ReprintVehiclePermitVo> ToVOs(this List<ReprintVehiclePermitVM> reprintVehiclePermitVMs)
        {
            return reprintVehiclePermitVMs != null ? reprintVehiclePermitVMs.Select(a => a.toReprintVehiclePermitVo()).ToList() : null;
        }

        /// <summary>
        /// Like every ToVMs overload here, this one builds each item with the constructor that
        /// takes the value object.
        /// </summary>
        public static List<ReprintVehiclePermitVM> ToVMs(this List<ReprintVehiclePermitVo> reprintVehiclePermitVos)
        {
            return reprintVehiclePermitVos != null ? reprintVehiclePermitVos.Select(a => new ReprintVehiclePermitVM(a)).ToList() : null;
        }
    }
}
