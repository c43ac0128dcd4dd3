/*
 * Holds a list of tab links, a target string and two flags that the page reading this model can
 * check.
 */
using System.Collections.Generic;
using Utility.Standard.Util;

namespace Utility.Core.Models.FTAX
    {
        public class TransectionTabVM
        {
            public bool ShowErrorMessage { get; set; }
            public List<Standard.Util.Tab> Links { get; set; }

            public string Target { get; set; }
            public bool showCensusLink { get; set; }

    }
}
