/*
 * Maps the deleted-vehicle reprint screen to and from ReprintDeleteVehicleVo, field for field. The
 * constructor copies a Vo into the view model, and toReprintDeleteVehicleVo builds a new Vo from
 * it. The model nests a list of its own type, so the same class serves both the screen and each
 * grid row, and ToVMs and ToVOs convert that list in each direction. The delivery dropdown is
 * converted with ToSelectListItems and ToSelectListItemVos.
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
    /// View model of ReprintDeleteVehicleVo, field for field.
    /// </summary>
    public class ReprintDeleteVehicleVM : BaseViewModel
    {
        /// <summary>
        /// Parameterless constructor for MVC model binding.
        /// </summary>
        public ReprintDeleteVehicleVM() { }

        public ReprintDeleteVehicleVM(ReprintDeleteVehicleVo vo)
        {
            AccountNo = vo.AccountNo;
            FleetNbr = vo.FleetNbr;
            FltExpYear = vo.FltExpYear;
            FltExpMonth = vo.FltExpMonth;
            SupNo = vo.SupNo;
            PlateNbr = vo.PlateNbr;
            UnitNbr = vo.UnitNbr;
            VIN = vo.VIN;
            ReprintAllVehicle = vo.ReprintAllVehicle;
            // There is no null-conditional here, so a null list reaches the extension method
            // directly, and how that method handles it decides the result.
            ElectronicDelieveryType = vo.ElectronicDelieveryType.ToSelectListItems();
            SelectedElectronicDelieveryType = vo.SelectedElectronicDelieveryType;
            isDisplayGrid = vo.isDisplayGrid;
            // Each row of the Vo list becomes a ReprintDeleteVehicleVM, which can itself hold a
            // list of rows.
            ReprintDeleteVehicleVMList = vo.ReprintDeleteVehicleVMList.ToVMs();
            isSelected = vo.isSelected;
            EmailId = vo.EmailId;
            FaxNo = vo.FaxNo;
            Printer = vo.Printer;
        }

        public int? AccountNo { get; set; }
        public string FleetNbr { get; set; }
        public short? FltExpYear { get; set; }
        public short? FltExpMonth { get; set; }
        public string SupNo { get; set; }
        public string PlateNbr { get; set; }
        public string UnitNbr { get; set; }
        public string VIN { get; set; }
        /// <summary>
        /// ReprintAllVehicle is copied in both directions, so its value survives a round trip.
        /// </summary>
        public bool ReprintAllVehicle { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public bool isDisplayGrid { get; set; }
        public List<ReprintDeleteVehicleVM> ReprintDeleteVehicleVMList { get; set; }
        public bool isSelected { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string Printer { get; set; }

        public ReprintDeleteVehicleVo toReprintDeleteVehicleVo()
        {
            // Returns a new Vo on each call. Lists go through ToSelectListItemVos and ToVOs
            // without null checks, mirroring the constructor.
            return new ReprintDeleteVehicleVo
            {
                AccountNo = AccountNo,
                FleetNbr = FleetNbr,
                FltExpYear = FltExpYear,
                FltExpMonth = FltExpMonth,
                SupNo = SupNo,
                PlateNbr = PlateNbr,
                UnitNbr = UnitNbr,
                VIN = VIN,
                ReprintAllVehicle = ReprintAllVehicle,
                ElectronicDelieveryType = ElectronicDelieveryType.ToSelectListItemVos(),
                SelectedElectronicDelieveryType = SelectedElectronicDelieveryType,
                isDisplayGrid = isDisplayGrid,
                ReprintDeleteVehicleVMList = ReprintDeleteVehicleVMList.ToVOs(),
                isSelected = isSelected,
                EmailId = EmailId,
                FaxNo = FaxNo,
                Printer = Printer,
            };
        }
    }
}

