using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Permit
{
    /// <summary>
    /// View model of the BulkRenewalPermitDetails page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class BulkRenewalPermitDetailsVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        public string DBA { get; set; }
        public string FleetNo { get; set; }
        public bool IsDisplayGrid { get; set; }
        public bool isDisplayGrid { get; set; }
        public string LegalName { get; set; }
        public string PermitExpYr { get; set; }
        public string PermitType { get; set; }
        public List<SelectListItem> PermitTypeList { get; set; }
        public string PermitYear { get; set; }
        public List<RenewalListVM> RenewalListVMList { get; set; }
        public string TIN { get; set; }
        public string USDOTNo { get; set; }

        /// <summary>
        /// One fee row as the permit details page's script reads it back (amounts already
        /// formatted for display).
        /// </summary>
        public class FeeDetail
        {
            public string FeeAmount { get; set; }
            public string FeeDescription { get; set; }
            public string SrvFeeType { get; set; }
            public string OriginalFeeAmount { get; set; }
            public string FeeCode { get; set; }
            public bool WaiveF { get; set; }
            public decimal TotalDue { get; set; }
        }
    }
}
