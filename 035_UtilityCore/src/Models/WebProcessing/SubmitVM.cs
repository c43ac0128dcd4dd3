/*
 * Holds the web submission page's values: header fields, drop-down lists, panel and state flags, a
 * list of attachments, and three grids of SubmitRowGridVM rows for fleet, supporting and vehicle
 * documents. Only the two document name lists start as empty lists; every other list is null until
 * assigned. fleetDocumentNameList stores nothing itself but reads and writes
 * FleetDocumentNameList, so both spellings always see the same list.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.WebProcessing
{
    /// <summary>
    /// View model of the Submit page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class SubmitVM : BaseViewModel
    {
        public int? AccountNo { get; set; }
        public string AssignUserId { get; set; }
        /// <summary>
        /// Null until assigned; each Attachment row carries its own delete flags.
        /// </summary>
        public List<SubmitVM.Attachment> AttchedDoc { get; set; }
        public string btnWIP { get; set; }
        public string Comments { get; set; }
        public CommentsVM commentsVM1 { get; set; }
        public bool displayUploadGrid { get; set; }
        public string DocRefNbr { get; set; }
        public List<SelectListItem> DocStatusList { get; set; }
        public string DocType { get; set; }
        public string documentName { get; set; }
        public List<SelectListItem> documentNamelist { get; set; }
        public string FleetDocumentName { get; set; }
        /// <summary>
        /// Starts as an empty list, so adding options needs no null check; assigning null through
        /// either spelling makes both read null.
        /// </summary>
        public List<SelectListItem> FleetDocumentNameList { get; set; } = new List<SelectListItem>();
        // The one list of fleet documents under the spelling the submit page's check reads (bindDocumentList fills FleetDocumentNameList).
        public List<SelectListItem> fleetDocumentNameList { get => FleetDocumentNameList; set => FleetDocumentNameList = value; }
        public string FleetNbr { get; set; }
        public string FleetType { get; set; }
        public string FltExpMm { get; set; }
        /// <summary>
        /// A nullable short, while SubmitRowGridVM holds FltExpYear as a string, so moving values
        /// between the two needs conversion.
        /// </summary>
        public short? FltExpYear { get; set; }
        public string FromPending { get; set; }
        public string FuelType { get; set; }
        public string gridHiddenValues { get; set; }
        public bool isdisplayFleetDocPanel { get; set; }
        public bool isDisplayGrid { get; set; }
        public bool isdisplaySupportingDocPanel { get; set; }
        public bool isdisplayVehicleDocPanel { get; set; }
        public bool ISFAXDOC { get; set; }
        public bool isFltGotoDocUpdate { get; set; }
        public bool IsForAllDocument { get; set; }
        public bool IsForAllVehicle { get; set; }
        public bool isPending { get; set; }
        public bool isSubmitted { get; set; }
        public bool isSuppGotoDocUpdate { get; set; }
        public bool isVehGotoDocUpdate { get; set; }
        public string LegalName { get; set; }
        public string OfficeLoc { get; set; }
        public List<SelectListItem> OfficeLocList { get; set; }
        public string Status { get; set; }
        public List<SelectListItem> statusList { get; set; }
        public DateTime? SubmitDate { get; set; }
        /// <summary>
        /// The three grid lists have no initializer and are null until set.
        /// </summary>
        public List<SubmitRowGridVM> SubmitFleetVMList { get; set; }
        public List<SubmitRowGridVM> SubmitSupportVMList { get; set; }
        public List<SubmitRowGridVM> SubmitVehicleVMList { get; set; }
        /// <summary>
        /// A nullable short here but a string in SubmitRowGridVM.
        /// </summary>
        public short? SupplementNo { get; set; }
        public string SupplementStatus { get; set; }
        public string SupplementType { get; set; }
        public string SupportDocumentName { get; set; }
        /// <summary>
        /// Also starts empty, like FleetDocumentNameList, but has no second spelling.
        /// </summary>
        public List<SelectListItem> supportDocumentNameList { get; set; } = new List<SelectListItem>();
        public string UploadFile { get; set; }
        /// <summary>
        /// An array of names that is null until assigned.
        /// </summary>
        public string[] vehDocumentName { get; set; }
        public string vin { get; set; }

        /// <summary>
        /// A file attached to the submission.
        /// </summary>
        public class Attachment
        {
            public string AttachmentId { get; set; }
            public string AttachmentName { get; set; }
            /// <summary>
            /// Not nullable: an unset time reads as DateTime.MinValue.
            /// </summary>
            public DateTime AttachmentTime { get; set; }
            public string AttachmentUser { get; set; }
            public string docStatus { get; set; }
            public string docRefNum { get; set; }
            public string deleteMode { get; set; }
            /// <summary>
            /// deleteAllowed is a bool that reads false by default, next to the string deleteMode;
            /// nothing in this class ties the two together.
            /// </summary>
            public bool deleteAllowed { get; set; }
        }
    }
}
