/*
 * View model for editing one weight group of a fleet supplement: identifying fields for account,
 * fleet, supplement and expiry, the group's type, number and maximum gross weights, dropdown lists
 * for those choices, and WeightList with one WeightVM per weight entry. setWeightGroupModel copies
 * header values from a WeightGroupDto into a new instance, and getWeightsModelFromDtos converts
 * WeightDto objects into the WeightVM list type that WeightList holds. Both methods return new
 * objects and neither reads nor changes the instance they are called on, so the caller must assign
 * their results where needed.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Utility.Core.Models.WeightGroup
{
    public class WeightGroupVM : BaseViewModel
    {
        [Display(Name = "lblAccountNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// FleetNo and SupplementNo are strings, so setWeightGroupModel fills them with ToString of
        /// the DTO numbers and any code reading them back must parse the text.
        /// </summary>
        [Display(Name = "lblFleetNo", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(3)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string FleetNo { get; set; }

        [Display(Name = "lblSupplementNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(3)]
        public string SupplementNo { get; set; }

        [Display(Name = "lblLegalName", ResourceType = typeof(AppResources))]
        public string LegalName { get; set; }

        [Display(Name = "lblDbaName", ResourceType = typeof(AppResources))]
        public string DBA { get; set; }

        [Display(Name = "lblFleetExpirationYear", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.FleetExpirationYear)]
        public Int16? FleetExpYear { get; set; }
        
        [Display(Name = "lblFleetExpirationMonth", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        public string FleetExpMonth { get; set; }

        [Display(Name = "lblSupplementDesc", ResourceType = typeof(AppResources))]
        public string SupplementDesc { get; set; }

        [Display(Name = "lblWeightGroupType", ResourceType = typeof(AppResources))]
        public string WgtGroupType { get; set; }

        [Display(Name = "lblWeightGroupType", ResourceType = typeof(AppResources))]
        public List<SelectListItem> WgtGroupTypes { get; set; }

        [Display(Name = "lblWeightGroupNo", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        [cRange(cRangeAttribute.RangeType.WgtGroupNo)]
        public int? WgtGroupNo { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public int? WgtGroupNoOld { get; set; }

        public int? OldWgtGroupNo { get; set; }

        /// <summary>
        /// A dropdown posts the Value text of the chosen SelectListItem, so MaxGrossWeight and
        /// MaxGrossWeightCA are strings that must match Value entries in MaxGrossWeights and
        /// MaxGrossWeightsCA to show as selected.
        /// </summary>
        [Display(Name = "lblMaxGrossWeight", ResourceType = typeof(AppResources))]
        public string MaxGrossWeight { get; set; }

        [Display(Name = "lblMaxGrossWeight", ResourceType = typeof(AppResources))]
        public List<SelectListItem> MaxGrossWeights { get; set; }
        
        [Display(Name = "lblCAMaxGrossWeight", ResourceType = typeof(AppResources))]
        public string MaxGrossWeightCA { get; set; }

        [Display(Name = "lblCAMaxGrossWeight", ResourceType = typeof(AppResources))]
        public List<SelectListItem> MaxGrossWeightsCA { get; set; }
        
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(6)]
        public string WgtGroupTxt { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(6)]
        public string WgtGroupTxtCA { get; set; }

        // used for WgtGroup Cancel Link
        public bool CancelBtn { get; set; }
        /// <summary>
        /// WeightList has no initializer and stays null until a converted list is assigned.
        /// </summary>
        public List<WeightVM> WeightList { get; set; }
        
        public CommentsVM commentsVM1 { get; set; }
        // This bool checks if Weight group is the only one we are updating.
        public bool IsUpdatable { get; set; }
        public bool IsAddWeightGroup { get; set; }
        public string LastUpdatedUserId { get; set; }
        public string LastUpdatedTimeStamp { get; set; }
        public string OfficeId { get; set; }
        public bool ShowBtnSelectionNDelete { get; set; }

        //  Hide next and back buttons on WgtGroupGrid in case of Tracing Mode
        public bool disableGrid { get; set; }
        [cTextBoxMaxlength(9)]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [Display(Name = "lblUSDotNo", ResourceType = typeof(AppResources))]
        public string UsdotNbr { get; set; }

        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(4)]
        public int? CopyFromWgtGroupNo { get; set; }

        public bool CopyFromWgtGroupNoDisable { get; set; }

        /// <summary>
        /// Builds and returns a separate WeightGroupVM; this instance stays as it was.
        /// </summary>
        public WeightGroupVM setWeightGroupModel(WeightGroupDto weightGroupDto)
        {
            // Exactly nine properties are copied below; all others on the returned model,
            // including the lists, comments, flags and SupplementEffDate, keep their default
            // values.
            WeightGroupVM weightGroupVM = new WeightGroupVM();
            weightGroupVM.AccountNo = weightGroupDto.CarrierAcNbr;
            weightGroupVM.FleetNo = weightGroupDto.FltNbr.ToString();
            weightGroupVM.SupplementNo = weightGroupDto.SupNbr.ToString();
            // Expiry year and month come from DTO methods rather than fields, and the month is
            // stored as text while the year stays a nullable Int16.
            weightGroupVM.FleetExpYear = weightGroupDto.getFltExpCcYy();
            weightGroupVM.FleetExpMonth = weightGroupDto.getFltExpMm().ToString();
            weightGroupVM.SupplementDesc = weightGroupDto.SuppDesc;
            weightGroupVM.WgtGroupType = weightGroupDto.WgtGrpTypeInd;
            weightGroupVM.WgtGroupNo = weightGroupDto.WgtGroupNbr;
            weightGroupVM.MaxGrossWeight = Convert.ToString(weightGroupDto.MaxGrossWgtQ);
            return weightGroupVM;
        }

        /// <summary>
        /// Returns a new list in the same order as weightDtos; an empty input gives an empty list,
        /// and a null input throws when the foreach starts.
        /// </summary>
        public List<WeightVM> getWeightsModelFromDtos(List<WeightDto> weightDtos, bool setZero)
        {
            List<WeightVM> weightVMList = new List<WeightVM>();
            foreach (WeightDto weightDto in weightDtos)
            {
                // getWeightModelFromDto returns its own new instance, so this object only serves
                // as the receiver of the call and is not what gets added.
                WeightVM weightVM = new WeightVM();
                weightVMList.Add(weightVM.getWeightModelFromDto(weightDto, setZero));
            }
            return weightVMList;
        }
        
        public SupplementVM supplementVM { get; set; }

        [Display(Name = "lblTin", ResourceType = typeof(AppResources))]
        public int? Tin { get; set; }


        /// <summary>
        /// Cvor is a non-nullable int, so it reads 0 whenever nothing sets it.
        /// </summary>
        public int Cvor { get; set; }

        [Display(Name = "lblFleetType", ResourceType = typeof(AppResources))]
        public string fleetType { get; set; }

        /// <summary>
        /// SupplementEffDate is a non-nullable DateTime and reads DateTime.MinValue until set;
        /// setWeightGroupModel leaves it there.
        /// </summary>
        [Display(Name = "lblEffectiveDate", ResourceType = typeof(AppResources))]
        public DateTime SupplementEffDate { get; set; }
    }
}
