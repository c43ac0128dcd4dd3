/*
 * Holds one payment record tied to a CartId and InvId, and converts eighteen of its nineteen
 * fields to a single text string and back. getString encrypts each field's text with
 * DtoEncryptDecrypt.stringEncryption and follows it with "##". setObject passes such a string,
 * with a count of 18, to stringDecryption and reads the pieces back by position through StringUtil
 * converters. AccNo is in neither direction, and the copy constructor also leaves out OfficeId,
 * UnderOverPayAllow_F and UtilizeEscrowF, so those keep their defaults in a copy. Field order and
 * count must change in both methods together.
 */
using System;

namespace GenUtil.Dto.Enterprise
{
    public class MvCartInvPayDto
    {
        private int cartId;
        /// <summary>
        /// The two amounts are separate fields, each serialized and restored on its own; nothing
        /// here relates one to the other.
        /// </summary>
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

        public MvCartInvPayDto()
        {

        }
        /// <summary>
        /// Copies fifteen fields from the source. OfficeId, UnderOverPayAllow_F, UtilizeEscrowF and
        /// AccNo stay null or 0 in the new object, and a null source throws NullReferenceException.
        /// </summary>
        public MvCartInvPayDto(MvCartInvPayDto mvCartInvPay)
        {
            this.cartId = mvCartInvPay.CartId;
            this.cartPayAmtCad = mvCartInvPay.CartPayAmtCad;
            this.cartPayAmtUsd = mvCartInvPay.CartPayAmtUsd;
            this.createTs = mvCartInvPay.CreateTs;
            this.createUserid = mvCartInvPay.CreateUserid;
            this.depInvId = mvCartInvPay.DepInvId;
            this.invId = mvCartInvPay.InvId;
            this.lastUpdTs = mvCartInvPay.LastUpdTs;
            this.lastUpdUserid = mvCartInvPay.LastUpdUserid;
            this.postPayF = mvCartInvPay.PostPayF;
            this.priorityId = mvCartInvPay.PriorityId;
            this.rectDt = mvCartInvPay.RectDt;
            this.returnUrl = mvCartInvPay.ReturnUrl;
            this.validDt = mvCartInvPay.ValidDt;
            this.workstationId = mvCartInvPay.WorkstationId;
        }

        //******* MvCartInvPay Method ********\\	

        public int CartId
        {
            get { return cartId; }
            set { cartId = value; }
        }

        public decimal CartPayAmtCad
        {
            get { return cartPayAmtCad; }
            set { cartPayAmtCad = value; }
        }

