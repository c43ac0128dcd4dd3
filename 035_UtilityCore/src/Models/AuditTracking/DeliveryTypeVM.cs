using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using R = Utility.Standard.Resources.AppResources;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Represents the view model for delivery types, containing relevant details and options.
    /// </summary>
    public class DeliveryTypeVM : BaseViewModel
    {
        /// <summary>
        /// Gets or sets the name of the parent model.
        /// </summary>
        public string ParentModelName { get; set; }

        /// <summary>
        /// Gets or sets the delivery type.
        /// </summary>
        [Display(Name = "lblDeliveryType", ResourceType = typeof(R))]
        public string DelvType { get; set; }

        /// <summary>
        /// Gets or sets the list of delivery types as select list items.
        /// </summary>
        public List<SelectListItem> DelvTypeList { get; set; }

        /// <summary>
        /// Gets or sets the email address associated with the delivery type.
        /// </summary>
        [Display(Name = "lblEmail", ResourceType = typeof(R))]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the printer associated with the delivery type.
        /// </summary>
        [Display(Name = "lblPrinter", ResourceType = typeof(R))]
        public string Printer { get; set; }

        /// <summary>
        /// Gets or sets the list of printers as select list items.
        /// </summary>
        public List<SelectListItem> Printers { get; set; }
    }
}
