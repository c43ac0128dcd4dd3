/*
 * Holds the header fields of a document detail view, together with the collection of documents for
 * it. The header covers account, registrant, fleet, TIN, USDOT, year and supplement data.
 * DocumentCollection is the only property with an explicit backing field, and that field is
 * created with the instance, so a new model already holds a constructed collection. Labels come
 * from the AppResources keys in the Display attributes. There is no constructor, so FleetNo is not
 * preset here the way the billing and search models preset it.
 */
using System;
using Utility.Standard.Resources;
using Utility.Core.Util;
using System.ComponentModel.DataAnnotations;
namespace Utility.Core.Models.IFTADocument
{
    public class DocumentDetailVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.LegalName)]
        public string RegistrantName { get; set; }
        /// <summary>
        /// Reading it on a new instance never yields null. The setter stores whatever it is given,
        /// including null, so code that replaces the collection must pass an instance if later
        /// readers rely on one.
        /// </summary>
        public DocumentCollectionVM DocumentCollection
        {
            get { return documentCollection; }
            set { documentCollection = value; }
        }
        /// <summary>
        /// Field initializers run on every construction, so each model gets its own collection
        /// instance instead of sharing one.
        /// </summary>
        DocumentCollectionVM documentCollection = new DocumentCollectionVM();
        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBAName { get; set; }
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cRange(cRangeAttribute.RangeType.IfFleetNo)]
        public string FleetNo { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.TIN)]
        [cRange(cRangeAttribute.RangeType.TIN)]
        public string TIN { get; set; }

        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UsdotNo)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.UsdotNo)]
        public string USDOTNo { get; set; }
        [Display(Name = "lblLicenseYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public short? LicenseYear { get; set; }
        /// <summary>
        /// Has no Display attribute, so the supplement number is labeled with the property name
        /// SuppNo.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        public string SuppNo { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SuppDesc { get; set; }

        [Display(Name = "lblSupplementStatus", ResourceType = typeof(AppResources))]
        public string SupplementStatus { get; set; }
        /// <summary>
        /// Nullable DateTime, so an empty field binds to null. It is the only member here with the
        /// cDisplayFormat attribute.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cDisplayFormat(cDisplayFormatAttribute.DisplayFormatType.DateFormat)]
        [Display(Name = "lblSuppEffDate", ResourceType = typeof(AppResources))]
        public DateTime? EffectiveDate { get; set; }
    }
}
