using System;
using Utility.Core.Models.Supplement;
using Utility.Core.Util;
using Utility.Standard.Resources;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.Audit
{
    #region IntrastateAuditProcessingVM
    /// <summary>
    /// Viewe Model to store IntrastateAuditProcessing page data.
    /// </summary>
    public class IntrastateAuditProcessingVM: BaseViewModel
        {
            #region Constructor 
            /// <summary>
            /// An empty constructor, kept for model binding. VehicleTrackingGridRows and
            /// supplementVM are left null until the controller sets them, so views must check for
            /// null before enumerating or reading them.
            /// </summary>
            public IntrastateAuditProcessingVM()
            {
          
            }
            #endregion

            /// <summary>
            /// VehicleTrackingGridRowVM
            /// </summary>
            public class VehicleTrackingGridRowVM
            {
                #region Constructor
            /// <summary>
            /// One vehicle row in the tracking grid, placing the original distance and tier beside
            /// the audited values. Every field is a string, so the distances and weights are not
            /// parsed or range checked here, and the code that compares them must handle empty or
            /// non-numeric text.
            /// </summary>
            public VehicleTrackingGridRowVM()
            {

            }
            #endregion

            #region Properties
            /// <summary>
            /// Gets or sets the plate nbr.
            /// </summary>
            /// <value>
            /// The plate nbr.
            /// </value>
            [Display(Name = "lblPlateNo", ResourceType = typeof(AppResources))]
            public string PlateNbr { get; set; }

            /// <summary>
            /// Gets or sets the title no.
            /// </summary>
            /// <value>
            /// The title no.
            /// </value>
            [Display(Name = "lblTitleNo", ResourceType = typeof(AppResources))]
            public string TitleNo { get; set; }

            /// <summary>
            /// Gets or sets the vin.
            /// </summary>
            /// <value>
            /// The vin.
            /// </value>
            [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
            public string Vin { get; set; }

            /// <summary>
            /// Gets or sets the unit no.
            /// </summary>
            /// <value>
            /// The unit no.
            /// </value>
            public string UnitNo { get; set; }

            /// <summary>
            /// Gets or sets the vehid.
            /// </summary>
            /// <value>
            /// The vehid.
            /// </value>
            public string VehId { get; set; }

            /// <summary>
            /// Gets or sets the weight.
            /// </summary>
            /// <value>
            /// The weight.
            /// </value>
            public string Weight { get; set; }

            /// <summary>
            /// Gets or sets the origional distance.
            /// </summary>
            /// <value>
            /// The origional distance.
            /// </value>
            public string OrigionalDistance { get; set; }

            /// <summary>
            /// Gets or sets the origional tier.
            /// </summary>
            /// <value>
            /// The origional tier.
            /// </value>
            public string OrigionalTier { get; set; }

            /// <summary>
            /// Gets or sets the audited tier.
            /// </summary>
            /// <value>
            /// The audited tier.
            /// </value>
            public string AuditedTier { get; set; }

            /// <summary>
            /// Gets or sets the audited distance.
            /// </summary>
            /// <value>
            /// The audited distance.
            /// </value>
            public string AuditedDistance { get; set; }
            #endregion
        }

            #region Properties 

        /// <summary>
        /// Gets or sets the account no.
        /// </summary>
        /// <value>
        /// The account no.
        /// </value>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public string AccountNo { get; set; }

        /// <summary>
        /// Gets or sets the fleet no.
        /// </summary>
        /// <value>
        /// The fleet no.
        /// </value>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public string FleetNo { get; set; }

        /// <summary>
        /// Gets or sets the fleet exp cc year.
        /// </summary>
        /// <value>
        /// The fleet exp cc year.
        /// </value>
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public string FleetExpCcYy { get; set; }

        /// <summary>
        /// Gets or sets the fleet exp mm.
        /// </summary>
        /// <value>
        /// The fleet exp mm.
        /// </value>
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [cDisplayFormat(DataFormatString = "{0:00}")]
        public string FleetExpMm { get; set; }

        /// <summary>
        /// Gets or sets the supplement number.
        /// </summary>
        /// <value>
        /// The supplement number.
        /// </value>
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cDisplayFormat(DataFormatString = "{0:000}")]
        public string SupplementNo { get; set; }

        /// <summary>
        /// Gets or sets the supplement desc.
        /// </summary>
        /// <value>
        /// The supplement desc.
        /// </value>
        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }
        /// <summary>
        /// Gets or sets the name of the registrant.
        /// </summary>
        /// <value>
        /// The name of the registrant.
        /// </value>
        public string RegistrantName { get; set; }


        /// <summary>
        /// Gets or sets the name of the DBA.
        /// </summary>
        /// <value>
        /// The name of the DBA.
        /// </value>
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DbaName { get; set; }


        /// <summary>
        /// Gets or sets the type of the registrant.
        /// </summary>
        /// <value>
        /// The type of the registrant.
        /// </value>
        [Display(Name = "lblRegistrantType", ResourceType = typeof(AppResources))]
        public string RegistrantType { get; set; }

        
        /// <summary>
        /// Gets or sets the USDOT nbr.
        /// </summary>
        /// <value>
        /// The USDOT nbr.
        /// </value>
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string UsdotNbr { get; set; }

        /// <summary>
        /// Gets or sets the type of the CMV fleet.
        /// </summary>
        /// <value>
        /// The type of the CMV fleet.
        /// </value>
        [Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(55)]
        public string CMVFleetType { get; set; }

        /// <summary>
        /// Gets or sets the fleet eff date.
        /// </summary>
        /// <value>
        /// The fleet eff date.
        /// </value>
        [Display(Name = "lblFleetEfDt", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(10)]
        public string FleetEffDate { get; set; }

        /// <summary>
        /// Gets or sets the vehicle tracking grid rows.
        /// </summary>
        /// <value>
        /// The vehicle tracking grid rows.
        /// </value>
        public List<VehicleTrackingGridRowVM> VehicleTrackingGridRows { get; set; }

        /// <summary>
        /// Gets or sets the current page.
        /// </summary>
        /// <value>
        /// The current page.
        /// </value>
        public string CurrentPage { get; set; }

        /// <summary>
        /// Gets or sets the supplement vm.
        /// </summary>
        /// <value>
        /// The supplement vm.
        /// </value>
        public SupplementVM supplementVM { get; set; }

        /// <summary>
        /// Gets or sets the tin.
        /// </summary>
        /// <value>
        /// The tin.
        /// </value>
        public int? Tin { get; set; }

        /// <summary>
        /// Gets or sets the supplement eff date.
        /// </summary>
        /// <value>
        /// The supplement eff date.
        /// </value>

        public DateTime SupplementEffDate { get; set; }

        #endregion

    }
    #endregion
}
