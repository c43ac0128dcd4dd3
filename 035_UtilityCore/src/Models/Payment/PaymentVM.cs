/*
 * Mirrors PaymentVo property for property, so it can be built from a PaymentVo and turned back
 * into one. One constructor reads each of the thirteen properties from a PaymentVo, and
 * ToPaymentVo writes the same thirteen into a new PaymentVo, so a field added to one of them must
 * be added to the other as well. Each property is a plain wrapper over a private field, and the
 * field initializers supply the defaults that the parameterless constructor leaves in place.
 */
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

namespace Utility.Core.Models.Payment
{
    public class PaymentVM
    {
        /// <summary>
        /// Overwrites every field default with the PaymentVo's values, including the Dis flags that
        /// would otherwise start true. A null paymentVo throws NullReferenceException on the first
        /// property read.
        /// </summary>
        public PaymentVM(PaymentVo paymentVo)
        {
            DeleteChk = paymentVo.DeleteChk;
            DisDeleteChk = paymentVo.DisDeleteChk;
            PayTypeDesc = paymentVo.PayTypeDesc;
            DisPayTypeDesc = paymentVo.DisPayTypeDesc;
            PaymentNo = paymentVo.PaymentNo;
            DispaymentNo = paymentVo.DispaymentNo;                    
            PaymentAmount = paymentVo.PaymentAmount;
            DisPaymentAmount = paymentVo.DisPaymentAmount;
            AllPayTypes = paymentVo.AllPayTypes;
            AllPayTypesCAD = paymentVo.AllPayTypesCAD;
            PayType = paymentVo.PayType;
            DispayType = paymentVo.DispayType;
            CurrencyType = paymentVo.CurrencyType;
        }

        /// <summary>
        /// Keeps the field initializer defaults: DisDeleteChk, DispaymentNo, DisPaymentAmount and
        /// DispayType start true, DisPayTypeDesc starts false, and both pay type lists start empty.
        /// </summary>
        public PaymentVM() { }
        private bool deleteChk;
        private bool disdeleteChk = true;
        private string payTypeDesc;
        private bool dispayTypeDesc;
        private string paymentNo;
        private bool dispaymentNo = true;
        private string paymentAmount;
        private bool disPaymentAmount = true;
        /// <summary>
        /// Both lists start empty rather than null, so a new instance can be enumerated at once;
        /// their setters accept null, which would undo that.
        /// </summary>
        private List<ListItemVo> allPayTypes = new List<ListItemVo>();
        private List<ListItemVo> allPayTypesCAD = new List<ListItemVo>();

        private string payType;
        private bool dispayType = true;
        private string currencyType;

        /// <summary>
        /// Builds a new PaymentVo on each call and assigns the same thirteen properties, in the
        /// same order, that the copying constructor reads.
        /// </summary>
        public PaymentVo ToPaymentVo()
        {
            PaymentVo paymentVo = new PaymentVo();

            paymentVo.DeleteChk = DeleteChk;
            paymentVo.DisDeleteChk = DisDeleteChk;
            paymentVo.PayTypeDesc = PayTypeDesc;
            paymentVo.DisPayTypeDesc = DisPayTypeDesc;
            paymentVo.PaymentNo = PaymentNo;
            paymentVo.DispaymentNo = DispaymentNo;
            paymentVo.PaymentAmount = PaymentAmount;
            paymentVo.DisPaymentAmount = DisPaymentAmount;
            paymentVo.AllPayTypes = AllPayTypes;
            paymentVo.AllPayTypesCAD = AllPayTypesCAD;
            paymentVo.PayType = PayType;
            paymentVo.DispayType = DispayType;
            paymentVo.CurrencyType = CurrencyType;

            return paymentVo;
        }

        #region properties
        public bool DeleteChk
        {
            get { return deleteChk; }
            set { deleteChk = value; }
        }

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

        public bool DisPayTypeDesc
        {
            get { return dispayTypeDesc; }
            set { dispayTypeDesc = value; }
        }

        [cTextBoxMaxlength(20)]
        public string PaymentNo
        {
            get { return paymentNo; }
            set { paymentNo = value; }
        }

        public bool DispaymentNo
        {
            get { return dispaymentNo; }
            set { dispaymentNo = value; }
        }

        /// <summary>
        /// The amount stays a string, so the text is held exactly as the user typed it. The
        /// attributes use the DecimalNumbers filter rather than SignedDecimalNumbers, allow up to
        /// 10 characters and pass false to cIsAmount.
        /// </summary>
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(10)]
        [cIsAmount(false)]
        public string PaymentAmount
        {
            get { return paymentAmount; }
            set { paymentAmount = value; }
        }

        public bool DisPaymentAmount
        {
            get { return disPaymentAmount; }
            set { disPaymentAmount = value; }
        }

        public List<ListItemVo> AllPayTypes
        {
            get { return allPayTypes; }
            set { allPayTypes = value; }
        }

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

        public bool DispayType
        {
            get { return dispayType; }
            set { dispayType = value; }
        }

        public string CurrencyType
        {
            get { return currencyType; }
            set { currencyType = value; }
        }

        #endregion
    }
}
