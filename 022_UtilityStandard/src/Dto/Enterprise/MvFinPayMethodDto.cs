/*
 * Holds one payment-method row of a financial transaction and converts it to and from an encrypted
 * text string. getString encrypts thirteen values one by one through DtoEncryptDecrypt, adding
 * "##" after each. setObject decrypts a string into thirteen entries and assigns them back in the
 * same order, so the two lists must change together. The properties carry [DataMember] for
 * serializers that honor it. SelectedFlag, CanChange, PaymentType and the two description fields
 * can be set but are neither part of the string form nor copied by the copy constructor.
 */
using System;
using System.Runtime.Serialization;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{

    /// <summary>
    /// MvFinPayMethod object for NCI Area
    /// </summary>
    /// 
    public class MvFinPayMethodDto
    {
        #region Private Variables

        /// <summary>
        /// SessionNbr, SrvcTransId and OfficeId are declared first but take the last three
        /// positions of the string form: 11, 10 and 12 respectively.
        /// </summary>
        private int sessionNbr;
        private int srvcTransId;
        private string officeId;




        private DateTime createTs;
        private string createUserid;
        private int finTransId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        /// <summary>
        /// Written with Convert.ToString in the current culture, so 25.00m becomes "25.00" where
        /// the decimal separator is a period.
        /// </summary>
        private decimal payAmt;
        private string payRefNbr;
        private string payType;
        private int uid;
        private string workstationId;

        // Attributes for _MvFinPayMethod
        private bool selectedFlag;
        /// <summary>
        /// Together with SelectedFlag, these display values live only in memory. The copy
        /// constructor and the string form both skip them, so a copied or restored object has them
        /// at false or null.
        /// </summary>
        private string canChange;
        private string paymentType;
        private string payTypeDescrip_E;
        private string payTypeDescrip_F;

        #endregion

        #region constructors
        public MvFinPayMethodDto()
        {
        }

        /// <summary>
        /// Copies the thirteen stored fields. SelectedFlag, CanChange, PaymentType and the two
        /// descriptions keep their defaults in the copy. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public MvFinPayMethodDto(MvFinPayMethodDto mvFinPayMethod)
        {

            this.createTs = mvFinPayMethod.CreateTs;
            this.createUserid = mvFinPayMethod.CreateUserid;
            this.finTransId = mvFinPayMethod.FinTransId;
            this.lastUpdTs = mvFinPayMethod.LastUpdTs;
            this.lastUpdUserid = mvFinPayMethod.LastUpdUserid;
            this.payAmt = mvFinPayMethod.PayAmt;
            this.payRefNbr = mvFinPayMethod.PayRefNbr;
            this.payType = mvFinPayMethod.PayType;
            this.uid = mvFinPayMethod.Uid;
            this.workstationId = mvFinPayMethod.WorkstationId;
            this.officeId = mvFinPayMethod.OfficeId;
            this.sessionNbr = mvFinPayMethod.SessionNbr;
            this.srvcTransId = mvFinPayMethod.SrvcTransId;

        }

        #endregion

        #region properties

        /// <summary>
        /// session_nbr property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        /// 

        [DataMember]
        public int SessionNbr
        {
            get
            {
                return this.sessionNbr;

            }
            set { this.sessionNbr = value; }

        }

        /// <summary>
        /// srvc_trans_id property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        /// 

        [DataMember]
        public int SrvcTransId
        {
            get
            {
                return this.srvcTransId;

            }
            set { this.srvcTransId = value; }

        }

        [DataMember]
        public string OfficeId
        {
            get { return this.officeId; }
            set { this.officeId = value; }
        }

        /// <summary>
        /// create_ts property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        [DataMember]
        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }
            set { this.createTs = value; }

        }

        /// <summary>
        /// create_userid property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        [DataMember]
        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }
            set { this.createUserid = value; }

        }

        /// <summary>
        /// fin_trans_id property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        [DataMember]
        public int FinTransId
        {
            get
            {
                return this.finTransId;
            }
            set { this.finTransId = value; }

        }

        /// <summary>
        /// last_upd_ts property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        [DataMember]
        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set { this.lastUpdTs = value; }

        }

        /// <summary>
        /// last_upd_userid property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        [DataMember]
        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }
            set { this.lastUpdUserid = value; }

        }

        /// <summary>
        /// pay_amt property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        [DataMember]
        public decimal PayAmt
        {
            get
            {
                return this.payAmt;
            }
            set { this.payAmt = value; }

        }

        /// <summary>
        /// pay_ref_nbr property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        [DataMember]
        public string PayRefNbr
        {
            get
            {
                return this.payRefNbr;
            }
            set { this.payRefNbr = value; }

        }

        /// <summary>
        /// pay_type property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        [DataMember]
        public string PayType
        {
            get
            {
                return this.payType;
            }
            set { this.payType = value; }

        }

        /// <summary>
        /// uid property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        [DataMember]
        public int Uid
        {
            get
            {
                return this.uid;
            }
            set { this.uid = value; }

        }

        /// <summary>
        /// workstation_id property of data base Table table(MV_FIN_PAY_METHOD)
        /// </summary>
        [DataMember]
        public string WorkstationId
        {
            get
            {
                return this.workstationId;
            }
            set { this.workstationId = value; }

        }

        /// <summary>
        /// selected_flag property
        /// </summary>
        [DataMember]
        public bool SelectedFlag
        {
            get
            {
                return this.selectedFlag;
            }
            set { this.selectedFlag = value; }
        }

        /// <summary>
        /// can_change property
        /// </summary>
        [DataMember]
        public string CanChange
        {
            get
            {
                return this.canChange;
            }
            set { this.canChange = value; }

        }

        /// <summary>
        /// payment_type property
        /// </summary>
        [DataMember]
        public string PaymentType
        {
            get
            {
                return this.paymentType;
            }
            set { this.paymentType = value; }
        }
        /// <summary>
        /// paymentTypeDescrip_E property
        /// </summary>
        [DataMember]
        public string PayTypeDescrip_E
        {
            get
            {
                return this.payTypeDescrip_E;
            }
            set { this.payTypeDescrip_E = value; }
        }

        /// <summary>
        /// paymentTypeDescrip_F property
        /// </summary>
        [DataMember]
        public string PayTypeDescrip_F
        {
            get
            {
                return this.payTypeDescrip_F;
            }
            set { this.payTypeDescrip_F = value; }
        }
        #endregion

        #region public method
        /// <summary>
        /// Builds thirteen encrypted pieces, each ending in "##". Dates equal to DateTime.MinValue
        /// and null strings are written as empty, and other strings are trimmed. The ints and
        /// PayAmt go through Convert.ToString, so a Uid of 0 is written as "0", not as an empty
        /// piece.
        /// </summary>
        public string getString()
        {
            string tempString = "";

            DtoEncryptDecrypt encobj = new DtoEncryptDecrypt();

            try
            {

                // Position 0. The date text comes from DateTime.ToString() in the current culture,
                // and setObject reads it back through StringUtil.ConvertToDateTime.
                tempString += encobj.stringEncryption((this.CreateTs == DateTime.MinValue) ? "" : this.CreateTs.ToString()) + "##";
                tempString += encobj.stringEncryption((this.CreateUserid == null) ? "" : this.CreateUserid.Trim()) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.FinTransId)) + "##";
                tempString += encobj.stringEncryption((this.LastUpdTs == DateTime.MinValue) ? "" : this.LastUpdTs.ToString()) + "##";
                tempString += encobj.stringEncryption((this.LastUpdUserid == null) ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.PayAmt)) + "##";
                tempString += encobj.stringEncryption((this.PayRefNbr == null) ? "" : this.PayRefNbr.Trim()) + "##";
                tempString += encobj.stringEncryption((this.PayType == null) ? "" : this.PayType.Trim()) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.Uid)) + "##";
                tempString += encobj.stringEncryption((this.WorkstationId == null) ? "" : this.WorkstationId.Trim()) + "##";
                // SrvcTransId, SessionNbr and OfficeId are appended after WorkstationId at
                // positions 10, 11 and 12, and setObject reads them in that same order.
                tempString += encobj.stringEncryption(Convert.ToString(this.SrvcTransId)) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.SessionNbr)) + "##";
                tempString += encobj.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId.Trim()) + "##";
            }
            catch (Exception Exc)
            {
                throw Exc;
            }
            return tempString;

        }

        /// <summary>
        /// Decrypts tempString into thirteen entries and assigns them by position, advancing j from
        /// 0 to 13. Fields are set one at a time, so if a later Convert.ToInt32 or
        /// Convert.ToDecimal throws on an empty or malformed entry, the earlier assignments remain.
        /// String entries are stored as decrypted, without Trim.
        /// </summary>
        public void setObject(string tempString)
        {
            int ind = 13;
            // Overwritten by the array that stringDecryption returns.
            string[] fields = new string[ind];

            DtoEncryptDecrypt encobj = new DtoEncryptDecrypt();

            try
            {
                int j = 0;

                fields = encobj.stringDecryption(tempString, ind);
                this.CreateTs = StringUtil.ConvertToDateTime(fields[j++]);
                this.CreateUserid = fields[j++];
                this.FinTransId = Convert.ToInt32(fields[j++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(fields[j++]);
                this.LastUpdUserid = fields[j++];
                // Convert.ToDecimal uses the current culture. Its separators must match those of
                // the culture that ran getString for the amount to read back unchanged.
                this.PayAmt = Convert.ToDecimal(fields[j++]);
                this.PayRefNbr = fields[j++];
                this.PayType = fields[j++];
                this.Uid = Convert.ToInt32(fields[j++]);
                this.WorkstationId = fields[j++];
                this.SrvcTransId = Convert.ToInt32(fields[j++]);
                this.SessionNbr = Convert.ToInt32(fields[j++]);
                // Last of the thirteen positions, at index 12.
                this.OfficeId = fields[j++];

            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        #endregion

    }
}
