/*
 * Holds the cash-drawer screen state for one drawer: business date and start and end timestamps,
 * all nullable; balances and minimum floats with CAD twins; and denomination lists per currency.
 * The cash and grand totals are nullable, so a value that was never entered stays null. A user
 * dropdown and the selected user id complete the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.CashDrawer
{
    public class CashDrawerVM : BaseViewModel
    {
        /// <summary>
        /// Nullable here, unlike BusDt in the other cash-drawer models, so a blank date binds to
        /// null instead of raising a model-state error.
        /// </summary>
        [Display(Name = "lblBusinessDate", ResourceType = typeof(AppResources))]
        public DateTime? BusDt { get; set; }
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat)]
        public DateTime? BusDtStartTS { get; set; }
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateTimeFormat)]
        public DateTime? BusDtEndTS { get; set; }
        public String CashDrawerId { get; set; }
        public String CashDrawerUserId { get; set; }
        public String ServiseLoc { get; set; }
        [cIsAmount]
        public decimal CurrentBal { get; set; }
        [cIsAmount]
        public decimal CurrentBalCAD { get; set; }
        [cIsAmount]
        public decimal MinFloatAmt { get; set; }
        [cIsAmount]
        public decimal MinFloatAmtCAD { get; set; }
        public string EntryFuncion { get; set; }
        public List<Denomination> denomination { get; set; }
        public List<Denomination> denominationCAD { get; set; }
        public decimal Cash { get; set; }
        public decimal CashCAD { get; set; }
        /// <summary>
        /// Only CashTotal carries the DecimalNumbers filter and cTextBoxMaxlength(10); CashTotalCAD
        /// and the totals below have cIsAmount(false) alone. All four are nullable, while Cash and
        /// CashCAD default to 0.
        /// </summary>
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(10)]
        [cIsAmount(false)]
        public decimal? CashTotal { get; set; }
        [cIsAmount(false)]
        public decimal? CashTotalCAD { get; set; }
        [cIsAmount(false)]
        public decimal? Total { get; set; }
        [cIsAmount(false)]
        public decimal? TotalCAD { get; set; }
        public string selectCashDrawerUserId { get; set; }
        public List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem> Users { get; set; }
        public bool DenFlag { get; set; }
    }
}
