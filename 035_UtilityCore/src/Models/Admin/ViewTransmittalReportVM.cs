/*
 * Holds a report type and a month, each a string chosen from its SelectListItem list, plus an
 * isDisplayGrid flag. No property carries a Display attribute, so labels fall back to property
 * names.
 */
#region References

using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Standard.Vo;
using Utility.Standard.Resources;
using Utility.Core.Util;
using System.ComponentModel.DataAnnotations;

#endregion

namespace Utility.Core.Models.Admin
{
    public class ViewTransmittalReportVM : BaseViewModel
    {
        #region Properties

        public string ReportType { get; set; }

        public List<SelectListItem> ReportTypeList { get; set; }

        public string Month { get; set; }

        public List<SelectListItem> MonthList { get; set; }


        public bool isDisplayGrid { get; set; }
        #endregion
    }
}
