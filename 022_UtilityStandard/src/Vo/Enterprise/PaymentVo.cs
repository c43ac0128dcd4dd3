/*
 * Models one editable payment row: delete flag, pay type description, payment number, amount, pay
 * type and currency, plus the available pay types in each currency. Each value has a matching
 * Dis-prefixed boolean. Four of these start true and DisPayTypeDesc starts false.
 */
using System.Collections.Generic;

namespace Utility.Standard.Vo.Enterprise
{
    public class PaymentVo
    {
        private bool deleteChk;
        private string payTypeDesc;
        private bool dispayTypeDesc;
        private string paymentNo;
        /// <summary>
        /// The amount is held as a string, so it must be parsed before summing rows, and an empty
        /// row carries null here.
        /// </summary>
        private string paymentAmount;
        private string payType;
        private string currencyType;
        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }

        /// <summary>
        /// This flag starts true, unlike DeleteChk, which defaults false. A new row therefore has
        /// DeleteChk false and DisDeleteChk true until a caller changes either.
        /// </summary>
        private bool disdeleteChk = true;

        public bool DisDeleteChk
        {
            get { return disdeleteChk; }
            set { disdeleteChk = value; }
        }

        public string PayTypeDesc
        {
            get { return payTypeDesc; }
            set { payTypeDesc = value; }
        }
        /// <summary>
        /// DisPayTypeDesc has no initializer, so it starts false while the other Dis flags start
        /// true.
        /// </summary>
        public bool DisPayTypeDesc
        {
            get { return dispayTypeDesc; }
            set { dispayTypeDesc = value; }
        }
        public string PaymentNo
        {
            get { return paymentNo; }
            set { paymentNo = value; }
        }
        private bool dispaymentNo = true;
        public bool DispaymentNo
        {
            get { return dispaymentNo; }
            set { dispaymentNo = value; }
        }
        public string PaymentAmount
        {
            get { return paymentAmount; }
            set { paymentAmount = value; }
        }
        private bool disPaymentAmount = true;
        public bool DisPaymentAmount
        {
            get { return disPaymentAmount; }
            set { disPaymentAmount = value; }
        }
        /// <summary>
        /// Both pay-type lists start empty rather than null, so binding or adding items works on a
        /// fresh row. A setter can still replace either list with null.
        /// </summary>
        private List<ListItemVo> allPayTypes = new List<ListItemVo>();

        public List<ListItemVo> AllPayTypes
        {
            get { return allPayTypes; }
            set { allPayTypes = value; }
        }
        private List<ListItemVo> allPayTypesCAD = new List<ListItemVo>();

        public List<ListItemVo> AllPayTypesCAD
        {
            get { return allPayTypesCAD; }
            set { allPayTypesCAD = value; }
        }
        public string PayType
        {
            get { return payType; }
            set { payType = value; }
        }
        private bool dispayType = true;
        public bool DispayType
        {
            get { return dispayType; }
            set { dispayType = value; }
        }
        /// <summary>
        /// CurrencyType has no default, so it stays null until set, and it is independent of which
        /// pay-type list is in use.
        /// </summary>
        public string CurrencyType
        {
            get { return currencyType; }
            set { currencyType = value; }
        }
    }
}
