using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Utility.Core.Models.EmailManagement
{
    /// <summary>
    /// One row of the Label grid.
    /// </summary>
    public class Label
    {
        public string DataValue { get; set; }
        public string FieldDesc { get; set; }
        public string FieldLabel { get; set; }
    }
}