        public decimal CartPayAmtUsd
        {
            get { return cartPayAmtUsd; }
            set { cartPayAmtUsd = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public int DepInvId
        {
            get { return depInvId; }
            set { depInvId = value; }
        }

        public int InvId
        {
            get { return invId; }
            set { invId = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public string PostPayF
        {
            get { return postPayF; }
            set { postPayF = value; }
        }

        public int PriorityId
        {
            get { return priorityId; }
            set { priorityId = value; }
        }

        public DateTime RectDt
        {
            get { return rectDt; }
            set { rectDt = value; }
        }

        public string ReturnUrl
        {
            get { return returnUrl; }
            set { returnUrl = value; }
        }

        public DateTime ValidDt
        {
            get { return validDt; }
            set { validDt = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        public string OfficeId
        {
            get { return _officeId; }
            set { _officeId = value; }
        }
        public string UnderOverPayAllow_F
        {
            get { return underOverPayAllow_F; }
            set { underOverPayAllow_F = value; }
        }
        public string UtilizeEscrowF
        {
            get { return utilizeEscrowF; }
            set { utilizeEscrowF = value; }
        }

        //******* MvCartInvPay end Method ********\\			

        public string getString()
        {

            string dtoString = "";

            GenUtil.Util.DtoEncryptDecrypt eDecrypt = new GenUtil.Util.DtoEncryptDecrypt();

            try
            {
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.CartId) == null ? "" : Convert.ToString(this.CartId)) + "##";
                // Convert.ToString keeps a decimal's scale and uses the current culture, so 12.50m
                // is written as 12.50 under a culture with a period separator and as 12,50 under
                // one with a comma.
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.CartPayAmtCad) == null ? "" : Convert.ToString(this.CartPayAmtCad)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.CartPayAmtUsd) == null ? "" : Convert.ToString(this.CartPayAmtUsd)) + "##";
                // CreateTs, LastUpdTs, RectDt and ValidDt are all formatted the same way, so each
                // one is written as an empty entry while unset.
                dtoString = dtoString + eDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(this.CreateTs)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.DepInvId) == null ? "" : Convert.ToString(this.DepInvId)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.InvId) == null ? "" : Convert.ToString(this.InvId)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.PostPayF == null ? "" : this.PostPayF.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(Convert.ToString(this.PriorityId) == null ? "" : Convert.ToString(this.PriorityId)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.RectDt == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(this.RectDt)) + "##";
                // ReturnUrl is trimmed like the other strings, so surrounding spaces are not kept.
                dtoString = dtoString + eDecrypt.stringEncryption(this.ReturnUrl == null ? "" : this.ReturnUrl.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.ValidDt == DateTime.MinValue ? "" : GenUtil.Util.StringUtil.DateTimeToString(this.ValidDt)) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                dtoString = dtoString + eDecrypt.stringEncryption(this.UnderOverPayAllow_F == null ? "" : this.UnderOverPayAllow_F.Trim()) + "##";
                // UtilizeEscrowF is the eighteenth and last entry; AccNo, declared after
                // setObject, is never written.
                dtoString = dtoString + eDecrypt.stringEncryption(this.UtilizeEscrowF == null ? "" : this.UtilizeEscrowF.Trim()) + "##";

            }
            catch (Exception e)
            {
                // Failures in encryption or formatting reach the caller, and no partial string is
                // returned.
                throw e;
            }
            return dtoString;
        }

        /// <summary>
        /// Overwrites the eighteen serialized properties from a getString string and leaves AccNo
        /// untouched. Numbers and dates are parsed by StringUtil.ConvertToInt, ConvertToDecimal and
        /// ConvertToDateTime rather than by Convert.
        /// </summary>
        public void setObject(string tempString)
        {
            int element = 18;
            // Replaced by the array that stringDecryption returns.
            string[] strElement = new string[element];

            GenUtil.Util.DtoEncryptDecrypt eDecrypt = new GenUtil.Util.DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // 18 must stay equal to the number of entries getString writes.
                strElement = eDecrypt.stringDecryption(tempString, element);
                CartId = GenUtil.Util.StringUtil.ConvertToInt(strElement[i++]);
                CartPayAmtCad = GenUtil.Util.StringUtil.ConvertToDecimal(strElement[i++]);
                CartPayAmtUsd = GenUtil.Util.StringUtil.ConvertToDecimal(strElement[i++]);
                CreateTs = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                CreateUserid = strElement[i++];
                DepInvId = GenUtil.Util.StringUtil.ConvertToInt(strElement[i++]);
                InvId = GenUtil.Util.StringUtil.ConvertToInt(strElement[i++]);
                LastUpdTs = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                LastUpdUserid = strElement[i++];
                PostPayF = strElement[i++];
                PriorityId = GenUtil.Util.StringUtil.ConvertToInt(strElement[i++]);
                RectDt = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                ReturnUrl = strElement[i++];
                ValidDt = GenUtil.Util.StringUtil.ConvertToDateTime(strElement[i++]);
                WorkstationId = strElement[i++];
                OfficeId = strElement[i++];
                UnderOverPayAllow_F = strElement[i++];
                UtilizeEscrowF = strElement[i++];
            }
            catch (Exception e)
            {
                // Properties assigned before a failing step keep their new values when the
                // exception reaches the caller.
                throw e;
            }
        }
        /// <summary>
        /// AccNo is a plain property outside both the string form and the copy constructor, so it
        /// must be set separately on every object that needs it.
        /// </summary>
        public int AccNo
        {
            get { return accNo; }
            set { accNo = value; }
        }
    }
}
