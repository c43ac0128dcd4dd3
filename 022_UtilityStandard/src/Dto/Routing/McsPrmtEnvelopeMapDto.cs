/*
 * Carries eleven values for one envelope map record (envelope and map identifiers, a map position
 * and audit fields) and converts them to and from one delimited string. The private fields back
 * plain get/set properties, and the copy constructor duplicates them. getString passes each value
 * through DtoEncryptDecrypt.stringEncryption in a fixed order and ends each entry with "##".
 * setObject hands such a string to stringDecryption with a count of 11 and assigns the returned
 * entries back by position. The two methods therefore share one field order, and a field added to
 * one must be added at the same position in the other.
 */
using System;


using Utility.Standard.Util;

namespace Utility.Standard.Dto.Routing
{
    /// <summary>
    /// Description: DTO for prmt.envelope_seg_map table.
    /// </summary>
    public class McsPrmtEnvelopeMapDto
    {
        /// <summary>
        /// Backing fields for the properties below. No property validates or changes what it
        /// stores, so getString reads exactly the values last set.
        /// </summary>
        private string envelopeF;
        private int envelopeSeqNbr;
        private int envelopeUid1;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private short mapPosition;
        private int mapSeqNbr;
        private int mapUid1;
        private string officeId;
        private string supportUserid;
        private string workstationId;
        public McsPrmtEnvelopeMapDto()
        {
        }

        /// <summary>
        /// Copies field by field through the source's getters. All fields are value types or
        /// immutable strings, so the two objects share nothing that can change underneath either. A
        /// null argument throws NullReferenceException on the first read.
        /// </summary>
        public McsPrmtEnvelopeMapDto(McsPrmtEnvelopeMapDto mcsPrmtEnvelopeMap)
        {
            this.envelopeF = mcsPrmtEnvelopeMap.EnvelopeF;
            this.envelopeSeqNbr = mcsPrmtEnvelopeMap.EnvelopeSeqNbr;
            this.envelopeUid1 = mcsPrmtEnvelopeMap.EnvelopeUid1;
            this.lastUpdTs = mcsPrmtEnvelopeMap.LastUpdTs;
            this.lastUpdUserid = mcsPrmtEnvelopeMap.LastUpdUserid;
            this.mapPosition = mcsPrmtEnvelopeMap.MapPosition;
            this.mapSeqNbr = mcsPrmtEnvelopeMap.MapSeqNbr;
            this.mapUid1 = mcsPrmtEnvelopeMap.MapUid1;
            this.officeId = mcsPrmtEnvelopeMap.OfficeId;
            this.supportUserid = mcsPrmtEnvelopeMap.SupportUserid;
            this.workstationId = mcsPrmtEnvelopeMap.WorkstationId;
        }

        public string EnvelopeF
        {
            get { return envelopeF; }
            set { envelopeF = value; }
        }

        public int EnvelopeSeqNbr
        {
            get { return envelopeSeqNbr; }
            set { envelopeSeqNbr = value; }
        }
        public int EnvelopeUid1
        {
            get { return envelopeUid1; }
            set { envelopeUid1 = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }
        /// <summary>
        /// Stored as a short, so it holds -32768 to 32767. setObject rebuilds it with
        /// StringUtil.ConvertToShort.
        /// </summary>
        public short MapPosition
        {
            get { return mapPosition; }
            set { mapPosition = value; }
        }

        public int MapSeqNbr
        {
            get { return mapSeqNbr; }
            set { mapSeqNbr = value; }
        }

        public int MapUid1
        {
            get { return mapUid1; }
            set { mapUid1 = value; }
        }
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }
        public string SupportUserid
        {
            get { return supportUserid; }
            set { supportUserid = value; }
        }
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }


        /// <summary>
        /// Purpose: Returns the string
        /// Description: Public method, allows the user to get an encrypted string of the object
        /// </summary>
        /// <returns>string tempString</returns>
        public String getString()
        {
            // Built by appending one entry per field, each an encrypted value followed by "##".
            // With eleven fields the result holds eleven separators, including a trailing one.
            String tempString = "";
            var dtoEncryptDecrypt = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                // Null is written the same as an empty string, so the output cannot tell them
                // apart. Trim also removes outer whitespace: "  A1 " goes out as "A1", so a round
                // trip does not always give back the exact value that was set.
                tempString += dtoEncryptDecrypt.stringEncryption(this.EnvelopeF == null ? "" : this.EnvelopeF.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.EnvelopeSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.EnvelopeUid1)) + "##";
                // A DateTime that was never assigned equals DateTime.MinValue, so an unset
                // timestamp is written as an empty entry rather than as a formatted date.
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : Utility.Standard.Util.StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid == null ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.MapPosition)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.MapSeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.MapUid1)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.SupportUserid == null ? "" : this.SupportUserid.Trim()) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return tempString;
        }
        /// <summary>
        /// Purpose: Populates the DTO class with the string
        /// Description: Public method, allows the user to populate the object with an encrypted string
        /// </summary>
        /// <param name="tempString">string tempString contains all the members of the class</param> 

        public void setObject(String tempString)
        {
            // Must equal the number of entries getString writes, which is 11. It is passed to
            // stringDecryption, which returns the array read below.
            int stringSize = 11;
            String[] values = new String[stringSize];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                values = dtoEncryptDecrypt.stringDecryption(tempString, stringSize);
                // Each i++ moves to the next entry, so these assignments must follow the exact
                // order used in getString. Swapping two lines would put, for example, a map
                // sequence number into the envelope sequence number.
                this.EnvelopeF = values[i++];
                this.EnvelopeSeqNbr = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.EnvelopeUid1 = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.LastUpdTs = Utility.Standard.Util.StringUtil.ConvertToDateTime(values[i++]);
                this.LastUpdUserid = values[i++];
                this.MapPosition = Utility.Standard.Util.StringUtil.ConvertToShort(values[i++]);
                this.MapSeqNbr = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.MapUid1 = Utility.Standard.Util.StringUtil.ConvertToInt(values[i++]);
                this.OfficeId = values[i++];
                this.SupportUserid = values[i++];
                this.WorkstationId = values[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }

    }
}
