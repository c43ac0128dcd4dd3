/*
 * Carries the criteria of the permit search screen (account, fleet, vehicle and owner
 * identifiers), plus the delivery-method choice and the grid switch. It has no behavior, and its
 * only annotation sets the account field's label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Permit
{
    /// <summary>
    /// View model of the PermitSearch page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class PermitSearchVM : BaseViewModel
    {
        /// <summary>
        /// The label is read from the AppResources resource named lblAccountNo, so it follows that
        /// resource's culture.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public string AccountNo { get; set; }
        public string accountNo { get; set; }
        public string DBA { get; set; }
        public string ElectronicDeliveryType { get; set; }
        public List<SelectListItem> ElectronicDeliveryTypeList { get; set; }
        /// <summary>
        /// Fleet expiry year and month are nullable shorts, so a blank field binds to null instead
        /// of failing conversion.
        /// </summary>
        public short? FleetExpCcYy { get; set; }
        public short? FleetExpMm { get; set; }
        public string FleetNo { get; set; }
        public bool isDisplayGrid { get; set; }
        public bool IsDisplayGrid { get; set; }
        public string LegalName { get; set; }
        public string PermitType { get; set; }
        public string PermitTypeList { get; set; }
        public string PermitYear { get; set; }
        public string PlateNbr { get; set; }
        public string TIN { get; set; }
        public string UnitNbr { get; set; }
        public string USDOTNo { get; set; }
        public string Vin { get; set; }
    }
}
