/*
 * Holds the deposit statement reprint screen: search criteria such as account, dates and cart, the
 * delivery-method and location dropdowns, the delivery targets and a switch for the search grid.
 * It is data only.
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
    /// View model of the ReprintDepositStatement page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class ReprintDepositStatementVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        public string BusinessDate { get; set; }
        /// <summary>
        /// Dates and the cart identifier are all strings, so any posted text is kept unparsed.
        /// </summary>
        public string cartId { get; set; }
        public string DepositDate { get; set; }
        /// <summary>
        /// Defaults to false until a controller sets it.
        /// </summary>
        public bool DisplaySearchGrid { get; set; }
        public string ElecDelType { get; set; }
        public List<SelectListItem> ElecDelTypeList { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string LegalName { get; set; }
        public List<SelectListItem> LocationList { get; set; }
        public string PaymentDt { get; set; }
        public string Printer { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
    }
}
