using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.BusinessDay
{
    /// <summary>
    /// Search criteria and result grid for business days. The search fields bind into LocName,
    /// UserId, BusDt, StatusInd, StartTs and EndTs. Matching rows come back in
    /// mvBusinessDayDtoList.
    /// </summary>
    public class BusinessDaySearchVM: BaseViewModel
    {
        #region BusinessDaySearchVM Model Properties

        /// <summary> 
        /// This property is used to get and set value for service location.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblWorkLocation), ResourceType = typeof(Standard.Resources.AppResources))]
        public string LocName { get; set; }


        /// <summary> 
        /// This property is used to set value for Service Location.
        /// </summary>

        private List<SelectListItem> srvcLocationList = new List<SelectListItem>();

        /// <summary>
        /// The backing list starts empty, so a view can enumerate it before any locations are
        /// loaded. Assigning null through the setter removes that guarantee.
        /// </summary>
        public List<SelectListItem> SrvcLocationList
        {
            get => srvcLocationList;
            set => srvcLocationList = value;
        }

        /// <summary> 
        /// This property is used to set and get value for user id.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UserId)]
        public string UserId { get; set; }

        /// <summary> 
        /// This property is used to set and get value for business day.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblBusinessDate), ResourceType = typeof(Standard.Resources.AppResources))]
        public System.DateTime BusDt { get; set; }

        /// <summary> 
        /// This property is used to set and get value for Status Ind.
        /// </summary>
        [Display(Name = nameof(Standard.Resources.AppResources.lblStatus), ResourceType = typeof(Standard.Resources.AppResources))]
        public string StatusInd { get; set; }

        /// <summary> 
        /// This property is used to set and get value for start time stamp.
        /// </summary>
         [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblBusinessDayStartDate), ResourceType = typeof(Standard.Resources.AppResources)),cIsDateInFormatValidator]
        public System.DateTime StartTs { get; set; }

        /// <summary> 
        /// This property is used to set and get value for end time stamp.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cIsDateInFormatValidator]
        [Display(Name = nameof(Standard.Resources.AppResources.lblBusinessDayEndDate), ResourceType = typeof(Standard.Resources.AppResources))]
        public System.DateTime EndTs { get; set; }

        /// <summary>
        /// Plain string with no validation attributes. It is round-tripped from the form as given.
        /// </summary>
        public string hdfStatusChanged { get; set; }

        /// <summary>
        /// This property is used to set and get value for business day status list.
        /// </summary>
        public List<SelectListItem> businessDayStatusList { get; set; }

        /// <summary>
        /// Holds the search results. It has no initializer and stays null until it is assigned.
        /// </summary>
        public List<MvBusinessDayDto> mvBusinessDayDtoList { get; set; }
        #endregion
    }
}
