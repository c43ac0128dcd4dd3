/*
 * Holds one address row for the account screens, of the kind setModelFromEntClientDto stores in
 * AccountDetailVM.AddressList. Free-text parts have fixed maximum lengths, and each coded value
 * comes paired with a description field and an option list.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System.Collections.Generic;
using Utility.Standard.Resources;

namespace Utility.Core.Models.OO.Account
{
    public class AddressVM
    {
        public string Status { set; get; }
        public string OrderSeq { set; get; }
        public string OverWriteF { set; get; }
        /// <summary>
        /// In the mapping this holds "P", "M" or "M01", and AddressTypeDesc is set to the same
        /// code.
        /// </summary>
        public string AddressType { get; set; }
        public string AddressTypeDesc { get; set; }
        public List<SelectListItem> AddressTypeList { set; get; }

        [Util.cTextBoxMaxlength(50)]
        public string Address1 { set; get; }

        [Util.cTextBoxMaxlength(50)]
        public string Address2 { set; get; }

        [Util.cTextBoxMaxlength(40)]
        public string City { set; get; }
        public string Jurisdiction { set; get; }
        public string JurisdictionDesc { set; get; }
        public List<SelectListItem> JurisdictionList { set; get; }

        /// <summary>
        /// ZipCode allows up to 9 characters and Country up to 2, both held as text.
        /// </summary>
        [Util.cTextBoxMaxlength(9)]
        public string ZipCode { set; get; }

        [Util.cTextBoxMaxlength(2)]
        public string Country { set; get; }

        [Util.cTextBoxMaxlength(40)]
        public string County { set; get; }
        public string CountyCode { set; get; }
        public string HdnAddressString { set; get; }
    }
}
