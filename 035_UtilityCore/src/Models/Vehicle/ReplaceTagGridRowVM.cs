using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.Vehicle
{
    /// <summary>
    /// One row of the ReplaceTagGridRowVM grid.
    /// </summary>
    public class ReplaceTagGridRowVM
    {
        public string CabCardFeeOverride { get; set; }
        public string Comment { get; set; }
        public string ExistingPlate { get; set; }
        public string FeeOverride { get; set; }
        public bool IsSecondPlateEnabled { get; set; }
        public bool Plate { get; set; }
        public string plateExpNbr { get; set; }
        public string PlateNbr { get; set; }
        public string PlateType { get; set; }
        public string PoliceVeryfication { get; set; }
        public string Reason { get; set; }
        public string RegId { get; set; }
        public string remanufacture { get; set; }
        public string ReplacementPlateFeeOverride { get; set; }
        public string SecondPlate { get; set; }
        public string SecondPlateFeeOverride { get; set; }
        public bool SelectFlag { get; set; }
        public bool Sticker { get; set; }
        public string StkrFeeOverride { get; set; }
        public string Ta { get; set; }
        public string TAFeeOverride { get; set; }
        public string UnitNbr { get; set; }
        public string UseExistingPlate { get; set; }
        public string VanityPlateNbr { get; set; }
        public string VehicleType { get; set; }
        public string VehicleVerificationDate { get; set; }
        public string VehId { get; set; }
        public string Vin { get; set; }
    }
}
