/*
 * Holds the data for a document tracking screen: account, fleet and supplement header values,
 * dropdown option lists, paging state and a list of per-vehicle grid rows. Each
 * DocumentTrackingGridRowVM has a plate, VIN and title, a validated plate return date and its own
 * DocumentVM list, so documents are attached to rows rather than to the top-level model. Display
 * attributes look up labels from AppResources by key, and the nested Documents enum names four
 * document kinds.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Document
{
    public class DocumentTrackingVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public string AccountNo { get; set; }

        [Display(Name = "lblAccountName", ResourceType = typeof(AppResources))]
        public string LegalName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DbaName { get; set; }

        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNo { get; set; }

        [Display(Name = "lblExpirationMonthYear", ResourceType = typeof(AppResources))]
        public string ExpirationMonthYear { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        public string SupplementNo { get; set; }

        [Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
        public string CMVFleetType { get; set; }

        /// <summary>
        /// Has no Display attribute, unlike CMVFleetType above, so any label helper falls back to
        /// the property name.
        /// </summary>
        public string FleetType { get; set; }

        [Display(Name = "chkAll2290", ResourceType = typeof(AppResources))]
        public bool All2290 { get; set; }
        [Display(Name = "chkAllDoc", ResourceType = typeof(AppResources))]
        public bool AllDocs { get; set; }

        [Display(Name = "lblSupplementType", ResourceType = typeof(AppResources))]
        public string SuppType { get; set; }//Id

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string USDot { get; set; }

        [Display(Name = "lblElectronicDeliveryType", ResourceType = typeof(AppResources))]
        public string ElectronicDeliveryType { get; set; }

        /// <summary>
        /// None of these lists are initialized, so each stays null until assigned, and a view that
        /// loops over them must allow for that.
        /// </summary>
        public List<SelectListItem> ElectronicDeliveryTypes { get; set; }
        public List<SelectListItem> DocumentStatus { get; set; }
        public List<DocumentTrackingGridRowVM> DocumentTrackingGridRows { get; set; }

        /// <summary>
        /// Paging state carried between requests alongside the raw query string.
        /// </summary>
        public int CurrentPage { get; set; }
        public string QueryString { get; set; }
        public int VehicleId { get; set; }
        public string PlateReturnDates { get; set; }
        public string scanDocumentNowOrLater { get; set; }


        public SupplementVM supplementVM { get; set; }

        /// <summary>
        /// Nullable, so a blank input binds to null instead of failing model binding.
        /// </summary>
        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public int? Tin { get; set; }
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public short? FleetExpiryYear { get; set; }
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        public short? FleetExpiryMonth { get; set; }
        /// <summary>
        /// Not nullable, so it holds DateTime.MinValue when nothing is bound.
        /// </summary>
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
        public DateTime SupplementEffDate { get; set; }
        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }

        public bool isSubmit { get; set; }

        /// <summary>
        /// One grid row per vehicle, carrying its identifiers and the documents listed under it.
        /// </summary>
        public class DocumentTrackingGridRowVM
        {
            public bool SelectFlag { get; set; }
            [Display(Name = "lblPlateNo", ResourceType = typeof(AppResources))]
            public string PlateNbr { get; set; }
            [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
            public string Vin { get; set; }
            [Display(Name = "lblTitleNo", ResourceType = typeof(AppResources))]
            public string TitleNo { get; set; }
            /// <summary>
            /// All five custom attributes use their Date variant to constrain input length, mask,
            /// mask length, format and range; being nullable, a blank date binds to null.
            /// </summary>
            [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
            [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
            [cTextBoxMaskLengthValidator()]
            [cIsDateInFormatValidator]
            [cRange(cRangeAttribute.RangeType.Date)]
            [Display(Name = "lblPlateReturnDate", ResourceType = typeof(AppResources))]
            public DateTime? PlateReturnDate { get; set; }


            /// <summary>
            /// Null until assigned, like the top-level lists.
            /// </summary>
            public List<DocumentVM> Documents { get; set; }
            public int vehId { get; set; }

            public string unitNumber { get; set; }
            public bool OtherDocFlag { get; set; }

            public string SupType { get; set; }
        }

        /// <summary>
        /// Members take the default values 0 to 3 in declaration order, so reordering them changes
        /// any stored numeric value.
        /// </summary>
        public enum Documents
        {
            Form2290,
            LiabilityInsurance,
            LeaseContract,
            PoliceReportAfidavit
        }
    }
}
