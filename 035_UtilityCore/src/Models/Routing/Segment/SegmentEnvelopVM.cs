/*
 * Model for entering a segment envelope's overall width, length, height and weight. Each dimension
 * is a single decimal text field limited to 6 characters, for example "123.45". This differs from
 * SegmentVM, which splits dimensions into feet and inches. IsEnvelope is a string rather than a
 * bool, so it binds whatever text is posted.
 */
using System.ComponentModel.DataAnnotations;
using Resources = Utility.Standard.Resources;

namespace Utility.Core.Models.Routing.Segment
{
    public class SegmentEnvelopVM : RoutingBaseViewModel
    {
        [Display(Name = nameof(Resources.AppResources.lblOverallWidthFt), ResourceType = typeof(Resources.AppResources))]
        [Util.cTextboxFilter(Util.cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [Util.cTextBoxMaxlength(6)]
        public string OverallWidth { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblOverLengthFt), ResourceType = typeof(Resources.AppResources))]
        [Util.cTextboxFilter(Util.cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [Util.cTextBoxMaxlength(6)]
        public string OverallLength { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblOverallHeightFt), ResourceType = typeof(Resources.AppResources))]
        [Util.cTextboxFilter(Util.cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [Util.cTextBoxMaxlength(6)]
        public string OverallHeight { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblOverallWeight), ResourceType = typeof(Resources.AppResources))]
        [Util.cTextboxFilter(Util.cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [Util.cTextBoxMaxlength(6)]
        public string OverallWeight { get; set; }
        /// <summary>
        /// Being a string, this is null when absent rather than false.
        /// </summary>
        public string IsEnvelope { get; set; }

    }
}
