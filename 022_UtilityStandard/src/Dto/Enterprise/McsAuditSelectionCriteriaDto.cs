/*
 * Holds one audit selection criteria record and turns it into a single delimited string and back
 * again. getString passes each of the seven fields through DtoEncryptDecrypt.stringEncryption and
 * appends "##" after each one. setObject hands such a string to stringDecryption with a count of
 * seven and reads the pieces back by position. Both methods must therefore keep the same field
 * order: id, description, high weight, timestamp, user id, low weight, name.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsAuditSelectionCriteriaDto
    {
        private int criteriaId;
        private String description;
        private decimal highWeight;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private decimal lowWeight;
        private String name;

        public McsAuditSelectionCriteriaDto() { }

        /// <summary>
        /// Copies the source field by field through its getters, so a null argument throws
        /// NullReferenceException before any field is set.
        /// </summary>
        public McsAuditSelectionCriteriaDto(McsAuditSelectionCriteriaDto mcsAuditSelectionCriteria)
        {
            this.criteriaId = mcsAuditSelectionCriteria.getCriteriaId();
            this.description = mcsAuditSelectionCriteria.getDescription();
            this.highWeight = mcsAuditSelectionCriteria.getHighWeight();
            this.lastUpdTs = mcsAuditSelectionCriteria.getLastUpdTs();
            this.lastUpdUserid = mcsAuditSelectionCriteria.getLastUpdUserid();
            this.lowWeight = mcsAuditSelectionCriteria.getLowWeight();
            this.name = mcsAuditSelectionCriteria.getName();
        }

        /// <summary>
        /// Each PascalCase property and its matching get/set method pair read and write the same
        /// backing field, so either style of access sees the other's changes.
        /// </summary>
        public int CriteriaId
        {
            get { return this.criteriaId; }
            set { this.criteriaId = value; }
        }
        public int getCriteriaId() { return this.criteriaId; }
        public void setCriteriaId(int value) { this.criteriaId = value; }

        public String Description
        {
            get { return this.description; }
            set { this.description = value; }
        }
        public String getDescription() { return this.description; }
        public void setDescription(String value) { this.description = value; }

        public decimal HighWeight
        {
            get { return this.highWeight; }
            set { this.highWeight = value; }
        }
        public decimal getHighWeight() { return this.highWeight; }
        public void setHighWeight(decimal value) { this.highWeight = value; }

        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public DateTime getLastUpdTs() { return this.lastUpdTs; }
        public void setLastUpdTs(DateTime value) { this.lastUpdTs = value; }

        public String LastUpdUserid
        {
            get { return this.lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }
        public String getLastUpdUserid() { return this.lastUpdUserid; }
        public void setLastUpdUserid(String value) { this.lastUpdUserid = value; }

        public decimal LowWeight
        {
            get { return this.lowWeight; }
            set { this.lowWeight = value; }
        }
        public decimal getLowWeight() { return this.lowWeight; }
        public void setLowWeight(decimal value) { this.lowWeight = value; }

        public String Name
        {
            get { return this.name; }
            set { this.name = value; }
        }
        public String getName() { return this.name; }
        public void setName(String value) { this.name = value; }

        public String getString()
        {
            // The result starts empty and grows one encrypted field at a time. It ends with a
            // trailing "##", so seven fields give seven separators.
            String tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getCriteriaId())) + "##";
                // A null string field is written as an empty string. A non-null string is trimmed,
                // so the value read back by setObject can differ from the original: " Abc "
                // becomes "Abc".
                tempString += dtoEncryptDecrypt.stringEncryption(this.getDescription() == null ? "" : this.getDescription().Trim()) + "##";
                // Convert.ToString on a decimal uses the current culture, so 2.5 may become "2.5"
                // or "2,5". setObject parses with Convert.ToDecimal under the same culture.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getHighWeight())) + "##";
                // DateTime.MinValue is written as an empty string. Other values use the
                // culture-dependent default ToString format, which StringUtil.ConvertToDateTime
                // has to parse.
                tempString += dtoEncryptDecrypt.stringEncryption(this.getLastUpdTs() == DateTime.MinValue ? "" : this.getLastUpdTs().ToString()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.getLastUpdUserid() == null ? "" : this.getLastUpdUserid().Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.getLowWeight())) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.getName() == null ? "" : this.getName().Trim()) + "##";
            }
            catch (Exception e) { throw e; }
            return tempString;
        }

        public void setObject(String tempString)
        {
            // This count of seven must equal the number of fields written by getString. Adding a
            // field means changing both methods and this number.
            int count = 7;
            String[] stringArray = new String[count];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int cnt = 0;
                // The values are read in the order getString wrote them. Convert.ToInt32 and
                // Convert.ToDecimal throw FormatException on a non-numeric piece such as an empty
                // string.
                stringArray = dtoEncryptDecrypt.stringDecryption(tempString, count);
                this.setCriteriaId(Convert.ToInt32(stringArray[cnt++]));
                this.setDescription(stringArray[cnt++]);
                this.setHighWeight(Convert.ToDecimal(stringArray[cnt++]));
                this.setLastUpdTs(StringUtil.ConvertToDateTime(stringArray[cnt++]));
                this.setLastUpdUserid(stringArray[cnt++]);
                this.setLowWeight(Convert.ToDecimal(stringArray[cnt++]));
                this.setName(stringArray[cnt++]);
            }
            catch (Exception e) { throw e; }
        }
    }
}
