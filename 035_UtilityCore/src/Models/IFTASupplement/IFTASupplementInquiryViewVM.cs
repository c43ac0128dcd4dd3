/*
 * Holds what an IFTA supplement inquiry page shows and posts back: supplement and fleet
 * identifiers, decal range, registrant details, payment summary, fee rows, documents and comment
 * holders at several levels. Every scalar value except those inside FeeDetailRow is a string, so
 * dates, timestamps, counts and amounts arrive already formatted and nothing here parses them. The
 * constructor is the only logic, giving FleetNo a default before any binding or object initializer
 * runs.
 */
using System;
using System.Collections.Generic;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.IFTASupplement
{
    public class IFTASupplementInquiryViewVM : BaseViewModel
    {
        public IFTASupplementInquiryViewVM() //Added to bypass fleetnumber due to constant value in config
        {
            // The test is an exact, case-sensitive string comparison, so "y" leaves FleetNo null.
            // On a match FleetNo starts as "1", and because the setter is public, model binding or
            // an initializer can still replace it afterwards.
            if(Constants.ONE_IFTA_FLEET_ONLY == "Y")
            {
                FleetNo = "1";
            }
        }
        public string AccountNo { get; set; }
        public string FleetNo { get; set; }
        public string FleetExpYear { get; set; }
        public string SupplementNo { get; set; }

        public string SuppEffectiveDate { get; set; }

        public string TotalDecal { get; set; }

        public string StartDecalNo { get; set; }

        public string CreatedUserId { get; set; }
        public string LastUpdateUserId { get; set; }
        public string RegistrantName { get; set; }

        public string FleetEffectiveDate { get; set; }

        public string SupplementDesc { get; set; }

        public string SupplementStatus { get; set; }

        public string TempDecal { get; set; }

        public string EndDecalNo { get; set; }

        public string CreatedTimeStamp { get; set; }
        public string LastUpdatedTimeStamp { get; set; }

        public string PerEffDt { get; set; }

        public string PerExpDt { get; set; }

        public string DBAName { get; set; }

        public string Tin { get; set; }

        public string USDOTNo { get; set; }

        /// <summary>
        /// There are three CommentsVM slots here and nine level-specific CommentInquiryVM slots
        /// below. Nothing in this class fills or links them, so whatever builds the model decides
        /// what each one carries.
        /// </summary>
        public Models.Comments.CommentsVM commentsVM1 { get; set; }
        public Models.Comments.CommentsVM commentsVM2 { get; set; }
        public Models.Comments.CommentsVM commentsVM3 { get; set; }
        public List<IfTemporaryPermitDto> ifTemporaryPermitDto { get; set; }

        //IFTA Payment
        public System.String SupplementType { get; set; }
        public System.String CartId { get; set; }
        public System.String PaidAccountNo { get; set; }
        public System.String FinTransId { get; set; }
        public System.String TotalAmountpaidForAllInvoices { get; set; }
        public System.String InvoicespaidTogether { get; set; }
        public System.String PaymentUserId { get; set; }
        public System.String PaymentDate { get; set; }

        public List<PaymentDetails> paymentDetails { get; set; }
        /// <summary>
        /// One fee line. Its amounts are decimal, unlike the string payment total above, so sums
        /// over FeeDetailRows need no parsing. The explicit empty constructor behaves the same as
        /// the compiler default.
        /// </summary>
        public class FeeDetailRow
        {
            public FeeDetailRow() { }
            public decimal FeeAmount { get; set; }
            public string FeeCode { get; set; }
            public string FeeDescription { get; set; }
            public string GlCode { get; set; }
            public decimal OriginalFeeAmount { get; set; }
            public decimal TotalDue { get; set; }
            public bool WaiveF { get; set; }
        }
        public string OfficeID { get; set; }

        /// <summary>
        /// No list or comment holder in this class has an initializer, so each is null until
        /// assigned.
        /// </summary>
        public List<IFTASupplementInquiryViewVM.FeeDetailRow> FeeDetailRows { get; set; }
        public IFTADocument.DocumentCollectionVM DocumentCollectionVM { get; set; }
        public CommentInquiryVM commentsVMCustomerLevel { get; set; }
        public CommentInquiryVM commentsVMAccountLevel { get; set; }
        public CommentInquiryVM commentsVMFleetLevel { get; set; }
        public CommentInquiryVM commentsVMPermitLevel { get; set; }
        public CommentInquiryVM commentsVMAddDecalLevel { get; set; }

        public CommentInquiryVM commentsVMBillingLevel { get; set; }
        public CommentInquiryVM commentsVMTaxReturnLevel { get; set; }
        public CommentInquiryVM commentsVAuditReturnevel { get; set; }
        public CommentInquiryVM commentsVInitPaymentLevel { get; set; }
    }
}
