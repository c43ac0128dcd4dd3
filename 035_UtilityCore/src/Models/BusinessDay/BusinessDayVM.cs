using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.BusinessDay
{
    /// <summary>
    /// Form model for opening or closing one business day at a work location. The float amounts are
    /// limited to 10 characters of decimal input each. EndTs is nullable, so a day that has not
    /// been closed carries no end time.
    /// </summary>
    public class BusinessDayVM : BaseViewModel
    {
        #region BusinessDayVM Model Properties
        /// <summary>
        /// Public field, not a property. It has no display or validation attributes and is never
        /// initialized here, so it stays null until a caller assigns it.
        /// </summary>
        public List<CashDrawerInqVO> cashDrawerInqVOList;

        /// <summary> 
        /// This property is used to set and get value for business date.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblBusinessDate), ResourceType = typeof(Standard.Resources.AppResources))
        , cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date),cIsDateInFormatValidator]
        public System.DateTime BusDt { get; set; }

        /// <summary> 
        /// This property is used to set value for business float amount.
        /// </summary>
        [cTextBoxMaxlength(10), cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers), cIsAmount]
        [Display(Name = nameof(Standard.Resources.AppResources.BusinessDayFlAmt), ResourceType = typeof(Standard.Resources.AppResources))]
        public decimal BusFlAmt { get; set; }

        /// <summary> 
        /// This property is used to set value for create time stamp.
        /// </summary>
        public System.DateTime CreateTs { get; set; }

        /// <summary> 
        /// This property is used to set value for create user id.
        /// </summary>
        public string CreateUserid { get; set; }
        /// <summary> 
        /// This property is used to set value for end time stamp.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.BusinessDayEndTs), ResourceType = typeof(Standard.Resources.AppResources)), cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime), cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat)]
        public System.DateTime? EndTs { get; set; }

        /// <summary> 
        /// This property is used to set value for last update time stamp.
        /// </summary>
        public System.DateTime LastUpdTs { get; set; }

        /// <summary> 
        /// This property is used to set value for last update user id.
        /// </summary>
        public string LastUpdUserid { get; set; }

        /// <summary> 
        /// This property is used to set value for driver's work location.
        /// </summary>
        public string LocId { get; set; }
        /// <summary> 
        /// This property is used to set value for service location.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblWorkLocation), ResourceType = typeof(Standard.Resources.AppResources))]
        public string LocName { get; set; }
        /// <summary> 
        /// This property is used to set value for office id.
        /// </summary>
        public string OfficeId { get; set; }

        /// <summary> 
        /// This property is used to set value for start time stamp.
        /// </summary>
        [Display( Name = nameof(Standard.Resources.AppResources.BusinessDayStartTs), ResourceType = typeof(Standard.Resources.AppResources)), cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime), cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat)]
        public System.DateTime StartTs { get; set; }

        /// <summary> 
        /// This property is used to set value for status ind.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblStatus), ResourceType = typeof(Standard.Resources.AppResources))]
        public string StatusInd { get; set; }

        /// <summary> 
        /// This property is used to set value for us_bus_fl_amt.
        /// </summary>
        [cTextBoxMaxlength(10), cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers), Display(Name = nameof(Standard.Resources.AppResources.UsBusinessDayFlAmt), ResourceType = typeof(Standard.Resources.AppResources)), cIsAmount]
        public decimal UsBusFlAmt { get; set; }

        /// <summary>
        /// Hidden-field values posted back with the form. They bind as plain strings and are not
        /// validated here.
        /// </summary>
        public string hdfStatusChanged { get; set; }

        /// <summary>
        /// This property is used to set and get value for business day status list.
        /// </summary>
        public List<SelectListItem> businessDayStatusList { get; set; }

        public string hfdfromPage { get; set; }

        public string hfdProcessWithoutCashDrawer { get; set; }

        public string EntryFuncion { get; set; }
        /// <summary>
        /// Both dialog flags default to false, so a freshly constructed model asks for no
        /// confirmation.
        /// </summary>
        public bool IsCnfirmDialogDis { get; set; } = false;
        public bool ShowConfirmationWindow { get; set; } = false;
        #endregion

        /// <summary>
        /// Parameterless constructor needed by MVC model binding on post-back.
        /// </summary>
        public BusinessDayVM() { }
        /// <summary>
        /// Overloaded constructor that initializes all the fields of BusDayVM Model.
        /// </summary>
        /// <param name="mvBusinessDay">Model initialization data.</param>
        public BusinessDayVM(MvBusinessDayDto mvBusinessDay)
        {
            // Copies each persisted field of the record into the form. The lists, hidden fields
            // and dialog flags keep their defaults. mvBusinessDay must not be null, because the
            // first member access would throw.
            this.BusDt = mvBusinessDay.BusDt;
            this.BusFlAmt = mvBusinessDay.BusFlAmt;
            this.UsBusFlAmt = mvBusinessDay.UsBusFlAmt;
            this.CreateTs = mvBusinessDay.CreateTs;
            this.CreateUserid = mvBusinessDay.CreateUserid;
            // EndTs is copied as given, so a day with no end time keeps a null EndTs.
            this.EndTs = mvBusinessDay.EndTs;
            this.LastUpdTs = mvBusinessDay.LastUpdTs;
            this.LastUpdUserid = mvBusinessDay.LastUpdUserid;
            this.LocId = mvBusinessDay.LocId;
            this.StartTs = mvBusinessDay.StartTs;
            this.StatusInd = mvBusinessDay.StatusInd;
            this.LocName = mvBusinessDay.LocName;
            this.OfficeId = mvBusinessDay.OfficeId;

        }
    }
}
