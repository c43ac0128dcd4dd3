/*
 * Holds one contact person for an account, of the kind kept in AccountDetailVM's ContactDetail and
 * ContactList: a name, an email and phone, cell and fax numbers. The phone, extension, cell and
 * fax fields accept only numbers, and the extension is stored apart from the phone number.
 */
namespace Utility.Core.Models.OO.Account
{
    public class ContactVM
    {
        public string OrderSeq { set; get; }
        public string Status { set; get; }

        [Util.cTextBoxMaxlength(60)]
        public string Name { set; get; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Phone)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Phone)]
        public string PhoneNo { set; get; }

        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Ext)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string Ext { set; get; }

        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string Email { set; get; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Phone)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Phone)]
        public string CellPhoneNo { set; get; }

        /// <summary>
        /// FaxNo uses the Fax max-length type, while PhoneNo and CellPhoneNo use Phone.
        /// </summary>
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Fax)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Fax)]
        public string FaxNo { set; get; }
        /// <summary>
        /// Delete, like Status and OrderSeq, carries no validation attributes.
        /// </summary>
        public bool Delete { set; get; }
    }
}
