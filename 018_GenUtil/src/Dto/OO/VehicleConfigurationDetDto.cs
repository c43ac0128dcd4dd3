/*
 * Holds one per-axle detail record of a vehicle configuration and turns it to and from a single
 * string. getString passes the 15 fields, in a fixed order, through
 * DtoEncryptDecrypt.stringEncryption and appends "##" after each result. setObject asks
 * stringDecryption for 15 tokens and assigns them back in the same order. The field order and the
 * count must stay aligned across both methods. Integers and shorts are always written as digits,
 * an unset timestamp is written as empty text, and null strings are written as empty text and come
 * back as "".
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
////<summary>
/// This class represents an Entity--> VehicleConfigurationDetDto that maps to the Table MCSPERMIT.VEHICLE_CONFIGURATION_DET .
/// This class has all it's attributes as private. Setter/Getter methods may be used to get/set a value to/from an attribute
///</summary>

    public class VehicleConfigurationDetDto
    {

        /// <summary>
        /// With no constructor declared, a new instance has every number at 0, the strings at null
        /// and the timestamp at DateTime.MinValue.
        /// </summary>
        private int accountNbr;

        private string permitCD;

        /// <summary>
        /// Held as a 16-bit short, so it is limited to -32768..32767. setObject parses it with
        /// Convert.ToInt16, which throws OverflowException outside that range.
        /// </summary>
        private short permitCCYY;

        private int seqNbr;

        /// <summary>
        /// Also a short and read back with Convert.ToInt16, so the same range limit applies as for
        /// permitCCYY.
        /// </summary>
        private short suppNbr;

        private int axleSeqNbr;

        /// <summary>
        /// Trimmed by getString, so " X " round-trips as "X"; a null value returns as "".
        /// </summary>
        private string equipmentType;

        private int noOfTires;

        private int axleCapacity;

        private int tireWidth;

        private int tireRating;

        private int axleWeight;

        /// <summary>
        /// A decimal keeps base-10 digits exactly, so 4.25 is written as "4.25" under a culture
        /// that uses '.' and parsed back by Convert.ToDecimal to the same value. The read must use
        /// the same culture as the write.
        /// </summary>
        private decimal axleSpacing;

        /// <summary>
        /// DateTime.MinValue marks this as unset for getString and setObject.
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

        public int AxleSeqNbr
        {
            get
            {
                return this.axleSeqNbr;
            }
            set
            {
                this.axleSeqNbr = value;
            }
        }

        public int getAxleSeqNbr()
        {
            return this.axleSeqNbr;
        }

        public void setAxleSeqNbr(int value)
        {
            this.axleSeqNbr = value;
        }

        public string EquipmentType
        {
            get
            {
                return this.equipmentType;
            }
            set
            {
                this.equipmentType = value;
            }
        }

        public string getEquipmentType()
        {
            return this.equipmentType;
        }

        public void setEquipmentType(string value)
        {
            this.equipmentType = value;
        }

        public int NoOfTires
        {
            get
            {
                return this.noOfTires;
            }
            set
            {
                this.noOfTires = value;
            }
        }

        public int getNoOfTires()
        {
            return this.noOfTires;
        }

        public void setNoOfTires(int value)
        {
            this.noOfTires = value;
        }

        public int AxleCapacity
        {
            get
            {
                return this.axleCapacity;
            }
            set
            {
                this.axleCapacity = value;
            }
        }

        public int getAxleCapacity()
        {
            return this.axleCapacity;
        }

        public void setAxleCapacity(int value)
        {
            this.axleCapacity = value;
        }

        public int TireWidth
        {
            get
            {
                return this.tireWidth;
            }
            set
            {
                this.tireWidth = value;
            }
        }

        public int getTireWidth()
        {
            return this.tireWidth;
        }

        public void setTireWidth(int value)
        {
            this.tireWidth = value;
        }

        public int TireRating
        {
            get
            {
                return this.tireRating;
            }
            set
            {
                this.tireRating = value;
            }
        }

        public int getTireRating()
        {
            return this.tireRating;
        }

        public void setTireRating(int value)
        {
            this.tireRating = value;
        }

        public int AxleWeight
        {
            get
            {
                return this.axleWeight;
            }
            set
            {
                this.axleWeight = value;
            }
        }

        public int getAxleWeight()
        {
            return this.axleWeight;
        }

        public void setAxleWeight(int value)
        {
            this.axleWeight = value;
        }

        public decimal AxleSpacing
        {
            get
            {
                return this.axleSpacing;
            }
            set
            {
                this.axleSpacing = value;
            }
        }

        public decimal getAxleSpacing()
        {
            return this.axleSpacing;
        }

        public void setAxleSpacing(decimal value)
        {
            this.axleSpacing = value;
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
        /// Writes the 15 fields in the fixed order setObject reads them, with "##" after each. For
        /// example, AccountNbr 0 is still written as stringEncryption("0") + "##", not as empty
        /// text.
        /// </summary>
        public string getString()
        {
            String STR = "";
            DtoEncryptDecrypt st = new DtoEncryptDecrypt();
            try
            {
                // Numeric fields go through Convert.ToString with no null check, since value types
                // cannot be null.
                STR = STR + st.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                // A null PermitCD becomes "", and other values lose any leading or trailing
                // spaces.
                STR = STR + st.stringEncryption((getPermitCD() == null) ? "" : getPermitCD().Trim()) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getPermitCCYY())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getSeqNbr())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getSuppNbr())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getAxleSeqNbr())) + "##";
                STR = STR + st.stringEncryption((getEquipmentType() == null) ? "" : getEquipmentType().Trim()) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getNoOfTires())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getAxleCapacity())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getTireWidth())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getTireRating())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getAxleWeight())) + "##";
                // The decimal is formatted with the current culture. It must be parsed back under
                // the same culture at the Convert.ToDecimal step in setObject.
                STR = STR + st.stringEncryption(Convert.ToString(getAxleSpacing())) + "##";
                // The default ToString format has no fractional seconds, so sub-second precision
                // is lost in a round trip; an unset value becomes empty text.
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
        /// Overwrites the fields of this instance from a string built by getString. A failing
        /// conversion throws partway through, leaving the earlier fields updated and the later ones
        /// unchanged.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the 15 segments getString writes. Adding or removing a field means
            // changing this count and both methods' order together.
            int tokenCount = 15;
            string[] tokenArray = new string[tokenCount];
            DtoEncryptDecrypt s = new DtoEncryptDecrypt();
            try
            {
                int j = 0;
                // The reads below need at least 15 entries in the returned array; a shorter one
                // throws IndexOutOfRangeException at the first missing index.
                tokenArray = s.stringDecryption(tempString, tokenCount);
                setAccountNbr(Convert.ToInt32(tokenArray[j++]));
                setPermitCD(tokenArray[j++]);
                // Convert.ToInt16 throws FormatException on empty text and OverflowException
                // beyond the short range.
                setPermitCCYY(Convert.ToInt16(tokenArray[j++]));
                setSeqNbr(Convert.ToInt32(tokenArray[j++]));
                setSuppNbr(Convert.ToInt16(tokenArray[j++]));
                setAxleSeqNbr(Convert.ToInt32(tokenArray[j++]));
                // An empty token here gives an empty string, not null.
                setEquipmentType(tokenArray[j++]);
                setNoOfTires(Convert.ToInt32(tokenArray[j++]));
                setAxleCapacity(Convert.ToInt32(tokenArray[j++]));
                setTireWidth(Convert.ToInt32(tokenArray[j++]));
                setTireRating(Convert.ToInt32(tokenArray[j++]));
                setAxleWeight(Convert.ToInt32(tokenArray[j++]));
                // Parsed with the current culture, matching how getString formatted the value.
                setAxleSpacing(Convert.ToDecimal(tokenArray[j++]));
                // Because the token is read twice, once for the empty check and once to convert, j
                // is advanced after the statement rather than inside it. Empty text maps back to
                // DateTime.MinValue.
                setLastUpdTs((tokenArray[j] == "") ? DateTime.MinValue : Convert.ToDateTime(tokenArray[j])); j++;
                // The last token, so after this j equals 15, the same as tokenCount.
                setLastUpdUserId(tokenArray[j++]);
            }
            catch (Exception E)
            {
                throw E;
            }
        }
    }
}
