/*
 * Carries the data of a payment screen between the view and the value-object layer: the
 * constructor copies an InitPaymentVo into this model, and toInitPaymentVo copies it back into a
 * new vo. The model can therefore be filled from a vo, bound and edited in a form, then turned
 * back into a vo. Most properties move one-to-one. The pickup-location and mailing-method lists
 * are converted between SelectListItemVo and the MVC SelectListItem type, fee rows pass through
 * ToVMs and ToVOs, and comments are wrapped in a CommentsVM. Attributes on the properties set
 * input lengths, masks, filters and resource-based display labels, and four properties take part
 * in neither mapping.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Extensions;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Vo.IRP;

namespace Utility.Core.Models.Payment
{
    public class InitPaymentVM : BaseViewModel
    {
        /// <summary>
        /// ASP.NET Core model binding creates complex types through a public parameterless
        /// constructor, so the form cannot bind without this one. Every property keeps its default
        /// here: commentsVM3 and the lists stay null, and SupplementEffectiveDate is
        /// DateTime.MinValue.
        /// </summary>
        public InitPaymentVM()
        {

        }
		/// <summary>
		/// initPaymentVo must not be null, because the first member access would throw a
		/// NullReferenceException. OverrideReasonList, CdTblDeliveryTypes and CdTblPaymentTypes are
		/// assigned rather than copied, so this model and the vo share those same instances
		/// afterwards.
		/// </summary>
		public InitPaymentVM(InitPaymentVo initPaymentVo)
        {
            AccountNo = initPaymentVo.AccountNo;
            AccountName = initPaymentVo.AccountName;
            FleetNbr = initPaymentVo.FleetNbr;
            FltExpMonth = initPaymentVo.FltExpMonth;
            FltExpYear = initPaymentVo.FltExpYear;
            SupplementNo = initPaymentVo.SupplementNo;
            FltType = initPaymentVo.FltType;
            LegalName = initPaymentVo.LegalName;
            DBAName = initPaymentVo.DBAName;
            CMVFleetType = initPaymentVo.CMVFleetType;
            SupplementDesc = initPaymentVo.SupplementDesc;
            NoOfPowerVehicle = initPaymentVo.NoOfPowerVehicle;
            selectedOverrideReason = initPaymentVo.selectedOverrideReason;
            OverrideReasonList = initPaymentVo.OverrideReasonList;
            RegistrantType = initPaymentVo.RegistrantType;
            SupplementStatus = initPaymentVo.SupplementStatus;
            InvoiceDate = initPaymentVo.InvoiceDate;
            InstInvoiceDate = initPaymentVo.InstInvoiceDate;
            ReceiptDate = initPaymentVo.ReceiptDate;
            hfReceiptDate = initPaymentVo.hfReceiptDate;
            PaymentDate = initPaymentVo.PaymentDate;
            SalesTaxFee = initPaymentVo.SalesTaxFee;
            Escrow = initPaymentVo.Escrow;
            TotalDue = initPaymentVo.TotalDue;
            ManualAdjBaseJur = initPaymentVo.ManualAdjBaseJur;
            EnterpriseEscrow = initPaymentVo.EnterpriseEscrow;
            IRPEscrow = initPaymentVo.IRPEscrow;
            TADays = initPaymentVo.TADays;
            TADaysEDC = initPaymentVo.TADaysEDC;
            BatchBilling = initPaymentVo.BatchBilling;
            ChkCreditCardAuthForm = initPaymentVo.ChkCreditCardAuthForm;
            QuaterPayment = initPaymentVo.QuaterPayment;
            SupplementEffectiveDate = initPaymentVo.SupplementEffectiveDate;
            RegMonth = initPaymentVo.RegMonth;
            VoucherFlag = initPaymentVo.VoucherFlag;
            Chk60daysTear = initPaymentVo.Chk60daysTear;
            invoiceNbr = initPaymentVo.invoiceNbr;
            InstinvoiceNbr = initPaymentVo.InstinvoiceNbr;
            PaymentType = initPaymentVo.PaymentType;
            PickupLocation = initPaymentVo.PickupLocation;
            MailingMethod = initPaymentVo.MailingMethod;
            BatchCredential = initPaymentVo.BatchCredential;
            ElectronicDeliveryType = initPaymentVo.ElectronicDeliveryType;
            EmailId = initPaymentVo.EmailId;
            FaxNo = initPaymentVo.FaxNo;
            Prinnter = initPaymentVo.Prinnter;
            CdTblDeliveryTypes = initPaymentVo.CdTblDeliveryTypes;
            CdTblPaymentTypes = initPaymentVo.CdTblPaymentTypes;
            // Only these two lists change type on the way in: ToSelectListItems turns the vo's
            // items into the MVC SelectListItem type the view renders. toInitPaymentVo reverses
            // this with ToSelectListItemVos.
            SelectListPickupLocation = initPaymentVo.SelectListPickupLocation.ToSelectListItems();
            SelectListMailingMethod = initPaymentVo.SelectListMailingMethod.ToSelectListItems();                       
            FltMonthYear = initPaymentVo.FltMonthYear;
            hfDepinvId = initPaymentVo.hfDepinvId;
            HandCalPoppupScript = initPaymentVo.HandCalPoppupScript;
            InvoiceReportPopupScript = initPaymentVo.InvoiceReportPopupScript;
            InvoiceReportPopupScript1 = initPaymentVo.InvoiceReportPopupScript1;
            IsShowTAlbtn = initPaymentVo.IsShowTAlbtn;
            TAReportPopupScript = initPaymentVo.TAReportPopupScript;
            isCancelPayment = initPaymentVo.isCancelPayment;
            isAuditApproved = initPaymentVo.isAuditApproved;
            fleetEmailId = initPaymentVo.fleetEmailId;
            fleetFax = initPaymentVo.fleetFax;
            LateFilingPnlty = initPaymentVo.LateFilingPnlty;
            AAVTLatePnlty = initPaymentVo.AAVTLatePnlty;
            LatePaymentPnlty = initPaymentVo.LatePaymentPnlty;
            AppealDate = initPaymentVo.AppealDate;
            UsdotNbr = initPaymentVo.UsdotNbr;
            CaseNo = initPaymentVo.CaseNo;
            AppealFlag = initPaymentVo.AppealFlag;
            PaymentPlan = initPaymentVo.PaymentPlan;
            IsNegativeEscrow = initPaymentVo.IsNegativeEscrow;
            PrePaymentamt = initPaymentVo.PrePaymentamt;
            InstallmentPlanNumber = initPaymentVo.InstallmentPlanNumber;
            AdminApprovalDate = initPaymentVo.AdminApprovalDate;
            prevAuditDue = initPaymentVo.prevAuditDue;
            AdjustMailingFee = initPaymentVo.AdjustMailingFee;
            MailingFee = initPaymentVo.MailingFee;
            MailingFeeWaive = initPaymentVo.MailingFeeWaive;
            MailIn = initPaymentVo.MailIn;
            WireTransferFee = initPaymentVo.WireTransferFee;
            PrevMailIn = initPaymentVo.PrevMailIn;
            ExchangeRate = initPaymentVo.ExchangeRate;
            IsUseOneTimeMailing = initPaymentVo.IsUseOneTimeMailing;

            // Fee rows become Billing.BillingVM.FeeDetailRow items. The foreign-currency rows are
            // kept in a separate list rather than merged with the main rows, and ExchangeRate is
            // carried beside them as its own property.
            FeeDetailRows = initPaymentVo.FeeDetailRows.ToVMs();
            FeeDetailRowsForForeignCurrency = initPaymentVo.FeeDetailRowsForForeignCurrency.ToVMs();
            CourierAcctNbr = initPaymentVo.CourierAcctNbr;
            CourierN = initPaymentVo.CourierN;
            // A new CommentsVM is built from the vo's commentsVM3 on every call, so once this
            // constructor finishes, commentsVM3 refers to an object. toInitPaymentVo still uses ?.
            // because a model made by the parameterless constructor or by binding may leave it
            // null.
            var commentsVM = new CommentsVM(initPaymentVo.commentsVM3);
            commentsVM3 = commentsVM;
        }
        /// <summary>
        /// Builds a fresh InitPaymentVo with an object initializer, mirroring the constructor field
        /// for field in the reverse direction. CdTblPaymentMailMethod, supplementVM, Tin and
        /// denialFees are set in neither direction, so their values on this model never reach the
        /// vo. A new field must be added both here and in the constructor to survive a round trip.
        /// </summary>
        public InitPaymentVo toInitPaymentVo()
        {
            var initPaymentVO = new InitPaymentVo()
            {
                AccountNo = AccountNo,
                AccountName = AccountName,
                FleetNbr = FleetNbr,
                FltExpMonth = FltExpMonth,
                FltExpYear = FltExpYear,
                SupplementNo = SupplementNo,
                FltType = FltType,
                LegalName = LegalName,
                DBAName = DBAName,
                CMVFleetType = CMVFleetType,
                SupplementDesc = SupplementDesc,
                NoOfPowerVehicle = NoOfPowerVehicle,
                selectedOverrideReason = selectedOverrideReason,
                OverrideReasonList = OverrideReasonList,
                RegistrantType = RegistrantType,
                SupplementStatus = SupplementStatus,
                InvoiceDate = InvoiceDate,
                InstInvoiceDate = InstInvoiceDate,
                ReceiptDate = ReceiptDate,
                hfReceiptDate = hfReceiptDate,
                PaymentDate = PaymentDate,
                SalesTaxFee = SalesTaxFee,
                Escrow = Escrow,
                TotalDue = TotalDue,
                ManualAdjBaseJur = ManualAdjBaseJur,
                EnterpriseEscrow = EnterpriseEscrow,
                IRPEscrow = IRPEscrow,
                TADays = TADays,
                TADaysEDC = TADaysEDC,
                BatchBilling = BatchBilling,
                ChkCreditCardAuthForm = ChkCreditCardAuthForm,
                QuaterPayment = QuaterPayment,
                SupplementEffectiveDate = SupplementEffectiveDate,
                RegMonth = RegMonth, 
                VoucherFlag = VoucherFlag,
                Chk60daysTear = Chk60daysTear,
                invoiceNbr = invoiceNbr,
                InstinvoiceNbr = InstinvoiceNbr,
                PaymentType = PaymentType,
                PickupLocation = PickupLocation,
                MailingMethod = MailingMethod,
                BatchCredential = BatchCredential,
                ElectronicDeliveryType = ElectronicDeliveryType,
                EmailId = EmailId,
                FaxNo = FaxNo,
                Prinnter = Prinnter,
                CdTblDeliveryTypes = CdTblDeliveryTypes,
                CdTblPaymentTypes = CdTblPaymentTypes,
                SelectListPickupLocation = SelectListPickupLocation.ToSelectListItemVos(),
                SelectListMailingMethod = SelectListMailingMethod.ToSelectListItemVos(),                
                FltMonthYear = FltMonthYear,
                hfDepinvId = hfDepinvId,
                HandCalPoppupScript = HandCalPoppupScript,
                InvoiceReportPopupScript = InvoiceReportPopupScript,
                InvoiceReportPopupScript1 = InvoiceReportPopupScript1,
                IsShowTAlbtn = IsShowTAlbtn,
                TAReportPopupScript = TAReportPopupScript,
                isCancelPayment = isCancelPayment,
                isAuditApproved = isAuditApproved,
                fleetEmailId = fleetEmailId,
                fleetFax = fleetFax,
                LateFilingPnlty = LateFilingPnlty,
                AAVTLatePnlty = AAVTLatePnlty,
                LatePaymentPnlty = LatePaymentPnlty,
                AppealDate = AppealDate,
                UsdotNbr = UsdotNbr,
                CaseNo = CaseNo,
                AppealFlag = AppealFlag,
                PaymentPlan = PaymentPlan,
                IsNegativeEscrow = IsNegativeEscrow,
                PrePaymentamt = PrePaymentamt,
                InstallmentPlanNumber = InstallmentPlanNumber,
                AdminApprovalDate = AdminApprovalDate,
                prevAuditDue = prevAuditDue,
                AdjustMailingFee = AdjustMailingFee,
                MailingFee = MailingFee,
                MailingFeeWaive = MailingFeeWaive,
                MailIn = MailIn,
                WireTransferFee = WireTransferFee,
                PrevMailIn = PrevMailIn,
                ExchangeRate = ExchangeRate,
                IsUseOneTimeMailing = IsUseOneTimeMailing,
                FeeDetailRows = FeeDetailRows.ToVOs(),
                FeeDetailRowsForForeignCurrency = FeeDetailRowsForForeignCurrency.ToVOs(),
                commentsVM3 = commentsVM3?.ToCommentsVo(),
                CourierAcctNbr = CourierAcctNbr,
                CourierN = CourierN
            };

            return initPaymentVO;
        }

        /// <summary>
        /// Nine digits always fit an int: the largest nine-digit number, 999,999,999, is below
        /// int.MaxValue, which is 2,147,483,647. The type is nullable, so the number can be absent
        /// instead of defaulting to 0.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public int? AccountNo { get; set; }
        public string AccountName { get; set; }
        /// <summary>
        /// Three digits fit easily in a short, whose maximum is 32,767. The format {0:000}
        /// zero-pads to three digits, so fleet 7 is shown as 007; SupplementNo below uses the same
        /// format string.
        /// </summary>
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
		[cDisplayFormat(DataFormatString = "{0:000}")]
        public short FleetNbr { get; set; }
        public short FltExpMonth { get; set; }
        public short FltExpYear { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public short SupplementNo { get; set; }
        public string FltType { get; set; }
        /// <summary>
        /// LegalName and DBAName share the same 72-character limit.
        /// </summary>
        [cTextBoxMaxlength(72)]
        public string LegalName { get; set; }
        [cTextBoxMaxlength(72)]
        public string DBAName { get; set; }
        public string CMVFleetType { get; set; }
        public string SupplementDesc { get; set; }
        public int NoOfPowerVehicle { get; set; }
        /// <summary>
        /// Display with ResourceType looks the caption up from the named AppResources property at
        /// run time. Using nameof keeps the key checked at compile time, so renaming the resource
        /// entry fails the build instead of the page.
        /// </summary>
        [Display(Name = nameof(AppResources.lblOverrideReason), ResourceType = typeof(AppResources))]
        public string selectedOverrideReason { get; set; }
        public List<SelectListItemVo> OverrideReasonList { get; set; }
        public string RegistrantType { get; set; }
        public string SupplementStatus { get; set; }
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public DateTime? InvoiceDate { get; set; }
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public DateTime? InstInvoiceDate { get; set; }
        /// <summary>
        /// This stack of range, mask, length, mask-length and format attributes is repeated on
        /// AdminApprovalDate and AppealDate. hfReceiptDate below has none of these attributes,
        /// although it is mapped the same way.
        /// </summary>
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(Name = nameof(AppResources.lblPaymentReceiptDate), ResourceType = typeof(AppResources))]
        public DateTime? ReceiptDate { get; set; }
        public DateTime? hfReceiptDate { get; set; }
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public DateTime? PaymentDate { get; set; }
        /// <summary>
        /// Money values use nullable decimal, which avoids binary floating-point rounding. Null
        /// means no value was given, which is kept distinct from an amount of 0.
        /// </summary>
        [cIsAmount]
        public decimal? SalesTaxFee { get; set; }
        [cIsAmount]
        public decimal? Escrow { get; set; }
        [cIsAmount]
        public decimal? TotalDue { get; set; }
        [cIsAmount]
        public decimal? ManualAdjBaseJur { get; set; }
        [cIsAmount]
        public decimal? EnterpriseEscrow { get; set; }
        [cIsAmount]
        public decimal? IRPEscrow { get; set; }
        public bool TADays { get; set; }
        public bool TADaysEDC { get; set; }
        public bool BatchBilling { get; set; }
        public bool ChkCreditCardAuthForm { get; set; }
        public bool QuaterPayment { get; set; }
        /// <summary>
        /// Unlike the other date properties, this one is not nullable, so it can never be empty. It
        /// holds DateTime.MinValue until it is set by the constructor or by binding.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        public DateTime SupplementEffectiveDate { get; set; }
        public short RegMonth { get; set; }

        public bool VoucherFlag { get; set; }
        public bool Chk60daysTear { get; set; }
        /// <summary>
        /// Both invoice numbers are plain ints, so a model that is never filled carries 0 for each
        /// rather than null.
        /// </summary>
        public int invoiceNbr { get; set; }
        public int InstinvoiceNbr { get; set; }
        public string PaymentType { get; set; }
        public string PickupLocation { get; set; }
        public string MailingMethod { get; set; }
        public bool BatchCredential { get; set; }
        public string ElectronicDeliveryType { get; set; }
        [cTextBoxMaxlength(100)]
        public string EmailId { get; set; }
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = nameof(AppResources.lblFaxNo), ResourceType = typeof(AppResources))]
        public string FaxNo { get; set; }
        public string Prinnter { get; set; }
        /// <summary>
        /// These dictionaries are keyed by string and are passed by reference in both mappings.
        /// </summary>
        public Dictionary<string, string> CdTblDeliveryTypes { get; set; }
        public Dictionary<string, string> CdTblPaymentTypes { get; set; }
        /// <summary>
        /// This dictionary is not touched by either mapping, so it is null after construction from
        /// a vo unless it is set separately.
        /// </summary>
        public Dictionary<string, string> CdTblPaymentMailMethod { get; set; }
        /// <summary>
        /// These two lists are the only properties typed with the MVC SelectListItem; the vo holds
        /// them as SelectListItemVo, hence the conversions in both mappings.
        /// </summary>
        public List<SelectListItem> SelectListPickupLocation { get; set; }
        public List<SelectListItem> SelectListMailingMethod { get; set; }
        public string FltMonthYear { get; set; }
        public string hfDepinvId { get; set; }
        public string HandCalPoppupScript { get; set; }
        public string InvoiceReportPopupScript { get; set; }
        public string InvoiceReportPopupScript1 { get; set; }
        public bool IsShowTAlbtn { get; set; }
        public string TAReportPopupScript { get; set; }
        public bool isCancelPayment { get; set; }
        public bool isAuditApproved { get; set; }
        /// <summary>
        /// The limit here is 120 characters, while EmailId above allows 100.
        /// </summary>
        [cTextBoxMaxlength(120)]
        public string fleetEmailId { get; set; }
        public string fleetFax { get; set; }
        [cIsAmount]
        public decimal? LateFilingPnlty { get; set; }
        [cIsAmount]
        public decimal? AAVTLatePnlty { get; set; }
        [cIsAmount]
        public decimal? LatePaymentPnlty { get; set; }
        /// <summary>
        /// AppealDate is a string, unlike the DateTime? date properties, yet it carries the same
        /// date validation attributes. Any parsing into a date therefore happens outside this
        /// model.
        /// </summary>
        [Display(Name = nameof(AppResources.lblAppealReleaseDate), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string AppealDate { get; set; }
        /// <summary>
        /// Kept as a string with a digits-only filter, so leading zeros survive: "012345678" stays
        /// nine characters, whereas an int would drop the zero.
        /// </summary>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = nameof(AppResources.lblUSDotNo), ResourceType = typeof(AppResources))]
        public string UsdotNbr { get; set; }
        [Display(Name = nameof(AppResources.lblCaseNumber), ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        public string CaseNo { get; set; }
        public bool AppealFlag { get; set; }
        public bool PaymentPlan { get; set; }
        public bool IsNegativeEscrow { get; set; }
        [cIsAmount]
        public decimal? PrePaymentamt { get; set; }
        public string InstallmentPlanNumber { get; set; }

        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [Display(Name = nameof(AppResources.lbladminapprovaldt), ResourceType = typeof(AppResources))]
        public DateTime? AdminApprovalDate { get; set; }
        [cIsAmount(false)]
        public decimal? prevAuditDue { get; set; }
        [cIsAmount]
        [Display(Name = nameof(AppResources.lblAdjustMailingFee), ResourceType = typeof(AppResources))]
        public decimal? AdjustMailingFee { get; set; }
        [cIsAmount]
        [Display(Name = nameof(AppResources.lblMailingFee), ResourceType = typeof(AppResources))]
        public decimal? MailingFee { get; set; }
        /// <summary>
        /// This flag uses the lblMailingFee resource, the same one as MailingFee, so both show the
        /// same caption.
        /// </summary>
        [Display(Name = nameof(AppResources.lblMailingFee), ResourceType = typeof(AppResources))]
        public bool MailingFeeWaive { get; set; }
        [Display(Name = nameof(AppResources.lblMailIn), ResourceType = typeof(AppResources))]
        public bool MailIn { get; set; }
        [Display(Name = nameof(AppResources.lblWireTransferFee), ResourceType = typeof(AppResources))]
        public bool WireTransferFee { get; set; }
        /// <summary>
        /// This flag shares the lblMailIn caption with MailIn.
        /// </summary>
        [Display(Name = nameof(AppResources.lblMailIn), ResourceType = typeof(AppResources))]
        public bool PrevMailIn { get; set; }
        [cIsAmount]
        [Display(Name = nameof(AppResources.lblExchRate), ResourceType = typeof(AppResources))]
        public decimal? ExchangeRate { get; set; }
        public bool IsUseOneTimeMailing { get; set; } 
        
        /// <summary>
        /// Rows use the FeeDetailRow type nested in Billing.BillingVM, the type that ToVMs produces
        /// and ToVOs consumes.
        /// </summary>
        public List<Billing.BillingVM.FeeDetailRow> FeeDetailRows { get; set; }
        public List<Billing.BillingVM.FeeDetailRow> FeeDetailRowsForForeignCurrency { get; set; }
        public CommentsVM commentsVM3 { get; set; }
        /// <summary>
        /// supplementVM is explicitly null and appears in neither mapping, so it has a value only
        /// when set directly.
        /// </summary>
        public SupplementVM supplementVM { get; set; } = null;
        /// <summary>
        /// Tin is not copied by either mapping.
        /// </summary>
        [Display(Name = nameof(AppResources.lblTin), ResourceType = typeof(AppResources))]
        public int? Tin { get; set; }
        [cTextBoxMaxlength(20)]
        [Display(Name = nameof(AppResources.lblCourierAccountNumber), ResourceType = typeof(AppResources))]
        public string CourierAcctNbr { get; set; }
        [cTextBoxMaxlength(50)]
        [Display(Name = nameof(AppResources.lblCourierName), ResourceType = typeof(AppResources))]
        public string CourierN { get; set; }

        /// <summary>
        /// denialFees is a non-nullable decimal that defaults to 0 and is not copied by either
        /// mapping.
        /// </summary>
        public decimal denialFees { get; set; }
	}
}
