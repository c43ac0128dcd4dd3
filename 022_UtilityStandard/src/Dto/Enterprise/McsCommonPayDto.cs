/*
 * Holds one payment record of ten values as auto-properties and converts it to and from an
 * encrypted "##"-separated string. getString encrypts each value with DtoEncryptDecrypt in a fixed
 * order. setObject decrypts the string and parses the entries back by position through StringUtil
 * helpers, so the two methods must keep the same order. Unlike the other record types in this
 * document, strings are passed on without trimming or null replacement, and dates are always
 * formatted.
 */
namespace Utility.Standard.Dto.Enterprise
{
    using System;
    using Util;

    /// <summary>
    /// McsCommonPay
    /// </summary>
    public class McsCommonPayDto
    {
        public McsCommonPayDto()
        {
        }

        /// <summary>
        /// Copies all ten values through the source's properties, so a null source throws
        /// NullReferenceException.
        /// </summary>
        public McsCommonPayDto(McsCommonPayDto mcsCommonPayDto)
        {
            this.Can = mcsCommonPayDto.Can;
            this.InvoiceNbr = mcsCommonPayDto.InvoiceNbr;
            this.SessionRefNbr = mcsCommonPayDto.SessionRefNbr;
            this.PayStatusInd = mcsCommonPayDto.PayStatusInd;
            this.CreateTs = mcsCommonPayDto.CreateTs;
            this.CreateUserid = mcsCommonPayDto.CreateUserid;
            this.LastUpdTs = mcsCommonPayDto.LastUpdTs;
            this.LastUpdUserid = mcsCommonPayDto.LastUpdUserid;
            this.OfficeId = mcsCommonPayDto.OfficeId;
            this.WorkstationId = mcsCommonPayDto.WorkstationId;
        }

        public int Can
        {
            get;
            set;
        }

        public int InvoiceNbr
        {
            get;
            set;
        }

        public string SessionRefNbr
        {
            get;
            set;
        }

        public string PayStatusInd
        {
            get;
            set;
        }

        public DateTime CreateTs
        {
            get;
            set;
        }

        public string CreateUserid
        {
            get;
            set;
        }

        public DateTime LastUpdTs
        {
            get;
            set;
        }

        public string LastUpdUserid
        {
            get;
            set;
        }

        public string OfficeId
        {
            get;
            set;
        }

        public string WorkstationId
        {
            get;
            set;
        }

        public string getString()
        {
            string tempString = string.Empty;
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Ints are written with ToString, so a value of 0 becomes "0".
                tempString += dtoEncryptDecrypt.stringEncryption(this.Can.ToString()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.InvoiceNbr.ToString()) + "##";
                // String values go to stringEncryption as they are, untrimmed, and a null property
                // is passed on as null.
                tempString += dtoEncryptDecrypt.stringEncryption(this.SessionRefNbr) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.PayStatusInd) + "##";
                // Both timestamps are always formatted by StringUtil.DateTimeToString, even when
                // they hold DateTime.MinValue.
                tempString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateTimeToString(this.CreateTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.CreateUserid) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Utility.Standard.Util.StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.OfficeId) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.WorkstationId) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }

            return tempString;
        }

        public void setObject(string tempString)
        {
            int arrLength = 10;
            string[] result = new string[arrLength];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                result = dtoEncryptDecrypt.stringDecryption(tempString, arrLength);
                // Numbers and dates are read through StringUtil.ConvertToInt and
                // StringUtil.stringToDateTime rather than Convert.ToInt32, with i stepping from 0
                // to 9 in getString's order.
                this.Can = Utility.Standard.Util.StringUtil.ConvertToInt(result[i++]);
                this.InvoiceNbr = Utility.Standard.Util.StringUtil.ConvertToInt(result[i++]);
                this.SessionRefNbr = result[i++];
                this.PayStatusInd = result[i++];
                this.CreateTs = Utility.Standard.Util.StringUtil.stringToDateTime(result[i++]);
                this.CreateUserid = result[i++];
                this.LastUpdTs = Utility.Standard.Util.StringUtil.stringToDateTime(result[i++]);
                this.LastUpdUserid = result[i++];
                this.OfficeId = result[i++];
                this.WorkstationId = result[i++];
            }
            catch (Exception e)
            {
                // Properties assigned before a failing entry keep their new values, and the
                // exception reaches the caller.
                throw e;
            }
        }
    }
}
