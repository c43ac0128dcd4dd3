/*
 * Holds four text values for a customer: id, type, name and zip code.
 */
namespace Utility.Standard.Dto.GRATIS
{
    public class MnFrmCustomerInqDto
    {
        /// <summary>
        /// System.String is the same type as string. Each property is a bare get/set over its
        /// field, so all four start null.
        /// </summary>
        private System.String custId;
        public System.String CustId
        {
            get { return this.custId; }
            set { this.custId = value; }
        }
        private System.String custType;
        public System.String CustType
        {
            get { return this.custType; }
            set { this.custType = value; }
        }
        private System.String custName;
        public System.String CustName
        {
            get { return this.custName; }
            set { this.custName = value; }
        }
        private System.String custZipCode;
        public System.String CustZipCode
        {
            get { return this.custZipCode; }
            set { this.custZipCode = value; }
        }
    }
}
