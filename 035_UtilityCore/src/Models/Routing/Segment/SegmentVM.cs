/*
 * Model for one route segment, not derived from the routing base classes. It holds envelope keys
 * and position as ints, origin, destination, name, distance, a direction with its option list, and
 * overall dimensions split into feet and inches plus weight. Only the text fields shown with
 * Display attributes get labels, and no property carries validation attributes.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Resources = Utility.Standard.Resources;

namespace Utility.Core.Models.Routing.Segment
{
    public class SegmentVM
    {
        /// <summary>
        /// The int keys bind as 0 when missing from a post.
        /// </summary>
        public int EnvUid { get; set; }
        public int SeqNbr { get; set; }
        public string EnvelopeF { get; set; }
        public int SegmentPosition { get; set; }
        /// <summary>
        /// The blank line does not detach the attribute, which still applies to the property below.
        /// </summary>
        [Display(Name = nameof(Resources.AppResources.lblOrigination), ResourceType = typeof(Resources.AppResources))]

        public string Origination { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblName), ResourceType = typeof(Resources.AppResources))]

        public string Name { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblTotalDistance), ResourceType = typeof(Resources.AppResources))]
        public string TotalDistance { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblDestination), ResourceType = typeof(Resources.AppResources))]

        public string Destination { get; set; }
        [Display(Name = nameof(Resources.AppResources.lblDirection), ResourceType = typeof(Resources.AppResources))]
        public string Direction { get; set; }
        /// <summary>
        /// Direction options are null until filled and must be rebuilt after a post.
        /// </summary>
        public List<SelectListItem> DirectionList { get; set; }
        public string SegmentFlag { get; set; }

        /// <summary>
        /// The feet and inch pairs are plain strings with no filter, length or range attributes.
        /// </summary>
        public string OverallWidthFt { get; set; }

        public string OverallWidthIn { get; set; }

        public string OverallLengthFt { get; set; }

        public string OverallLengthIn { get; set; }

        public string OverallHeightFt { get; set; }

        public string OverallHeightIn { get; set; }

        public string OverallWeight { get; set; }
        public string Description { get; set; }
    }
}
