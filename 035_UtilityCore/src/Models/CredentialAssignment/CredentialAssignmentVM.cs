/*
 * Holds the credential assignment page's values as plain get/set properties with no logic, so
 * nothing here validates, converts or keeps related members in step. Most values are strings,
 * dates included. The exceptions are the bools, three ints, the nullable SSCDate, the EDC list and
 * the nested supplementVM. Several values appear twice in different forms, such as NoOfVeh and
 * NoOfVehicle or chkNewPlateInd and NewPlateInd. The code that fills the model must set both
 * members of such a pair if both are read.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.CredentialAssignment
{
    /// <summary>
    /// View model of the CredentialAssignment page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class CredentialAssignmentVM : BaseViewModel
    {
        public string AccountNo { get; set; }
        /// <summary>
        /// Members ending in E10, E12 and E13 form separate groups holding similar kinds of value,
        /// such as plate, sticker and VIN. No member of one group is derived from a member of
        /// another.
        /// </summary>
        public string AxlesE10 { get; set; }
        public string AxlesE13 { get; set; }
        public bool btnCorrectInventory { get; set; }
        /// <summary>
        /// This bool is separate from the string NewPlateInd. If it is bound from a checkbox, an
        /// unticked box posts nothing and it stays false.
        /// </summary>
        public bool chkNewPlateInd { get; set; }
        /// <summary>
        /// Separate from the string OverrideFromLcs; this class never derives one from the other.
        /// </summary>
        public bool ChkOverrideFromLcs { get; set; }
        public string DbaName { get; set; }
        /// <summary>
        /// The only list in this class. Nothing here fills it or checks selectEDC or any other
        /// string member against its items.
        /// </summary>
        public List<SelectListItem> EDC { get; set; }
        public string Email { get; set; }
        public string EmissionDateE10 { get; set; }
        public string EmissionDateE13 { get; set; }
        public string EmissionNoE10 { get; set; }
        public string EmissionNoE13 { get; set; }
        public string fleetEmailId { get; set; }
        public string FleetNo { get; set; }
        public string FleetType { get; set; }
        public string FlExpMn { get; set; }
        public string FlExpYr { get; set; }
        public string hfplateNo { get; set; }
        public string hfRegId { get; set; }
        public string hfRegNewPlateF { get; set; }
        public string hfRegPermitNo { get; set; }
        public string hfRegPlateNo { get; set; }
        public string hfRegStickerNo { get; set; }
        public string hfValTagEndDate { get; set; }
        /// <summary>
        /// Among the hf-prefixed members this is the only int, so it reads 0 unless set, while the
        /// others read null.
        /// </summary>
        public int hfvehCountForprintingPopUp { get; set; }
        public string hfVehStatus { get; set; }
        public string InvoiceDate { get; set; }
        public string InvoiceNo { get; set; }
        public string isFirstVehicle { get; set; }
        public string IsForLcs { get; set; }
        /// <summary>
        /// The LAST_ members keep their upper-case, underscore-separated names, and views and
        /// binding reach them by exactly these names.
        /// </summary>
        public string LAST_MV1_NBR { get; set; }
        public string LAST_MV2_NBR { get; set; }
        public string LAST_PERMIT_NBR { get; set; }
        public string LAST_PLATE_NBR { get; set; }
        public string LAST_STICKER_NBR { get; set; }
        public string LAST_VEH_TYPE { get; set; }
        public string LegalName { get; set; }
        public string MV1 { get; set; }
        public string MV2 { get; set; }
        public string NEW_PLATE_F { get; set; }
        public string NewPlateInd { get; set; }
        public string NewPlateRequiredE12 { get; set; }
        /// <summary>
        /// This int count is kept apart from the string NoOfVehicle below, so changing one does not
        /// change the other.
        /// </summary>
        public int NoOfVeh { get; set; }
        public string NoOfVehicle { get; set; }
        public string OldStickerExpiryDate { get; set; }
        public string OverrideFromLcs { get; set; }
        public string PaymentDate { get; set; }
        public string PermitNo { get; set; }
        public string PermitNoE10 { get; set; }
        public string PermitNoE12 { get; set; }
        public string PlateE10 { get; set; }
        public string PlateE12 { get; set; }
        public string PlateNo { get; set; }
        public string PlateStatusE10 { get; set; }
        public string PlateStatusE12 { get; set; }
        public string PMCVI { get; set; }
        public bool pnlLCSEnqPlateDetailsE10 { get; set; }
        public bool pnlLCSEnqPlateDetailsE12 { get; set; }
        public bool PnlLCSEnqVehDetailsE10 { get; set; }
        public bool pnlLCSEnqVehDetailsE13 { get; set; }
        public bool redirectionToMainMenu { get; set; }
        public string RGWE10 { get; set; }
        public string RINE10 { get; set; }
        public string RINE12 { get; set; }
        public string selectEDC { get; set; }
        /// <summary>
        /// The only DateTime here, and it is nullable, so null means unset. Every other date member
        /// is a string whose format is left to the code that fills it.
        /// </summary>
        public DateTime? SSCDate { get; set; }
        public string SSCNo { get; set; }
        public string StatusE10 { get; set; }
        public string StatusE13 { get; set; }
        public string StickerExpDateE10 { get; set; }
        public string StickerExpDateE12 { get; set; }
        public string StickerIssueDateE10 { get; set; }
        public string StickerIssueDateE12 { get; set; }
        public string StickerNo { get; set; }
        public string StickerNoE10 { get; set; }
        public string StickerNoE12 { get; set; }
        public string SuppDesc { get; set; }
        public string suppDtoElecDeliveryType { get; set; }
        public string suppDtoRprntComment { get; set; }
        public string SuppEffDate { get; set; }
        /// <summary>
        /// The nested view model is held by reference and stays null unless something sets it, so
        /// any reader must check it for null before using its members.
        /// </summary>
        public SupplementVM supplementVM { get; set; }
        public string SuppNo { get; set; }
        public string SuppStatus { get; set; }
        public string SystemVin { get; set; }
        public string SystemVinE10 { get; set; }
        public string SystemVinE12 { get; set; }
        public string totalNoOfVehicle { get; set; }
        /// <summary>
        /// An int like NoOfVeh, and likewise separate from the string totalNoOfVehicle.
        /// </summary>
        public int TotalVeh { get; set; }
        public string UnitNo { get; set; }
        public string UnladenWgtE10 { get; set; }
        public string UnladenWgtE13 { get; set; }
        public string USDOT { get; set; }
        public string VehPlateE10 { get; set; }
        public string VehPlateE13 { get; set; }
        public string VehRINE10 { get; set; }
        public string VehRINE13 { get; set; }
        public string VehSystemVinE10 { get; set; }
        public string VehSystemVinE13 { get; set; }
        public string VersionNoE10 { get; set; }
        public string VersionNoE12 { get; set; }
        public string VicnNo { get; set; }
        public string Vin { get; set; }
        public string VinE10 { get; set; }
        public string VinE13 { get; set; }
        public string WeightGroupNo { get; set; }
    }
}
