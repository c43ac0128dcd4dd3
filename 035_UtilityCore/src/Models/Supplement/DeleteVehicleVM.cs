/*
 * Carries the delete-vehicle supplement screen's state between DeleteVehicleVo and the MVC views,
 * mapping in both directions. The constructor that takes a DeleteVehicleVo reads its members into
 * matching properties. It turns the vo's option lists into SelectListItem lists and its
 * deleted-vehicle rows into VehicleListVM rows. ToDeleteVehicleVo does the reverse for the same
 * set of members. The nested VehicleListVM pairs with DeleteVehicleVo.VehicleListVo in the same
 * way, through its own constructor and ToVehicleListVo. Members outside that mapped set live only
 * on the view model instance.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Core.Models;
using Utility.Standard.Vo.IRP;
using System.ComponentModel.DataAnnotations;
using Utility.Standard.Resources;

namespace Utility.Core.Models.Supplement
{
    /// <summary>
    /// View model of DeleteVehicleVo, field for field.
    /// </summary>
    public class DeleteVehicleVM : BaseViewModel
    {
        /// <summary>
        /// Parameterless constructor, which MVC model binding and object initializers need. Every
        /// property starts at its default, so the four option lists and DeletedVehicleVMList are
        /// null until assigned.
        /// </summary>
        public DeleteVehicleVM() { }

        /// <summary>
        /// Reads vo's members directly, so vo itself must not be null. Each scalar is assigned as
        /// is; the four option lists go through ToSelectListItems and the deleted-vehicle rows go
        /// through ToVMs, so the view gets whatever those extensions return for each list.
        /// PoliceReport through supplementVM, at the end of the property list, are not read here
        /// and keep their defaults.
        /// </summary>
        public DeleteVehicleVM(DeleteVehicleVo vo)
        {
            AccountNo = vo.AccountNo;
            FleetNo = vo.FleetNo;
            SupplementNo = vo.SupplementNo;
            RegistrantName = vo.RegistrantName;
            CMVFleetType = vo.CMVFleetType;
            FleetType = vo.FleetType;
            FltExpYear = vo.FltExpYear;
            FltExpMonth = vo.FltExpMonth;
            SupplementDesc = vo.SupplementDesc;
            USDOT = vo.USDOT;
            NoOfDeletedVehicle = vo.NoOfDeletedVehicle;
            isDisplayGrid = vo.isDisplayGrid;
            UnitNbr = vo.UnitNbr;
            PlateNbr = vo.PlateNbr;
            VIN = vo.VIN;
            PlateReturnList = vo.PlateReturnList.ToSelectListItems();
            PlateStatusList = vo.PlateStatusList.ToSelectListItems();
            DocumentStatusList = vo.DocumentStatusList.ToSelectListItems();
            DeleteReasonList = vo.DeleteReasonList.ToSelectListItems();
            BillOfSaleDocNo = vo.BillOfSaleDocNo;
            OriginalPlatePortionOwnerShipDocNo = vo.OriginalPlatePortionOwnerShipDocNo;
            disableDoneBtn = vo.disableDoneBtn;
            disableVehicleListBtn = vo.disableVehicleListBtn;
            // The deletion and plate-return dates are each carried in two forms, a string and a
            // nullable DateTime (DeletionDate/DeleteDate, PlateReturnDateS/PlateReturnDate).
            // Nothing in this class converts one form into the other, so changing one does not
            // update its partner.
            DeletionDate = vo.DeletionDate;
            PlateReturnDateS = vo.PlateReturnDateS;
            IsUpdate = vo.IsUpdate;
            CurrentPage = vo.CurrentPage;
            PlateReturnDate = vo.PlateReturnDate;
            DeleteDate = vo.DeleteDate;
            DeletedVehicleVMList = vo.DeletedVehicleVMList.ToVMs();
            scanDocumentNowOrLater = vo.scanDocumentNowOrLater;
        }

        /// <summary>
        /// Labels that have a ResourceType are looked up in AppResources using the Name as the
        /// resource key, so the Name must match a key there. RegistrantName and NoOfDeletedVehicle
        /// have no ResourceType and use their Name text as the literal label.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        public string AccountNo { get; set; }
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        public string FleetNo { get; set; }
        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        public string SupplementNo { get; set; }
        [Display(Name = "Registrant Name")]
        public string RegistrantName { get; set; }
        [Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
        public string CMVFleetType { get; set; }
        /// <summary>
        /// Properties without a Display attribute get no display name from this class, so generated
        /// labels fall back to the property name.
        /// </summary>
        public string FleetType { get; set; }
        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        public string FltExpYear { get; set; }
        public string FltExpMonth { get; set; }
        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }
        public string USDOT { get; set; }
        [Display(Name = "No of Deleted Vehicles")]
        public string NoOfDeletedVehicle { get; set; }
        public bool isDisplayGrid { get; set; }
        [Display(Name = "lblUnitNo", ResourceType = typeof(AppResources))]
        public string UnitNbr { get; set; }
        [Display(Name = "lblPlateNo", ResourceType = typeof(AppResources))]
        public string PlateNbr { get; set; }
        [Display(Name = "lblVin", ResourceType = typeof(AppResources))]
        public string VIN { get; set; }
        /// <summary>
        /// Dropdown option lists; they pass through ToSelectListItems on the way in and
        /// ToSelectListItemVos on the way out.
        /// </summary>
        public List<SelectListItem> PlateReturnList { get; set; }
        public List<SelectListItem> PlateStatusList { get; set; }
        public List<SelectListItem> DocumentStatusList { get; set; }
        public List<SelectListItem> DeleteReasonList { get; set; }
        public string BillOfSaleDocNo { get; set; }
        /// <summary>
        /// OriginalPlatePortionOwnerShipDocNo, with a capital S, is the member mapped to and from
        /// the vo. The OriginalPlatePortionOwnershipDocNbr property further down is a separate,
        /// unmapped member.
        /// </summary>
        public string OriginalPlatePortionOwnerShipDocNo { get; set; }
        public bool disableDoneBtn { get; set; }
        public bool disableVehicleListBtn { get; set; }
        public string DeletionDate { get; set; }
        public string PlateReturnDateS { get; set; }
        public bool IsUpdate { get; set; }
        public string CurrentPage { get; set; }
        public DateTime? PlateReturnDate { get; set; }
        public DateTime? DeleteDate { get; set; }
        /// <summary>
        /// Deleted-vehicle rows, each a nested VehicleListVM that carries its own option lists.
        /// </summary>
        public List<VehicleListVM> DeletedVehicleVMList { get; set; }
        public string scanDocumentNowOrLater { get; set; }
        /// <summary>
        /// PoliceReport through supplementVM are outside the vo mapping. For example, if a VM's
        /// PoliceReport is "Y", ToDeleteVehicleVo produces a vo without that value, and a new
        /// DeleteVehicleVM built from that vo has PoliceReport null.
        /// </summary>
        public string PoliceReport { get; set; }
        public string PoliceReportDocNbr { get; set; }
        public string PoliceReportDocRefNbr { get; set; }
        public string OriginalPlatePortionOwnership { get; set; }
        public string OriginalPlatePortionOwnershipDocNbr { get; set; }
        public string OriginalPlatePortionOwnershipDocRefNbr { get; set; }
        public string LetterofAuthorization { get; set; }
        public string LetterofAuthorizationDocNbr { get; set; }
        public string LetterofAuthorizationDocRefNbr { get; set; }
        public string DbaName { get; set; }
        public int? Tin { get; set; }
        /// <summary>
        /// SupplementEffDate is a non-nullable DateTime, so it reads as default(DateTime) until
        /// something assigns it.
        /// </summary>
        public DateTime SupplementEffDate { get; set; }
        public SupplementVM supplementVM { get; set; }

        /// <summary>
        /// Builds a new DeleteVehicleVo from the same members the vo constructor reads, in the same
        /// order. A VM constructed from a vo and turned back by this method therefore returns those
        /// values, apart from anything the list conversions change. Lists are converted through
        /// ToSelectListItemVos and ToVOs. A property added to either side must be added to both
        /// this method and the constructor, or the round trip loses it.
        /// </summary>
        public DeleteVehicleVo ToDeleteVehicleVo()
        {
            return new DeleteVehicleVo
            {
                AccountNo = AccountNo,
                FleetNo = FleetNo,
                SupplementNo = SupplementNo,
                RegistrantName = RegistrantName,
                CMVFleetType = CMVFleetType,
                FleetType = FleetType,
                FltExpYear = FltExpYear,
                FltExpMonth = FltExpMonth,
                SupplementDesc = SupplementDesc,
                USDOT = USDOT,
                NoOfDeletedVehicle = NoOfDeletedVehicle,
                isDisplayGrid = isDisplayGrid,
                UnitNbr = UnitNbr,
                PlateNbr = PlateNbr,
                VIN = VIN,
                PlateReturnList = PlateReturnList.ToSelectListItemVos(),
                PlateStatusList = PlateStatusList.ToSelectListItemVos(),
                DocumentStatusList = DocumentStatusList.ToSelectListItemVos(),
                DeleteReasonList = DeleteReasonList.ToSelectListItemVos(),
                BillOfSaleDocNo = BillOfSaleDocNo,
                OriginalPlatePortionOwnerShipDocNo = OriginalPlatePortionOwnerShipDocNo,
                disableDoneBtn = disableDoneBtn,
                disableVehicleListBtn = disableVehicleListBtn,
                DeletionDate = DeletionDate,
                PlateReturnDateS = PlateReturnDateS,
                IsUpdate = IsUpdate,
                CurrentPage = CurrentPage,
                PlateReturnDate = PlateReturnDate,
                DeleteDate = DeleteDate,
                DeletedVehicleVMList = DeletedVehicleVMList.ToVOs(),
                scanDocumentNowOrLater = scanDocumentNowOrLater,
            };
        }

        /// <summary>
        /// View model of DeleteVehicleVo.VehicleListVo, field for field.
        /// </summary>
        public class VehicleListVM
        {
            /// <summary>
            /// Parameterless constructor for model binding of grid rows; all list members start
            /// null.
            /// </summary>
            public VehicleListVM() { }

            /// <summary>
            /// Reads every VehicleListVo member in turn, so vo must not be null. The six list
            /// members, Document among them, go through ToSelectListItems, and everything else is
            /// assigned directly.
            /// </summary>
            public VehicleListVM(DeleteVehicleVo.VehicleListVo vo)
            {
                SelectFlag = vo.SelectFlag;
                PellavelFlag = vo.PellavelFlag;
                UnitNbr = vo.UnitNbr;
                VIN = vo.VIN;
                vehId = vo.vehId;
                seqNbr = vo.seqNbr;
                PlateReturnFlag = vo.PlateReturnFlag;
                PlateStatusFlag = vo.PlateStatusFlag;
                PlateReturnDocumentFlag = vo.PlateReturnDocumentFlag;
                PlateNbr = vo.PlateNbr;
                BillOfSale = vo.BillOfSale;
                Reason = vo.Reason;
                OriginalPlatePortionOwnerShip = vo.OriginalPlatePortionOwnerShip;
                PlateReturnDate = vo.PlateReturnDate;
                DeleteDate = vo.DeleteDate;
                Comment = vo.Comment;
                PlateReturnList = vo.PlateReturnList.ToSelectListItems();
                PlateStatusList = vo.PlateStatusList.ToSelectListItems();
                DocumentBOSStatusList = vo.DocumentBOSStatusList.ToSelectListItems();
                DocumentStatusList = vo.DocumentStatusList.ToSelectListItems();
                Document = vo.Document.ToSelectListItems();
                scanDocumentNowOrLater = vo.scanDocumentNowOrLater;
                DeleteReasonList = vo.DeleteReasonList.ToSelectListItems();
                PlateReturnDocRefNumber = vo.PlateReturnDocRefNumber;
                ProofOfSale = vo.ProofOfSale;
                ProofOfSaleDocRefNbr = vo.ProofOfSaleDocRefNbr;
                ProofOfSaleDbDocNbr = vo.ProofOfSaleDbDocNbr;
                ProofOfTotaled = vo.ProofOfTotaled;
                ProofOfTotaledDocRefNbr = vo.ProofOfTotaledDocRefNbr;
                ProofOfTotaledDbDocNbr = vo.ProofOfTotaledDbDocNbr;
                TerminatedLease = vo.TerminatedLease;
                TerminatedLeaseDocRefNbr = vo.TerminatedLeaseDocRefNbr;
                TerminatedLeaseDbDocNbr = vo.TerminatedLeaseDbDocNbr;
            }

            /// <summary>
            /// SelectFlag and PellavelFlag are booleans, so a value that is absent at binding
            /// leaves them false.
            /// </summary>
            public bool SelectFlag { get; set; }
            public bool PellavelFlag { get; set; }
            public string UnitNbr { get; set; }
            public string VIN { get; set; }
            /// <summary>
            /// vehId and seqNbr are kept as strings and passed through unchanged in both
            /// directions.
            /// </summary>
            public string vehId { get; set; }
            public string seqNbr { get; set; }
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
            /// Each row has its own option lists, separate from the parent's lists of the same
            /// names, so a row's dropdowns can differ from the header's.
            /// </summary>
            public List<SelectListItem> PlateReturnList { get; set; }
            public List<SelectListItem> PlateStatusList { get; set; }
            public List<SelectListItem> DocumentBOSStatusList { get; set; }
            public List<SelectListItem> DocumentStatusList { get; set; }
            /// <summary>
            /// Document is a SelectListItem list like the other option lists and is converted the
            /// same way.
            /// </summary>
            public List<SelectListItem> Document { get; set; }
            public string scanDocumentNowOrLater { get; set; }
            public List<SelectListItem> DeleteReasonList { get; set; }
            /// <summary>
            /// Plate return carries a single document reference number. ProofOfSale, ProofOfTotaled
            /// and TerminatedLease each carry a value plus a DocRefNbr and a DbDocNbr, and each
            /// triple is mapped together in both directions.
            /// </summary>
            public string PlateReturnDocRefNumber { get; set; }
            public string ProofOfSale { get; set; }
            public string ProofOfSaleDocRefNbr { get; set; }
            public string ProofOfSaleDbDocNbr { get; set; }
            public string ProofOfTotaled { get; set; }
            public string ProofOfTotaledDocRefNbr { get; set; }
            public string ProofOfTotaledDbDocNbr { get; set; }
            public string TerminatedLease { get; set; }
            public string TerminatedLeaseDocRefNbr { get; set; }
            public string TerminatedLeaseDbDocNbr { get; set; }

            /// <summary>
            /// Builds a VehicleListVo from every member of this row, converting the six list
            /// members with ToSelectListItemVos; it is the row-level inverse of the vo constructor.
            /// </summary>
            public DeleteVehicleVo.VehicleListVo ToVehicleListVo()
            {
                return new DeleteVehicleVo.VehicleListVo
                {
                    SelectFlag = SelectFlag,
                    PellavelFlag = PellavelFlag,
                    UnitNbr = UnitNbr,
                    VIN = VIN,
                    vehId = vehId,
                    seqNbr = seqNbr,
                    PlateReturnFlag = PlateReturnFlag,
                    PlateStatusFlag = PlateStatusFlag,
                    PlateReturnDocumentFlag = PlateReturnDocumentFlag,
                    PlateNbr = PlateNbr,
                    BillOfSale = BillOfSale,
                    Reason = Reason,
                    OriginalPlatePortionOwnerShip = OriginalPlatePortionOwnerShip,
                    PlateReturnDate = PlateReturnDate,
                    DeleteDate = DeleteDate,
                    Comment = Comment,
                    PlateReturnList = PlateReturnList.ToSelectListItemVos(),
                    PlateStatusList = PlateStatusList.ToSelectListItemVos(),
                    DocumentBOSStatusList = DocumentBOSStatusList.ToSelectListItemVos(),
                    DocumentStatusList = DocumentStatusList.ToSelectListItemVos(),
                    Document = Document.ToSelectListItemVos(),
                    scanDocumentNowOrLater = scanDocumentNowOrLater,
                    DeleteReasonList = DeleteReasonList.ToSelectListItemVos(),
                    PlateReturnDocRefNumber = PlateReturnDocRefNumber,
                    ProofOfSale = ProofOfSale,
                    ProofOfSaleDocRefNbr = ProofOfSaleDocRefNbr,
                    ProofOfSaleDbDocNbr = ProofOfSaleDbDocNbr,
                    ProofOfTotaled = ProofOfTotaled,
                    ProofOfTotaledDocRefNbr = ProofOfTotaledDocRefNbr,
                    ProofOfTotaledDbDocNbr = ProofOfTotaledDbDocNbr,
                    TerminatedLease = TerminatedLease,
                    TerminatedLeaseDocRefNbr = TerminatedLeaseDocRefNbr,
                    TerminatedLeaseDbDocNbr = TerminatedLeaseDbDocNbr,
                };
            }
        }
    }
}
