using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Represents the data for the Cart Invoice Payment in the MV22 system.
    /// </summary>
    public class MvCartInvPayDto
    {
        /// <summary>
        /// Each field here maps to one slot of the delimited form, except accNo, which getString
        /// never writes.
        /// </summary>
        private int cartId;
        private decimal cartPayAmtCad;
        private decimal cartPayAmtUsd;
        private DateTime createTs;
        private string createUserid;
        private int depInvId;
        private int invId;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private string postPayF;
        private int priorityId;
        private DateTime rectDt;
        private string returnUrl;
        private DateTime validDt;
        private string workstationId;
        private string _officeId;
        private string underOverPayAllow_F;
        private string utilizeEscrowF;
        private int accNo;


        /// <summary>
        /// Basic Constructor initializes attributes a default values
        /// </summary>
        public MvCartInvPayDto()
        {
            //initialize dto object with values
        }

        /// <summary>
        /// Constructor creates a new object based on another object
        /// </summary>
        /// <param name="mvCartInvPay">MvCartInvPayDto mvCartInvPay object</param>
        public MvCartInvPayDto(MvCartInvPayDto mvCartInvPay)
        {
            //get and set attribute values
            cartId = mvCartInvPay.CartId;
            // All fields are copied, including OfficeId, UnderOverPayAllow_F,
            // UtilizeEscrowF and AccNo.
            cartPayAmtCad = mvCartInvPay.CartPayAmtCad;
            cartPayAmtUsd = mvCartInvPay.CartPayAmtUsd;
            createTs = mvCartInvPay.CreateTs;
            createUserid = mvCartInvPay.CreateUserid;
            depInvId = mvCartInvPay.DepInvId;
            invId = mvCartInvPay.InvId;
            lastUpdTs = mvCartInvPay.LastUpdTs;
            lastUpdUserid = mvCartInvPay.LastUpdUserid;
            postPayF = mvCartInvPay.PostPayF;
            priorityId = mvCartInvPay.PriorityId;
            rectDt = mvCartInvPay.RectDt;
            returnUrl = mvCartInvPay.ReturnUrl;
            validDt = mvCartInvPay.ValidDt;
            workstationId = mvCartInvPay.WorkstationId;
            _officeId = mvCartInvPay.OfficeId;
            underOverPayAllow_F = mvCartInvPay.UnderOverPayAllow_F;
            utilizeEscrowF = mvCartInvPay.UtilizeEscrowF;
            accNo = mvCartInvPay.AccNo;
        }

        /// <summary>
        /// Designated Public Contract used to get and set CartId
        /// </summary>
        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set CartPayAmtCad
        /// </summary>
        public decimal CartPayAmtCad
        {
            get { return cartPayAmtCad; }
            set { cartPayAmtCad = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set CartPayAmtUsd
        /// </summary>
        public decimal CartPayAmtUsd
        {
            get { return cartPayAmtUsd; }
            set { cartPayAmtUsd = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set CreateTs
        /// </summary>
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set CreateUserid
        /// </summary>
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set DepInvId
        /// </summary>
        public int DepInvId
        {
            get { return depInvId; }
            set { depInvId = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set InvId
        /// </summary>
        public int InvId
        {
            get { return invId; }
            set { invId = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set LastUpdTs
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set LastUpdUserid
        /// </summary>
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set PostPayF
        /// </summary>
        public string PostPayF
        {
            get { return postPayF; }
            set { postPayF = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set PriorityId
        /// </summary>
        public int PriorityId
        {
            get { return priorityId; }
            set { priorityId = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set RectDt
        /// </summary>
        public DateTime RectDt
        {
            get { return rectDt; }
            set { rectDt = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set ReturnUrl
        /// </summary>
        public string ReturnUrl
        {
            get { return returnUrl; }
            set { returnUrl = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set ValidDt
        /// </summary>
        public DateTime ValidDt
        {
            get { return validDt; }
            set { validDt = value; }
        }
        /// <summary>
        /// Designated Public Contract used to get and set WorkstationId
        /// </summary>
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        /// <summary>
        /// These three properties come after WorkstationId in the delimited form. Their position in
        /// getString and setObject must stay in step.
        /// </summary>
        public string OfficeId { get => _officeId; set => _officeId = value; }
        public string UnderOverPayAllow_F { get => underOverPayAllow_F; set => underOverPayAllow_F = value; }
        public string UtilizeEscrowF { get => utilizeEscrowF; set => utilizeEscrowF = value; }

        /// <summary>
        /// Implements the encryption and generate string for cloning object
        /// </summary>
        /// <returns>returns the concaneted string</returns>
        public string getString()
        {
            //declaration section
            string outString = "";
            // Each value is encrypted on its own and followed by "##". The order of the appends
            // below is the order setObject reads back.
            DtoEncryptDecrypt methodScopeEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                //encryption section for each attribute
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.CartId) == null ? string.Empty : Convert.ToString(this.CartId)) + "##";
                // Convert.ToString on a decimal uses the current culture. For example, 12.5m can
                // become "12.5" or "12,5", so writing and reading must run under the same culture
                // for amounts to match.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.CartPayAmtCad) == null ? string.Empty : Convert.ToString(this.CartPayAmtCad)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.CartPayAmtUsd) == null ? string.Empty : Convert.ToString(this.CartPayAmtUsd)) + "##";
                // Every date here goes through StringUtil.DateTimeToString. DateTime.MinValue is
                // sent as an empty string to mark an unset date.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(this.CreateTs)) + "##";
                // Strings are trimmed and null becomes empty, so a round trip turns null into an
                // empty string and drops outer spaces.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.CreateUserid == null ? string.Empty : this.CreateUserid.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.DepInvId) == null ? string.Empty : Convert.ToString(this.DepInvId)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.InvId) == null ? string.Empty : Convert.ToString(this.InvId)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? string.Empty : this.LastUpdUserid.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.PostPayF == null ? string.Empty : this.PostPayF.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(Convert.ToString(this.PriorityId) == null ? string.Empty : Convert.ToString(this.PriorityId)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.RectDt == DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(this.RectDt)) + "##";
                // ReturnUrl is trimmed like the other strings, so any surrounding whitespace in
                // the stored URL is lost on a clone.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.ReturnUrl == null ? string.Empty : this.ReturnUrl.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.ValidDt == DateTime.MinValue ? string.Empty : StringUtil.DateTimeToString(this.ValidDt)) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.WorkstationId == null ? string.Empty : this.WorkstationId.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.OfficeId == null ? string.Empty : this.OfficeId.Trim()) + "##";
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.UnderOverPayAllow_F == null ? string.Empty : this.UnderOverPayAllow_F.Trim()) + "##";
                // UtilizeEscrowF is the last value written. AccNo is not written at all, so it
                // does not survive a round trip.
                outString = outString + methodScopeEncryptDecrypt.stringEncryption(this.UtilizeEscrowF == null ? string.Empty : this.UtilizeEscrowF.Trim()) + "##";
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
            int numOfValues = 19;
            // This array is replaced by the result of stringDecryption. The count passed in is the
            // number of slots the decryptor is asked to return.
            string[] values = new string[numOfValues];
            DtoEncryptDecrypt methodScopeEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                //variable declaration
                int position = 0;

                //split the string based on the delimiter
                values = methodScopeEncryptDecrypt.stringDecryption(tempString, numOfValues);
                //set the appropriate values to variables
                CartId = StringUtil.ConvertToInt(values[position++]);
                // The decimal text must parse under the same culture that wrote it in getString.
                // Otherwise a separator such as "," in "12,5" may be read differently.
                CartPayAmtCad = StringUtil.ConvertToDecimal(values[position++]);
                CartPayAmtUsd = StringUtil.ConvertToDecimal(values[position++]);
                CreateTs = StringUtil.ConvertToDateTime(values[position++]);
                CreateUserid = values[position++];
                DepInvId = StringUtil.ConvertToInt(values[position++]);
                InvId = StringUtil.ConvertToInt(values[position++]);
                LastUpdTs = StringUtil.ConvertToDateTime(values[position++]);
                LastUpdUserid = values[position++];
                PostPayF = values[position++];
                PriorityId = StringUtil.ConvertToInt(values[position++]);
                RectDt = StringUtil.ConvertToDateTime(values[position++]);
                ReturnUrl = values[position++];
                ValidDt = StringUtil.ConvertToDateTime(values[position++]);
                WorkstationId = values[position++];
                OfficeId = values[position++];
                UnderOverPayAllow_F = values[position++];
                // Reading stops after UtilizeEscrowF, matching the last slot getString writes.
                UtilizeEscrowF = values[position++];
            }//end try block
            catch (Exception ex)
            {
                throw ex;
            }//catch block
        }//end of method setObject

        /// <summary>
        /// AccNo lies outside the delimited form, so it does not survive getString and
        /// setObject.
        /// </summary>
        public int AccNo
        {
            get
            {
                return this.accNo;
            }

            set
            {
                this.accNo = value;
            }
        }
    }//end of class MvCartInvPayDto
}
