/*
 * Backs a push-close page: a location choice, a display flag and a grid of drawers. Each grid row
 * gives drawer and label ids, user, business date, initial and total amounts, and a force-close
 * flag. Both lists sit on backing fields initialized to empty lists, so a new instance can be
 * iterated at once without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Models.Payment;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.CashDrawer
{
    public class PushCloseCashDrawerVM : BaseViewModel
    {
        private List<SelectListItem> locationList = new List<SelectListItem>();
        public List<SelectListItem> LocationList
        {
            get { return this.locationList; }
            // The setter stores whatever it is given, including null, after which the getter
            // returns null and the empty-list default is gone.
            set { this.locationList = value; }
        }
        [Display(Name = "lblWorkLocation", ResourceType = typeof(AppResources))]
        public String LocationId { get; set; }
        public bool isDisplay { get; set; }
        private List<PCCashDrGrid> cashDrGrid = new List<PCCashDrGrid>();
        public List<PCCashDrGrid> CashDrGrid
        {
            get { return this.cashDrGrid; }
            set { this.cashDrGrid = value; }
        }
    }

    public class PCCashDrGrid
    {
        public String DrawerID { get; set; }
        public String DrawerLabelID { get; set; }
        public String DrawerUserID { get; set; }
        public DateTime DrawerBusinessDate { get; set; }
        public decimal DrawerInitAmount { get; set; }
        public decimal DrawerTotalAmount { get; set; }
        /// <summary>
        /// Defaults to false, so a row is marked for force close only when it is set, or posted, as
        /// true.
        /// </summary>
        public bool IsForceClose { get; set; }
    }
}
