using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Vehicle
{
    /// <summary>
    /// View model of the DeleteVehGVWInq page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class DeleteVehGVWInqVM : BaseViewModel
    {
        public int? AccountNo { get; set; }
        public string ExpirationMonth { get; set; }
        public string ExpirationYear { get; set; }
        public string FleetNo { get; set; }
        public string FltExpMonth { get; set; }
        public string FltExpYear { get; set; }
        public bool isDisplayGrid { get; set; }
        public string PlateNo { get; set; }
        public string SupplementNo { get; set; }
        public string UnitNo { get; set; }
        public string VIN { get; set; }
    }
}
