/*
 * Holds a report preparer record for one key (Can, FlNbr, FlExpCcyy, ReportSeqNbr) and round-trips
 * it through a '##'-separated string of values, each encrypted on its own with DtoEncryptDecrypt.
 * getString writes the eleven fields in declaration order, and setObject reads eleven decrypted
 * parts back by the same positions. Adding or reordering a field therefore means changing both
 * methods and NUMBER together. equals compares the keys and the preparer contact fields and
 * ignores sequence and audit data.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Dto;

namespace Utility.Standard.Dto.IFTA
{
    public class IfReportDto : IftaBaseDto
    {
        private int can;
        private int flNbr;
        private int flExpCcyy;
        private int reportSeqNbr;
        private string preparerName;
        private string preparerPhone;
        private string preparerPhoneExt;
        private string preparerFax;
        private string internetAddr;
        private DateTime lastUpdTs;
        private string lastUpdUserid;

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

        public string PreparerName
        {
            get { return preparerName; }
            set { this.preparerName = value; }
        }

        public string PreparerPhone
        {
            get { return preparerPhone; }
            set { this.preparerPhone = value; }
        }

        public string PreparerPhoneExt
        {
            get { return preparerPhoneExt; }
            set { this.preparerPhoneExt = value; }
        }

        public string PreparerFax
        {
            get { return preparerFax; }
            set { this.preparerFax = value; }
        }

        public string InternetAddr
        {
            get { return internetAddr; }
            set { this.internetAddr = value; }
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

        /// <summary>
        /// Each value is encrypted separately and followed by '##', so the result ends with a
        /// separator. Strings are trimmed and null is written as an empty string, so a null field
        /// and an empty field are encrypted from the same input.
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
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(PreparerName == null ? "" : PreparerName.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(PreparerPhone == null ? "" : PreparerPhone.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(PreparerPhoneExt == null ? "" : PreparerPhoneExt.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(PreparerFax == null ? "" : PreparerFax.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(InternetAddr == null ? "" : InternetAddr.Trim()) + "##";
                // LastUpdTs is formatted by Convert.ToString in the current culture; an unset
                // timestamp is written as the text of DateTime.MinValue rather than as an empty
                // field.
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(LastUpdTs)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(LastUpdUserid == null ? "" : LastUpdUserid.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return baseDto;
        }

        public void setObject(String accString)
        {
            // NUMBER is passed to stringDecryption as the expected part count and must equal the
            // number of fields getString writes, here 11.
            int NUMBER = 11;
            String[] dataArr = new String[NUMBER];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                dataArr = dtoEncryptDecrypt.stringDecryption(accString, NUMBER);
                // The four key fields use int.Parse, which throws on empty, non-numeric or
                // out-of-range parts; the catch below passes the exception on.
                Can = int.Parse(dataArr[0]);
                FlNbr = int.Parse(dataArr[1]);
                FlExpCcyy = int.Parse(dataArr[2]);
                ReportSeqNbr = int.Parse(dataArr[3]);
                // String parts are assigned exactly as decrypted, without trimming.
                PreparerName = dataArr[4];
                PreparerPhone = dataArr[5];
                PreparerPhoneExt = dataArr[6];
                PreparerFax = dataArr[7];
                InternetAddr = dataArr[8];
                // An empty part maps to DateTime.MinValue; anything else is parsed by
                // StringUtil.ConvertToDateTime.
                LastUpdTs = dataArr[9].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(dataArr[9]);
                LastUpdUserid = dataArr[10];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        public bool equals(IfReportDto reportDto)
        {

            bool equals = false;
            // ReportSeqNbr, LastUpdTs and LastUpdUserid are left out. Each string pair is trimmed
            // before StringUtil.equals, so ' A1 ' and 'A1' are compared as 'A1'. Trim is called
            // directly, so every compared string on both objects must be non-null, or a
            // NullReferenceException is thrown.
            if ((this.can == reportDto.Can) && (this.flNbr == reportDto.FlNbr) && (this.flExpCcyy == reportDto.FlExpCcyy) && (StringUtil.equals(preparerName.Trim(), reportDto.PreparerName.Trim())) && (StringUtil.equals(preparerPhone.Trim(), reportDto.PreparerPhone.Trim())) && (StringUtil.equals(preparerPhoneExt.Trim(), reportDto.PreparerPhoneExt.Trim())) && (StringUtil.equals(preparerFax.Trim(), reportDto.PreparerFax.Trim())) && (StringUtil.equals(internetAddr.Trim(), reportDto.InternetAddr.Trim())))
            {
                equals = true;
            }

            return equals;
        }
    }
}
