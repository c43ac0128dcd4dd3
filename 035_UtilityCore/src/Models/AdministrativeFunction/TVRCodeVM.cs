/*
 * Holds a month, year and one-letter code for a TVR code entry, the month dropdown, and the add,
 * update or delete action requested.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;
using Utility.Core.Util;

namespace Utility.Core.Models.AdministrativeFunction
{
    public class TVRCodeVM : BaseViewModel
    {
        public List<SelectListItem> TvrMonthList { get; set; }

        [Display(Name = "lblTVRCodeMonth", ResourceType = typeof(AppResources))]
        public string TvrMonth { get; set; }

        [cTextBoxMaxlength(4)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(Name = "lblTVRCodeYear", ResourceType = typeof(AppResources))]
        public Nullable<short> TvrYear { get; set; }

        /// <summary>
        /// With a one-character limit the pattern admits a single letter;
        /// RegularExpressionAttribute passes null or empty values, so a blank code is not rejected
        /// here.
        /// </summary>
        [cTextBoxMaxlength(1)]
        [Display(Name = "lblCode", ResourceType = typeof(AppResources))]
        [RegularExpression("^[a-zA-Z]+$", ErrorMessage = "Use letters only please")]
        public string TvrCodeName { get; set; }

        /// <summary>
        /// Nullable so that a form with no action chosen binds as null.
        /// </summary>
        public CodeActions? CodeAction { get; set; }

        public enum CodeActions
        {
            add, update, delete
        }
    }
}
