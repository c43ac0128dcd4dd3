/*
 * Holds one customer history record and converts it to and from a string of encrypted tokens, in
 * the same way as MvCustomerDto but with its own 17-token layout. getString encrypts each value in
 * a fixed order and appends "##" after each one. setObject passes the string and the count 17 to
 * DtoEncryptDecrypt.stringDecryption and assigns the tokens back in that same order. The two
 * layouts diverge at index 10, which holds HistTs here and InfoRelInd in the customer string, so a
 * string from one class must not be given to the other's setObject.
 */
using Utility.Standard.Util;

using System;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// Unlike MvCustomerDto, this class has no DataContract or DataMember attributes and no address
    /// or organization members. Beyond the shared customer values it adds HistTs and Uid, and it
    /// lacks PhoneNbrExt and the customer fields that follow it.
    /// </summary>
    public class MvCustomerHistDto
    {
        private int can;
        private string cellNbr;
        private DateTime createTs;
        private string createUserid;
        private string custStatInd;
        private DateTime custStatTs;
        private string custType;
        private string email;
        private string escrowAllow;
        private string fax;
        /// <summary>
        /// HistTs sits between Fax and InfoRelInd in the token order, at index 10. If it is left at
        /// DateTime.MinValue, it is written as an empty token.
        /// </summary>
        private DateTime histTs;
        private string infoRelInd;
        private DateTime lastUpdTs;

        private string lastUpdUserid;
        private string phoneNbr;

        /// <summary>
        /// Uid is token 15. It is written as digits and read back with Convert.ToInt32, so a string
        /// from getString never holds it as an empty token.
        /// </summary>
        private int uid;


        private string workstationId;

        public MvCustomerHistDto()
        { }

        /// <summary>
        /// Copies all 17 fields from another instance, which must be non-null. Every field is an
        /// int, a DateTime or an immutable string, so the copy shares nothing that can later change
        /// under it.
        /// </summary>
        public MvCustomerHistDto(MvCustomerHistDto mvCustomerHist)
        {
            can = mvCustomerHist.Can;
            cellNbr = mvCustomerHist.CellNbr;
            createTs = mvCustomerHist.CreateTs;
            createUserid = mvCustomerHist.CreateUserid;
            custStatInd = mvCustomerHist.CustStatInd;
            custStatTs = mvCustomerHist.CustStatTs;
            custType = mvCustomerHist.CustType;
            email = mvCustomerHist.Email;
            escrowAllow = mvCustomerHist.EscrowAllow;
            fax = mvCustomerHist.Fax;
            histTs = mvCustomerHist.HistTs;
            infoRelInd = mvCustomerHist.InfoRelInd;
            lastUpdTs = mvCustomerHist.LastUpdTs;
            lastUpdUserid = mvCustomerHist.LastUpdUserid;
            phoneNbr = mvCustomerHist.PhoneNbr;
            uid = mvCustomerHist.Uid;
            workstationId = mvCustomerHist.WorkstationId;
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        public string CellNbr
        {
            get { return cellNbr; }
            set { cellNbr = value; }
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

        public string CustStatInd
        {
            get { return custStatInd; }
            set { custStatInd = value; }
        }

        public DateTime CustStatTs
        {
            get { return custStatTs; }
            set { custStatTs = value; }
        }

        public string CustType
        {
            get { return custType; }
            set { custType = value; }
        }

        public string Email
        {
            get { return email; }
            set { email = value; }
        }

        public string EscrowAllow
        {
            get { return escrowAllow; }
            set { escrowAllow = value; }
        }

        public string Fax
        {
            get { return fax; }
            set { fax = value; }
        }

        public DateTime HistTs
        {
            get { return histTs; }
            set { histTs = value; }
        }

        public string InfoRelInd
        {
            get { return infoRelInd; }
            set { infoRelInd = value; }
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

        public string PhoneNbr
        {
            get { return phoneNbr; }
            set { phoneNbr = value; }
        }

        public int Uid
        {
            get { return uid; }
            set { uid = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        /// <summary>
        /// Concatenates 17 encrypted tokens, each followed by "##". Example: a new instance with
        /// only Can = 5 set yields the encryption of "5", then encrypted empty tokens for CellNbr,
        /// CreateTs and the other unset text and dates, and the encryption of "0" for Uid at index
        /// 15.
        /// </summary>
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CellNbr == null ? "" : CellNbr.Trim()) + "##";
                // Unset dates become empty tokens. Set dates use DateTime.ToString() in the
                // current culture, which StringUtil.ConvertToDateTime must be able to parse back.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateTs == DateTime.MinValue ? "" : CreateTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CustStatInd == null ? "" : CustStatInd.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CustStatTs == DateTime.MinValue ? "" : CustStatTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(CustType == null ? "" : CustType.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Email == null ? "" : Email.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(EscrowAllow == null ? "" : EscrowAllow.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Fax == null ? "" : Fax.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(HistTs == DateTime.MinValue ? "" : HistTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(InfoRelInd == null ? "" : InfoRelInd.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(PhoneNbr == null ? "" : PhoneNbr.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Uid)) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }

        /// <summary>
        /// Restores all 17 fields of this instance from a getString result, reading tokens strictly
        /// in order through i. The assignment sequence must mirror getString line for line.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must match the 17 tokens that getString emits; the reads below use indexes 0 through
            // 16.
            int tokenCount = 17;
            string[] pinfo = new string[tokenCount];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // If fewer than 17 tokens come back, a later read throws IndexOutOfRangeException,
                // and the catch passes it on.
                pinfo = dtoEncryptDecrypt.stringDecryption(tempString, tokenCount);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric token.
                // getString always writes digits at this position.
                Can = Convert.ToInt32(pinfo[i++]);
                CellNbr = pinfo[i++];
                CreateTs = StringUtil.ConvertToDateTime(pinfo[i++]);
                CreateUserid = pinfo[i++];
                CustStatInd = pinfo[i++];
                CustStatTs = StringUtil.ConvertToDateTime(pinfo[i++]);
                CustType = pinfo[i++];
                Email = pinfo[i++];
                EscrowAllow = pinfo[i++];
                Fax = pinfo[i++];
                // Index 10 is where this layout departs from MvCustomerDto's, which holds
                // InfoRelInd at this position.
                HistTs = StringUtil.ConvertToDateTime(pinfo[i++]);
                InfoRelInd = pinfo[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(pinfo[i++]);
                LastUpdUserid = pinfo[i++];
                PhoneNbr = pinfo[i++];
                Uid = Convert.ToInt32(pinfo[i++]);
                // Last token, at index 16. Nothing after it is read, so any extra tokens from
                // stringDecryption are ignored.
                WorkstationId = pinfo[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
