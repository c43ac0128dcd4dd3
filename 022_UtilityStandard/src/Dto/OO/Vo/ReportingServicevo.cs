/*
 * Holds a service provider's contact details, address parts, account number and power of attorney
 * details as auto-properties with no logic.
 */
namespace Utility.Standard.Dto.OO.Vo
{
    public class ReportingServiceVo
    {
        public string Provider { get; set; }
        public string Email { get; set; }
        public string PhoneNo { get; set; }
        public string Ext { get; set; }
        public string FaxNo { get; set; }
        /// <summary>
        /// Address is a separate property from AddLine1 and AddLine2; nothing here joins the lines
        /// into it.
        /// </summary>
        public string AddLine1 { get; set; }
        public string AddLine2 { get; set; }
        public string City { get; set; }
        public string Jur { get; set; }
        public string Address { get; set; }
        public string PostZip { get; set; }
        public string Country { get; set; }
        public string AccountNo { get; set; }
        public string PowerofAttorney { get; set; }
        public string AddressType { get; set; }
        public string AddressTypeCode { get; set; }
        public string Validate { get; set; }
        public string CountyCode { get; set; }
        public string OfficeId { get; set; }
        /// <summary>
        /// IsDelete and checkedPwrattoony are the only non-string members and default to false.
        /// </summary>
        public bool IsDelete { get; set; }
        /// <summary>
        /// The power of attorney dates are plain strings with no parsing or format check.
        /// </summary>
        public string PowerOfAttEffDate { get; set; }
        public string PowerOfAttExpDate { get; set; }
        public bool checkedPwrattoony { get; set; }
        public string LegalName { get; set; }

        public string ServiceProviderID { get; set; }
    }
}
