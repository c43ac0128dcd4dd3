using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.WebProcessing
{
    /// <summary>
    /// View model of the SubmitRowGrid page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class SubmitRowGridVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        public long DocRefNbr { get; set; }
        public string DocType { get; set; }
        public string FleetNbr { get; set; }
        public string FltExpMm { get; set; }
        public string FltExpYear { get; set; }
        public string gridHiddenValues { get; set; }
        public bool isdisplayFleetDocPanel { get; set; }
        public bool isdisplaySupportingDocPanel { get; set; }
        public bool isdisplayVehicleDocPanel { get; set; }
        public string SupplementNo { get; set; }
        public string SupplementType { get; set; }
        /// <summary>Row of a web submission's document grid: ticked, vehicle, document, files and
        /// the status the processor gives it.</summary>
        public bool SelectFlag { get; set; }
        public string VinId { get; set; }
        public long DocNbr { get; set; }
        public long QueueId { get; set; }
        public string FilePath { get; set; }
        public string VehicleDocStatus { get; set; }
        public string FleetDocStatus { get; set; }
        public string SupportDocStatus { get; set; }
    }
}
