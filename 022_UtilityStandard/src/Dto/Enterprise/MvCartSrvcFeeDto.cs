using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Represents the data for the Cart Service Fee in the MV22 system.
    /// </summary>
    public class MvCartSrvcFeeDto
    {
        /// <summary>
        /// Each of these thirteen fields is one slot of the delimited form, written by getString
        /// and read by setObject in declaration order.
        /// </summary>
        private int cartId;
        private DateTime createTs;
        private string createUserid;
        private decimal feeM;
        private int invId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string officeId;
        private string srvcTransFeeNm;
        private string srvcTransGlCd;
        private int srvcTransId;
        private string statusInd;
        private string workstationId;

        /// <summary>
        /// Basic Constructor initializes attributes a default values
        /// </summary>
        public MvCartSrvcFeeDto()
        {
            //initialize dto object with values
        }

        /// <summary>
        /// Constructor creates a new object based on another object
        /// </summary>
        /// <param name="mvCartSrvcFee">MvCartSrvcFeeDto mvCartSrvcFee object</param>
        public MvCartSrvcFeeDto(MvCartSrvcFeeDto mvCartSrvcFee)
        {
            //get and set attribute values
            cartId = mvCartSrvcFee.CartId;
            // The copy constructor copies every field. Strings are shared, which is harmless
            // because they are immutable.
            createTs = mvCartSrvcFee.CreateTs;
            createUserid = mvCartSrvcFee.CreateUserid;
            feeM = mvCartSrvcFee.FeeM;
            invId = mvCartSrvcFee.InvId;
            lastUpdTs = mvCartSrvcFee.LastUpdTs;
            lastUpdUserid = mvCartSrvcFee.LastUpdUserid;
            officeId = mvCartSrvcFee.OfficeId;
            srvcTransFeeNm = mvCartSrvcFee.SrvcTransFeeNm;
            srvcTransGlCd = mvCartSrvcFee.SrvcTransGlCd;
            srvcTransId = mvCartSrvcFee.SrvcTransId;
            statusInd = mvCartSrvcFee.StatusInd;
            workstationId = mvCartSrvcFee.WorkstationId;
        }

        /// <summary>
        /// Designated Public Contract used to get and set CartId attribute value
        /// </summary>
        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set CreateTs attribute value
        /// </summary>
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set CreateUserid attribute value
        /// </summary>
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set FeeM attribute value
        /// </summary>
        public decimal FeeM
        {
            get { return feeM; }
            set { feeM = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set InvId attribute value
        /// </summary>
        public int InvId
        {
            get { return invId; }
            set { invId = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set LastUpdTs attribute value
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set LastUpdUserid attribute value
        /// </summary>
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set OfficeId attribute value
        /// </summary>
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set SrvcTransFeeNm attribute value
        /// </summary>
        public string SrvcTransFeeNm
        {
            get { return srvcTransFeeNm; }
            set { srvcTransFeeNm = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set SrvcTransGlCd attribute value
        /// </summary>
        public string SrvcTransGlCd
        {
            get { return srvcTransGlCd; }
            set { srvcTransGlCd = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set SrvcTransId attribute value
        /// </summary>
        public int SrvcTransId
        {
            get { return srvcTransId; }
            set { srvcTransId = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set StatusInd attribute value
        /// </summary>
        public string StatusInd
        {
            get { return statusInd; }
            set { statusInd = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set WorkstationId attribute value
        /// </summary>
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        /// <summary>
        /// Implements the encryption and generate string for cloning object
        /// </summary>
        /// <returns>returns the concaneted string</returns>
        public string getString()
        {
            //declaration section
            string outString = "";
            // Each value is encrypted separately and followed by "##". The order of appends below
            // must match the reads in setObject.
            DtoEncryptDecrypt methodScopeEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                //encryption section for each attribute
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.CartId)) + "##";
                // Dates use StringUtil.DateTimeToString, and DateTime.MinValue is written as an
                // empty string to mark an unset date.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";
                // Strings are trimmed and null becomes empty, so null does not come back as null
                // after a round trip.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                // FeeM is written with the current culture's decimal separator. setObject parses
                // it with Convert.ToDecimal under the current culture, so both ends need the same
                // culture.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.FeeM)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.InvId)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.SrvcTransFeeNm == null ? "" : this.SrvcTransFeeNm.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.SrvcTransGlCd == null ? "" : this.SrvcTransGlCd.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.SrvcTransId)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.StatusInd == null ? "" : this.StatusInd.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";

            }//end try block
            catch (Exception ex)
            {
                throw ex;
            }//end catch block
            //return statement will return concanated string for this object
            return outString;

        }//end of method getString

        /// <summary>
        /// Implements the encryption and generate string for cloning object
        /// </summary>
        /// <param name="tempString">a delimited String</param>
        public void setObject(string tempString)
        {
            //declaration section
            int numOfValues = 14;
            // This array is replaced by the result of stringDecryption. The count passed in is the
            // number of slots requested from the decryptor.
            string[] values = new string[numOfValues];
            DtoEncryptDecrypt methodScopeEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                //variable declaration
                int position = 0;

                //split the string based on the delimiter
                values = methodScopeEncryptDecrypt.stringDecryption(tempString, numOfValues);
                //set the appropriate values to variables
                CartId = Convert.ToInt32(values[position++]);
                CreateTs = StringUtil.ConvertToDateTime(values[position++]);
                CreateUserid = values[position++];
                // Convert.ToDecimal uses the current culture. For example, "12,50" reads as 12.50
                // in some cultures and as 1250 in others, so the writer and the reader must agree.
                FeeM = Convert.ToDecimal(values[position++]);
                InvId = Convert.ToInt32(values[position++]);
                LastUpdTs = StringUtil.ConvertToDateTime(values[position++]);
                LastUpdUserid = values[position++];
                OfficeId = values[position++];
                SrvcTransFeeNm = values[position++];
                SrvcTransGlCd = values[position++];
                SrvcTransId = Convert.ToInt32(values[position++]);
                StatusInd = values[position++];
                // WorkstationId is the last value read, matching the last one written by
                // getString.
                WorkstationId = values[position++];
            }//end try block
            catch (Exception ex)
            {
                throw ex;
            }//catch block
        }//end of method setObject
    }//end of class MvCartSrvcFeeDto
}
