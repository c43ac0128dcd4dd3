/*
 * Holds the values of an announcement form: an optional ID, the audience in AnncFor, the chosen
 * roles, effective and expiration times and a description, with SelectListItem and
 * SelectListItemVo lists feeding the pickers. Each Display attribute names a key that is looked up
 * in AppResources for the label.
 */
#region References
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;

#endregion

namespace Utility.Core.Models.Admin
{
    public class AnnouncementVM : BaseViewModel
    {

        #region Properties

        [Display(Name = "lblAnnouncementId", ResourceType = typeof(AppResources))]
        public int? ID { get; set; }

        [Display(Name = "lblAnnouncementFor", ResourceType = typeof(AppResources))]
        public string AnncFor { get; set; }

        public List<SelectListItem> AnncForList { get; set; }

        [Display(Name = "lblRoles", ResourceType = typeof(AppResources))]
        public string[] SelectedRoles { get; set; }

        public List<SelectListItemVo> RoleList { get; set; }

        [Display(Name = "lblEffectiveDateTime", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat)]
        public DateTime AnncEffDt { get; set; }

        [Display(Name = "lblExpirationDateTime", ResourceType = typeof(AppResources))]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.DateTime)]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat)]
        public DateTime AnncExpDt { get; set; }

        [Display(Name = "lblDescription", ResourceType = typeof(AppResources))]
        public string Description { get; set; }

        public bool isDisplayGrid { get; set; }
        #endregion
    }
}
