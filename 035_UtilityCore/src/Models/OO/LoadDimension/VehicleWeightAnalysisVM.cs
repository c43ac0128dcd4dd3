/*
 * Holds input for a vehicle weight analysis: a weight range, an axle count, a weight type, a
 * dropdown of analysis IDs, two display flags, one nested AxleDescriptionVM and a list of result
 * rows. The nested model and the row list start as new, empty objects, so views can read them
 * without null checks until a setter replaces them.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OO.LoadDimension
{
    public class VehicleWeightAnalysisVM : OOBaseViewModel
    {
        public VehicleWeightAnalysisVM() { }
        public string VehicleWeightAnalysisId { get; set; }
        public string SelectedVehicleWeightAnalysisId { get; set; }
        /// <summary>
        /// FromWeight and ToWeight are text capped at 9 characters with no numeric filter
        /// attribute.
        /// </summary>
        [cTextBoxMaxlength(9)]
        public string FromWeight { get; set; }
        [cTextBoxMaxlength(9)]
        public string ToWeight { get; set; }
        [Display(Name = "lblNoofAxles", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(2)]
        public string NoOfAxles { get; set; }
        public List<SelectListItem> VehicleWeightAnlysisIdList { get; set; }
        public string WeightType { get; set; }
        public bool ShowTable { get; set; } = false;
        public bool ShowAxleDescriptionSection { get; set; } = false;
        private AxleDescriptionVM _AxleDescriptionVM1 = new AxleDescriptionVM();
        public AxleDescriptionVM AxleDescriptionVM1
        {
            get { return _AxleDescriptionVM1; }
            set
            {
                _AxleDescriptionVM1 = value;
            }
        }
        /// <summary>
        /// The backing list is a public field, so it can be reached directly as well as through
        /// VehicleWeightAnalysisRows; both read and replace the same list.
        /// </summary>
        public List<VehicleWeightAnalysisRow> _VehicleWeightAnalysisRows = new List<VehicleWeightAnalysisRow>();
        public List<VehicleWeightAnalysisRow> VehicleWeightAnalysisRows
        {
            get { return _VehicleWeightAnalysisRows; }
            set
            {
                _VehicleWeightAnalysisRows = value;
            }
        }
        /// <summary>
        /// One row of analysis results; every total is a string, so number formatting is fixed by
        /// whatever code fills the row.
        /// </summary>
        public class VehicleWeightAnalysisRow
        {
            public string VehicleAnalysisId { get; set; }
            public string TotalRequestWeight { get; set; }
            public string TotalRegularWeight { get; set; }
            public string Total5MphWeight { get; set; }
            public string TotalDW21Weight { get; set; }
            public string NoOfAxles { get; set; }

            public VehicleWeightAnalysisRow() { }
        }
    }
}
