/*
 * Holds audit-tracking search fields. The numeric fields are nullable, so criteria left empty stay
 * null instead of zero.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models
{
    public class AuditTrackingVM
    {
        public AuditTrackingVM()
        {

        }

        public int? AccountNO { set; get; }

        /// <summary>
        /// The format string pads the fleet number to three digits; for example, 7 shows as "007".
        /// </summary>
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public short? FleetNo { set; get; }

        public int? AuditId { set; get; }

        public short? FleetExpiryYear { set; get; }
        public short? FleetExpiryMonth { set; get; }

        public string ApplicatiionType { set; get; }
        public string AuditOperationType { set; get; }

        public string AuditStatus { set; get; }

        public string RegistrantName { set; get; }
    }
}
