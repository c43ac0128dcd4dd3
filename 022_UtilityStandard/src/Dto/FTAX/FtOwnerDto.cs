/*
 * Carries one owner record (Can, OwnerId, OwnerSeqNbr, type, name, title, DL_NBR, DL_Jur, contact
 * and audit fields), compares two owners by their descriptive fields, and turns itself into a
 * delimited string and back. getString encrypts each of 17 values separately through
 * DtoEncryptDecrypt, each followed by "##", in a fixed order. setObject decrypts the whole string
 * and assigns the pieces by position in that same order. equals ignores the ids, timestamps and
 * audit fields, so two records with different OwnerId or LastUpdTs values can still compare as the
 * same.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    public class FtOwnerDto
    {
        private int can;

        public int Can
        {
            get { return can; }
            set { can = value; }
        }
        private int ownerId;

        public int OwnerId
        {
            get { return ownerId; }
            set { ownerId = value; }
        }
        private int ownerSeqNbr;

        public int OwnerSeqNbr
        {
            get { return ownerSeqNbr; }
            set { ownerSeqNbr = value; }
        }
        private string ownerType;

        public string OwnerType
        {
            get { return ownerType; }
            set { ownerType = value; }
        }

        private string ownerName;

        public string OwnerName
        {
            get { return ownerName; }
            set { ownerName = value; }
        }

        private string ownerTitle;

        public string OwnerTitle
        {
            get { return ownerTitle; }
            set { ownerTitle = value; }
        }

        private string dl_NBR;

        public string DL_NBR
        {
            get { return dl_NBR; }
            set { dl_NBR = value; }
        }

        private string dl_Jur;

        public string DL_Jur
        {
            get
            {
                return dl_Jur;
            }
            set
            {
                dl_Jur = value;
            }
        }

        private string ownerEmail;

        public string OwnerEmail
        {
            get { return ownerEmail; }
            set { ownerEmail = value; }
        }

        private string ownerPhone;

        public string OwnerPhone
        {
            get { return ownerPhone; }
            set { ownerPhone = value; }
        }

        private string ownerPhoneExt;

        public string OwnerPhoneExt
        {
            get { return ownerPhoneExt; }
            set { ownerPhoneExt = value; }
        }
        private string lastUpdUserId;

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        private DateTime lastUpdTs;

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        private string workStationId;

        public string WorkstationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }

        private string officeId;

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        private DateTime createTs;

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        private string createUserid;

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        /// <summary>
        /// This lowercase method does not override Object.Equals, so ==, dictionaries and
        /// collections do not use it. string.Equals compares ordinally and with case, after
        /// trimming, so " A" and "A" match but "a" and "A" do not. An empty string and null do not
        /// match either.
        /// </summary>
        public bool equals(Object o)
        {
            bool isSame = false;

            if (o != null)
            {
                // The check requires the exact FtOwnerDto type, so an instance of a derived class
                // never compares as the same. A null argument returns false.
                if (o.GetType() == typeof(FtOwnerDto))
                {
                    FtOwnerDto mcsIftOwner = (FtOwnerDto)o;

                    // A field that is null on both objects compares equal. DL_NBR and DL_Jur
                    // are compared without trimming.
                    if (string.Equals(this.OwnerType?.Trim(), mcsIftOwner.OwnerType?.Trim()) &&
                        string.Equals(this.OwnerName?.Trim(), mcsIftOwner.OwnerName?.Trim()) &&
                        string.Equals(this.OwnerTitle?.Trim(), mcsIftOwner.OwnerTitle?.Trim()) &&
                        string.Equals(DL_NBR, mcsIftOwner.DL_NBR) &&
                        string.Equals(this.OwnerEmail?.Trim(), mcsIftOwner.OwnerEmail?.Trim()) &&
                        string.Equals(this.OwnerPhone?.Trim(), mcsIftOwner.OwnerPhone?.Trim()) &&
                        string.Equals(this.OwnerPhoneExt?.Trim(), mcsIftOwner.OwnerPhoneExt?.Trim()) &&
                        string.Equals(DL_Jur, mcsIftOwner.DL_Jur))
                        isSame = true;
                }
            }
            return isSame;
        }

        public String getString()
        {
            String addString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Ints use ToString, so a zero is written as "0" and Convert.ToInt32 in setObject
                // can read it back.
                addString = addString + dtoEncryptDecrypt.stringEncryption(Can.ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(OwnerId.ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption(OwnerSeqNbr.ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((OwnerType == null ? "" : OwnerType.Trim())) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((OwnerName == null ? "" : OwnerName.Trim())) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((OwnerTitle == null ? "" : OwnerTitle.Trim())) + "##";
                // DL_NBR is written without trimming, which keeps it consistent with equals
                // comparing it untrimmed.
                addString = addString + dtoEncryptDecrypt.stringEncryption(DL_NBR == null ? "" : DL_NBR.ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((OwnerEmail == null ? "" : OwnerEmail.Trim())) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((OwnerPhone == null ? "" : OwnerPhone.Trim())) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((OwnerPhoneExt == null ? "" : OwnerPhoneExt.Trim())) + "##";
                // An unset LastUpdTs (MinValue) is written as an empty field. Otherwise the
                // current culture's default date-and-time text is used.
                addString = addString + dtoEncryptDecrypt.stringEncryption((LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString())) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((LastUpdUserId == null ? "" : LastUpdUserId.Trim())) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((DL_Jur == null ? "" : DL_Jur.Trim())) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((WorkstationId == null ? "" : WorkstationId.Trim())) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((OfficeId == null ? "" : OfficeId.Trim())) + "##";
                // CreateTs is always written as text, even when it is MinValue.
                addString = addString + dtoEncryptDecrypt.stringEncryption(CreateTs.ToString()) + "##";
                addString = addString + dtoEncryptDecrypt.stringEncryption((CreateUserid == null ? "" : CreateUserid.Trim())) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return addString;
        }

        public void setObject(String addString)
        {
            // Indexes 0 through 16 are read below, in the order getString writes them.
            int noofFields = 18;
            String[] strArr = new String[noofFields];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                strArr = dtoEncryptDecrypt.stringDecryption(addString, noofFields);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, so the
                // three id fields must always hold digits.
                Can = Convert.ToInt32(strArr[0]);
                OwnerId = Convert.ToInt32(strArr[1]);
                OwnerSeqNbr = Convert.ToInt32(strArr[2]);
                // For these fields an empty piece becomes null. An OwnerType of "   " is trimmed
                // to "" by getString and comes back as null here.
                OwnerType = strArr[3].Equals("") ? null : strArr[3];
                OwnerName = strArr[4].Equals("") ? null : strArr[4];
                OwnerTitle = strArr[5].Equals("") ? null : strArr[5];
                // DL_NBR, WorkstationId, OfficeId and CreateUserid are assigned as decoded, so an
                // empty value stays empty rather than becoming null.
                DL_NBR = strArr[6];
                OwnerEmail = strArr[7].Equals("") ? null : strArr[7];
                OwnerPhone = strArr[8].Equals("") ? null : strArr[8];
                OwnerPhoneExt = strArr[9].Equals("") ? null : strArr[9];
                // An empty piece restores MinValue, matching how getString writes an unset
                // LastUpdTs.
                LastUpdTs = strArr[10].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[10]);
                LastUpdUserId = strArr[11].Equals("") ? null : strArr[11];
                // Both branches leave an empty DL_Jur as empty text rather than null. equals
                // therefore does not match a DL_Jur read back this way with a null DL_Jur.
                DL_Jur = strArr[12].Equals("") ? string.Empty : strArr[12];
                WorkstationId = strArr[13];
                OfficeId = strArr[14];
                CreateTs = strArr[15].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strArr[15]);
                CreateUserid = strArr[16];
            }
            catch (Exception exception)
            {
                // Passes the exception on unchanged. Properties already assigned keep their new
                // values.
                throw exception;
            }
        }
    }
}
