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
        public short? ExpirationMonth { get; set; }
        public short? ExpirationYear { get; set; }
        public short? FleetNo { get; set; }
        public string FltExpMonth { get; set; }
        public string FltExpYear { get; set; }
        public bool isDisplayGrid { get; set; }
        public string PlateNo { get; set; }
        public short? SupplementNo { get; set; }
        public string UnitNo { get; set; }
        public string VIN { get; set; }
    }
}
