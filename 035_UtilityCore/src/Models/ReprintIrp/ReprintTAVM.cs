/*
 * Carries the fields of a TA reprint form and maps them to and from ReprintTAVo. The constructor
 * copies in, and toReprintTAVo copies out, the same twenty-three members, which are all the
 * properties declared here. The delivery type and TA type option lists change between
 * SelectListItem and the value object's item type through ToSelectListItems and
 * ToSelectListItemVos, while their selected values move as strings. The reprintTAVM list is typed
 * as this same class, so the outer model and each listed item share one shape, and that list is
 * converted through ToVMs and ToVOs. Dates and the day count are held as strings and copied
 * without parsing.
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
    public class ReprintTAVM : BaseViewModel
    {
        /// <summary>
        /// Parameterless form used when a posted form is bound. All lists start null and all flags
        /// start false until they are set.
        /// </summary>
        public ReprintTAVM() { }

        /// <summary>
        /// Each member is read from the argument without a null check, so passing null throws
        /// NullReferenceException. Both option lists and the nested list are converted rather than
        /// assigned.
        /// </summary>
        public ReprintTAVM(ReprintTAVo reprintTAVo)
        {
            AccountNo = reprintTAVo.AccountNo;
            FleetNbr = reprintTAVo.FleetNbr;
            FltExpYear = reprintTAVo.FltExpYear;
            FltExpMonth = reprintTAVo.FltExpMonth;
            ElectronicDelieveryType = reprintTAVo.ElectronicDelieveryType.ToSelectListItems();
            SelectedElectronicDelieveryType = reprintTAVo.SelectedElectronicDelieveryType;
            isDisplayTAGrid = reprintTAVo.isDisplayTAGrid;
            EmailId = reprintTAVo.EmailId;
            FaxNo = reprintTAVo.FaxNo;
            Printer = reprintTAVo.Printer;
            SupNbr = reprintTAVo.SupNbr;
            UnitNbr = reprintTAVo.UnitNbr;
            VIN = reprintTAVo.VIN;
            PlateNbr = reprintTAVo.PlateNbr;
            ReprintAllVehicle = reprintTAVo.ReprintAllVehicle;
            TAEffectiveDate = reprintTAVo.TAEffectiveDate;
            TATypes = reprintTAVo.TATypes.ToSelectListItems();
            reprintTAVM = reprintTAVo.reprintTAVM.ToVMs();
            isSelected = reprintTAVo.isSelected;
            isTAExtended = reprintTAVo.isTAExtended;
            NewTAExpirationDate = reprintTAVo.NewTAExpirationDate;
            NoOfDays = reprintTAVo.NoOfDays;
            SelectedTAType = reprintTAVo.SelectedTAType;
        }
        
        /// <summary>
        /// Builds a new ReprintTAVo on each call. The assignments follow a different order from the
        /// constructor, which has no effect since each one sets a separate member, but a member
        /// added to the class has to be added in both places to survive a round trip.
        /// </summary>
        public ReprintTAVo toReprintTAVo()
        {
            ReprintTAVo reprintTAVo = new ReprintTAVo();
            reprintTAVo.AccountNo = AccountNo;
            reprintTAVo.FleetNbr = FleetNbr;
            reprintTAVo.FltExpYear = FltExpYear;
            reprintTAVo.FltExpMonth = FltExpMonth;
            reprintTAVo.ElectronicDelieveryType = ElectronicDelieveryType.ToSelectListItemVos();
            reprintTAVo.SelectedElectronicDelieveryType = SelectedElectronicDelieveryType;
            reprintTAVo.isDisplayTAGrid = isDisplayTAGrid;
            reprintTAVo.EmailId = EmailId;
            reprintTAVo.FaxNo = FaxNo;
            reprintTAVo.Printer = Printer;
            reprintTAVo.SupNbr = SupNbr;
            reprintTAVo.UnitNbr = UnitNbr;
            reprintTAVo.PlateNbr = PlateNbr;
            reprintTAVo.VIN = VIN;
            reprintTAVo.ReprintAllVehicle = ReprintAllVehicle;
            reprintTAVo.isSelected = isSelected;
            // Converts the nested list back through ToVOs in one call, mirroring the ToVMs call in
            // the constructor.
            reprintTAVo.reprintTAVM = reprintTAVM.ToVOs();
            reprintTAVo.TAEffectiveDate = TAEffectiveDate;
            reprintTAVo.NewTAExpirationDate = NewTAExpirationDate;
            reprintTAVo.NoOfDays = NoOfDays;
            reprintTAVo.isTAExtended = isTAExtended;
            reprintTAVo.TATypes = TATypes.ToSelectListItemVos();
            reprintTAVo.SelectedTAType = SelectedTAType;
            return reprintTAVo;
        }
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
        public short? FltExpMonth { get; set; }

        /// <summary>
        /// Short here, unlike the int supplement number in the shipping model, so the value
        /// object's SupNbr must be short? for both assignments to compile.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        [Display(ResourceType = typeof(AppResources), Name = "lblSupplementNo")]
        public short? SupNbr { get; set; }

        /// <summary>
        /// Plate, VIN and unit number are free text limited only by the shared maximum lengths,
        /// with no numeric filter or range.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        public string PlateNbr { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.VIN)]
        public string VIN { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.UnitNo)]
        public string UnitNbr { get; set; }

        public List<SelectListItem> ElectronicDelieveryType { get; set; }

        public string SelectedElectronicDelieveryType { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string EmailId { get; set; }

        /// <summary>
        /// Only the fax mask and label apply here; there is no maximum length attribute, unlike the
        /// shipping model's fax field.
        /// </summary>
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        public string FaxNo { get; set; }

        public string Printer { get; set; }

        public bool ReprintAllVehicle { get; set; }

        public bool isDisplayTAGrid { get; set; }

        public bool isSelected { get; set; }

        /// <summary>
        /// Each element is itself a ReprintTAVM, so an element can carry its own nested list. The
        /// mappings convert the whole list in one call in each direction.
        /// </summary>
        public List<ReprintTAVM> reprintTAVM { get; set; }

        public List<SelectListItem> TATypes { get; set; }

        public string SelectedTAType { get; set; }

        /// <summary>
        /// Both dates are plain strings, copied as given in both mappings, so no date format is
        /// checked or parsed here.
        /// </summary>
        public string TAEffectiveDate { get; set; }

        public string NewTAExpirationDate { get; set; }

        /// <summary>
        /// Limited by a literal length of 3 rather than a shared length kind, so for example "30"
        /// and "365" fit while "1000" is too long. It is stored as a string, so it is not converted
        /// to a number in this class.
        /// </summary>
        [cTextBoxMaxlength(3)]
        [Display(Name = "lblTearNoOfDays", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string NoOfDays { get; set; }

        public bool isTAExtended { get; set; }
    }
}
