/*
 * Holds one vehicle-configuration record and turns it to and from a single string. getString
 * passes the 11 fields, in a fixed order, through DtoEncryptDecrypt.stringEncryption and appends
 * "##" after each result. setObject asks stringDecryption for 11 tokens and assigns them back in
 * that order, so the order and the count must change together in both methods. An unset timestamp
 * travels as empty text and comes back as DateTime.MinValue.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
////<summary>
/// This class represents an Entity--> VehicleConfigurationDto that maps to the Table MCSPERMIT.VEHICLE_CONFIGURATION .
/// This class has all it's attributes as private. Setter/Getter methods may be used to get/set a value to/from an attribute
///</summary>

    public class VehicleConfigurationDto
    {
        private int accountNbr;

        private string permitCD;

        /// <summary>
        /// A short, parsed back with Convert.ToInt16, so values outside -32768..32767 cannot be
        /// read.
        /// </summary>
        private short permitCCYY;

        private int seqNbr;

        private short suppNbr;

        private int vehID;

        private int vehUID;

        /// <summary>
        /// Unlike the other string fields, getString writes this one without trimming or a null
        /// check, so leading or trailing spaces are kept.
        /// </summary>
        private string configurationNbr;

        private string status;

        /// <summary>
        /// DateTime.MinValue, the default, is what getString treats as unset and setObject restores
        /// from empty text.
        /// </summary>
        private DateTime lastUpdTs;

        private string lastUpdUserId;

        public int AccountNbr
        {
            get
            {
                return this.accountNbr;
            }
            set
            {
                this.accountNbr = value;
            }
        }

        public int getAccountNbr()
        {
            return this.accountNbr;
        }

        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        public string PermitCD
        {
            get
            {
                return this.permitCD;
            }
            set
            {
                this.permitCD = value;
            }
        }

        public string getPermitCD()
        {
            return this.permitCD;
        }

        public void setPermitCD(string value)
        {
            this.permitCD = value;
        }

        public short PermitCCYY
        {
            get
            {
                return this.permitCCYY;
            }
            set
            {
                this.permitCCYY = value;
            }
        }

        public short getPermitCCYY()
        {
            return this.permitCCYY;
        }

        public void setPermitCCYY(short value)
        {
            this.permitCCYY = value;
        }

        public int SeqNbr
        {
            get
            {
                return this.seqNbr;
            }
            set
            {
                this.seqNbr = value;
            }
        }

        public int getSeqNbr()
        {
            return this.seqNbr;
        }

        public void setSeqNbr(int value)
        {
            this.seqNbr = value;
        }

        public short SuppNbr
        {
            get
            {
                return this.suppNbr;
            }
            set
            {
                this.suppNbr = value;
            }
        }

        public short getSuppNbr()
        {
            return this.suppNbr;
        }

        public void setSuppNbr(short value)
        {
            this.suppNbr = value;
        }

        public int VehID
        {
            get
            {
                return this.vehID;
            }
            set
            {
                this.vehID = value;
            }
        }

        public int getVehID()
        {
            return this.vehID;
        }

        public void setVehID(int value)
        {
            this.vehID = value;
        }

        public int VehUID
        {
            get
            {
                return this.vehUID;
            }
            set
            {
                this.vehUID = value;
            }
        }

        public int getVehUID()
        {
            return this.vehUID;
        }

        public void setVehUID(int value)
        {
            this.vehUID = value;
        }

        public string ConfigurationNbr
        {
            get
            {
                return this.configurationNbr;
            }
            set
            {
                this.configurationNbr = value;
            }
        }

        public string getConfigurationNbr()
        {
            return this.configurationNbr;
        }

        public void setConfigurationNbr(string value)
        {
            this.configurationNbr = value;
        }

        public string Status
        {
            get
            {
                return this.status;
            }
            set
            {
                this.status = value;
            }
        }

        public string getStatus()
        {
            return this.status;
        }

        public void setStatus(string value)
        {
            this.status = value;
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public string LastUpdUserId
        {
            get
            {
                return this.lastUpdUserId;
            }
            set
            {
                this.lastUpdUserId = value;
            }
        }

        public string getLastUpdUserId()
        {
            return this.lastUpdUserId;
        }

        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        /// <summary>
        /// Writes the 11 fields in setObject's order, with "##" after each, the last included.
        /// Numbers are always written as digits, so a zero VehUID is written as "0", not as empty
        /// text.
        /// </summary>
        public string getString()
        {
            String STR = "";
            DtoEncryptDecrypt st = new DtoEncryptDecrypt();
            try
            {
                STR = STR + st.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                STR = STR + st.stringEncryption((getPermitCD() == null) ? "" : getPermitCD().Trim()) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getPermitCCYY())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getSeqNbr())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getSuppNbr())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getVehID())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getVehUID())) + "##";
                // Passed through Convert.ToString without Trim, so " C1 " is written with its
                // spaces and comes back from setObject as " C1 ".
                STR = STR + st.stringEncryption(Convert.ToString(getConfigurationNbr())) + "##";
                // A null Status becomes "", and other values are trimmed.
                STR = STR + st.stringEncryption((getStatus() == null) ? "" : getStatus().Trim()) + "##";
                // The current culture's default format drops fractional seconds, so the read-back
                // time is rounded down to the whole second.
                STR = STR + st.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";
                STR = STR + st.stringEncryption((getLastUpdUserId() == null) ? "" : getLastUpdUserId().Trim()) + "##";
            }
            catch (Exception e)
            {
                
                throw e;
            }
            return STR;
        }

        /// <summary>
        /// Overwrites this instance's fields in place from a string built by getString. A failing
        /// conversion throws after the earlier fields are already set.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must match the 11 segments getString writes.
            int tokenCount = 11;
            string[] tokenArray = new string[tokenCount];
            DtoEncryptDecrypt s = new DtoEncryptDecrypt();
            try
            {
                int j = 0;
                // The reads below need at least 11 entries in the returned array; fewer throws
                // IndexOutOfRangeException partway through the assignments.
                tokenArray = s.stringDecryption(tempString, tokenCount);
                // Convert.ToInt32 rejects empty or non-numeric text with FormatException.
                setAccountNbr(Convert.ToInt32(tokenArray[j++]));
                setPermitCD(tokenArray[j++]);
                setPermitCCYY(Convert.ToInt16(tokenArray[j++]));
                setSeqNbr(Convert.ToInt32(tokenArray[j++]));
                setSuppNbr(Convert.ToInt16(tokenArray[j++]));
                setVehID(Convert.ToInt32(tokenArray[j++]));
                setVehUID(Convert.ToInt32(tokenArray[j++]));
                // Assigned as it stands, so an empty token gives "" rather than null.
                setConfigurationNbr(tokenArray[j++]);
                setStatus(tokenArray[j++]);
                // The token is checked and converted in one statement, so j is advanced afterwards
                // rather than inside the expression.
                setLastUpdTs((tokenArray[j] == "") ? DateTime.MinValue : Convert.ToDateTime(tokenArray[j])); j++;
                setLastUpdUserId(tokenArray[j++]);
            }
            catch (Exception E)
            {
                throw E;
            }
        }
    }
}
