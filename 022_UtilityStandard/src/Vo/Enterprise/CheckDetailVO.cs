/*
 * Carries the details of one check payment, plus audit fields for creation and last update, as
 * plain get/set properties with no validation or computed values. Each property reads and writes
 * one private field, and the order in which they are set does not matter. Unset strings stay null
 * and unset dates hold the default DateTime.
 */
using System;
namespace Utility.Standard.Vo.Enterprise
{
    public class CheckDetailVO
    {
        /// <summary>
        /// new int() yields 0 and new DateTime() yields the default DateTime, the same values these
        /// fields would get with no initializer at all.
        /// </summary>
        int _payerCan = new int();
        string _payerCustName;
        string _checkNbr;
        /// <summary>
        /// The check amount is kept as a string, so any numeric parsing, rounding or formatting is
        /// left to the code that sets or reads it.
        /// </summary>
        string _checkAmt;
        DateTime _payDt = new DateTime();
        string _userId;
        string _payType;
        string workstationId;
        /// <summary>
        /// The create and last-update timestamps have no initializer and also start at the default
        /// DateTime.
        /// </summary>
        DateTime createTs;
        string createUserid;
        DateTime lastUpdTs;
        string lastUpdUserid;
        string payTypeDesc;
        string Flag;


        #region Properties

        #region PayerCan
        public int PayerCan
        {
            get { return _payerCan; }
            set { _payerCan = value; }
        }
        #endregion


        #region PayerCustName
        public string PayerCustName
        {
            get { return _payerCustName; }
            set { _payerCustName = value; }
        }
        #endregion


        #region CheckNbr
        public string CheckNbr
        {
            get { return _checkNbr; }
            set { _checkNbr = value; }
        }
        #endregion


        #region CheckAmt
        public string CheckAmt
        {
            get { return _checkAmt; }
            set { _checkAmt = value; }
        }
        #endregion


        #region PayDt
        public DateTime PayDt
        {
            get { return _payDt; }
            set { _payDt = value; }
        }
        #endregion


        #region UserId
        public string UserId
        {
            get { return _userId; }
            set { _userId = value; }
        }
        #endregion


        #region PayType
        public string PayType
        {
            get { return _payType; }
            set { _payType = value; }
        }
        #endregion

        #region WorkstationId
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        #endregion

        #region CreateTs
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        #endregion

        #region CreateUserid
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        #endregion

        #region LastUpdTs
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        #endregion

        #region LastUpdUserid
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        #endregion

        #region PayTypeDesc
        public string PayTypeDesc
        {
            get { return payTypeDesc; }
            set { payTypeDesc = value; }
        }
        #endregion

        #region flag
        /// <summary>
        /// This lower-case property reads and writes the field named Flag with a capital F, and the
        /// two names differ only in case, so a rename of either must keep the getter and setter
        /// pointing at that field.
        /// </summary>
        public string flag
        {
            get { return Flag; }
            set { Flag = value; }
        }
        #endregion


        #endregion
    }
}
