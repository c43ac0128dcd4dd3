/*
 * Holds a report address record and converts it to and from a single '##'-separated string whose
 * fields each pass through DtoEncryptDecrypt. getString encrypts the seven values in a fixed
 * order. setObject decrypts a string into seven parts and assigns them by position, so both
 * methods must keep the same field order. equals matches two records on the three leading numeric
 * keys plus the address service timestamp.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.IFTA
{
    public class IfReportAddressDto : IftaBaseDto
    {
        private int can;
        private int flNbr;
        private int flExpCcyy;
        private int reportSeqNbr;
        private DateTime addrServiceTs;
        private DateTime lastUpdTs;
        private string lastUpdUserId;

        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }
        public int FlNbr
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }
        public int FlExpCcyy
        {
            get { return flExpCcyy; }
            set { this.flExpCcyy = value; }
        }
        public int ReportSeqNbr
        {
            get { return reportSeqNbr; }
            set { this.reportSeqNbr = value; }
        }

        public DateTime AddrServiceTs
        {
            get { return addrServiceTs; }
            set { this.addrServiceTs = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }


        /// <summary>
        /// Builds the string by appending each encrypted value followed by '##', including after
        /// the last, so seven fields yield seven separators. Ints and dates are converted with
        /// Convert.ToString, with dates in the current culture's format. The user id is trimmed,
        /// and null becomes an empty string before encryption.
        /// </summary>
        public string getString()
        {
            string baseDto = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(Can)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlNbr)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(FlExpCcyy)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(ReportSeqNbr)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(AddrServiceTs)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(LastUpdTs)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(LastUpdUserId == null ? "" : LastUpdUserId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return baseDto;
        }

        public void setObject(String accString)
        {
            int NUMBER = 7;
            String[] dataArr = new String[NUMBER];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // The part count NUMBER is handed to stringDecryption; indexes 0 to 6 below are
                // read from the returned array.
                dataArr = dtoEncryptDecrypt.stringDecryption(accString, NUMBER);
                // int.Parse throws FormatException on empty or non-numeric text and
                // OverflowException outside the int range, and the catch passes the exception on
                // to the caller.
                Can = int.Parse(dataArr[0]);
                FlNbr = int.Parse(dataArr[1]);
                FlExpCcyy = int.Parse(dataArr[2]);
                ReportSeqNbr = int.Parse(dataArr[3]);
                // An empty date part becomes DateTime.MinValue instead of being parsed; other text
                // goes through StringUtil.ConvertToDateTime.
                AddrServiceTs = dataArr[4].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(dataArr[4]);
                LastUpdTs = dataArr[5].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(dataArr[5]);
                LastUpdUserId = dataArr[6];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public bool equals(IfReportAddressDto reportAddressDto)
        {
            bool equals = false;
            // ReportSeqNbr, LastUpdTs and LastUpdUserId are not compared, so records that differ
            // only there count as equal. A null argument throws NullReferenceException at this
            // line.
            if ((this.can == reportAddressDto.Can) && (this.flNbr == reportAddressDto.FlNbr) && (this.flExpCcyy == reportAddressDto.FlExpCcyy))
            {
                equals = StringUtil.isEqual(this.addrServiceTs, reportAddressDto.AddrServiceTs);
            }
            else
            {
                equals = false;
            }
            return equals;
        }

    }
}
