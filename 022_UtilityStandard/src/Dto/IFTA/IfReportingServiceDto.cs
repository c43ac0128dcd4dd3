/*
 * Holds one reporting service provider record: an int id plus company, contact, phone, fax and
 * address text, with audit fields. getString encrypts each of the sixteen values with
 * DtoEncryptDecrypt and joins them with '##'. setObject decrypts a string into sixteen parts and
 * assigns them by fixed index, so any change to the field list must be made position by position
 * in both methods. ProviderDet derives a display label from the id and company name, and equals
 * compares every field except the audit pair.
 */
using System;
using Utility.Standard.Dto;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    public class IfReportingServiceDto
    {
        private int srvcProviderId;
        private string compName;
        private string contactName;
        private string internetAddr;
        private string rspPhone;
        private string rspPhoneExt;
        private string rspFax;
        private string rspAddrLine1;
        private string rspAddrLine2;
        private string rspCity;
        private string rspZip;
        private string rspJur;
        private string rspCounty;
        private string rspCountry;
        private DateTime lastUpdTs;
        private string lastUpdUserid;

        /// <summary>
        /// The property name SrvcProvId differs from its backing field srvcProviderId; getString,
        /// setObject and ProviderDet go through the property.
        /// </summary>
        public int SrvcProvId
        {
            get { return srvcProviderId; }
            set { this.srvcProviderId = value; }
        }

        // Join of SrvcProvId and CompName.
        public string ProviderDet
        {
            // The label is computed on each read: id 42 with CompName 'ABC' gives '42-ABC', and a
            // null CompName gives '42-' because string concatenation treats null as empty.
            get { return this.SrvcProvId.ToString() + "-" + this.CompName; }
            // The setter discards the value, so assigning ProviderDet leaves the label unchanged;
            // change SrvcProvId or CompName instead.
            set { }
        }


        public string CompName
        {
            get { return compName; }
            set { this.compName = value; }
        }

        public string ContactName
        {
            get { return contactName; }
            set { this.contactName = value; }
        }

        public string InternetAddr
        {
            get { return internetAddr; }
            set { this.internetAddr = value; }
        }

        public string RspPhone
        {
            get { return rspPhone; }
            set { this.rspPhone = value; }
        }

        public string RspPhoneExt
        {
            get { return rspPhoneExt; }
            set { this.rspPhoneExt = value; }
        }

        public string RspFax
        {
            get { return rspFax; }
            set { this.rspFax = value; }
        }

        public string RspAddrLine1
        {
            get { return rspAddrLine1; }
            set { this.rspAddrLine1 = value; }
        }

        public string RspAddrLine2
        {
            get { return rspAddrLine2; }
            set { this.rspAddrLine2 = value; }
        }

        public string RspCity
        {
            get { return rspCity; }
            set { this.rspCity = value; }
        }

        public string RspZip
        {
            get { return rspZip; }
            set { this.rspZip = value; }
        }

        public string RspJur
        {
            get { return rspJur; }
            set { this.rspJur = value; }
        }

        public string RspCounty
        {
            get { return rspCounty; }
            set { this.rspCounty = value; }
        }

        public string RspCountry
        {
            get { return rspCountry; }
            set { this.rspCountry = value; }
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
        /// Appends each encrypted value and a '##' separator, including after the last, so sixteen
        /// fields produce sixteen separators. Text fields are trimmed and null becomes an empty
        /// string before encryption. The id and LastUpdTs go through Convert.ToString, the
        /// timestamp in the current culture's format.
        /// </summary>
        public string getString()
        {
            string baseDto = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(Convert.ToString(SrvcProvId)) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(CompName == null ? "" : CompName.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(ContactName == null ? "" : ContactName.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(InternetAddr == null ? "" : InternetAddr.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(RspFax == null ? "" : RspFax.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(RspPhone == null ? "" : RspPhone.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(RspPhoneExt == null ? "" : RspPhoneExt.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(RspAddrLine1 == null ? "" : RspAddrLine1.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(RspAddrLine2 == null ? "" : RspAddrLine2.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(RspCity == null ? "" : RspCity.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(RspZip == null ? "" : RspZip.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(RspCountry == null ? "" : RspCountry.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(RspJur == null ? "" : RspJur.Trim()) + "##";
                baseDto = baseDto + dtoEncryptDecrypt.stringEncryption(RspCounty == null ? "" : RspCounty.Trim()) + "##";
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
            // NUMBER is the expected part count passed to stringDecryption and must stay equal to
            // the number of fields getString writes.
            int NUMBER = 16;
            String[] dataArr = new String[NUMBER];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                dataArr = dtoEncryptDecrypt.stringDecryption(accString, NUMBER);
                // int.Parse throws FormatException on an empty or non-numeric id, and the catch
                // passes it on.
                SrvcProvId = int.Parse(dataArr[0]);
                // Text parts are stored as decrypted, with no trimming or null mapping.
                CompName = dataArr[1];
                ContactName = dataArr[2];
                InternetAddr = dataArr[3];
                RspPhone = dataArr[4];
                RspPhoneExt = dataArr[5];
                RspFax = dataArr[6];
                RspAddrLine1 = dataArr[7];
                RspAddrLine2 = dataArr[8];
                RspCity = dataArr[9];
                RspZip = dataArr[10];
                RspCountry = dataArr[11];
                RspJur = dataArr[12];
                RspCounty = dataArr[13];
                // An empty part becomes DateTime.MinValue; otherwise Convert.ToDateTime parses it
                // using the current culture. A string written under one culture can therefore fail
                // or change meaning when read under another.
                LastUpdTs = dataArr[14].Equals("") ? DateTime.MinValue : Convert.ToDateTime(dataArr[14]);
                LastUpdUserid = dataArr[15];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Named equals in lower case, so it does not override object.Equals and is not used by ==,
        /// Dictionary or List.Contains.
        /// </summary>
        public bool equals(IfReportingServiceDto reportSerDto)
        {

            bool equals = false;
            // LastUpdTs and LastUpdUserid are not compared. Every string field on both objects is
            // trimmed directly, so each must be non-null or a NullReferenceException is raised; a
            // null reportSerDto also throws. The && chain stops at the first mismatch.
            if ((this.srvcProviderId == reportSerDto.SrvcProvId) && (StringUtil.equals(compName.Trim(), reportSerDto.CompName.Trim()))
                && (StringUtil.equals(contactName.Trim(), reportSerDto.ContactName.Trim())) && (StringUtil.equals(internetAddr.Trim(), reportSerDto.InternetAddr.Trim()))
                && (StringUtil.equals(rspPhone.Trim(), reportSerDto.RspPhone.Trim())) && (StringUtil.equals(rspPhoneExt.Trim(), reportSerDto.RspPhoneExt.Trim()))
                && (StringUtil.equals(rspFax.Trim(), reportSerDto.RspFax.Trim())) && (StringUtil.equals(rspAddrLine1.Trim(), reportSerDto.RspAddrLine1.Trim()))
                && (StringUtil.equals(rspAddrLine2.Trim(), reportSerDto.RspAddrLine2.Trim())) && (StringUtil.equals(rspCity.Trim(), reportSerDto.RspCity.Trim()))
                && (StringUtil.equals(rspZip.Trim(), reportSerDto.RspZip.Trim())) && (StringUtil.equals(rspCountry.Trim(), reportSerDto.RspCountry.Trim()))
                && (StringUtil.equals(rspJur.Trim(), reportSerDto.RspJur.Trim())) && (StringUtil.equals(rspCounty.Trim(), reportSerDto.RspCounty.Trim())))
            {
                equals = true;
            }

            return equals;
        }
    }
}
