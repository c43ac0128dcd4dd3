/*
 * Holds the state of a bridge search and edit form, and turns a bridge model into the data
 * transfer object that carries it onward. Search fields are strings bounded by length, filter and
 * range attributes, so coordinates stay as text until getBridgeDto converts them to decimals and
 * turns the HS20 flag into a one-letter code. SelectedBridges collects the rows the user picked,
 * each as a SelectedBridge flag and value pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Util;
using Utility.Standard.Util;
using Utility.Standard.Dto.OO;

namespace Utility.Core.Models.Routing.Bridge
{
    public class BridgeSearchVM : RoutingBaseViewModel
    {
        /// <summary>
        /// Creating SelectedBridges here lets a freshly built model be added to or enumerated
        /// without a null check; StatList and DirectionHintList start as null.
        /// </summary>
        public BridgeSearchVM()
        {
            SelectedBridges = new List<SelectedBridge>();
        }

        public int BridgeUId { get; set; }
        /// <summary>
        /// getBridgeDto copies Version into the DTO's SeqNo field.
        /// </summary>
        public int Version { get; set; }        
        public string BaseJur { get; set; }

        public bool ShowDirection { get; set; }
        public string AddByEnveLope { get; set; }
        public string AddBySegment { get; set; }

        #region ' Search Bridge Properties

        [cTextBoxMaxlength(100)]
        [Display(Name = "lblBridgeId", ResourceType = typeof(Standard.Resources.AppResources))]
        public string BridgeId { get; set; }

        [cTextBoxMaxlength(100)]
        [Display(Name = "lblBridgeNmae", ResourceType = typeof(Standard.Resources.AppResources))]
        public string BridgeName { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(Name = "lblDescription", ResourceType = typeof(Standard.Resources.AppResources))]
        public string Description { get; set; }

        [Display(Name = "lblDirectionHint", ResourceType = typeof(Standard.Resources.AppResources))]
        public string DirectionHint { get; set; }

        /// <summary>
        /// Latitude and Longitude stay as text in this model, and the decimal value exists only in
        /// the DTO built by getBridgeDto. The cRange attributes name separate latitude and
        /// longitude limits.
        /// </summary>
        [cTextBoxMaxlength(20)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = "lblLatitude", ResourceType = typeof(Standard.Resources.AppResources))]
        [cRange(cRangeAttribute.RangeType.Latitude)]
        public string Latitude { get; set; }

        [cTextBoxMaxlength(20)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = "lblLongitude", ResourceType = typeof(Standard.Resources.AppResources))]
        [cRange(cRangeAttribute.RangeType.Longitude)]
        public string Longitude { get; set; }

        public int? GisSegmentId { get; set; }

        [Display(Name = "lblDeadLoadComment", ResourceType = typeof(Standard.Resources.AppResources))]
        public string DeadLoadComment { get; set; }

        [Display(Name = "lblHs20", ResourceType = typeof(Standard.Resources.AppResources))]
        public bool IsHs20 { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(Name = "lblSearchKey", ResourceType = typeof(Standard.Resources.AppResources))]
        public string SearchKey { get; set; }

        [Display(Name = "lblStat", ResourceType = typeof(Standard.Resources.AppResources))]
        public string Stat { get; set; }
        public List<SelectListItem> StatList { get; set; }
        public List<SelectListItem> DirectionHintList { get; set; }
        public bool isDisplayGrid { get; set; }
        public string SelectionMode { get; set; }
        /// <summary>
        /// Copies a BridgeVM, not this search model, field by field into a new McsPermitBridgeDto.
        /// Convert.ToDecimal turns a null coordinate into 0 but throws FormatException on empty or
        /// non-numeric text. It parses with the current culture, so "45.5" becomes 45.5m where the
        /// decimal separator is a period.
        /// </summary>
        public static McsPermitBridgeDto getBridgeDto(BridgeVM model)
        {
            McsPermitBridgeDto bridgedata = new McsPermitBridgeDto();
            bridgedata.BridgeUid = model.BridgeUId;
            bridgedata.SeqNo = model.Version;
            bridgedata.BaseJur = model.BaseJur;            
            bridgedata.Stat = model.Stat;
            bridgedata.BridgeId = model.BridgeId;
            bridgedata.BridgeName = model.BridgeName;
            bridgedata.Description = model.Description;
            bridgedata.DirectionHint = model.DirectionHint;
            bridgedata.Latitude = Convert.ToDecimal(model.Latitude);
            bridgedata.Longitude = Convert.ToDecimal(model.Longitude);
            bridgedata.GisSegmentId = model.GisSegmentId;
            bridgedata.DeadLoadComment = model.DeadLoadComment;
            // The bool is stored as a one-character code: true gives "Y" and false gives "N".
            bridgedata.IsHs20 = model.IsHs20 ? "Y" : "N";
            bridgedata.SearchKey = model.SearchKey;
            return bridgedata;
        }
        public List<SelectedBridge> SelectedBridges { get; set; }
        
        #endregion
    }
    /// <summary>
    /// One selectable row: SelectFlag records whether it is ticked, and SelectValue holds the
    /// string that identifies it.
    /// </summary>
    public class SelectedBridge
    {
        public bool SelectFlag { get; set; }
        public string SelectValue { get; set; }
    }
}
