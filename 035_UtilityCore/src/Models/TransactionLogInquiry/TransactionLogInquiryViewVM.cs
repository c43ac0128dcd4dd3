/*
 * Carries the results of a transaction log inquiry to a view. It holds lists of fleet, vehicle
 * supplement and supplement records, a before and after flag for each kind, heading text and
 * image, and a success flag. The lists start null until they are assigned.
 */
using System.Collections.Generic;
using Utility.Standard.Dto.IRP;


namespace Utility.Core.Models.TransactionLogInquiry
{
    public class TransactionLogInquiryViewVM : BaseViewModel
    {
        public List<FleetDto> fleetModels { get; set; }
        public List<VehicleSupplementDto> VehicleSupplementModels { set; get; }
        public List<SupplementDto> SupplementModels { get; set; }
        public bool IrpFleetAfterPnl { get; set; }
        public bool IrpFleetBeforePnl { get; set; }
        public bool IrpSupAfterPnl { get; set; }
        public bool IrpSupBeforePnl { get; set; }
        public bool IrpVehicleAfterPnl { get; set; }
        public bool IrVehicleBeforePnl { get; set; }
        /// <summary>
        /// Typed as object, so a reader must cast it back to whatever type was stored.
        /// </summary>
        public object GeneralModel { get; set; }
        public string HeadingText { get; set; }
        public string HeadingRowImage { get; set; }
        public bool isSuccess { get; set; }
    }
}
