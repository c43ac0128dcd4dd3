/*
 * Holds a courier's name, account number, phone and extension, the type used for AccountDetailVM's
 * CourierDetail and CourierDetailList. The courier account number is numbers-only with a literal
 * limit of 20 characters, not the AccountNo length type used for client accounts.
 */
namespace Utility.Core.Models.OO.Account
{
    public class CourierVM
    {
        [Util.cTextBoxMaxlength(55)]
        public string Name { set; get; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(20)]
        public string AccountNo { set; get; }

        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Phone)]
        [Util.cTextBoxMask(Util.cTextBoxMaskAttribute.PatternType.Phone)]
        public string PhoneNbr { set; get; }

        [Util.cTextBoxMaxlength(Util.cTextBoxMaxlengthAttribute.MaxLengthType.Ext)]
        [Util.cTextboxFilter(Util.cBaseTextboxFilterAttribute.FilterType.Numbers)]
        public string Ext { set; get; }
    }
}
