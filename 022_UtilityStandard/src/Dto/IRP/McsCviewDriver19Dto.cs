/*
 * Holds 33 values (text, four integers and six timestamps) and converts every value but Uid1 to
 * and from one delimited string. getString encrypts each value separately with DtoEncryptDecrypt
 * and appends "##" after it. setObject decrypts such a string with stringDecryption and assigns
 * the pieces back by position in the same order, so both lists must change together. Each value
 * has only a property, with no get/set method pair. DateTime.MinValue marks an absent timestamp;
 * getString writes it as empty text, while setObject passes every date piece to
 * StringUtil.ConvertToDateTime.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    public class McsCviewDriver19Dto
    {

        private String addrTypeMailCd;
        private String addrTypePhyCd;
        private int carrierIdNumber;
        /// <summary>
        /// Each DateTime field starts at MinValue, which getString treats as absent and writes as
        /// empty text.
        /// </summary>
        private DateTime createTs = DateTime.MinValue;
        private int iftaAccountNumber;
        private String iftaBaseCountry;
        private String iftaBaseState;
        private DateTime iftaExpireDt = DateTime.MinValue;
        private DateTime iftaIssueDt = DateTime.MinValue;
        private int iftaLicenseNumber;
        private String iftaName;
        private String iftaStatusCode;
        private DateTime iftaStatusDate = DateTime.MinValue;
        private DateTime iftaUpdateDate = DateTime.MinValue;
        private String mailCity;
        private String mailCountry;
        private String mailCounty;
        private String mailState;
        private String mailStreetLine1;
        private String mailStreetLine2;
        private String mailZipCode;
        private String nameType;
        private String phyCity;
        private String phyCountry;
        private String phyCounty;
        private String phyState;
        private String phyStreetLine1;
        private String phyStreetLine2;
        private String phyZipCode;
        private String sendingState;
        private DateTime xmlGenTs = DateTime.MinValue;
        /// <summary>
        /// uid1 is not part of the string built by getString or read by setObject.
        /// </summary>
        private int uid1;
        private String dbaName;

        public McsCviewDriver19Dto()
        {
        }

        /// <summary>
        /// Copies fields from the given instance by reading its properties; the strings become
        /// shared references, which .NET string immutability makes harmless. A null argument throws
        /// NullReferenceException at the first read.
        /// </summary>
        public McsCviewDriver19Dto(McsCviewDriver19Dto mcsCviewDriver19)
        {

            this.addrTypeMailCd = mcsCviewDriver19.AddrTypeMailCd;
            this.addrTypePhyCd = mcsCviewDriver19.AddrTypePhyCd;
            this.carrierIdNumber = mcsCviewDriver19.CarrierIdNumber;
            this.createTs = mcsCviewDriver19.CreateTs;
            this.iftaAccountNumber = mcsCviewDriver19.IftaAccountNumber;
            this.iftaBaseCountry = mcsCviewDriver19.IftaBaseCountry;
            this.iftaBaseState = mcsCviewDriver19.IftaBaseState;
            this.iftaExpireDt = mcsCviewDriver19.IftaExpireDt;
            this.iftaIssueDt = mcsCviewDriver19.IftaIssueDt;
            this.iftaLicenseNumber = mcsCviewDriver19.IftaLicenseNumber;
            this.iftaName = mcsCviewDriver19.IftaName;
            this.iftaStatusCode = mcsCviewDriver19.IftaStatusCode;
            this.iftaStatusDate = mcsCviewDriver19.IftaStatusDate;
            this.iftaUpdateDate = mcsCviewDriver19.IftaUpdateDate;
            this.mailCity = mcsCviewDriver19.MailCity;
            this.mailCountry = mcsCviewDriver19.MailCountry;
            this.mailCounty = mcsCviewDriver19.MailCounty;
            this.mailState = mcsCviewDriver19.MailState;
            this.mailStreetLine1 = mcsCviewDriver19.MailStreetLine1;
            this.mailStreetLine2 = mcsCviewDriver19.MailStreetLine2;
            this.mailZipCode = mcsCviewDriver19.MailZipCode;
            this.nameType = mcsCviewDriver19.NameType;
            this.phyCity = mcsCviewDriver19.PhyCity;
            this.phyCountry = mcsCviewDriver19.PhyCountry;
            this.phyCounty = mcsCviewDriver19.PhyCounty;
            this.phyState = mcsCviewDriver19.PhyState;
            this.phyStreetLine1 = mcsCviewDriver19.PhyStreetLine1;
            this.phyStreetLine2 = mcsCviewDriver19.PhyStreetLine2;
            this.phyZipCode = mcsCviewDriver19.PhyZipCode;
            this.sendingState = mcsCviewDriver19.SendingState;
            this.xmlGenTs = mcsCviewDriver19.XmlGenTs;
            this.dbaName = mcsCviewDriver19.DBAName;

        }

        /// <summary>
        /// These are plain properties over the private fields; none of them validates or trims, so
        /// trimming happens only when getString serializes.
        /// </summary>
        public String AddrTypeMailCd
        {
            get { return addrTypeMailCd; }
            set { addrTypeMailCd = value; }
        }

        public String AddrTypePhyCd
        {
            get { return addrTypePhyCd; }
            set { addrTypePhyCd = value; }
        }

        public int CarrierIdNumber
        {
            get { return carrierIdNumber; }
            set { carrierIdNumber = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public int IftaAccountNumber
        {
            get { return iftaAccountNumber; }
            set { iftaAccountNumber = value; }
        }

        public String IftaBaseCountry
        {
            get { return iftaBaseCountry; }
            set { iftaBaseCountry = value; }
        }

        public String IftaBaseState
        {
            get { return iftaBaseState; }
            set { iftaBaseState = value; }
        }

        public DateTime IftaExpireDt
        {
            get { return iftaExpireDt; }
            set { iftaExpireDt = value; }
        }

        public DateTime IftaIssueDt
        {
            get { return iftaIssueDt; }
            set { iftaIssueDt = value; }
        }

        public int IftaLicenseNumber
        {
            get { return iftaLicenseNumber; }
            set { iftaLicenseNumber = value; }
        }

        public String IftaName
        {
            get { return iftaName; }
            set { iftaName = value; }
        }

        public String IftaStatusCode
        {
            get { return iftaStatusCode; }
            set { iftaStatusCode = value; }
        }

        public DateTime IftaStatusDate
        {
            get { return iftaStatusDate; }
            set { iftaStatusDate = value; }
        }

        public DateTime IftaUpdateDate
        {
            get { return iftaUpdateDate; }
            set { iftaUpdateDate = value; }
        }

        public String MailCity
        {
            get { return mailCity; }
            set { mailCity = value; }
        }

        public String MailCountry
        {
            get { return mailCountry; }
            set { mailCountry = value; }
        }

        public String MailCounty
        {
            get { return mailCounty; }
            set { mailCounty = value; }
        }

        public String MailState
        {
            get { return mailState; }
            set { mailState = value; }
        }

        public String MailStreetLine1
        {
            get { return mailStreetLine1; }
            set { mailStreetLine1 = value; }
        }

        public String MailStreetLine2
        {
            get { return mailStreetLine2; }
            set { mailStreetLine2 = value; }
        }

        public String MailZipCode
        {
            get { return mailZipCode; }
            set { mailZipCode = value; }
        }

        public String NameType
        {
            get { return nameType; }
            set { nameType = value; }
        }

        public String PhyCity
        {
            get { return phyCity; }
            set { phyCity = value; }
        }

        public String PhyCountry
        {
            get { return phyCountry; }
            set { phyCountry = value; }
        }

        public String PhyCounty
        {
            get { return phyCounty; }
            set { phyCounty = value; }
        }

        public String PhyState
        {
            get { return phyState; }
            set { phyState = value; }
        }

        public String PhyStreetLine1
        {
            get { return phyStreetLine1; }
            set { phyStreetLine1 = value; }
        }

        public String PhyStreetLine2
        {
            get { return phyStreetLine2; }
            set { phyStreetLine2 = value; }
        }

        public String PhyZipCode
        {
            get { return phyZipCode; }
            set { phyZipCode = value; }
        }

        public String SendingState
        {
            get { return sendingState; }
            set { sendingState = value; }
        }

        public DateTime XmlGenTs
        {
            get { return xmlGenTs; }
            set { xmlGenTs = value; }
        }

        public int Uid1
        {
            get { return uid1; }
            set { uid1 = value; }
        }

        public string DBAName
        {
            get { return dbaName; }
            set { dbaName = value; }
        }

        /// <summary>
        /// Builds the serialized form: each value is converted to text, encrypted on its own and
        /// followed by "##". The order is the fields' declaration order without uid1, ending with
        /// DBAName, and setObject reads the pieces at the same positions.
        /// </summary>
        public string getString()
        {

            String tempString = "";

            DtoEncryptDecrypt tempEncDecrypt = new DtoEncryptDecrypt();

            try
            {
                // Text is trimmed and null becomes empty text, so a round trip turns null into an
                // empty string and drops leading and trailing spaces.
                tempString = tempString + tempEncDecrypt.stringEncryption(this.AddrTypeMailCd == null ? "" : this.AddrTypeMailCd.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.AddrTypePhyCd == null ? "" : this.AddrTypePhyCd.Trim()) + "##";
                // Integers go as decimal text; for example, CarrierIdNumber 987 becomes "987"
                // before encryption and is parsed back by Convert.ToInt32.
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.CarrierIdNumber)) + "##";
                // Dates other than MinValue use DateTime.ToString() with no format, so the text
                // follows the current culture of the writing thread; StringUtil.ConvertToDateTime
                // reads it back in setObject.
                tempString = tempString + tempEncDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.IftaAccountNumber)) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.IftaBaseCountry == null ? "" : this.IftaBaseCountry.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.IftaBaseState == null ? "" : this.IftaBaseState.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.IftaExpireDt == DateTime.MinValue ? "" : this.IftaExpireDt.ToString()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.IftaIssueDt == DateTime.MinValue ? "" : this.IftaIssueDt.ToString()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(Convert.ToString(this.IftaLicenseNumber)) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.IftaName == null ? "" : this.IftaName.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.IftaStatusCode == null ? "" : this.IftaStatusCode.Trim()) + "##";
                // IftaStatusDate and IftaUpdateDate, the pieces at indexes 12 and 13, follow the
                // same empty-for-MinValue rule.
                tempString = tempString + tempEncDecrypt.stringEncryption(this.IftaStatusDate == DateTime.MinValue ? "" : this.IftaStatusDate.ToString()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.IftaUpdateDate == DateTime.MinValue ? "" : this.IftaUpdateDate.ToString()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.MailCity == null ? "" : this.MailCity.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.MailCountry == null ? "" : this.MailCountry.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.MailCounty == null ? "" : this.MailCounty.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.MailState == null ? "" : this.MailState.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.MailStreetLine1 == null ? "" : this.MailStreetLine1.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.MailStreetLine2 == null ? "" : this.MailStreetLine2.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.MailZipCode == null ? "" : this.MailZipCode.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.NameType == null ? "" : this.NameType.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.PhyCity == null ? "" : this.PhyCity.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.PhyCountry == null ? "" : this.PhyCountry.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.PhyCounty == null ? "" : this.PhyCounty.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.PhyState == null ? "" : this.PhyState.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.PhyStreetLine1 == null ? "" : this.PhyStreetLine1.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.PhyStreetLine2 == null ? "" : this.PhyStreetLine2.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.PhyZipCode == null ? "" : this.PhyZipCode.Trim()) + "##";
                tempString = tempString + tempEncDecrypt.stringEncryption(this.SendingState == null ? "" : this.SendingState.Trim()) + "##";
                // XmlGenTs is the thirty-first piece (index 30) and follows the same
                // MinValue-to-empty rule.
                tempString = tempString + tempEncDecrypt.stringEncryption(this.XmlGenTs == DateTime.MinValue ? "" : this.XmlGenTs.ToString()) + "##";
                // DBAName comes last as the thirty-second piece, which setObject reads at index
                // 31.
                tempString = tempString + tempEncDecrypt.stringEncryption(this.DBAName == null ? "" : this.DBAName.Trim()) + "##";

            }
            catch (Exception e)
            {
                // Rethrows with throw e, so the stack trace callers see begins here; no partial
                // string is returned.
                throw e;
            }
            // Every piece, including the last, ends in "##", giving 32 delimiters for 32 values.
            return tempString;
        }

        /// <summary>
        /// Restores the 32 serialized values from a getString string: it decrypts with
        /// stringDecryption and assigns the pieces by position through a running index i. Uid1 is
        /// left untouched.
        /// </summary>
        public void setObject(String tempString)
        {

            // Passed to stringDecryption; here it equals the number of pieces read below, which
            // are indexes 0 to 31.
            int rowCount = 32;  //(1 + 31) ;
            String[] encString = new String[rowCount];
            DtoEncryptDecrypt tempEncDecrypt = new DtoEncryptDecrypt();

            try
            {
                int i = 0;
                // The returned array replaces the one allocated above; an array shorter than 32
                // entries would make a later read throw IndexOutOfRangeException.
                encString = tempEncDecrypt.stringDecryption(tempString, rowCount);

                this.AddrTypeMailCd = encString[i++];
                this.AddrTypePhyCd = encString[i++];
                // Convert.ToInt32 returns 0 for null and throws FormatException for empty or
                // non-numeric text, which stops the load partway.
                this.CarrierIdNumber = Convert.ToInt32(encString[i++]);
                // Every date piece goes straight to StringUtil.ConvertToDateTime, including the
                // empty text getString writes for MinValue; that method decides what empty text
                // turns into.
                this.CreateTs = StringUtil.ConvertToDateTime(encString[i++]);
                this.IftaAccountNumber = Convert.ToInt32(encString[i++]);
                this.IftaBaseCountry = encString[i++];
                this.IftaBaseState = encString[i++];
                this.IftaExpireDt = StringUtil.ConvertToDateTime(encString[i++]);
                this.IftaIssueDt = StringUtil.ConvertToDateTime(encString[i++]);
                this.IftaLicenseNumber = Convert.ToInt32(encString[i++]);
                this.IftaName = encString[i++];
                this.IftaStatusCode = encString[i++];
                this.IftaStatusDate = StringUtil.ConvertToDateTime(encString[i++]);
                this.IftaUpdateDate = StringUtil.ConvertToDateTime(encString[i++]);
                // Text pieces are assigned exactly as stringDecryption returns them, with no
                // trimming or null handling here.
                this.MailCity = encString[i++];
                this.MailCountry = encString[i++];
                this.MailCounty = encString[i++];
                this.MailState = encString[i++];
                this.MailStreetLine1 = encString[i++];
                this.MailStreetLine2 = encString[i++];
                this.MailZipCode = encString[i++];
                this.NameType = encString[i++];
                this.PhyCity = encString[i++];
                this.PhyCountry = encString[i++];
                this.PhyCounty = encString[i++];
                this.PhyState = encString[i++];
                this.PhyStreetLine1 = encString[i++];
                this.PhyStreetLine2 = encString[i++];
                this.PhyZipCode = encString[i++];
                this.SendingState = encString[i++];
                this.XmlGenTs = StringUtil.ConvertToDateTime(encString[i++]);
                // Assigned through the property without "this.", which names the same member as
                // this.DBAName.
                DBAName = encString[i++];
            }
            catch (Exception e)
            {
                // Fields assigned before a failing read keep their new values, so after an
                // exception the object mixes old and new data.
                throw e;
            }
        }


    }
}
