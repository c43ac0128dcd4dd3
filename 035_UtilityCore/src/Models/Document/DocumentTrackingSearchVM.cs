using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Document
{
    /// <summary>
    /// View model of the DocumentTrackingSearch page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class DocumentTrackingSearchVM : BaseViewModel
    {
        public int? AccountNo { get; set; }
        public string CurrentPage { get; set; }
        public bool DisplayGrid { get; set; }
        public string FleetNo { get; set; }
        public string FltExpMonth { get; set; }
        public string FltExpYear { get; set; }
        public bool OutstandingF { get; set; }
        public string PlateNbr { get; set; }
        public string QueryString { get; set; }
        public string SupplementNo { get; set; }
        public string UnitNbr { get; set; }
        public string Vin { get; set; }
    }
}
