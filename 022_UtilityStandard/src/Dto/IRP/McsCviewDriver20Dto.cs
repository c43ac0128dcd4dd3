/*
 * Holds a flat record of account, status, name and mailing and physical address values as plain
 * properties, and turns it into a single delimited text and back. getString encrypts each of 29
 * values separately with DtoEncryptDecrypt and joins them with "##". setObject passes such a text
 * to DtoEncryptDecrypt.stringDecryption with a count of 29 and assigns the returned entries back
 * by position. Both methods share one fixed value order, so a change to either list must be made
 * to both, along with the count. The copy constructor produces a second instance holding the same
 * values.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Every field is private and reached only through a get/set property with no checks. DateTime
    /// fields that are never set keep DateTime.MinValue, which getString treats as no value.
    /// </summary>
    public class McsCviewDriver20Dto
    {
        /// <summary>
        /// Strings default to null and ints to 0; getString writes a null string as empty and a 0
        /// int as "0".
        /// </summary>
        private string addrTypeMailCd;
        private string addrTypePhyCd;
        private DateTime createTs;
        private int irpAccountNumber;
        private string irpAccountType;
        private string irpBaseState;
        private int irpCarrierIdNumber;
        private string irpStatusCode;
        private DateTime irpStatusDate;
        private DateTime irpUpdateDate;
        private string legalName;
        private string mailCity;
        private string mailCountry;
        private string mailCounty;
        private string mailState;
        private string mailStreetLine1;
        private string mailStreetLine2;
        private string mailZipCode;
        private string phyCity;
        private string phyCountry;
        private string phyCounty;
        private string phyState;
        private string phyStreetLine1;
        private string phyStreetLine2;
        private string phyZipCode;
        private int uid1;
        private DateTime xmlGenTs;
        private string dbaName;
        /// <summary>
        /// Backing field of the IDRXmlGenTs property; the two names differ only in letter case, so
        /// take care not to mix them up when editing.
        /// </summary>
        private DateTime IDRxmlGenTs;

        /// <summary>
        /// Leaves every field at its default; the setters or setObject fill it afterwards.
        /// </summary>
        public McsCviewDriver20Dto()
        {
        }

        /// <summary>
        /// Copies each of the 29 values from the given instance through its properties. Strings are
        /// immutable and DateTime and int are values, so later changes to one instance never show
        /// in the other. A null argument throws NullReferenceException on the first read.
        /// </summary>
        public McsCviewDriver20Dto(McsCviewDriver20Dto mcsCviewDriver20)
        {
            this.addrTypeMailCd = mcsCviewDriver20.AddrTypeMailCd;
            this.addrTypePhyCd = mcsCviewDriver20.AddrTypePhyCd;
            this.createTs = mcsCviewDriver20.CreateTs;
            this.irpAccountNumber = mcsCviewDriver20.IrpAccountNumber;
            this.irpAccountType = mcsCviewDriver20.IrpAccountType;
            this.irpBaseState = mcsCviewDriver20.IrpBaseState;
            this.irpCarrierIdNumber = mcsCviewDriver20.IrpCarrierIdNumber;
            this.irpStatusCode = mcsCviewDriver20.IrpStatusCode;
            this.irpStatusDate = mcsCviewDriver20.IrpStatusDate;
            this.irpUpdateDate = mcsCviewDriver20.IrpUpdateDate;
            this.legalName = mcsCviewDriver20.LegalName;
            this.mailCity = mcsCviewDriver20.MailCity;
            this.mailCountry = mcsCviewDriver20.MailCountry;
            this.mailCounty = mcsCviewDriver20.MailCounty;
            this.mailState = mcsCviewDriver20.MailState;
            this.mailStreetLine1 = mcsCviewDriver20.MailStreetLine1;
            this.mailStreetLine2 = mcsCviewDriver20.MailStreetLine2;
            this.mailZipCode = mcsCviewDriver20.MailZipCode;
            this.phyCity = mcsCviewDriver20.PhyCity;
            this.phyCountry = mcsCviewDriver20.PhyCountry;
            this.phyCounty = mcsCviewDriver20.PhyCounty;
            this.phyState = mcsCviewDriver20.PhyState;
            this.phyStreetLine1 = mcsCviewDriver20.PhyStreetLine1;
            this.phyStreetLine2 = mcsCviewDriver20.PhyStreetLine2;
            this.phyZipCode = mcsCviewDriver20.PhyZipCode;
            this.uid1 = mcsCviewDriver20.Uid1;
            this.xmlGenTs = mcsCviewDriver20.XmlGenTs;
            this.dbaName = mcsCviewDriver20.DBAName;
            // Assigns through the IDRXmlGenTs property, which stores into IDRxmlGenTs.
            this.IDRXmlGenTs = mcsCviewDriver20.IDRXmlGenTs;

        }
        public string AddrTypeMailCd
        {
            get { return addrTypeMailCd; }
            set { addrTypeMailCd = value; }
        }

        public string AddrTypePhyCd
        {
            get { return addrTypePhyCd; }
            set { addrTypePhyCd = value; }
        }

        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public int IrpAccountNumber
        {
            get { return irpAccountNumber; }
            set { irpAccountNumber = value; }
        }

        public string IrpAccountType
        {
            get { return irpAccountType; }
            set { irpAccountType = value; }
        }

        public string IrpBaseState
        {
            get { return irpBaseState; }
            set { irpBaseState = value; }
        }

        public int IrpCarrierIdNumber
        {
            get { return irpCarrierIdNumber; }
            set { irpCarrierIdNumber = value; }
        }

        public string IrpStatusCode
        {
            get { return irpStatusCode; }
            set { irpStatusCode = value; }
        }

        public DateTime IrpStatusDate
        {
            get { return irpStatusDate; }
            set { irpStatusDate = value; }
        }

        public DateTime IrpUpdateDate
        {
            get { return irpUpdateDate; }
            set { irpUpdateDate = value; }
        }

        public string LegalName
        {
            get { return legalName; }
            set { legalName = value; }
        }

        public string MailCity
        {
            get { return mailCity; }
            set { mailCity = value; }
        }

        public string MailCountry
        {
            get { return mailCountry; }
            set { mailCountry = value; }
        }

        public string MailCounty
        {
            get { return mailCounty; }
            set { mailCounty = value; }
        }

        public string MailState
        {
            get { return mailState; }
            set { mailState = value; }
        }

        public string MailStreetLine1
        {
            get { return mailStreetLine1; }
            set { mailStreetLine1 = value; }
        }

        public string MailStreetLine2
        {
            get { return mailStreetLine2; }
            set { mailStreetLine2 = value; }
        }

        public string MailZipCode
        {
            get { return mailZipCode; }
            set { mailZipCode = value; }
        }

        public string PhyCity
        {
            get { return phyCity; }
            set { phyCity = value; }
        }

        public string PhyCountry
        {
            get { return phyCountry; }
            set { phyCountry = value; }
        }

        public string PhyCounty
        {
            get { return phyCounty; }
            set { phyCounty = value; }
        }

        public string PhyState
        {
            get { return phyState; }
            set { phyState = value; }
        }

        public string PhyStreetLine1
        {
            get { return phyStreetLine1; }
            set { phyStreetLine1 = value; }
        }

        public string PhyStreetLine2
        {
            get { return phyStreetLine2; }
            set { phyStreetLine2 = value; }
        }

        public string PhyZipCode
        {
            get { return phyZipCode; }
            set { phyZipCode = value; }
        }



        public int Uid1
        {
            get { return uid1; }
            set { uid1 = value; }
        }

        public DateTime XmlGenTs
        {
            get { return xmlGenTs; }
            set { xmlGenTs = value; }
        }

        public string DBAName
        {
            get
            {
                return dbaName;
            }

            set
            {
                dbaName = value;
            }
        }

        public DateTime IDRXmlGenTs
        {
            get
            {
                return IDRxmlGenTs;
            }

            set
            {
                IDRxmlGenTs = value;
            }
        }

        /// <summary>
        /// Builds the result by appending, for each value in a fixed order, its encrypted text
        /// followed by "##", so the result also ends with "##". Strings are trimmed and null
        /// becomes empty, ints go through Convert.ToString, and a DateTime equal to
        /// DateTime.MinValue becomes empty. For example, IrpAccountNumber 4021 reaches
        /// stringEncryption as "4021", and a CreateTs that was never set reaches it as an empty
        /// string.
        /// </summary>
        public String getString()
        {
            String stringBuffer = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            // If any single encryption throws, the exception leaves the method and no partial text
            // is returned.
            try
            {
                // Trim drops leading and trailing whitespace, so a value read back through
                // setObject is the trimmed form, and a null string cannot be told apart from an
                // empty one in the output.
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.AddrTypeMailCd == null ? "" : this.AddrTypeMailCd.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.AddrTypePhyCd == null ? "" : this.AddrTypePhyCd.Trim())) + "##";
                // DateTime.ToString() formats with the current thread culture, so the timestamp
                // text depends on where getString runs; setObject must be able to parse that same
                // text.
                stringBuffer += dtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : this.CreateTs.ToString()) + "##";
                // Ints are always written, including 0, so their entries are never empty, unlike
                // string and timestamp entries.
                stringBuffer += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.IrpAccountNumber)) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.IrpAccountType == null ? "" : this.IrpAccountType.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.IrpBaseState == null ? "" : this.IrpBaseState.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.IrpCarrierIdNumber)) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.IrpStatusCode == null ? "" : this.IrpStatusCode.Trim())) + "##";
                // These two read the backing fields directly rather than the properties; the
                // properties add no logic, so the value is the same.
                stringBuffer += dtoEncryptDecrypt.stringEncryption(this.irpStatusDate == DateTime.MinValue ? "" : this.irpStatusDate.ToString()) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption(this.irpUpdateDate == DateTime.MinValue ? "" : this.irpUpdateDate.ToString()) + "##";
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

                // DBAName and IDRXmlGenTs take positions 28 and 29, after XmlGenTs, and setObject
                // reads them at those same indexes.
                stringBuffer += dtoEncryptDecrypt.stringEncryption((this.DBAName == null ? "" : this.DBAName.Trim())) + "##";
                stringBuffer += dtoEncryptDecrypt.stringEncryption(this.IDRXmlGenTs == DateTime.MinValue ? "" : this.IDRXmlGenTs.ToString()) + "##";
            }
            catch (Exception e1)
            {
                throw e1;
            }

            return stringBuffer;
        }

        /// <summary>
        /// Decrypts tempString into entries with stringDecryption, using maxCounter as the count.
        /// It then walks the entries from index 0, assigning each to the property at the position
        /// where getString wrote it. Strings are assigned as returned, Convert.ToInt32 restores
        /// ints, and the ConvertToDateTime extension from Utility.Standard.Util restores
        /// timestamps.
        /// </summary>
        public void setObject(String tempString)
        {
            // Must equal both the number of values getString writes and the number of
            // array[counter++] reads below, which is 29 here.
            int maxCounter = 29;
            String[] array = new string[maxCounter];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            // If a conversion throws partway through, the properties assigned before it keep their
            // new values and the rest keep their old ones; the exception then leaves the method.
            try
            {
                // counter advances once per statement, so the order of these statements is the
                // text format. Inserting a value means inserting it at the same position in
                // getString and raising maxCounter.
                int counter = 0;
                array = dtoEncryptDecrypt.stringDecryption(tempString, maxCounter);
                this.AddrTypeMailCd = (array[counter++]);
                this.AddrTypePhyCd = (array[counter++]);
                this.CreateTs = array[counter++].ConvertToDateTime();
                // Convert.ToInt32 returns 0 for a null entry and throws FormatException for text
                // that is not a whole number, such as an empty entry.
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
                this.DBAName = (array[counter++]);
                this.IDRXmlGenTs = array[counter++].ConvertToDateTime();

            }
            catch (Exception e1)
            {
                throw e1;
            }
        }
    }
}
