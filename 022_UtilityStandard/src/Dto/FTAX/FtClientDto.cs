/*
 * Holds client account fields and converts them to and from an encrypted string separated by "##".
 * getString writes eleven fields in a fixed order, and setObject reads the same eleven back by
 * position through DtoEncryptDecrypt.stringDecryption. AccountNbr, CarrierName, CollectionFlag and
 * the linked EntClientDto are not in the string, and setObject leaves them unchanged. equals looks
 * only at AcStatusInd and AcStatEffDt.
 */
using System;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.FTAX
{
    public class FtClientDto
    {
        private int accountNbr;
        private int accountSeq;
        private string acStatusInd;
        private int can;
        private string carrierName;
        /// <summary>
        /// The EntClientDto property and getEntClientDto/setEntClientDto all read and write this
        /// one reference.
        /// </summary>
        private EntClientDto entClientDto = null;
        private DateTime acStatEffDt;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string collectionFlag;
        private string workstationId;
        private string officeId;
        private DateTime createTs;
        private string createUserid;
        private int oldAccountNbr;

        /// <summary>
        /// Counts two objects as equal when o is exactly an FtClientDto, AcStatEffDt matches to the
        /// tick, and StringUtil.isEqual accepts the two AcStatusInd values. Every other field is
        /// ignored. o must not be null, because GetType is called on it first. This method does not
        /// override object.Equals.
        /// </summary>
        public bool equals(object o)
        {
            bool status = false;
            if (o.GetType() == typeof(FtClientDto))
            {
                FtClientDto tmpClientDto = (FtClientDto)o;
                if (o != null)
                    if (AcStatEffDt.Equals(tmpClientDto.AcStatEffDt)
                        && StringUtil.isEqual(AcStatusInd, tmpClientDto.AcStatusInd)
                        )
                    {
                        status = true;
                    }
            }

            return status;
        }


        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }

        public int AccountSeq
        {
            get { return accountSeq; }
            set { accountSeq = value; }
        }

        public string AcStatusInd
        {
            get { return acStatusInd; }
            set { acStatusInd = value; }
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
        }

        /// <summary>
        /// Writes eleven slots, each encrypted separately and ended by "##". The order here is the
        /// order setObject reads. Can comes first, and AccountNbr is not written at all.
        /// </summary>
        public string getString()
        {
            string objectString = "";
            DtoEncryptDecrypt edCrypt = new DtoEncryptDecrypt();
            try
            {
                objectString = objectString + edCrypt.stringEncryption((System.Convert.ToString(Can))) + "##";
                objectString = objectString + edCrypt.stringEncryption((System.Convert.ToString(AccountSeq))) + "##";
                objectString = objectString + edCrypt.stringEncryption((AcStatusInd == null ? "" : AcStatusInd.Trim())) + "##";
                // An unset effective date (MinValue) is written as empty so that setObject can
                // restore MinValue. Other dates use DateTime.ToString(), which follows the current
                // culture, so the text has that culture's format when it is read back.
                objectString = objectString + edCrypt.stringEncryption((AcStatEffDt == DateTime.MinValue ? "" : AcStatEffDt.ToString())) + "##";
                // Unlike AcStatEffDt, LastUpdTs and CreateTs are always written as text, even when
                // they hold MinValue.
                objectString = objectString + edCrypt.stringEncryption(LastUpdTs.ToString()) + "##";
                // A null is written as empty here, and setObject turns empty back into null, so
                // null survives a round trip. WorkstationId, OfficeId and CreateUserid also write
                // null as empty but read it back as an empty string.
                objectString = objectString + edCrypt.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId) + "##";
                objectString = objectString + edCrypt.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                objectString = objectString + edCrypt.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                objectString = objectString + edCrypt.stringEncryption(CreateTs.ToString()) + "##";
                objectString = objectString + edCrypt.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
                objectString = objectString + edCrypt.stringEncryption(System.Convert.ToString(OldAccountNbr)) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return objectString;
        }


        /// <summary>
        /// Asks stringDecryption for 12 pieces, one more than the eleven fields getString writes,
        /// and reads slots 0 to 10 in write order.
        /// </summary>
        public void setObject(string accString)
        {
            int len = 12;
            string[] s = new string[len];
            DtoEncryptDecrypt dtClCrypt = new DtoEncryptDecrypt();

            try
            {
                s = dtClCrypt.stringDecryption(accString, len);
                // Can, AccountSeq and OldAccountNbr go through Int32.Parse, which throws
                // FormatException on empty or non-numeric text. getString always writes integer
                // text for these three.
                Can = System.Int32.Parse(s[0]);
                AccountSeq = System.Int32.Parse(s[1]);


                // Empty maps back to null, which reverses the null-to-empty step in getString.
                AcStatusInd = s[2].Equals("") ? null : s[2];
                AcStatEffDt = s[3].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[3]);
                LastUpdTs = s[4].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[4]);
                LastUpdUserId = s[5].Equals("") ? null : s[5];
                WorkstationId = s[6];
                OfficeId = s[7];
                CreateTs = s[8].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(s[8]);
                CreateUserid = s[9];
                OldAccountNbr = System.Int32.Parse(s[10]);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public string CarrierName
        {
            get { return carrierName; }
            set { carrierName = value; }
        }

        public EntClientDto EntClientDto
        {
            get => entClientDto;
            set => entClientDto = value;
        }

        public EntClientDto getEntClientDto()
        {
            return entClientDto;
        }

        public FtClientDto getTINAccount(int tinNo)
        {
            return null;
        }

        public DateTime AcStatEffDt
        {
            get { return acStatEffDt; }
            set { acStatEffDt = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        public void setEntClientDto(EntClientDto dto)
        {
            entClientDto = dto;
        }

        public string CollectionFlag
        {
            get { return collectionFlag; }
            set { collectionFlag = value; }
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

        public int OldAccountNbr
        {
            get { return oldAccountNbr; }
            set { oldAccountNbr = value; }
        }
    }
}
