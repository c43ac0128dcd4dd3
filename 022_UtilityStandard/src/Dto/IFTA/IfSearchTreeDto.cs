using System;
using Utility.Standard.Dto;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    /// <summary>
    /// Search criteria for an account lookup. Every value here is a string, Can included, so
    /// nothing is parsed and text such as leading zeros is kept as entered.
    /// </summary>
    public class IfSearchTreeDto
    {
		private string tin;
		private string acctName;
		private string fltExpYr;
        private string suppNo;
		private string fltNo;
        private string can;


        /// <summary>
        /// Each value has both a property and a get/set method pair over the same field, so a
        /// change made through either is seen by the other.
        /// </summary>
        public string Tin
        {
            get { return tin; }
            set { this.tin = value; }
        }
        /// <summary> Sets Tax Id
        /// 
        /// </summary>
        /// <param name="tinNo">Pass Tax Id
        /// </param>
        public void setTin(System.String tinNo)
        {
            // Stores the argument as given, null included, with no trimming or check; the other
            // set methods behave the same way.
            tin = tinNo;
        }
        /// <summary> Return Tax Id
        /// 
        /// </summary>
        /// <returns>Tax Id
        /// </returns>
        public System.String getTin()
        {
            return tin;
        }
        public string AcctName
        {
            get { return acctName; }
            set { this.acctName = value; }
        }
        /// <summary> Sets Account Name
        /// 
        /// </summary>
        /// <param name="acntName">Pass Account Name
        /// </param>
        public void setAcctName(System.String acntName)
        {
            acctName = acntName;
        }
        /// <summary> Return Account Name
        /// 
        /// </summary>
        /// <returns>Account Name
        /// </returns>
        public System.String getAcctName()
        {
            return acctName;
        }


        public string FltExpYr
        {
            get { return fltExpYr; }
            set { this.fltExpYr = value; }
        }
        /// <summary> Sets FltExpYr
        /// 
        /// </summary>
        /// <param name="fltExpYrVal">Pass FltExpYr
        /// </param>
        public void setFltExpYr(System.String fltExpYrVal)
        {
            fltExpYr = fltExpYrVal;
        }
        /// <summary> Return FltExpYr
        /// 
        /// </summary>
        /// <returns>FltExpYr
        /// </returns>
        public System.String getFltExpYr()
        {
            return fltExpYr;
        }

        public string FltNo
        {
            get { return fltNo; }
            set { this.fltNo = value; }
        }
        /// <summary> Sets FltNo
        /// 
        /// </summary>
        /// <param name="fleetNo">Pass FltNo
        /// </param>
        public void setFltNo(System.String fleetNo)
        {
            fltNo = fleetNo;
        }
        /// <summary> Return FltNo
        /// 
        /// </summary>
        /// <returns>FltNo
        /// </returns>
        public System.String getFltNo()
        {
            return fltNo;
        }

        public string SuppNo
        {
            get { return suppNo; }
            set { this.suppNo = value; }
        }
        /// <summary> Sets SuppNo
        /// 
        /// </summary>
        /// <param name="supNo">Pass SuppNo
        /// </param>
        public void setSuppNo(System.String supNo)
        {
            suppNo = supNo;
        }
        /// <summary> Return SuppNo
        /// 
        /// </summary>
        /// <returns>SuppNo
        /// </returns>
        public System.String getSuppNo()
        {
            return suppNo;
        }

        /// <summary>
        /// Held as text, while the other records in this namespace keep Can as an int, so it must
        /// be converted before comparing with them.
        /// </summary>
        public string Can
        {
            get { return can; }
            set { this.can = value; }
        }
        /// <summary> Sets Can
        /// 
        /// </summary>
        /// <param name="canNo">Pass CAN
        /// </param>
        public void setCan(System.String canNo)
        {
            can = canNo;
        }
        /// <summary> Return Can
        /// 
        /// </summary>
        /// <returns>Can
        /// </returns>
        public System.String getCan()
        {
            return can;
        }

    }
}
