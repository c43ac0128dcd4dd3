/*
 * Carries one account's name details, payment type and prepayment number, with its escrow history
 * rows as EscrowModel items.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Payment {
    public class EscrowInquiryHistoryVM : BaseViewModel {

        public int AccountNo { get; set; }

        public string LegalName { get; set; }
        public string DBAName { get; set; }
        public string payType { get; set; }
        public string payTypeDesc { get; set; }
        public int prepayNo { get; set; }
        /// <summary>
        /// This has no initializer, so it stays null until assigned.
        /// </summary>
        public List<EscrowModel> EscrowList { get; set; }
    }
}
