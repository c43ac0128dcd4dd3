/*
 * Holds the fields of a shipping reprint form and converts them to and from ReprintShippingVo. The
 * constructor that takes a ReprintShippingVo copies each of its fourteen members onto the model.
 * toReprintShippingVo builds a new value object from the same fourteen, so both directions cover
 * every property declared here. The two option lists are the only members that change type on the
 * way: ToSelectListItems turns value-object items into SelectListItem, and ToSelectListItemVos
 * turns them back. Their chosen values travel as separate strings. The attributes on the numeric
 * and contact fields attach shared length, filter, range and mask kinds plus a localized label
 * key.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Extensions;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo.IRP;

namespace Utility.Core.Models.ReprintIrp
{
    public class ReprintShippingVM : BaseViewModel
    {
        /// <summary>
        /// Left empty so the model can be created without a value object, as ASP.NET Core model
        /// binding needs a public parameterless constructor for posted forms. Every property then
        /// starts at its default, which is null, or false for the two flags.
        /// </summary>
        public ReprintShippingVM() { }

        /// <summary>
        /// Reads every member straight off the argument with no null check, so a null value object
        /// throws NullReferenceException on the first read.
        /// </summary>
        public ReprintShippingVM(ReprintShippingVo reprintShippingVo)
        {
            AccountNo = reprintShippingVo.AccountNo;
            FleetNbr = reprintShippingVo.FleetNbr;
            FltExpYear = reprintShippingVo.FltExpYear;
            FltExpMm = reprintShippingVo.FltExpMm;
            // The option list is passed through ToSelectListItems rather than assigned, because
            // the value object and the model use different list item types. The selected value on
            // the next line is copied as a plain string.
            ElectronicDelieveryType = reprintShippingVo.ElectronicDelieveryType.ToSelectListItems();
            SelectedElectronicDelieveryType = reprintShippingVo.SelectedElectronicDelieveryType;
            isDisplayShippingGrid = reprintShippingVo.isDisplayShippingGrid;
            EmailId = reprintShippingVo.EmailId;
            FaxNo = reprintShippingVo.FaxNo;
            Printer = reprintShippingVo.Printer;
            SupNbr = reprintShippingVo.SupNbr;
            MailingMethod = reprintShippingVo.MailingMethod.ToSelectListItems();
            SelectedMailingMethod = reprintShippingVo.SelectedMailingMethod;
            isBlankShipping = reprintShippingVo.isBlankShipping;
        }
        
        /// <summary>
        /// Returns a new ReprintShippingVo on each call. The order of the assignments carries no
        /// meaning, as each one sets an independent member, but any member added to the class has
        /// to be added here and in the constructor to survive a round trip.
        /// </summary>
        public ReprintShippingVo toReprintShippingVo()
        {
            ReprintShippingVo reprintShippingVo = new ReprintShippingVo();
            reprintShippingVo.AccountNo = AccountNo;
            reprintShippingVo.FleetNbr = FleetNbr;
            reprintShippingVo.FltExpYear = FltExpYear;
            reprintShippingVo.FltExpMm = FltExpMm;
            reprintShippingVo.ElectronicDelieveryType = ElectronicDelieveryType.ToSelectListItemVos();
            reprintShippingVo.SelectedElectronicDelieveryType = SelectedElectronicDelieveryType;
            reprintShippingVo.isDisplayShippingGrid = isDisplayShippingGrid;
            reprintShippingVo.EmailId = EmailId;
            reprintShippingVo.FaxNo = FaxNo;
            reprintShippingVo.Printer = Printer;
            reprintShippingVo.SupNbr = SupNbr;
            reprintShippingVo.MailingMethod = MailingMethod.ToSelectListItemVos();
            reprintShippingVo.SelectedMailingMethod = SelectedMailingMethod;
            reprintShippingVo.isBlankShipping = isBlankShipping;
            return reprintShippingVo;
        }
        /// <summary>
        /// Nullable, so an empty account box can bind as null. The attributes pick the shared
        /// AccountNo length, numeric filter and range, and the label comes from the lblAccountNo
        /// resource.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        [Display(ResourceType = typeof(AppResources), Name = "lblAccountNo")]
        public int? AccountNo { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetNo)]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetNo")]
        public short? FleetNbr { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationYear)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetExpirationYear")]
        public short? FltExpYear { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FleetExpirationMonth)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationMonth)]
        [Display(ResourceType = typeof(AppResources), Name = "lblFleetExpirationMonth")]
        public short? FltExpMm { get; set; }

        /// <summary>
        /// Declared as int here, while the TA and vehicle permit models hold the supplement number
        /// as short. The plain assignments in both mappings compile only if the value object's
        /// member is also int?.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        [Display(ResourceType = typeof(AppResources), Name = "lblSupplementNo")]
        public int? SupNbr { get; set; }

        public List<SelectListItem> MailingMethod { get; set; }

        public string SelectedMailingMethod { get; set; }

        public List<SelectListItem> ElectronicDelieveryType { get; set; }

        public string SelectedElectronicDelieveryType { get; set; }

        /// <summary>
        /// These two flags are copied unchanged in both directions, and nothing else in this class
        /// reads or sets them.
        /// </summary>
        public bool isDisplayShippingGrid { get; set; }
        public bool isBlankShipping { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string EmailId { get; set; }

        /// <summary>
        /// This is the only fax field among the reprint models that also carries
        /// cTextBoxMaskLengthValidator on top of the fax mask and maximum length.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [cTextBoxMaskLengthValidator]
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        public string FaxNo { get; set; }

        public string Printer { get; set; }
    }
}
