/*
 * Carries the fields of a vehicle permit reprint form and maps them to and from
 * ReprintVehiclePermitVo. The constructor and toReprintVehiclePermitVo each copy the same
 * twenty-one members, from the account and fleet keys through the delivery, decal and print-side
 * choices. Two option lists cross between SelectListItem and the value object's item type through
 * ToSelectListItems and ToSelectListItemVos. The nested reprintvehiclepermitVM list holds
 * instances of this same class and is converted through ToVMs and ToVOs. The registration, vehicle
 * and plate detail properties at the end belong to neither mapping, so they hold only what is set
 * on the model itself.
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
    public class ReprintVehiclePermitVM : BaseViewModel
    {
        /// <summary>
        /// Empty constructor for binding. The twenty-three detail properties start null, except
        /// PlateOwnerRIN, which starts at 0 because it is a non-nullable int.
        /// </summary>
        public ReprintVehiclePermitVM() { }

        /// <summary>
        /// Reads the argument without a null check, so a null value object throws
        /// NullReferenceException. None of the Reg, Veh and Plate detail properties are filled
        /// here.
        /// </summary>
        public ReprintVehiclePermitVM(ReprintVehiclePermitVo reprintVehiclePermitVo)
        {
            AccountNo = reprintVehiclePermitVo.AccountNo;
            FleetNbr = reprintVehiclePermitVo.FleetNbr;
            FltExpYear = reprintVehiclePermitVo.FltExpYear;
            FltExpMM = reprintVehiclePermitVo.FltExpMM;
            ElectronicDelieveryType = reprintVehiclePermitVo.ElectronicDelieveryType.ToSelectListItems();
            SelectedElectronicDelieveryType = reprintVehiclePermitVo.SelectedElectronicDelieveryType;
            isDisplayVehiclePermitGrid = reprintVehiclePermitVo.isDisplayVehiclePermitGrid;
            EmailId = reprintVehiclePermitVo.EmailId;
            FaxNo = reprintVehiclePermitVo.FaxNo;
            Printer = reprintVehiclePermitVo.Printer;
            SupNbr = reprintVehiclePermitVo.SupNbr;
            UnitNbr = reprintVehiclePermitVo.UnitNbr;
            VIN = reprintVehiclePermitVo.VIN;
            PlateNbr = reprintVehiclePermitVo.PlateNbr;
            ReprintAllVehicle = reprintVehiclePermitVo.ReprintAllVehicle;
            IssueNewDecal = reprintVehiclePermitVo.IssueNewDecal;
            // The nested list goes through ToVMs and yields ReprintVehiclePermitVM items, so each
            // element has the same members as the outer model.
            reprintvehiclepermitVM = reprintVehiclePermitVo.reprintvehiclepermitVM.ToVMs();
            isSelected = reprintVehiclePermitVo.isSelected;
            PermitNo = reprintVehiclePermitVo.PermitNo;
            // PrintSide is the second option list converted by type, alongside
            // ElectronicDelieveryType. Its chosen value comes across separately as
            // SelectedPrintSide.
            PrintSide = reprintVehiclePermitVo.PrintSide.ToSelectListItems();
            SelectedPrintSide = reprintVehiclePermitVo.SelectedPrintSide;
        }
        
        /// <summary>
        /// Returns a new value object built from the twenty-one mapped members. The detail
        /// properties declared after SelectedPrintSide are not passed on, so a value set on them
        /// stays on this model only.
        /// </summary>
        public ReprintVehiclePermitVo toReprintVehiclePermitVo()
        {
            ReprintVehiclePermitVo reprintVehiclePermitVo = new ReprintVehiclePermitVo();
            reprintVehiclePermitVo.AccountNo = AccountNo;
            reprintVehiclePermitVo.FleetNbr = FleetNbr;
            reprintVehiclePermitVo.FltExpYear = FltExpYear;
            reprintVehiclePermitVo.FltExpMM = FltExpMM;
            reprintVehiclePermitVo.ElectronicDelieveryType = ElectronicDelieveryType.ToSelectListItemVos();
            reprintVehiclePermitVo.SelectedElectronicDelieveryType = SelectedElectronicDelieveryType;
            reprintVehiclePermitVo.isDisplayVehiclePermitGrid = isDisplayVehiclePermitGrid;
            reprintVehiclePermitVo.EmailId = EmailId;
            reprintVehiclePermitVo.FaxNo = FaxNo;
            reprintVehiclePermitVo.Printer = Printer;
            reprintVehiclePermitVo.SupNbr = SupNbr;
            reprintVehiclePermitVo.UnitNbr = UnitNbr;
            reprintVehiclePermitVo.PlateNbr = PlateNbr;
            reprintVehiclePermitVo.VIN = VIN;
            reprintVehiclePermitVo.ReprintAllVehicle = ReprintAllVehicle;
            reprintVehiclePermitVo.IssueNewDecal = IssueNewDecal;
            // Nested elements are converted back with ToVOs in one call, matching the ToVMs call
            // in the constructor.
            reprintVehiclePermitVo.reprintvehiclepermitVM = reprintvehiclepermitVM.ToVOs();
            reprintVehiclePermitVo.isSelected = isSelected;
            reprintVehiclePermitVo.PermitNo = PermitNo;
            reprintVehiclePermitVo.PrintSide = PrintSide.ToSelectListItemVos();
            reprintVehiclePermitVo.SelectedPrintSide = SelectedPrintSide;
            return reprintVehiclePermitVo;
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
        public short? FltExpMM { get; set; }

        /// <summary>
        /// Short, like the TA model and unlike the shipping model's int, so the value object's
        /// SupNbr must be short? for both plain assignments to compile.
        /// </summary>
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.SupplementNo)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.SupplementNo)]
        [Display(ResourceType = typeof(AppResources), Name = "lblSupplementNo")]
        public short? SupNbr { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.PlateNo)]
        public string PlateNbr { get; set; }

        /// <summary>
        /// VIN and unit number use literal lengths of 17 and 10 instead of the shared VIN and
        /// UnitNo length kinds used by the TA model. Changing a shared length kind therefore does
        /// not reach these two fields.
        /// </summary>
        [cTextBoxMaxlength(17)]
        public string VIN { get; set; }

        [cTextBoxMaxlength(10)]
        public string UnitNbr { get; set; }

        public List<SelectListItem> ElectronicDelieveryType { get; set; }

        public string SelectedElectronicDelieveryType { get; set; }

        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        [Display(Name = "lblEmail", ResourceType = typeof(AppResources))]
        public string EmailId { get; set; }

        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Fax)]
        [Display(Name = "lblFaxNo", ResourceType = typeof(AppResources))]
        public string FaxNo { get; set; }

        public string Printer { get; set; }

        public bool ReprintAllVehicle { get; set; }

        public bool isDisplayVehiclePermitGrid { get; set; }

        public bool isSelected { get; set; }

        public List<ReprintVehiclePermitVM> reprintvehiclepermitVM { get; set; }

        /// <summary>
        /// Copied unchanged in both mappings; this class attaches no rule to it.
        /// </summary>
        public bool IssueNewDecal { get; set; }

        /// <summary>
        /// Capped by a literal length of 8 and carries no numeric filter, unlike the account and
        /// fleet numbers.
        /// </summary>
        [cTextBoxMaxlength(8)]
        public string PermitNo { get; set; }

        public List<SelectListItem> PrintSide { get; set; }

        public string SelectedPrintSide { get; set; }

        /// <summary>
        /// From here on, the registration, vehicle and plate detail members are outside both
        /// mappings and carry no attributes. This class sets no length limit or resource label for
        /// them.
        /// </summary>
        public string RegName { get; set; }

        public string RegPhysicalAddr { get; set; }

        public string RegMailingAddr { get; set; }

        public string VehVIN { get; set; }

        public string VehRIN { get; set; }

        public string VehMake { get; set; }

        public string VehModel { get; set; }

        public string VehModelYear { get; set; }

        public string VehBodyType { get; set; }

        public string VehCylinder { get; set; }

        public string VehPowerUnit { get; set; }

        public string VehColor { get; set; }

        public string VehEmptyWeight { get; set; }

        public string VehAxles { get; set; }

        public string VehPlateNo { get; set; }

        public string VehBrand { get; set; }

        public string VehStatus { get; set; }

        public string PlateNo { get; set; }

        public string PlateType { get; set; }

        public string PlateStatus { get; set; }

        /// <summary>
        /// This is the one non-nullable number among the detail members, so a model that never sets
        /// it reports 0 rather than null.
        /// </summary>
        public int PlateOwnerRIN { get; set; }

        public string PlateValStickerNo { get; set; }

        public string PlateMaxGrossWeight { get; set; }
    }
}
