/*
 * Holds ten values, two of them integers and two timestamps, and converts them to and from one
 * encrypted string. getString encrypts each value in declaration order and appends "##" after each
 * one. setObject requests ten values from DtoEncryptDecrypt.stringDecryption and assigns them by
 * position in the same order. The copy constructor duplicates every value of another instance.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.License
{
    public class McsLicClientDto
    {
        private int acSeqNbr;
        private System.DateTime acStatEffDt;
        private string acStatInd;
        private string acType;
        private int can;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        private string mcsComment;
        private string officeId;
        private string workstationId;

        public McsLicClientDto()
        {
        }

        public McsLicClientDto(McsLicClientDto mcsLicClient)
        {
            // Copies all ten fields. Ints and DateTimes are value types and strings are immutable,
            // so the copy is unaffected by later changes to the source. A null argument throws
            // NullReferenceException.
            acSeqNbr = mcsLicClient.AcSeqNbr;
            acStatEffDt = mcsLicClient.AcStatEffDt;
            acStatInd = mcsLicClient.AcStatInd;
            acType = mcsLicClient.AcType;
            can = mcsLicClient.Can;
            lastUpdTs = mcsLicClient.LastUpdTs;
            lastUpdUserid = mcsLicClient.LastUpdUserid;
            mcsComment = mcsLicClient.McsComment;
            officeId = mcsLicClient.OfficeId;
            workstationId = mcsLicClient.WorkstationId;
        }

        public int AcSeqNbr
        {
            get { return acSeqNbr; }
            set { acSeqNbr = value; }
        }

        public DateTime AcStatEffDt
        {
            get { return acStatEffDt; }
            set
            {
                acStatEffDt = value;
            }
        }

        public string AcStatInd
        {
            get { return acStatInd; }
            set { acStatInd = value; }
        }

        public string AcType
        {
            get { return acType; }
            set { acType = value; }
        }

        public int Can
        {
            get { return can; }
            set { can = value; }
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

        public string McsComment
        {
            get { return mcsComment; }
            set { mcsComment = value; }
        }

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        public string getString()
        {
            string str = "";
            DtoEncryptDecrypt httEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Integers are always encoded as decimal text, for example 0 as "0", and are read
                // back with Convert.ToInt32.
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.AcSeqNbr)) + "##";
                // An unset date, equal to DateTime.MinValue, is encoded as empty. Other dates use
                // DateTimeToString, which ConvertToDateTime parses in setObject.
                str = str + httEncryptDecrypt.stringEncryption(this.AcStatEffDt == DateTime.MinValue ? "" : this.AcStatEffDt.DateTimeToString()) + "##";
                // Null becomes "" and other strings are trimmed, so a round trip never restores
                // null or surrounding spaces.
                str = str + httEncryptDecrypt.stringEncryption(this.AcStatInd == null ? "" : this.AcStatInd.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.AcType == null ? "" : this.AcType.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : this.LastUpdTs.DateTimeToString()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.McsComment == null ? "" : this.McsComment.Trim()) + "##";
                str = str + httEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // The final value is also followed by "##", giving ten separators for ten values.
                str = str + httEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception th)
            {
                throw th;
            }
            return str;
        }

        public void setObject(string tempString)
        {
            // Ten is the number of values getString writes. A field added to one method must be
            // added at the same position in the other, and this count raised.
            int noOfFields = 10;
            string[] tempArray = new string[noOfFields];
            DtoEncryptDecrypt httEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                tempArray = httEncryptDecrypt.stringDecryption(tempString, noOfFields);

                // Convert.ToInt32 throws FormatException for non-numeric text. The catch hands the
                // exception to the caller, and values assigned before the failure remain changed.
                AcSeqNbr = Convert.ToInt32(tempArray[index++]);
                AcStatEffDt = tempArray[index++].ConvertToDateTime();
                AcStatInd = tempArray[index++];
                AcType = tempArray[index++];
                Can = Convert.ToInt32(tempArray[index++]);
                LastUpdTs = tempArray[index++].ConvertToDateTime();
                LastUpdUserid = tempArray[index++];
                McsComment = tempArray[index++];
                OfficeId = tempArray[index++];
                WorkstationId = tempArray[index++];
            }
            catch (Exception th)
            {
                throw th;
            }
        }
    }
}
