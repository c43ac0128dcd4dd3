/*
 * Holds the fields of the CHDataLoad page as plain settable properties with no logic of its own;
 * labels come either from AppResources keys or from literal text, and each drop-down list sits
 * beside a string property for its chosen value.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;

namespace Utility.Core.Models.CHDataLoad
{
    /// <summary>
    /// View model of the CHDataLoad page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class CHDataLoadVM : BaseViewModel
    {
        /// <summary>
        /// None of the list properties has an initializer, so each stays null until a controller or
        /// the binder sets it.
        /// </summary>
        public List<AddressVM> Addressess { get; set; }
        /// <summary>
        /// Without ResourceType the Name is shown as written, so this label, like Error Code and
        /// Ixtavan Distance, is not looked up in AppResources.
        /// </summary>
        [Display(Name = "Apportioned Percent")]
        public string AppPercent { get; set; }
        /// <summary>
        /// With ResourceType set, Name is a key into AppResources and the label shown is that
        /// resource's text.
        /// </summary>
        [Display(Name = "lblBaseJurisdiction", ResourceType = typeof(AppResources))]
        public string BaseJur { get; set; }
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public string BaseJurAccountNbr { get; set; }
        public CommentsVM commentsVM1 { get; set; }
        [Display(Name = "lblCustomerName", ResourceType = typeof(AppResources))]
        public string CustomerName { get; set; }
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBAName { get; set; }
        /// <summary>
        /// Supplies the options only; the chosen value binds to ErrorCodeSelectedId, a string, so
        /// any posted text binds without a check against these options.
        /// </summary>
        public List<SelectListItem> ErrorCodeList { get; set; }
        [Display(Name = "Error Code")]
        public string ErrorCodeSelectedId { get; set; }
        /// <summary>
        /// Dates are held as strings, so text that is not a date still binds here without a model
        /// error.
        /// </summary>
        [Display(Name = "lblFleetExpDt", ResourceType = typeof(AppResources))]
        public string FleetExpirationDate { get; set; }
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNbr { get; set; }
        [Display(Name = "lblCRSCHAccountNo", ResourceType = typeof(AppResources))]
        public string ICOVSAccountNbr { get; set; }
        /// <summary>
        /// A bool, so a missing form value leaves it false.
        /// </summary>
        public bool isDisplayGrid { get; set; }
        [Display(Name = "Ixtavan Distance")]
        public string IxtavanMiles { get; set; }
        public List<SelectListItem> JurList { get; set; }
        public List<SelectListItem> MonthList { get; set; }
        [Display(Name = "lblMonth", ResourceType = typeof(AppResources))]
        public string MonthSelectedId { get; set; }
        [Display(Name = "lblPaymentDate", ResourceType = typeof(AppResources))]
        public string PaymentDate { get; set; }
        [Display(Name = "lblPhoneNo", ResourceType = typeof(AppResources))]
        public string PhoneNumber { get; set; }
        public List<SelectListItem> RecordStatusList { get; set; }
        [Display(Name = "lblRecordStatus", ResourceType = typeof(AppResources))]
        public string RecordStatusSelectedId { get; set; }
        [Display(Name = "lblRegistrationEffDate", ResourceType = typeof(AppResources))]
        public string RegEffDate { get; set; }
        [Display(Name = "lblSupplementType", ResourceType = typeof(AppResources))]
        public string SelectedSupptypes { get; set; }
        [Display(Name = "lblSuppNo", ResourceType = typeof(AppResources))]
        public string SuppNbr { get; set; }
        public List<SelectListItem> SuppTypeList { get; set; }
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public string TIN { get; set; }
        [Display(Name = "lblUsdot", ResourceType = typeof(AppResources))]
        public string USDOT { get; set; }
        public List<CHDataLoadWeightGroupRowVM> WeightGroupDetailRows { get; set; }
        [Display(Name = "lblYear", ResourceType = typeof(AppResources))]
        public string Year { get; set; }
    }
}
