/*
 * Holds the editable details of one bridge for a form: identifiers, name, direction and status
 * text, coordinates, description, position, overall dimensions and segment. Labels come from
 * AppResources through Display attributes. The c-prefixed attributes from Utility.Core.Util attach
 * maximum lengths of 100, 20 or 255, a signed-decimal filter and a range kind to chosen string
 * fields. Numbers that users type are kept as strings.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using static Utility.Core.Util.cRangeAttribute;

namespace Utility.Core.Models.OO.Bridge
{
    public class BridgeDetailsVM
    {
        public int BridgeUid { get; set; }
        public int SeqNbr { get; set; }

        /// <summary>
        /// Display with ResourceType reads the label from the AppResources property named by Name,
        /// and nameof turns a renamed or removed resource key into a compile error.
        /// </summary>
        [cTextBoxMaxlength(100)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblBridgeId), ResourceType = typeof(
           Standard.Resources.AppResources))]
        public string BridgeId { get; set; }

        [cTextBoxMaxlength(100)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblBridgeNmae), ResourceType = typeof(
           Standard.Resources.AppResources))]
        public string BridgeName { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblDirectionHint), ResourceType = typeof(
           Standard.Resources.AppResources))]
        public string DirectionHint { get; set; }

        [Display(Name = nameof(Standard.Resources.AppResources.lblStat), ResourceType = typeof(
           Standard.Resources.AppResources))]
        public string Stat { get; set; }

        /// <summary>
        /// Latitude and Longitude are strings, so their numeric limits rest on these attributes
        /// rather than on the type. Both allow 20 characters and differ only in range kind and
        /// label.
        /// </summary>
        [cTextBoxMaxlength(20)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblLatitude), ResourceType = typeof(
            Standard.Resources.AppResources))]
        [cRange(RangeType.Latitude)]
        public string Latitude { get; set; }

        [cTextBoxMaxlength(20)]
        [cTextboxFilter(cBaseTextboxFilterAttribute.FilterType.SignedDecimalNumbers)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblLongitude), ResourceType = typeof(
            Standard.Resources.AppResources))]
        [cRange(RangeType.Longitude)]
        public string Longitude { get; set; }

        [cTextBoxMaxlength(255)]
        [Display(Name = nameof(Standard.Resources.AppResources.lblDescription), ResourceType = typeof(
           Standard.Resources.AppResources))]
        public string Description { get; set; }
        public int BridgePosition { get; set; }
        /// <summary>
        /// The dimension and weight strings carry no attributes, so no length, filter or range rule
        /// is attached to them.
        /// </summary>
        public string OverallWidthFt { get; set; }
        public string OverallWidthIn { get; set; }
        public string OverallLengthFt { get; set; }
        public string OverallLengthIn { get; set; }

        public string OverallHeightFt { get; set; }
        public string OverallHeightIn { get; set; }
        public string OverallWeight { get; set; }

        public string SegmentName { get; set; }
        public string SegmentUID1 { get; set; }
    }
}
