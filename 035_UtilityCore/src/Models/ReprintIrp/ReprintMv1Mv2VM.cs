/*
 * Converts the Mv1/Mv2 reprint screen between view model and ReprintMv1Mv2Vo. The constructor
 * copies a Vo in, and toreprintMv1Mv2Vo builds a new Vo out. The reprintMv1Mv2VM property is a
 * list of this same class, turned into view models with ToVMs and back into Vos with ToVOs, so
 * grid rows and the search screen share one shape. The delivery dropdown is converted with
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
    /// View model of ReprintMv1Mv2Vo, field for field.
    /// </summary>
    public class ReprintMv1Mv2VM : BaseViewModel
    {
        /// <summary>
        /// Parameterless constructor needed for MVC model binding alongside the Vo constructor.
        /// </summary>
        public ReprintMv1Mv2VM() { }

        /// <summary>
        /// Reads vo immediately, so a null argument throws NullReferenceException.
        /// </summary>
        public ReprintMv1Mv2VM(ReprintMv1Mv2Vo vo)
        {
            AccountNo = vo.AccountNo;
            FleetNbr = vo.FleetNbr;
            FltExpYear = vo.FltExpYear;
            FltExpMM = vo.FltExpMM;
            SupNbr = vo.SupNbr;
            PlateNbr = vo.PlateNbr;
            VIN = vo.VIN;
            UnitNbr = vo.UnitNbr;
            // The list is passed to the extension without a null-conditional.
            ElectronicDelieveryType = vo.ElectronicDelieveryType.ToSelectListItems();
            SelectedElectronicDelieveryType = vo.SelectedElectronicDelieveryType;
            EmailId = vo.EmailId;
            FaxNo = vo.FaxNo;
            Printer = vo.Printer;
            isDisplayMv1Mv2Grid = vo.isDisplayMv1Mv2Grid;
            isSelected = vo.isSelected;
            // Rows are converted as one list, and each converted row is again a ReprintMv1Mv2VM
            // with its own list property.
            reprintMv1Mv2VM = vo.reprintMv1Mv2VM.ToVMs();
            IssueNewDecal = vo.IssueNewDecal;
            Mv1Mv2 = vo.Mv1Mv2;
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
        public bool isDisplayMv1Mv2Grid { get; set; }
        public bool isSelected { get; set; }
        public List<ReprintMv1Mv2VM> reprintMv1Mv2VM { get; set; }
        /// <summary>
        /// IssueNewDecal and Mv1Mv2 are copied in both directions, like the other scalar fields.
        /// </summary>
        public bool IssueNewDecal { get; set; }
        public string Mv1Mv2 { get; set; }
        public bool ReprintAllVehicle { get; set; }

        public ReprintMv1Mv2Vo toreprintMv1Mv2Vo()
        {
            // Builds a fresh Vo on each call, converting the dropdown and the nested rows without
            // null checks.
            return new ReprintMv1Mv2Vo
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
                isDisplayMv1Mv2Grid = isDisplayMv1Mv2Grid,
                isSelected = isSelected,
                reprintMv1Mv2VM = reprintMv1Mv2VM.ToVOs(),
                IssueNewDecal = IssueNewDecal,
                Mv1Mv2 = Mv1Mv2,
            };
        }
    }
}

