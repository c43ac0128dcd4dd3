/*
 * Plain data holder for a license transaction tab bar: the Tab list plus module, function, target,
 * two client-click strings and an image URL.
 */
using System.Collections.Generic;
using Utility.Standard.Util;
namespace Utility.Core.Models.OPA
{
    public class LicTransactionTabVM
    {
        public string ModuleName { get; set; }
        public string Function { get; set; }
        public List<Tab> Links { get; set; }
        public string Target { get; set; }
        public string MainMenuOnClientClick { get; set; }
        public string OPAOnClientClick { get; set; }
        public string InquiryImageUrl { get; set; }
    }
}
