/*
 * Holds owner fields keyed by Can, AccSeqNbr, OwnerId and OwnerSeqNbr, and converts them to and
 * from an encrypted string. getString writes eleven fields, each encrypted separately and followed
 * by "##". setObject decrypts the string and assigns the pieces by the same positions. No state is
 * shared beyond a fresh DtoEncryptDecrypt in each call.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    public class FtClientOwnerDto
    {
        private int accSeqNbr;
        private int can;
        private string lastUpdUserId;
        private string addressType;
        private int ownerId;
        private int ownerSeqNbr;
        private DateTime lastUpdTs;
        private string workstationId;
        private string officeId;
        private DateTime createTs;
        private string createUserid;

        public int AccSeqNbr
        {
            get { return accSeqNbr; }
            set { accSeqNbr = value; }
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public string AddressType
        {
            get { return addressType; }
            set { addressType = value; }
        }

        public int OwnerId
        {
            get { return ownerId; }
            set { ownerId = value; }
        }

        public int OwnerSeqNbr
        {
            get { return ownerSeqNbr; }
            set { ownerSeqNbr = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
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

        /// <summary>
        /// The four integers come first, followed by AddressType and then the update and create
        /// fields. This order must stay in step with setObject.
        /// </summary>
        public string getString()
        {
            string objectString = "";
            DtoEncryptDecrypt edCrypt = new DtoEncryptDecrypt();
            try
            {
                objectString = objectString + edCrypt.stringEncryption(Can.ToString()) + "##";
                objectString = objectString + edCrypt.stringEncryption(AccSeqNbr.ToString()) + "##";
                objectString = objectString + edCrypt.stringEncryption(OwnerId.ToString()) + "##";
                objectString = objectString + edCrypt.stringEncryption(OwnerSeqNbr.ToString()) + "##";
                // AddressType is converted with ToString() and has no null check. It must be set
                // before getString is called, or a NullReferenceException leaves the method.
                objectString = objectString + edCrypt.stringEncryption(AddressType.ToString()) + "##";
                // MinValue is written as empty and read back as MinValue. CreateTs below is always
                // written with ToString(), which uses the current culture's format.
                objectString = objectString + edCrypt.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : LastUpdTs.ToString()) + "##";
                objectString = objectString + edCrypt.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";
                objectString = objectString + edCrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                objectString = objectString + edCrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                objectString = objectString + edCrypt.stringEncryption(CreateTs.ToString()) + "##";
                objectString = objectString + edCrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return objectString;
        }


        /// <summary>
        /// Requests 12 pieces and reads slots 0 to 10, matching the eleven fields written. The four
        /// integers go through Int32.Parse, which throws on empty or non-numeric text, and the
        /// catch passes that exception on.
        /// </summary>
        public void setObject(string addString)
        {
            int len = 12;
            string[] s = new string[len];
            DtoEncryptDecrypt dtClCrypt = new DtoEncryptDecrypt();

            try
            {
                s = dtClCrypt.stringDecryption(addString, len);
                Can = System.Int32.Parse(s[0]);
                AccSeqNbr = System.Int32.Parse(s[1]);
                OwnerId = System.Int32.Parse(s[2]);
                OwnerSeqNbr = System.Int32.Parse(s[3]);
                AddressType = s[4];
                LastUpdTs = s[5].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[5]);
                // Empty becomes null, so a null LastUpdUserId survives a round trip.
                // WorkstationId, OfficeId and CreateUserid come back as empty strings instead.
                LastUpdUserId = s[6].Equals("") ? null : s[6];
                WorkstationId = s[7];
                OfficeId = s[8];
                CreateTs = s[9].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[9]);
                CreateUserid = s[10];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
