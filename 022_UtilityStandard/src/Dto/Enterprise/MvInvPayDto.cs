/*
 * Holds one MvInvPay record and turns it into, or rebuilds it from, an encrypted string of
 * "##"-terminated segments. getString encrypts each value with DtoEncryptDecrypt.stringEncryption
 * and appends the delimiter. setObject decrypts through stringDecryption and assigns the pieces by
 * position, so both methods must keep the same field order. Dates here go through
 * StringUtil.DateTimeToString, and the nullable FinTransId has its own empty-value encoding.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvInvPayDto
    {
        private int cartId;
        private DateTime createTs;
        private string createUserid;
        /// <summary>
        /// Nullable, so the string form marks the absent value with an empty segment; see getString
        /// and setObject.
        /// </summary>
        private Nullable<int> finTransId;
        private int invId;
        private string invPayStat;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private int payRefId;
        private string workstationId;
        private string _officeId;
        private int srvcTransId;

        public MvInvPayDto() { }

        /// <summary>
        /// Copies all twelve values from mvInvPay. OfficeId goes through its property, which stores
        /// straight into _officeId, so the effect matches the direct field assignments.
        /// </summary>
        public MvInvPayDto(MvInvPayDto mvInvPay)
        {
            cartId = mvInvPay.CartId;
            createTs = mvInvPay.CreateTs;
            createUserid = mvInvPay.CreateUserid;
            finTransId = mvInvPay.FinTransId;
            invId = mvInvPay.InvId;
            invPayStat = mvInvPay.InvPayStat;
            lastUpdTs = mvInvPay.LastUpdTs;
            lastUpdUserid = mvInvPay.LastUpdUserid;
            payRefId = mvInvPay.PayRefId;
            workstationId = mvInvPay.WorkstationId;
            OfficeId = mvInvPay.OfficeId;
            srvcTransId = mvInvPay.SrvcTransId;

        }

        public int CartId
        {
            get { return cartId; }
            set { this.cartId = value; }
        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { this.createTs = value; }
        }
        public string CreateUserid
        {
            get { return createUserid; }
            set { this.createUserid = value; }
        }
        public Nullable<int> FinTransId
        {
            get { return finTransId; }
            set { this.finTransId = value; }
        }
        public int InvId
        {
            get { return invId; }
            set { this.invId = value; }
        }
        public string InvPayStat
        {
            get { return invPayStat; }
            set { this.invPayStat = value; }
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }
        public int PayRefId
        {
            get { return payRefId; }
            set { this.payRefId = value; }
        }
        public string WorkstationId
        {
            get { return workstationId; }
            set { this.workstationId = value; }
        }
        public string OfficeId
        {
            get { return _officeId; }
            set { this._officeId = value; }
        }

        public int SrvcTransId
        {
            get { return srvcTransId; }
            set { this.srvcTransId = value; }
        }

        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt section = new DtoEncryptDecrypt();
            try
            {
                tempString += section.stringEncryption(Convert.ToString(CartId)) + "##";
                // Dates are formatted by StringUtil.DateTimeToString with no DateTime.MinValue
                // check, so an unset date is handed to that helper as is.
                tempString += section.stringEncryption((StringUtil.DateTimeToString(CreateTs))) + "##";
                tempString += section.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                // Convert.ToString on a null int? receives a null object and returns "", so a
                // missing FinTransId is written as an empty segment; 42 is written as "42".
                tempString += section.stringEncryption(Convert.ToString(FinTransId)) + "##";
                tempString += section.stringEncryption(Convert.ToString(InvId)) + "##";
                // Null strings become "" and others are trimmed before encryption.
                tempString += section.stringEncryption((InvPayStat == null) ? "" : InvPayStat.Trim()) + "##";
                tempString += section.stringEncryption((StringUtil.DateTimeToString(LastUpdTs))) + "##";
                tempString += section.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString += section.stringEncryption(Convert.ToString(PayRefId)) + "##";
                tempString += section.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
                tempString += section.stringEncryption((OfficeId == null) ? "" : OfficeId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        public void setObject(String tempString)
        {
            int RECORD_MEMBER_COUNT = 12;
            String[] tempStringMember = new string[RECORD_MEMBER_COUNT];
            DtoEncryptDecrypt section = new DtoEncryptDecrypt();
            try
            {
                // i advances once per assignment in the order getString wrote the segments, so
                // inserting or moving a field on one side misaligns all later values.
                int i = 0;
                tempStringMember = section.stringDecryption(tempString, RECORD_MEMBER_COUNT);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric piece.
                // Properties assigned before the failure keep their new values when the catch
                // block rethrows.
                CartId = Convert.ToInt32(tempStringMember[i++]);
                CreateTs = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                CreateUserid = tempStringMember[i++];
                // The index has already moved past this piece when the conversion runs, so i - 1
                // reads the same piece. "" gives null and "57" gives 57, mirroring the empty
                // segment getString writes for a null FinTransId.
                FinTransId = tempStringMember[i++] == "" ? (int?)null : Convert.ToInt32(tempStringMember[i - 1]);
                InvId = Convert.ToInt32(tempStringMember[i++]);
                InvPayStat = tempStringMember[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(tempStringMember[i++]);
                LastUpdUserid = tempStringMember[i++];
                PayRefId = Convert.ToInt32(tempStringMember[i++]);
                WorkstationId = tempStringMember[i++];
                OfficeId = tempStringMember[i++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
