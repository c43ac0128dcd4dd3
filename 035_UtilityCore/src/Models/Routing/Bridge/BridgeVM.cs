/*
 * Backs a bridge edit form and turns its values into a McsPermitBridgeDto. Coordinates, dimensions
 * and weight are held as strings so form binding keeps the raw input. getBridgeDto parses them
 * with Convert.ToDecimal and folds each feet/inch pair into one number through the injected
 * IAppUtil. The select lists, map entries and rate-point data exist only for the view and are
 * never copied into the DTO.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Resources;
using Utility.Standard.Dto.OO;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Core.Models.Address;
using Utility.Core.Models.OO.Map;
using Utility.Core.Util;

namespace Utility.Core.Models.Routing.Bridge
{
    public class BridgeVM : RoutingBaseViewModel
    {
        /// <summary>
        /// Used only by getBridgeDto for the dimension conversion. If it is null, that method
        /// throws when it reaches the first dimension.
        /// </summary>
        private readonly IAppUtil appUtil;
        public BridgeVM(IAppUtil appUtil)
        {
            this.appUtil = appUtil;
        }
        public int BridgeUId { get; set; }
        /// <summary>
        /// Written to the DTO as SeqNo.
        /// </summary>
        public int Version { get; set; }
        public string BaseJur { get; set; }
        [Display(Name = "lblBridgeId", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string BridgeId { get; set; }
        [Display(Name = "lblBridgeNmae", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(100)]
        public string BridgeName { get; set; }
        [Display(Name = "lblDescription", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]
        public string Description { get; set; }
        [Display(Name = "lblDirectionHint", ResourceType = typeof(AppResources))]
        public string DirectionHint { get; set; }
        /// <summary>
        /// Kept as a string for the textbox and parsed only in getBridgeDto. Longitude is handled
        /// the same way.
        /// </summary>
        [Display(Name = "lblLatitude", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cRange(cRangeAttribute.RangeType.Latitude)]
        public string Latitude { get; set; }
        [Display(Name = "lblLongitude", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(20)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cRange(cRangeAttribute.RangeType.Longitude)]
        public string Longitude { get; set; }
        /// <summary>
        /// The foot fields use the FootOrMetre filter and length type, while each inch field uses
        /// the Numbers filter and the Inch range. getBridgeDto combines each pair into one value.
        /// </summary>
        [Display(Name = "lblOverallWidthFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string OverallWidthFt { get; set; }
        [Display(Name = "lblOverallWidthIn", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallWidthIn { get; set; }
        [Display(Name = "lblOverLengthFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string OverallLengthFt { get; set; }
        [Display(Name = "lblOverallLengthIn", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallLengthIn { get; set; }
        [Display(Name = "lblOverallHeightFt", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.AppFilterType.FootOrMetre)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.FootOrMetre)]
        [cRange(cRangeAttribute.RangeType.FootOrMetre1)]
        public string OverallHeightFt { get; set; }
        [Display(Name = "lblOverallHeightIn", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Inch)]
        [cRange(cRangeAttribute.RangeType.Inch)]
        public string OverallHeightIn { get; set; }
        [Display(Name = "lblOverallWeight", ResourceType = typeof(AppResources))]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.RequestedWeight)]
        [cRange(cRangeAttribute.RangeType.PermitWeight)]
        public string OverallWeight { get; set; }
        /// <summary>
        /// Copied to the DTO unchanged.
        /// </summary>
        public int GisSegmentId { get; set; }
        [Display(Name = "lblDeadLoadComment", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]
        public string DeadLoadComment { get; set; }
        [Display(Name = "lblHs20", ResourceType = typeof(AppResources))]
        public bool IsHs20 { get; set; }
        [Display(Name = "lblSearchKey", ResourceType = typeof(AppResources))]
        [cTextBoxMaxlength(255)]
        public string SearchKey { get; set; }
        [Display(Name = "lblStat", ResourceType = typeof(AppResources))]
        public string Stat { get; set; }
        [Display(Name = "lblLastUpdatedUserId", ResourceType = typeof(AppResources))]
        public string LastUpdatedUserId { get; set; }
        [Display(Name = "lblLastUpdatedTimeStamp", ResourceType = typeof(AppResources))]
        public string LastUpdatedTimestamp { get; set; }
        [Display(Name = "lblOfficeId", ResourceType = typeof(AppResources))]
        public string OfficeId { get; set; }
        /// <summary>
        /// FunctionData, isUpdateRecord and the last-updated and office fields above are not read
        /// by getBridgeDto.
        /// </summary>
        public string FunctionData { get; set; }
        public bool isUpdateRecord { get; set; }
        /// <summary>
        /// These lists are view-only and are null until assigned. None of them reaches the DTO.
        /// </summary>
        public List<SelectListItem> StatList { get; set; }
        public List<SelectListItem> DirectionHintList { get; set; }
        public List<MapVM> MapList { get; set; }
        public List<RatePointVM> RatePointList { get; set; }
        public RatePointVM RatePointDetails { get; set; }

        /// <summary>
        /// Reads every value from the model argument rather than from this instance, but it uses
        /// this instance's appUtil. The two can be different objects.
        /// </summary>
        public McsPermitBridgeDto getBridgeDto(BridgeVM model)
        {
            McsPermitBridgeDto mcsPermitBridgeDto = new McsPermitBridgeDto();
            mcsPermitBridgeDto.BridgeUid = model.BridgeUId;
            mcsPermitBridgeDto.SeqNo = model.Version;
            mcsPermitBridgeDto.BaseJur = model.BaseJur;
            mcsPermitBridgeDto.Stat = model.Stat;
            mcsPermitBridgeDto.BridgeId = model.BridgeId;
            mcsPermitBridgeDto.BridgeName = model.BridgeName;
            mcsPermitBridgeDto.Description = model.Description;
            // A null direction hint becomes an empty string, so the DTO never receives null here.
            mcsPermitBridgeDto.DirectionHint = model.DirectionHint ?? string.Empty;
            // Convert.ToDecimal(string) returns 0 for null, throws FormatException for empty or
            // non-numeric text, and parses with the current culture. OverallWeight below follows
            // the same rules.
            mcsPermitBridgeDto.Latitude = Convert.ToDecimal(model.Latitude);
            mcsPermitBridgeDto.Longitude = Convert.ToDecimal(model.Longitude);
            mcsPermitBridgeDto.GisSegmentId = model.GisSegmentId;
            mcsPermitBridgeDto.DeadLoadComment = model.DeadLoadComment;
            // The DTO stores the HS20 flag as "Y" or "N" rather than as a bool.
            mcsPermitBridgeDto.IsHs20 = model.IsHs20 ? "Y" : "N";
            mcsPermitBridgeDto.SearchKey = model.SearchKey;
            mcsPermitBridgeDto.OverallWeight = Convert.ToDecimal(model.OverallWeight);
            // The braces below carry no condition, so these zero defaults are always replaced.
            var OverallHeightInNum = default(decimal);
            var OverallWidthInNum = default(decimal);
            var OverallLengthInNum = default(decimal);
            {
                // Each feet/inch string pair is reduced by appUtil to a single decimal. The DTO
                // carries one number per dimension, while the form keeps two fields for each.
                OverallHeightInNum = appUtil.getTotalInchOrMtrFromFeetInchOrMtrCm(model.OverallHeightFt, model.OverallHeightIn);
                OverallWidthInNum = appUtil.getTotalInchOrMtrFromFeetInchOrMtrCm(model.OverallWidthFt, model.OverallWidthIn);
                OverallLengthInNum = appUtil.getTotalInchOrMtrFromFeetInchOrMtrCm(model.OverallLengthFt, model.OverallLengthIn);
                mcsPermitBridgeDto.OverallHeight = OverallHeightInNum;
                mcsPermitBridgeDto.OverallWidth = OverallWidthInNum;
                mcsPermitBridgeDto.OverallLength = OverallLengthInNum;
            }
            return mcsPermitBridgeDto;
        }
    }
}
