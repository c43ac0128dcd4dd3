/*
 * Holds the suspension-letter reprint screen: fleet and account criteria, the letter-type and
 * delivery-method dropdowns with their chosen values, and a grid switch. It has no behavior.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Reprint
{
    /// <summary>
    /// View model of the ReprintSuspension page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class ReprintSuspension : BaseViewModel
    {
        public int? AccountNo { get; set; }
        public string ElecDelType { get; set; }
        public List<SelectListItem> ElecDelTypeList { get; set; }
        public string EmailId { get; set; }
        /// <summary>
        /// FleetNbr, SupNo and InvoiceNo are strings, while the expiry month and year are nullable
        /// shorts that bind a blank field to null.
        /// </summary>
        public string FleetNbr { get; set; }
        public short? FltExpMonth { get; set; }
        public short? FltExpYear { get; set; }
        public string InvoiceNo { get; set; }
        public bool isDisplayGrid { get; set; }
        public string LetterType { get; set; }
        public List<SelectListItem> LetterTypeList { get; set; }
        public string SupNo { get; set; }
        public string SuspensionProcessType { get; set; }
    }
}
