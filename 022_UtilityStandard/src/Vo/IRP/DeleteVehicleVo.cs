/*
 * A settable state holder for deleting vehicles from a fleet supplement. Account and fleet header
 * values, search fields (UnitNbr, PlateNbr, VIN), option lists and button flags sit on the outer
 * class. Each vehicle is a VehicleListVo entry in DeletedVehicleVMList, which carries its own
 * plate-return, document and reason details. No member has logic or an initializer, so lists are
 * null and bools false until a caller sets them.
 */
using System;
using System.Collections.Generic;

namespace Utility.Standard.Vo.IRP
{
    public class DeleteVehicleVo
    {
        /// <summary>
        /// Identifiers and counts here are strings, even where BillingVo uses int? or short, so
        /// callers convert when moving values between the two.
        /// </summary>
        public string AccountNo { get; set; }
        public string FleetNo { get; set; }
        public string SupplementNo { get; set; }
        public string RegistrantName { get; set; }
        public string CMVFleetType { get; set; }
        public string FleetType { get; set; }
        public string FltExpYear { get; set; }
        public string FltExpMonth { get; set; }
        public string SupplementDesc { get; set; }
        public string USDOT { get; set; }
        public string NoOfDeletedVehicle { get; set; }
        /// <summary>
        /// Defaults to false, like every bool in this file, until a caller sets it.
        /// </summary>
        public bool isDisplayGrid { get; set; }
        public string UnitNbr { get; set; }
        public string PlateNbr { get; set; }
        public string VIN { get; set; }

        public List<SelectListItemVo> PlateReturnList { get; set; }
        public List<SelectListItemVo> PlateStatusList { get; set; }
        public List<SelectListItemVo> DocumentStatusList { get; set; }
        public List<SelectListItemVo> DeleteReasonList { get; set; }

        public string BillOfSaleDocNo { get; set; }
        public string OriginalPlatePortionOwnerShipDocNo { get; set; }
        public bool disableDoneBtn { get; set; }
        public bool disableVehicleListBtn { get; set; }

        /// <summary>
        /// DeletionDate and PlateReturnDateS are string dates kept beside the DateTime? members
        /// DeleteDate and PlateReturnDate; nothing here derives one form from the other.
        /// </summary>
        public string DeletionDate { get; set; }
        public string PlateReturnDateS { get; set; }
        public bool IsUpdate { get; set; }
        public string CurrentPage { get; set; }
        public DateTime? PlateReturnDate { get; set; }
        public DateTime? DeleteDate { get; set; }

        /// <summary>
        /// One entry per vehicle; it is null, not empty, until assigned.
        /// </summary>
        public List<VehicleListVo> DeletedVehicleVMList { get; set; }
        public string scanDocumentNowOrLater { get; set; }

        /// <summary>
        /// One vehicle's deletion row, with its selection flag, identifiers, return and status
        /// values, and supporting-document references.
        /// </summary>
        public class VehicleListVo
        {
            public bool SelectFlag { get; set; }
            public bool PellavelFlag { get; set; }
            public string UnitNbr { get; set; }
            public string VIN { get; set; }
            public string vehId { get; set; }
            public string seqNbr { get; set; }
            /// <summary>
            /// These flags are strings, not bools, so their allowed values come from whatever fills
            /// them, such as the matching option lists.
            /// </summary>
            public string PlateReturnFlag { get; set; }
            public string PlateStatusFlag { get; set; }
            public string PlateReturnDocumentFlag { get; set; }
            public string PlateNbr { get; set; }
            public string BillOfSale { get; set; }
            public string Reason { get; set; }
            public string OriginalPlatePortionOwnerShip { get; set; }
            public DateTime? PlateReturnDate { get; set; }
            public DateTime? DeleteDate { get; set; }
            public string Comment { get; set; }
            /// <summary>
            /// Each row holds its own option lists, so different rows can offer different choices.
            /// </summary>
            public List<SelectListItemVo> PlateReturnList { get; set; }
            public List<SelectListItemVo> PlateStatusList { get; set; }
            public List<SelectListItemVo> DocumentBOSStatusList { get; set; }
            public List<SelectListItemVo> DocumentStatusList { get; set; }
            public List<SelectListItemVo> Document { get; set; }
            public string scanDocumentNowOrLater { get; set; }
            public List<SelectListItemVo> DeleteReasonList { get; set; }
            public string PlateReturnDocRefNumber { get; set; }
            /// <summary>
            /// Each supporting document uses three strings: a value, a document reference number
            /// and a Db document number. The same pattern repeats for ProofOfTotaled and
            /// TerminatedLease.
            /// </summary>
            public string ProofOfSale { get; set; }
            public string ProofOfSaleDocRefNbr { get; set; }
            public string ProofOfSaleDbDocNbr { get; set; }

            public string ProofOfTotaled { get; set; }
            public string ProofOfTotaledDocRefNbr { get; set; }

            public string ProofOfTotaledDbDocNbr { get; set; }

            public string TerminatedLease { get; set; }
            public string TerminatedLeaseDocRefNbr { get; set; }

            public string TerminatedLeaseDbDocNbr { get; set; }
        }
    }
}
