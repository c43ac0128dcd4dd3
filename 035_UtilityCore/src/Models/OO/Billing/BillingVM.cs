/*
 * Holds the fields of a billing form: permit and transaction identifiers, a base effective/end
 * date pair and three numbered pairs shadowed by hdf strings, escrow, credit and due amounts,
 * per-fee FeeDetailRow lines, delivery choices, attachments and comments. Dates and most amounts
 * are strings checked by attributes, while OriginalAmount and the FeeDetailRow figures are
 * decimals. No member computes anything, so the code that builds the model must fill every total
 * and difference consistently. The session context sits behind get/set methods rather than a
 * property and has to be set explicitly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Models.OO.Attachments;
using Utility.Core.Models.OO.Document;
using Utility.Core.Util;
using Utility.Standard.Util;

namespace Utility.Core.Models.OO.Billing
{
   /// <summary>
   /// BillingVM derives from AccountSectionBase. The Admin models and HandCalculatorVM derive from
   /// OOBaseViewModel instead.
   /// </summary>
   public class BillingVM : AccountSectionBase
    {
        public string EntFun { get; set; }
        public string SuppStateInd { get; set; }
        /// <summary>
        /// Each Display attribute names a key that is looked up as a property of AppResources for
        /// the label text. Renaming a key therefore requires a matching resource entry.
        /// </summary>
        [Display(Name = "lblPermitType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string PermitType { get; set; }

        [Display(Name = "lblPermitNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string PermitNo { get; set; }

        [Display(Name = "lblPermitSubtype", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string PermitTypeSub { get; set; }

         [Display(Name = "lblBillingDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string BillingDate { get; set; }

        [Display(Name = "lblTransactionType", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string TransactionType { get; set; }

        [Display(Name = "lblTrancationstatus", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string TransactionStatus { get; set; }

        /// <summary>
        /// StartDate is the base effective date. It and the seven other dates below carry the
        /// identical five-attribute stack, so any change to date rules has to be repeated in all
        /// eight places.
        /// </summary>
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string StartDate { get; set; }


        [Display(Name = "lblEndDt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string EndDate { get; set; }

        /// <summary>
        /// StartDate1 to EndDate3 form three numbered effective/end pairs. Each date is validated
        /// on its own, and no attribute ties an end date to its start.
        /// </summary>
        [Display(Name = "lblEffectiveDate1", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string StartDate1 { get; set; } 


        [Display(Name = "lblEndDate1", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string EndDate1 { get; set; }

        [Display(Name = "lblEffectiveDate2", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string StartDate2 { get; set; }


        [Display(Name = "lblEndDate2", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string EndDate2 { get; set; }

        [Display(Name = "lblEffectiveDate3", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string StartDate3 { get; set; }


        [Display(Name = "lblEndDate3", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string EndDate3 { get; set; }

        /// <summary>
        /// The hdf strings mirror the six numbered dates but carry no attributes, so none of the
        /// date validation applies to them.
        /// </summary>
        public string hdfStartDate1 { get; set; }
        public string hdfStartDate2 { get; set; }
        public string hdfStartDate3 { get; set; }
        public string hdfEndDate1 { get; set; }
        public string hdfEndDate2 { get; set; }
        public string hdfEndDate3 { get; set; }
        /// <summary>
        /// This is a third string per numbered end date, besides EndDateN and hdfEndDateN. Like the
        /// other hdf members, it is unvalidated.
        /// </summary>
        public string hdfEndDate1BefOverride { get; set; }
        public string hdfEndDate2BefOverride { get; set; }
        public string hdfEndDate3BefOverride { get; set; }

        public string hdfTransactionType { get; set; }

        public string InvoiceNo { get; set; }

        /// <summary>
        /// The two escrow balances use cIsAmount alone, with no length cap or input filter, unlike
        /// the credit and due amounts below.
        /// </summary>
        [Display(Name = "lblEnterpriseEscrowBalance", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount]
        public string EnterpriseEscrowBalance { get; set; }

        [Display(Name = "lblPermitEscrowBalance", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cIsAmount]
        public string PermitEscrowBalance { get; set; }

        [Display(Name = "lblGovernmentFeeOverride", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public Boolean GovernmentFeeOverride { get; set; }

        [Display(Name = "lblOOCountyCredit", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string CountyCredit { get; set; }

        /// <summary>
        /// OriginalAmount is the only top-level amount typed Decimal?. A blank input leaves it
        /// null, while the string amounts beside it keep whatever text was sent.
        /// </summary>
        [Display(Name = "lbloriginalPayFees", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public Decimal? OriginalAmount { get; set; }

        [Display(Name = "lblCreditApplied", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string CreditApplied { get; set; }

        [Display(Name = "lblNetAmountDue", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount]
        public string NetAmountDue { get; set; }

        /// <summary>
        /// TotalAmountDue and the three amounts after it pass false positionally to cIsAmount,
        /// whereas FeeDetailRow passes allowZero: false by name.
        /// </summary>
        [Display(Name = "lblTotalAmountDue", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cIsAmount(false)]
        public string TotalAmountDue { get; set; }

        /// <summary>
        /// The previous, amendment and difference totals have no Display attribute and no input
        /// filter. The class does not derive the difference from the other two.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [cIsAmount(false)]
        public string PreviousTotalAmount { get; set; }


        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [cIsAmount(false)]
        public string AmendmentTotalAmout { get; set; }


        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        [cIsAmount(false)]
        public string DifferenceTotalAmoutt { get; set; }


        public List<FeeDetailRow> FeeDetailRows { get; set; }
        public DocumentCollectionVM DocumentCollectionVM { get; set; }
        /// <summary>
        /// This starts as an AttachmentVM with Module "BILL" and an empty AttachedDocs list, so
        /// attachments can be read without a null check. The setter replaces the whole object,
        /// Module included, and a null assignment makes the getter return null.
        /// </summary>
        private AttachmentVM _AttachmentVM = new AttachmentVM() { Module = "BILL" };

        public AttachmentVM AttachmentVM
        {
            get { return _AttachmentVM; }
            set { _AttachmentVM = value; }
        }

        /// <summary>
        /// EDCList, PrinterList and EmailRows have no initializer and stay null until assigned.
        /// </summary>
        public List<SelectListItem> EDCList { get; set; }

        [Display(Name = "lblEDC", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string EDC { get; set; }

        [Display(Name = "lblEmail", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { get; set; }

        /// <summary>
        /// Fax pairs cTextBoxMask with cTextBoxMaskLengthValidator, as the dates do, but without
        /// cIsDateInFormatValidator or cRange.
        /// </summary>
        [Display(Name = "lblFaxNo", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        public string Fax { get; set; }

        [Display(Name = "lblPrinter", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
        public string Printer { get; set; }

        public List<string> EmailRows { get; set; }
        public List<SelectListItem> PrinterList { get; set; }
        public CommentsVM commentsVM1 { get; set; }
        /// <summary>
        /// This is a private field, not a property. Model binding fills only properties, so posting
        /// the form never sets it, and it stays null until setSessionContext is called.
        /// </summary>
        private SessionContext sessionContext;

        public SessionContext getSessionContext()
        {
            return sessionContext;
        }

        /// <summary>
        /// Stores the given reference without copying or checking it, so passing null clears it.
        /// </summary>
        public void setSessionContext(SessionContext sessionContext)
        {
            this.sessionContext = sessionContext;
        }

        public string HandCalPoppupScript { get; set; }

        /// <summary>
        /// Each FeeDetailRow is one fee line with identifying strings, decimal amounts, a permit
        /// count and a WaiveF flag. Its decimals default to 0m when unset, and nothing in the row
        /// computes TotalDue or DiffrenceFeeAmout from the other figures.
        /// </summary>
        public class FeeDetailRow
        {
            public string Jur { get; set; }
            public string FeeDescription { get; set; }
            public string FeeCode { get; set; }

            /// <summary>
            /// TotalDue, FeeAmount and OriginalFeeAmount carry cIsAmount(allowZero: false), while
            /// PreviousFeeAmount and DiffrenceFeeAmout carry no attribute.
            /// </summary>
            [cIsAmount(allowZero: false)]
            public decimal TotalDue { get; set; }
            public int NoOfPermitsRequired { get; set; }

            [cIsAmount(allowZero: false)]
            public decimal FeeAmount { get; set; }
            public decimal PreviousFeeAmount { get; set; }
            public decimal DiffrenceFeeAmout { get; set; }

            [cIsAmount(allowZero: false)]
            public decimal OriginalFeeAmount { get; set; }
            public string GlCode { get; set; }
            public bool WaiveF { get; set; }


           /// <summary>
           /// ManualAdjAmt is the only amount filtered as SignedDecimalNumbers, capped at 11
           /// characters; for example, -1250.75 uses 8 of them.
           /// </summary>
           [Display(Name = "lblManualAdjAmt", ResourceType = typeof(Utility.Standard.Resources.AppResources))]
           [cTextBoxMaxlength(11)]
           [cTextboxFilter(cTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
           [cIsAmount]
           public string ManualAdjAmt { get; set; }

            /// <summary>
            /// This is an unvalidated string beside ManualAdjAmt, following the same hdf pairing as
            /// the billing dates.
            /// </summary>
            public string hdfManualAdjAmt { get; set; }
        }

    }
}
