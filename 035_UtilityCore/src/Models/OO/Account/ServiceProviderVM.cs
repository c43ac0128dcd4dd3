/*
 * Holds one service provider, the type used for AccountDetailVM.ServiceProviderDetailsList: a
 * client id, a name, contact numbers and email, and the address fields Address, CityJur, Zip and
 * Country. Only the id, email and number fields carry length limits, filters or masks.
 */
namespace Utility.Core.Models.OO.Account
{
    public class ServiceProviderVM
    {

        public string Status { set; get; }

        /// <summary>
        /// ClientId reuses the AccountNo length type and a numbers-only filter.
        /// </summary>
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string ClientId { set; get; }
        public string Name { set; get; }

        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { set; get; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Phone)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Phone)]
        public string PhoneNo { set; get; }

        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Ext)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string Ext { set; get; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Fax)]
        public string FaxNo { set; get; }
        /// <summary>
        /// Address, CityJur, Zip, Country, PowerOfAtAttorney and SrvcPrvdrId carry no attributes,
        /// so this class gives them no length limits or filters.
        /// </summary>
        public string Address { set; get; }
        public string CityJur { set; get; }
        public string Zip { set; get; }
        public string Country { set; get; }
        public string PowerOfAtAttorney { set; get; }
        public string SrvcPrvdrId { set; get; }
    }
}
