using System;

namespace Utility.Standard.Dto.Enterprise {

  /// <summary>
  /// This is a SearchAccountDto object.
  /// </summary>
	public class SearchAccountDto
	{
		/// <summary>
		/// Search criteria and result fields for an account lookup. Each numeric identifier is an
		/// int, so zero is also the value of an unset one.
		/// </summary>
		private int accountNbr;
        private int can;
        private int ein;    
		private string accountName;
        private int usdot; 
        private decimal invoiceAmt;
        private DateTime invoiceDt;
        private int tin;
		
		/// <summary>
        /// This method is used to get accountNbr.
        /// </summary>
        public int getAccountNbr(){
            return accountNbr;
        }
        public int AccountNbr{
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        ///<summary>
        ///This method is used to set accountNbr
        ///</summary>
        public void setAccountNbr(int acc){ 
            accountNbr = acc;                
        }   

        ///<summary>
        /// This method is used to get Can.  
        ///</summary>
        public int getCan(){
            return can;
        }

        public int Can{
            get { return can; }
            set { can = value; }
        }

        ///<summary>
        ///This method is used to set Can
        ///</summary>
        public void setCan(int i){
            can = i;                
        }

        ///<summary>
        ///This method is used to get Ein.
        ///</summary>
        public int getEin(){
            return ein;
        }
        public int Ein{
            get { return ein; }
            set { ein = value; }
        }
        public void setEin(int tin){
            ein = tin;
        }
        

        ///<summary>
        ///This method is used to get AccountName.
        ///</summary>
        public string getAccountName(){
            return accountName;
        }

        public string AccountName{
            get { return accountName; }
            set { accountName = value; }
        }
        ///<summary>
        ///This method is used to set AccountName.
        ///</summary>
        public void setAccountName(string str) {
            accountName = str;
        }
        ///<summary>
        ///This method is used to get USDOT.
        ///</summary>
        public int getUsdot(){
            return usdot;
        }
        public int Usdot{
            get { return usdot; }
            set { usdot = value; }
        }
        ///<summary>
        ///This method is used to set USDOT.
        ///</summary>
        public void setUsdot(int str){
            usdot = str;
        }               

        ///<summary>
        ///This method is used to get InvoiceAmt.
        ///</summary>
        public decimal getInvoiceAmt(){
            return invoiceAmt;
        }
        public decimal InvoiceAmt{
            get { return invoiceAmt; }
            set { invoiceAmt = value; }
        }
        public void setInvoiceAmt(decimal d){ 
            invoiceAmt = d;
        }
        

        ///<summary>
        ///This method is used to get InvoiceDt.
        ///</summary>

        public System.DateTime getInvoiceDt(){
            return invoiceDt;
        }

        public System.DateTime InvoiceDt{
            get { return invoiceDt; }
            set { invoiceDt = value; }
        }
        ///<summary>
        ///This method is used to set InvoiceDt.
        ///</summary>
        public void setInvoiceDt(System.DateTime str){
            invoiceDt = str;
        }

        ///<summary>
        ///This method is used to get TIN.
        ///</summary>
        
        public int getTIN(){
            return tin;
        }

        public int TIN{
            get { return tin; }
            set { tin = value; }
        }

        ///<summary>
        ///This method is used to set TIN.
        ///</summary>
        public void setTIN(int value){
            tin = value;
        }

        /// <summary>
        /// These last three values have get/set methods but no property. They start as "" and
        /// DateTime.MinValue rather than null and the default date.
        /// </summary>
        private String FinancialTrans = "";

        public String getFinancialTrans() {
            return FinancialTrans;
        }
        public void setFinancialTrans(String financialTrans) {
            FinancialTrans = financialTrans;
        }

        /// <summary>
        /// MinValue marks a payment receipt date that has not been set.
        /// </summary>
        private System.DateTime PayReceiptDate = System.DateTime.MinValue;

        public DateTime getPayReceiptDate(){
            return PayReceiptDate;
        }

        public void setPayReceiptDate(System.DateTime Dt){
            PayReceiptDate = Dt;
        }

        private string PayRefNbr = "";
        
        public string getPayRefNbr(){
            return PayRefNbr;
        }

        public void setPayRefNbr(string payRefNbr) {
            PayRefNbr = payRefNbr;
        }
    }           
}
