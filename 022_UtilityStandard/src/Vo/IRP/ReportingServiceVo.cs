/*
 * Holds one service provider's name, contact and address fields with power-of-attorney dates.
 * index and ParentPropName record where the entry sits within a parent model. ServiceProviderList
 * holds the choices and IsViewMode is a view flag.
 */
using System.Collections.Generic;
using Utility.Standard.Vo;

namespace Utility.Standard.Vo.IRP
{
    public class ReportingServiceVo
    {
        public string ParentPropName { get; set; }
        public int index { get; set; }
        /// <summary>
        /// Both dates are strings with hf copies at the end of the class; the visible and hf values
        /// are stored separately and nothing here syncs them.
        /// </summary>
        public string PowerOfAttExpDate { get; set; }
        public string PowerOfAttEffDate { get; set; }
        public bool checkedPwrattoony { get; set; }
        public List<SelectListItemVo> ServiceProviderList { get; set; }
        public bool IsViewMode { get; set; }

        public string LegalName { get; set; }
        public string DBAName { get; set; }
        public string Fax { get; set; }
        public string PhoneExt { get; set; }
        public string PhoneNo { get; set; }
        public string Jur { get; set; }
        public string Country { get; set; }
        public string ZipCode { get; set; }
        public string City { get; set; }
        public string Street1 { get; set; }
        public string Street2 { get; set; }
        public string EmailID { get; set; }
        public string ServiceProviderID { get; set; }
        public string hfPowerOfAttEffDate { get; set; }
        public string hfPowerOfAttExpDate { get; set;}
    }
}
