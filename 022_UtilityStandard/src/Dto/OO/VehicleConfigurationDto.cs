/*
 * Carries one vehicle configuration row between layers and packs it into a single encrypted text
 * form and back. Each column is held in a private field and exposed both as a property and as a
 * Java-style get/set method pair, though WorkStationId has only the property. getString encrypts
 * the fields one by one in a fixed order and appends "##" after each. setObject decrypts such a
 * string and assigns the parts back in that same order, so the two methods must change together.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    /// <summary>
    /// Data Transfer Object of table VehicleConfiguration
    /// </summary>
    public class VehicleConfigurationDto
    {
        /// <summary>
        /// The fields hold state only; no setter validates or converts, so each one keeps its type
        /// default (0, null or DateTime.MinValue) until it is assigned.
        /// </summary>
        private int accountNbr;
        private string permitCD;
        private short permitCCYY;
        private int seqNbr;
        private short suppNbr;
        private int vehID;
        private int vehUID;
        private string configurationNbr;
        private string status;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string workStationId;

        public int AccountNbr
        {
            get { return this.accountNbr; }
            set { this.accountNbr = value; }
        }
        public int getAccountNbr() { return this.accountNbr; }
        public void setAccountNbr(int value) { this.accountNbr = value; }


        public string PermitCD
        {
            get { return this.permitCD; }
            set { this.permitCD = value; }
        }
        public string getPermitCD() { return this.permitCD; }
        public void setPermitCD(string value) { this.permitCD = value; }


        public short PermitCCYY
        {
            get { return this.permitCCYY; }
            set { this.permitCCYY = value; }
        }
        public short getPermitCCYY() { return this.permitCCYY; }
        public void setPermitCCYY(short value) { this.permitCCYY = value; }


        public int SeqNbr
        {
            get { return this.seqNbr; }
            set { this.seqNbr = value; }
        }
        public int getSeqNbr() { return this.seqNbr; }
        public void setSeqNbr(int value) { this.seqNbr = value; }


        public short SuppNbr
        {
            get { return this.suppNbr; }
            set { this.suppNbr = value; }
        }
        public short getSuppNbr() { return this.suppNbr; }
        public void setSuppNbr(short value) { this.suppNbr = value; }


        public int VehID
        {
            get { return this.vehID; }
            set { this.vehID = value; }
        }
        public int getVehID() { return this.vehID; }
        public void setVehID(int value) { this.vehID = value; }


        public int VehUID
        {
            get { return this.vehUID; }
            set { this.vehUID = value; }
        }
        public int getVehUID() { return this.vehUID; }
        public void setVehUID(int value) { this.vehUID = value; }


        public string ConfigurationNbr
        {
            get { return this.configurationNbr; }
            set { this.configurationNbr = value; }
        }
        public string getConfigurationNbr() { return this.configurationNbr; }
        public void setConfigurationNbr(string value) { this.configurationNbr = value; }


        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }
        public string getStatus() { return this.status; }
        public void setStatus(string value) { this.status = value; }


        public DateTime LastUpdTs
        {
            get { return this.lastUpdTs; }
            set { this.lastUpdTs = value; }
        }
        public DateTime getLastUpdTs() { return this.lastUpdTs; }
        public void setLastUpdTs(DateTime value) { this.lastUpdTs = value; }


        public string LastUpdUserId
        {
            get { return this.lastUpdUserId; }
            set { this.lastUpdUserId = value; }
        }
        public string getLastUpdUserId() { return this.lastUpdUserId; }
        public void setLastUpdUserId(string value) { this.lastUpdUserId = value; }


        /// <summary>
        /// The property is the only accessor for this field, so getString and setObject read and
        /// assign it directly.
        /// </summary>
        public string WorkStationId
        {
            get { return this.workStationId; }
            set { this.workStationId = value; }
        }

        /// <summary>
        /// Builds the string one field at a time with a fresh DtoEncryptDecrypt instance. Strings
        /// are concatenated, so the result is twelve encrypted parts, each followed by "##", with
        /// the field order fixed as the format.
        /// </summary>
        public string getString()
        {
            string value = "";
            Utility.Standard.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                value += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getAccountNbr())) + "##";
                // Null strings are written as empty and other strings are trimmed, so "AB "
                // becomes "AB". ConfigurationNbr is the one string field that is neither trimmed
                // nor null-checked.
                value += dtoEncryptDecrypt.stringEncryption(getPermitCD() == null ? "" : getPermitCD().Trim()) + "##";
                value += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getPermitCCYY())) + "##";
                value += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSeqNbr())) + "##";
                value += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getSuppNbr())) + "##";
                value += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getVehID())) + "##";
                value += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getVehUID())) + "##";
                value += dtoEncryptDecrypt.stringEncryption(System.Convert.ToString(getConfigurationNbr())) + "##";
                value += dtoEncryptDecrypt.stringEncryption(getStatus() == null ? "" : getStatus().Trim()) + "##";
                // An unset timestamp (DateTime.MinValue) is written as empty. Any other value uses
                // the default culture-dependent ToString, which drops fractions of a second, so
                // the round trip through setObject keeps only whole seconds and relies on both
                // sides using the same culture.
                value += dtoEncryptDecrypt.stringEncryption(getLastUpdTs() == System.DateTime.MinValue ? "" : getLastUpdTs().ToString()) + "##";
                value += dtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";
                value += dtoEncryptDecrypt.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";
                return value;
            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Reverses getString: the input is decrypted into an array, then the entries are read in
        /// field order, with the index k moving forward by one per field.
        /// </summary>
        public void setObject(string tempString)
        {
            // The count of 13 is passed to stringDecryption, while only the first twelve entries
            // are read below.
            int len = 13;
            string[] TempStringArray = new string[len];

            Utility.Standard.Util.DtoEncryptDecrypt dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                int k = 0;
                TempStringArray = dtoEncryptDecrypt.stringDecryption(tempString, len);
                // Convert.ToInt32 and Convert.ToInt16 throw on an empty or non-numeric entry and
                // on values out of range (for example 40000 for a short). The catch block passes
                // that exception on.
                setAccountNbr(Convert.ToInt32(TempStringArray[k++]));
                setPermitCD(TempStringArray[k++]);
                setPermitCCYY(Convert.ToInt16(TempStringArray[k++]));
                setSeqNbr(Convert.ToInt32(TempStringArray[k++]));
                setSuppNbr(Convert.ToInt16(TempStringArray[k++]));
                setVehID(Convert.ToInt32(TempStringArray[k++]));
                setVehUID(Convert.ToInt32(TempStringArray[k++]));
                setConfigurationNbr(TempStringArray[k++]);
                setStatus(TempStringArray[k++]);
                // An empty entry maps back to DateTime.MinValue, which mirrors how getString
                // writes an unset timestamp. Here k is advanced after the call because the entry
                // is read twice.
                setLastUpdTs(TempStringArray[k] == "" ? System.DateTime.MinValue : System.Convert.ToDateTime(TempStringArray[k])); k++;
                setLastUpdUserId(TempStringArray[k++]);
                // The last entry fills WorkStationId through its property, since it has no set
                // method.
                WorkStationId = TempStringArray[k++];

            }
            catch (System.Exception e)
            {
                throw e;
            }
        }

       
    }
}
