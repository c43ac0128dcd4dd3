using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models;

namespace Utility.Core.Models.Permit
{
    /// <summary>
    /// View model of the PermitReprintRenewalNotice page (IRPPermit): search criteria, the grid
    /// switch and the delivery of the reprinted notice (email, fax or printer).
    /// </summary>
    public class PermitReprintRenewalNoticeVM : BaseViewModel
    {
        public PermitReprintRenewalNoticeVM()
        {
            SelectedElectronicDelieveryType = string.Empty;
        }

        public string AccountNo { get; set; }
        public string PermitYear { get; set; }
        public string LegalName { get; set; }
        public string PermitType { get; set; }
        public List<SelectListItem> PermitTypeList { get; set; }
        public bool IsDisplayGrid { get; set; }
        public List<SelectListItem> ElectronicDelieveryType { get; set; }
        public string SelectedElectronicDelieveryType { get; set; }
        public string EmailId { get; set; }
        public string FaxNo { get; set; }
        public string Printer { get; set; }
    }
}
