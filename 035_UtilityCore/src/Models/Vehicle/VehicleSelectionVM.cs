/*
 * Holds the vehicle selection page's values as plain auto-properties with no logic. It keeps
 * several parallel spellings as separate values that nothing synchronises: the fleet expiry
 * fields, four USDOT fields and three supplement descriptions. Only UsdotNo carries display
 * metadata, which takes its label from AppResources.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Vehicle
{
    /// <summary>
    /// View model of the VehicleSelection page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class VehicleSelectionVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        public string cc_permanent { get; set; }
        public string CMVFleetType { get; set; }
        public string CmvFlType { get; set; }
        public string CopyUnitNo { get; set; }
        public string CopyVIN { get; set; }
        public string Cvor { get; set; }
        public string DBA { get; set; }
        public string DbaName { get; set; }
        /// <summary>
        /// The documents list has no initializer and is null until set.
        /// </summary>
        public List<DocumentsVo> documents { get; set; }
        public string ExpirationMonth { get; set; }
        /// <summary>
        /// A single combined string, held apart from ExpirationMonth and ExpirationYear; nothing in
        /// this model derives one from the others.
        /// </summary>
        public string ExpirationMonthYear { get; set; }
        public string ExpirationYear { get; set; }
        public string FleetExpirationMonth { get; set; }
        public string FleetExpirationYear { get; set; }
        public string FleetExpiryMonth { get; set; }
        public string FleetExpiryYear { get; set; }
        public string FleetNo { get; set; }
        public string FleetToNo { get; set; }
        public string FleetType { get; set; }
        public string FltExpMonth { get; set; }
        public string FltExpYear { get; set; }
        public string FltType { get; set; }
        public bool IsAcknowledgeChecked { get; set; }
        public bool IsDisplayVehicleList { get; set; }
        /// <summary>
        /// Nullable, so a registrant never added reads as null rather than DateTime.MinValue.
        /// </summary>
        public DateTime? LastRegAddedTS { get; set; }
        public string lcsPlateInfo { get; set; }
        public string LegalName { get; set; }
        public string ModelQueryString { get; set; }
        /// <summary>
        /// Held as a string, not an int, so counting or comparing it needs parsing.
        /// </summary>
        public string NoOfVehicle { get; set; }
        public string PhxVehIdHField { get; set; }
        public string PlatNo { get; set; }
        public string PrimaryDocument { get; set; }
        public string RegistrantName { get; set; }
        public string scanDocumentNowOrLater { get; set; }
        public string SuppDesc { get; set; }
        public string SuppEffectiveDate { get; set; }
        public string SupplementDesc { get; set; }
        public string SupplementDescription { get; set; }
        /// <summary>
        /// Not nullable: an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime SupplementEffDate { get; set; }
        public string SupplementNo { get; set; }
        public SupplementVM supplementVM { get; set; }
        public int? Tin { get; set; }
        public string TitleNo { get; set; }
        public string USDOT { get; set; }
        public string UsdotNbr { get; set; }
        public string USDOTNo { get; set; }
        /// <summary>
        /// The label for UsdotNo is the lblUsdot resource of AppResources; none of the other three
        /// USDOT properties has such an attribute.
        /// </summary>
        [Display(Name = "lblUsdot", ResourceType = typeof(AppResources))]
        public string UsdotNo { get; set; }
        public string VehDtlWeightGroupNo { get; set; }
    }
}
