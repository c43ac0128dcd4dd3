using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Core.Models.AuditTracking
{
    /// <summary>
    /// Describes one tab strip: which module and function it belongs to, the tabs to show, and the
    /// container whose content the tabs replace.
    /// </summary>
    public class AuditTransactionTabVM
    {

        /// <summary>
        /// Paired with Function to identify where the tab strip is being used.
        /// </summary>
        public string ModuleName { get; set; }
        /// <summary>
        /// Gets or sets the function name, e.g. the current page.
        /// </summary>
        public string Function { get; set; }

        /// <summary>
        /// Gets or sets the list of tabs in the template.
        /// </summary>
        public List<Tab> Links { get; set; }

        /// <summary>
        /// Gets or sets the ID of the div container to replace in tabs.
        /// </summary>
        public string Target { get; set; }

        /// <summary>
        /// Gets or sets the client-side method name to run before performing an audit.
        /// </summary>
        public string PreAuditOnClientClick { get; set; }
    }
}
