/*
 * Holds one owner link for a client account and converts it into a single string, and back, where
 * each field is separately encrypted and followed by "##". getString writes eleven fields in a
 * fixed order, and setObject reads positions 0 through 10 back in that same order, so the two
 * methods must change together. The properties are plain get/set accessors with no validation.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    public class IfClientOwnerDto : IftaBaseDto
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

        public int AccSeqNbr { get { return this.accSeqNbr; } set { this.accSeqNbr = value; } }
        public int Can { get { return this.can; } set { this.can = value; } }

        public string LastUpdUserId { get { return this.lastUpdUserId; } set { this.lastUpdUserId = value; } }

        public string AddressType { get { return addressType; } set { this.addressType = value; } }
        public int OwnerId { get { return ownerId; } set { this.ownerId = value; } }
        public int OwnerSeqNbr { get { return ownerSeqNbr; } set { this.ownerSeqNbr = value; } }
        public DateTime LastUpdTs { get { return lastUpdTs; } set { this.lastUpdTs = value; } }
        public string WorkstationId { get { return workstationId; } set { this.workstationId = value; } }
        public string OfficeId { get { return officeId; } set { this.officeId = value; } }
        public DateTime CreateTs { get { return createTs; } set { this.createTs = value; } }
        public string CreateUserid { get { return createUserid; } set { this.createUserid = value; } }

        /// <summary>
        /// Null strings are written as "" and the rest are trimmed. AddressType is the exception:
        /// it is converted with ToString directly and must be non-null before this is called. Any
        /// exception reaches the caller.
        /// </summary>
        public string getString()
        {
            string clntOwner = "";
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            try
            {
                clntOwner = clntOwner + dtoEncDec.stringEncryption(Can.ToString()) + "##";
                clntOwner = clntOwner + dtoEncDec.stringEncryption(AccSeqNbr.ToString()) + "##";
                clntOwner = clntOwner + dtoEncDec.stringEncryption(OwnerId.ToString()) + "##";
                clntOwner = clntOwner + dtoEncDec.stringEncryption(OwnerSeqNbr.ToString()) + "##";
                clntOwner = clntOwner + dtoEncDec.stringEncryption(this.AddressType.ToString()) + "##";
                // An unset LastUpdTs (DateTime.MinValue) becomes "", which setObject turns back
                // into DateTime.MinValue; CreateTs is written with ToString whether set or not.
                clntOwner = clntOwner + dtoEncDec.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
                clntOwner = clntOwner + dtoEncDec.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";
                clntOwner = clntOwner + dtoEncDec.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                clntOwner = clntOwner + dtoEncDec.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                clntOwner = clntOwner + dtoEncDec.stringEncryption(CreateTs.ToString()) + "##";
                clntOwner = clntOwner + dtoEncDec.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
            }
            catch (Exception exception)
            {
                throw exception;
            }
            return clntOwner;
        }

        /// <summary>
        /// Decrypts addString and assigns entries by position. The four ints go through int.Parse,
        /// so an empty or non-numeric entry throws FormatException after the earlier properties
        /// have already been set.
        /// </summary>
        public void setObject(string addString)
        {
            var lenTotalDecrypt = 12;
            string[] addStringArr = new string[lenTotalDecrypt];
            DtoEncryptDecrypt dtoEncDec = new DtoEncryptDecrypt();
            try
            {
                addStringArr = dtoEncDec.stringDecryption(addString, lenTotalDecrypt);

                Can = int.Parse(addStringArr[0]);
                AccSeqNbr = int.Parse(addStringArr[1]);
                OwnerId = int.Parse(addStringArr[2]);
                OwnerSeqNbr = int.Parse(addStringArr[3]);
                this.AddressType = addStringArr[4];
                LastUpdTs = (addStringArr[5].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(addStringArr[5]);
                // Only LastUpdUserId turns an empty entry back into null. AddressType,
                // WorkstationId, OfficeId and CreateUserid keep "" as decoded, so a null
                // WorkstationId written by getString comes back as an empty string.
                LastUpdUserId = addStringArr[6].Equals("") ? null : addStringArr[6];
                WorkstationId = addStringArr[7];
                OfficeId = addStringArr[8];
                CreateTs = (addStringArr[9].Equals("")) ? DateTime.MinValue : StringUtil.ConvertToDateTime(addStringArr[9]);  
                CreateUserid = addStringArr[10];
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }
    }
}
