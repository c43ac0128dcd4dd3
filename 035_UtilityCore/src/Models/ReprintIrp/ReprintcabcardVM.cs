/*
 * Converts the cab card reprint screen between view model and ReprintcabcardVo. The constructor
 * copies a Vo in, and toReprintcabcardVo builds a new Vo out, with the same fields in both
 * directions. The reprintcabcardVM property is a list of this same class, so grid rows share the
 * screen's shape, and ToVMs and ToVOs convert it each way. The delivery dropdown is converted with
 * ToSelectListItems and ToSelectListItemVos.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Standard.Vo.IRP;

namespace Utility.Core.Models.ReprintIrp
{
    /// <summary>
    /// View model of ReprintcabcardVo, field for field.
    /// </summary>
    public class ReprintcabcardVM : BaseViewModel
    {
        /// <summary>
        /// Parameterless constructor for MVC model binding, which cannot use the Vo constructor.
        /// </summary>
        public ReprintcabcardVM() { }

        /// <summary>
        /// A null vo throws on the first property read.
        /// </summary>
        public ReprintcabcardVM(ReprintcabcardVo vo)
        {
            AccountNo = vo.AccountNo;
            FleetNbr = vo.FleetNbr;
            FltExpYear = vo.FltExpYear;
            FltExpMM = vo.FltExpMM;
            SupNbr = vo.SupNbr;
            PlateNbr = vo.PlateNbr;
            VIN = vo.VIN;
            UnitNbr = vo.UnitNbr;
            // Called without a null-conditional, so a null list reaches the extension as it is.
            ElectronicDelieveryType = vo.ElectronicDelieveryType.ToSelectListItems();
            SelectedElectronicDelieveryType = vo.SelectedElectronicDelieveryType;
            EmailId = vo.EmailId;
            FaxNo = vo.FaxNo;
            Printer = vo.Printer;
            ReprintAllVehicle = vo.ReprintAllVehicle;
            isDisplayCabCardGrid = vo.isDisplayCabCardGrid;
            isSelected = vo.isSelected;
            // Each nested row becomes a ReprintcabcardVM that can hold rows of its own.
            reprintcabcardVM = vo.reprintcabcardVM.ToVMs();
            IssueNewDecal = vo.IssueNewDecal;
        }

        public int? AccountNo { get; set; }
        public short? FleetNbr { get; set; }
        public short? FltExpYear { get; set; }
        public short? FltExpMM { get; set; }
        public short? SupNbr { get; set; }
        public string PlateNbr { get; set; }
        public string VIN { get; set; }
        public string UnitNbr { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string Printer { get; set; }
        /// <summary>
        /// ReprintAllVehicle, IssueNewDecal and the grid flags are plain bools copied in both
        /// directions, so they survive a round trip through the Vo.
        /// </summary>
        public bool ReprintAllVehicle { get; set; }
        public bool isDisplayCabCardGrid { get; set; }
        public bool isSelected { get; set; }
        public List<ReprintcabcardVM> reprintcabcardVM { get; set; }
        public bool IssueNewDecal { get; set; }

        public ReprintcabcardVo toReprintcabcardVo()
        {
            // Each call returns a new Vo.
            return new ReprintcabcardVo
            {
                AccountNo = AccountNo,
                FleetNbr = FleetNbr,
                FltExpYear = FltExpYear,
                FltExpMM = FltExpMM,
                SupNbr = SupNbr,
                PlateNbr = PlateNbr,
                VIN = VIN,
                UnitNbr = UnitNbr,
                ElectronicDelieveryType = ElectronicDelieveryType.ToSelectListItemVos(),
                SelectedElectronicDelieveryType = SelectedElectronicDelieveryType,
                EmailId = EmailId,
                FaxNo = FaxNo,
                Printer = Printer,
                ReprintAllVehicle = ReprintAllVehicle,
                isDisplayCabCardGrid = isDisplayCabCardGrid,
                isSelected = isSelected,
                reprintcabcardVM = reprintcabcardVM.ToVOs(),
                IssueNewDecal = IssueNewDecal,
            };
        }
    }
}

