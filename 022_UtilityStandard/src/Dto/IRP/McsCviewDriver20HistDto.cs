/*
 * Extends the base record with a HistTs timestamp and gives it its own copy constructor and its
 * own encrypted, delimited text form. Its getString and setObject use the same per-value
 * encryption, "##" separators and 29-entry count as the base class. In this layout HistTs comes
 * right after CreateTs and DBAName is absent, so a text written by one class does not line up with
 * the other's reader. These methods hide the base ones instead of overriding them, so the layout
 * used depends on the compile-time type of the reference the call goes through.
 */
using System;
using Utility.Standard.Util;


namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// HistTs is the only added state. All other values live in the inherited private fields and
    /// are reached only through the base properties.
    /// </summary>
    public class McsCviewDriver20HistDto : McsCviewDriver20Dto
    {
        private DateTime histTs;
        
        /// <summary>
        /// Leaves HistTs at DateTime.MinValue and the inherited fields at their defaults.
        /// </summary>
        public McsCviewDriver20HistDto() 
        {
        }

        /// <summary>
        /// The base parameterless constructor runs first. HistTs is then copied, and the inherited
        /// values are copied one at a time through the public setters, because the base fields are
        /// private. A null argument throws NullReferenceException on the first read.
        /// </summary>
        public McsCviewDriver20HistDto(McsCviewDriver20HistDto mcsCviewDriver20Hist)
        {
            this.histTs = mcsCviewDriver20Hist.HistTs;
            this.AddrTypeMailCd = mcsCviewDriver20Hist.AddrTypeMailCd;
            this.AddrTypePhyCd = mcsCviewDriver20Hist.AddrTypePhyCd;
            this.CreateTs = mcsCviewDriver20Hist.CreateTs;
            this.IrpAccountNumber = mcsCviewDriver20Hist.IrpAccountNumber;
            this.IrpAccountType = mcsCviewDriver20Hist.IrpAccountType;
            this.IrpBaseState = mcsCviewDriver20Hist.IrpBaseState;
            this.IrpCarrierIdNumber = mcsCviewDriver20Hist.IrpCarrierIdNumber;
            this.IrpStatusCode = mcsCviewDriver20Hist.IrpStatusCode;
            this.IrpStatusDate = mcsCviewDriver20Hist.IrpStatusDate;
            this.IrpUpdateDate = mcsCviewDriver20Hist.IrpUpdateDate;
            this.LegalName = mcsCviewDriver20Hist.LegalName;
            this.MailCity = mcsCviewDriver20Hist.MailCity;
            this.MailCountry = mcsCviewDriver20Hist.MailCountry;
            this.MailCounty = mcsCviewDriver20Hist.MailCounty;
            this.MailState = mcsCviewDriver20Hist.MailState;
            this.MailStreetLine1 = mcsCviewDriver20Hist.MailStreetLine1;
            this.MailStreetLine2 = mcsCviewDriver20Hist.MailStreetLine2;
            this.MailZipCode = mcsCviewDriver20Hist.MailZipCode;
            this.PhyCity = mcsCviewDriver20Hist.PhyCity;
            this.PhyCountry = mcsCviewDriver20Hist.PhyCountry;
            this.PhyCounty = mcsCviewDriver20Hist.PhyCounty;
            this.PhyState = mcsCviewDriver20Hist.PhyState;
            this.PhyStreetLine1 = mcsCviewDriver20Hist.PhyStreetLine1;
            this.PhyStreetLine2 = mcsCviewDriver20Hist.PhyStreetLine2;
            this.PhyZipCode = mcsCviewDriver20Hist.PhyZipCode;
            this.Uid1 = mcsCviewDriver20Hist.Uid1;
            this.XmlGenTs = mcsCviewDriver20Hist.XmlGenTs;
            this.IDRXmlGenTs = mcsCviewDriver20Hist.IDRXmlGenTs;

        }
        
        public DateTime HistTs
        {
            get { return histTs; }
            set { histTs = value; }
        }

        /// <summary>
        /// Follows the base getString rules: trimmed strings with null written as empty, ints
        /// through Convert.ToString, DateTime.MinValue written as empty, and each value encrypted
        /// and followed by "##". Because this method hides the base one, an instance held in a
        /// McsCviewDriver20Dto variable produces the base layout instead.
        /// </summary>
        public String getString()
        {
            String stringBuffer = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try
            {
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.AddrTypeMailCd == null ? "" : this.AddrTypeMailCd.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.AddrTypePhyCd == null ? "" : this.AddrTypePhyCd.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                // HistTs sits at the fourth position, which shifts every later value one place
                // compared with the base layout; setObject reads it from index 3.
                stringBuffer += dtoEncryptDecrypt.stringEncryption(this.HistTs == DateTime.MinValue ? "" : this.HistTs.ToString()) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.IrpAccountNumber)) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.IrpAccountType == null ? "" : this.IrpAccountType.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.IrpBaseState == null ? "" : this.IrpBaseState.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.IrpCarrierIdNumber)) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.IrpStatusCode == null ? "" : this.IrpStatusCode.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption(this.IrpStatusDate == DateTime.MinValue ? "" : this.IrpStatusDate.ToString()) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption(this.IrpUpdateDate == DateTime.MinValue ? "" : this.IrpUpdateDate.ToString()) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.LegalName == null ? "" : this.LegalName.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.MailCity == null ? "" : this.MailCity.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.MailCountry == null ? "" : this.MailCountry.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.MailCounty == null ? "" : this.MailCounty.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.MailState == null ? "" : this.MailState.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.MailStreetLine1 == null ? "" : this.MailStreetLine1.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.MailStreetLine2 == null ? "" : this.MailStreetLine2.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.MailZipCode == null ? "" : this.MailZipCode.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.PhyCity == null ? "" : this.PhyCity.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.PhyCountry == null ? "" : this.PhyCountry.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.PhyCounty == null ? "" : this.PhyCounty.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.PhyState == null ? "" : this.PhyState.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.PhyStreetLine1 == null ? "" : this.PhyStreetLine1.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.PhyStreetLine2 == null ? "" : this.PhyStreetLine2.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.PhyZipCode == null ? "" : this.PhyZipCode.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Uid1)) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption(this.XmlGenTs == DateTime.MinValue ? "" : this.XmlGenTs.ToString()) + "##";
                // IDRXmlGenTs is the 29th and last value here, which matches maxCounter in
                // setObject.
                stringBuffer += dtoEncryptDecrypt.stringEncryption(this.IDRXmlGenTs == DateTime.MinValue ? "" : this.IDRXmlGenTs.ToString()) + "##";
                 
            }
            catch (Exception e1)
            {
                throw e1;
            }

            return stringBuffer;
        }

        /// <summary>
        /// Decrypts into 29 entries and assigns them by position, in the order getString wrote
        /// them. The statement order below is the format, so an added value needs the same position
        /// in both methods and a larger maxCounter.
        /// </summary>
        public void setObject(String tempString)
        {
            int maxCounter = 29;
            String[] array = new string[maxCounter];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            // A failed conversion leaves the properties assigned before it changed and the later
            // ones untouched before the exception leaves the method.
            try
            {
                int counter = 0;
                array = dtoEncryptDecrypt.stringDecryption(tempString, maxCounter);
                this.AddrTypeMailCd = (array[counter++]);
                this.AddrTypePhyCd = (array[counter++]);
                this.CreateTs = array[counter++].ConvertToDateTime();
                // Reads HistTs from index 3, right after CreateTs, matching its position in
                // getString.
                this.HistTs = array[counter++].ConvertToDateTime();
                // Convert.ToInt32 yields 0 for a null entry and throws FormatException for an
                // empty or non-numeric one.
                this.IrpAccountNumber = Convert.ToInt32(array[counter++]);
                this.IrpAccountType = (array[counter++]);
                this.IrpBaseState = (array[counter++]);
                this.IrpCarrierIdNumber = Convert.ToInt32(array[counter++]);
                this.IrpStatusCode = (array[counter++]);
                this.IrpStatusDate = array[counter++].ConvertToDateTime();
                this.IrpUpdateDate = array[counter++].ConvertToDateTime();
                this.LegalName = (array[counter++]);
                this.MailCity = (array[counter++]);
                this.MailCountry = (array[counter++]);
                this.MailCounty = (array[counter++]);
                this.MailState = (array[counter++]);
                this.MailStreetLine1 = (array[counter++]);
                this.MailStreetLine2 = (array[counter++]);
                this.MailZipCode = (array[counter++]);
                this.PhyCity = (array[counter++]);
                this.PhyCountry = (array[counter++]);
                this.PhyCounty = (array[counter++]);
                this.PhyState = (array[counter++]);
                this.PhyStreetLine1 = (array[counter++]);
                this.PhyStreetLine2 = (array[counter++]);
                this.PhyZipCode = (array[counter++]);
                this.Uid1 = Convert.ToInt32(array[counter++]);
                this.XmlGenTs = array[counter++].ConvertToDateTime();
                // IDRXmlGenTs is read from the final index, 28, so counter ends equal to
                // maxCounter.
                this.IDRXmlGenTs = array[counter++].ConvertToDateTime();
            }
            catch (Exception e1)
            {
                throw e1;
            }
        }
    }
}
