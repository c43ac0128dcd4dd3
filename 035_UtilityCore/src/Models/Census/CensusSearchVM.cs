/*
 * Holds the census search page's values as plain get/set properties with no logic or validation.
 * It has every property of CarrierSearchVM under the same name and type, but it does not inherit
 * from it, so moving values between the two means copying them one by one. It adds mailing and
 * physical addresses, Interstate and Intrastate values, ICC numbers, phone and update stamps, all
 * as strings. The only members that are not strings are the two bools, isDisplayGrid and isUpdate,
 * and the two SelectListItem lists.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Census
{
    /// <summary>
    /// View model of the CensusSearch page; its members are the ones the controllers and
    /// views use.
    /// </summary>
    public class CensusSearchVM : BaseViewModel
    {
        public string AddedDate { get; set; }
        public string CarrierStatusCode { get; set; }
        public string CarrierType { get; set; }
        public string CreatedDate { get; set; }
        public string DBA { get; set; }
        /// <summary>
        /// These are three separate string slots rather than a list, so the code that fills them
        /// decides which value goes in which slot. A slot nobody sets stays null.
        /// </summary>
        public string IccNbr1 { get; set; }
        public string IccNbr2 { get; set; }
        public string IccNbr3 { get; set; }
        public string Interstate { get; set; }
        public string InterstateHaz { get; set; }
        public string Intrastate { get; set; }
        public string IntrastateHaz { get; set; }
        public bool isDisplayGrid { get; set; }
        /// <summary>
        /// Like isDisplayGrid, this bool is false unless something sets it or a posted form
        /// supplies it.
        /// </summary>
        public bool isUpdate { get; set; }
        public string LegalName { get; set; }
        public string Legalname { get; set; }
        public string MailingCity { get; set; }
        public string MailingCountyCode { get; set; }
        public string MailingStateCode { get; set; }
        public string MailingStreet { get; set; }
        public string MailingZip { get; set; }
        public string MCIMSLastUpdateUserId { get; set; }
        public string MCMISLastUpdateDate { get; set; }
        public string Mcs150UpdateDate { get; set; }
        public string McsipDate { get; set; }
        public string McsipStep { get; set; }
        public string NameAlpha { get; set; }
        public string OfficePhoneNo { get; set; }
        public string PhysicalCity { get; set; }
        public string PhysicalCountyCode { get; set; }
        public string PhysicalStateCode { get; set; }
        public string PhysicalStreet { get; set; }
        public string SafeStateDate { get; set; }
        public string SafeStateInd { get; set; }
        public string SafeStateScore { get; set; }
        public string TargetHistDate { get; set; }
        public string TargetHistIndId { get; set; }
        /// <summary>
        /// This class neither fills TargetHistIndList nor checks TargetHistIndId against it.
        /// </summary>
        public List<SelectListItem> TargetHistIndList { get; set; }
        public string TIN { get; set; }
        public string TinType { get; set; }
        /// <summary>
        /// This SelectListItem list is held alongside TinType, but nothing here fills it or
        /// requires TinType to match one of its items.
        /// </summary>
        public List<SelectListItem> TinTypeList { get; set; }
        public string UpdateDate { get; set; }
        public string USDOTNo { get; set; }
        public string UserId { get; set; }
        public string ZIP { get; set; }
    }
}
