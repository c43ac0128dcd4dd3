using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.CHDataLoad
{
    /// <summary>
    /// View model of the CHDataLoad page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class CHDataLoadVM : BaseViewModel
    {
        public List<AddressVM> Addressess { get; set; }
        public string AppPercent { get; set; }
        public string BaseJur { get; set; }
        public string BaseJurAccountNbr { get; set; }
        public CommentsVM commentsVM1 { get; set; }
        public string CustomerName { get; set; }
        public string DBAName { get; set; }
        public List<SelectListItem> ErrorCodeList { get; set; }
        public string ErrorCodeSelectedId { get; set; }
        public string FleetExpirationDate { get; set; }
        public string FleetNbr { get; set; }
        public string ICOVSAccountNbr { get; set; }
        public bool isDisplayGrid { get; set; }
        public string IxtavanMiles { get; set; }
        public List<SelectListItem> JurList { get; set; }
        public List<SelectListItem> MonthList { get; set; }
        public string MonthSelectedId { get; set; }
        public string PaymentDate { get; set; }
        public string PhoneNumber { get; set; }
        public List<SelectListItem> RecordStatusList { get; set; }
        public string RecordStatusSelectedId { get; set; }
        public string RegEffDate { get; set; }
        public string SelectedSupptypes { get; set; }
        public string SuppNbr { get; set; }
        public List<SelectListItem> SuppTypeList { get; set; }
        public string TIN { get; set; }
        public string USDOT { get; set; }
        public List<CHDataLoadWeightGroupRowVM> WeightGroupDetailRows { get; set; }
        public string Year { get; set; }
    }
}
