/*
 * Holds one vehicle configuration detail record (account, permit, sequence numbers, equipment,
 * tire and axle figures, and update stamps) and converts it to and from one encoded string.
 * getString passes each value, in a fixed order, through DtoEncryptDecrypt.stringEncryption and
 * appends "##" after each; setObject hands such a string to stringDecryption and assigns the
 * returned array slots back in the same order. Most values have a property plus a get/set pair
 * over one field, but WorkStationId has only a property, which both methods use directly. Any
 * added value must take the same position in both methods.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class VehicleConfigurationDetDto
	{
        ///<summary>
        /// Default class constructor
        ///</summary>
        public VehicleConfigurationDetDto() { }

        public int AccountNbr { get { return accountNbr; } set { accountNbr = value; } }
        public int getAccountNbr() { return accountNbr; }
        public void setAccountNbr(int value) { accountNbr = value; }

        public string PermitCD { get { return permitCD; } set { permitCD = value; } }
        public string getPermitCD() { return permitCD; }
        public void setPermitCD(string value) { permitCD = value; }

        /// <summary>
        /// PermitCCYY and SuppNbr are short, and setObject parses them with Convert.ToInt16, so a
        /// value outside -32768 to 32767 in an encoded string throws OverflowException.
        /// </summary>
        public short PermitCCYY { get { return permitCCYY; } set { permitCCYY = value; } }
        public short getPermitCCYY() { return permitCCYY; }
        public void setPermitCCYY(short value) { permitCCYY = value; }

        public int SeqNbr { get { return seqNbr; } set { seqNbr = value; } }
        public int getSeqNbr() { return seqNbr; }
        public void setSeqNbr(int value) { seqNbr = value; }

        public short SuppNbr { get { return suppNbr; } set { suppNbr = value; } }
        public short getSuppNbr() { return suppNbr; }
        public void setSuppNbr(short value) { suppNbr = value; }

        public int AxleSeqNbr { get { return axleSeqNbr; } set { axleSeqNbr = value; } }
        public int getAxleSeqNbr() { return axleSeqNbr; }
        public void setAxleSeqNbr(int value) { axleSeqNbr = value; }

        public string EquipmentType { get { return equipmentType; } set { equipmentType = value; } }
        public string getEquipmentType() { return equipmentType; }
        public void setEquipmentType(string value) { equipmentType = value; }

        public int NoOfTires { get { return noOfTires; } set { noOfTires = value; } }
        public int getNoOfTires() { return noOfTires; }
        public void setNoOfTires(int value) { noOfTires = value; }

        public int AxleCapacity { get { return axleCapacity; } set { axleCapacity = value; } }
        public int getAxleCapacity() { return axleCapacity; }
        public void setAxleCapacity(int value) { axleCapacity = value; }

        public int TireWidth { get { return tireWidth; } set { tireWidth = value; } }
        public int getTireWidth() { return tireWidth; }
        public void setTireWidth(int value) { tireWidth = value; }

        public int TireRating { get { return tireRating; } set { tireRating = value; } }
        public int getTireRating() { return tireRating; }
        public void setTireRating(int value) { tireRating = value; }

        public int AxleWeight { get { return axleWeight; } set { axleWeight = value; } }
        public int getAxleWeight() { return axleWeight; }
        public void setAxleWeight(int value) { axleWeight = value; }

        /// <summary>
        /// AxleSpacing is the only decimal; Convert.ToString and Convert.ToDecimal use the current
        /// culture, so 4.5 may be written as "4,5" under a comma-decimal culture and must be read
        /// back under that same culture.
        /// </summary>
        public decimal AxleSpacing { get { return axleSpacing; } set { axleSpacing = value; } }
        public decimal getAxleSpacing() { return axleSpacing; }
        public void setAxleSpacing(decimal value) { axleSpacing = value; }

        public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }
        public DateTime getLastUpdTs() { return lastUpdTs; }
        public void setLastUpdTs(DateTime value) { lastUpdTs = value; }

        public string LastUpdUserId { get { return lastUpdUserId; } set { lastUpdUserId = value; } }
        public string getLastUpdUserId() { return lastUpdUserId; }
        public void setLastUpdUserId(string value) { lastUpdUserId = value; }

        /// <summary>
        /// Backed by workStationId, which starts null; getString writes null as an empty string, so
        /// after a round trip the value reads as "" rather than null.
        /// </summary>
        public string WorkStationId { get { return workStationId; } set { workStationId = value; } }

    

        /// <summary>
        /// Concatenates the encrypted values with "##" after each one, including the last, so the
        /// result always ends with the separator. Null strings become empty and other strings are
        /// trimmed before encryption.
        /// </summary>
        public string getString()
        {
            string buff = "";

            Utility.Standard.Util.DtoEncryptDecrypt encrptDec = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                // Numeric values go through Convert.ToString with the current culture; for example
                // AccountNbr 1234 becomes the text "1234" before encryption.
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getAccountNbr())) + "##";
                buff = buff + encrptDec.stringEncryption((getPermitCD() == null ? "" : getPermitCD().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getPermitCCYY())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getSeqNbr())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getSuppNbr())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getAxleSeqNbr())) + "##";
                buff = buff + encrptDec.stringEncryption((getEquipmentType() == null ? "" : getEquipmentType().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getNoOfTires())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getAxleCapacity())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getTireWidth())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getTireRating())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getAxleWeight())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getAxleSpacing())) + "##";
                // An unset LastUpdTs (DateTime.MinValue) is encoded as an empty string, so
                // setObject can map it back to MinValue instead of parsing a date; any other value
                // uses the current-culture DateTime.ToString.
                buff = buff + encrptDec.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString())) + "##";
                buff = buff + encrptDec.stringEncryption((getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption((WorkStationId == null ? "" : WorkStationId.Trim())) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return buff;
        }

        /// <summary>
        /// Overwrites this object's values from a string produced by getString; stringDecryption
        /// receives the field count and returns the array whose slots cnt then consumes in order.
        /// </summary>
        public void setObject(string tempString)
        {
            int noOfFields = 17;
            string[] fielValue = new string[noOfFields];

            Utility.Standard.Util.DtoEncryptDecrypt encrptDec = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                int cnt = 0;

                fielValue = encrptDec.stringDecryption(tempString, noOfFields);

                // Every numeric slot is parsed with Convert, so an empty or non-numeric slot
                // throws FormatException, which the catch rethrows; values set before the failing
                // slot stay changed.
                setAccountNbr(System.Convert.ToInt32(fielValue[cnt++]));
                setPermitCD(fielValue[cnt++]);
                setPermitCCYY(System.Convert.ToInt16(fielValue[cnt++]));
                setSeqNbr(System.Convert.ToInt32(fielValue[cnt++]));
                setSuppNbr(System.Convert.ToInt16(fielValue[cnt++]));
                setAxleSeqNbr(System.Convert.ToInt32(fielValue[cnt++]));
                setEquipmentType(fielValue[cnt++]);
                setNoOfTires(System.Convert.ToInt32(fielValue[cnt++]));
                setAxleCapacity(System.Convert.ToInt32(fielValue[cnt++]));
                setTireWidth(System.Convert.ToInt32(fielValue[cnt++]));
                setTireRating(System.Convert.ToInt32(fielValue[cnt++]));
                setAxleWeight(System.Convert.ToInt32(fielValue[cnt++]));
                setAxleSpacing(System.Convert.ToDecimal(fielValue[cnt++]));
                // The timestamp slot is read twice, once for the empty test and once to parse, so
                // cnt is advanced only after the statement.
                setLastUpdTs(fielValue[cnt] == "" ? DateTime.MinValue : Convert.ToDateTime(fielValue[cnt])); cnt++;
                setLastUpdUserId(fielValue[cnt++]);
                // WorkStationId is the last slot read; string slots are assigned as returned, so
                // whitespace trimmed by getString is not restored.
                this.WorkStationId = fielValue[cnt++];
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private int accountNbr;
        private string permitCD;
        private short permitCCYY;
        private int seqNbr;
        private short suppNbr;
        private int axleSeqNbr;
        private string equipmentType;
        private int noOfTires;
        private int axleCapacity;
        private int tireWidth;
        private int tireRating;
        private int axleWeight;
        private decimal axleSpacing;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        private string workStationId;
    }
}
