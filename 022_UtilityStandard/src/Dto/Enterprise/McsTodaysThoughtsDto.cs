/*
 * Holds one thought text keyed by a day number and office, with audit fields, and converts it to
 * and from an encrypted string. getString writes five fields in a fixed order, each encrypted on
 * its own and followed by "##". setObject asks stringDecryption for five pieces and assigns them
 * back in that order.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.Enterprise {
    public class McsTodaysThoughtsDto {
        /// <summary>
        /// Both backing fields start at their type defaults: 0 for dayId and DateTime.MinValue for
        /// lastUpdTs. getString writes that MinValue as an empty field.
        /// </summary>
        private Int16 dayId = new Int16();
        private System.DateTime lastUpdTs = new System.DateTime();
        private String lastUpdUserid;

        private String officeId;
        private String thoughtTxt;
        #region "Constructors"
        public McsTodaysThoughtsDto() {
        }

        /// <summary>
        /// Copies straight into the backing fields. The result matches going through the
        /// properties, since they do nothing but get and set.
        /// </summary>
        public McsTodaysThoughtsDto(McsTodaysThoughtsDto mcsTodaysThoughts) {
            dayId = mcsTodaysThoughts.DayId;
            lastUpdTs = mcsTodaysThoughts.LastUpdTs;
            lastUpdUserid = mcsTodaysThoughts.LastUpdUserid;
            officeId = mcsTodaysThoughts.OfficeId;
            thoughtTxt = mcsTodaysThoughts.ThoughtTxt;
        }
        #endregion
        #region "Properties"
        public Int16 DayId {
            get { return dayId; }
            set { dayId = value; }
        }
        public System.DateTime LastUpdTs {
            set { lastUpdTs = value; }
            get { return lastUpdTs; }
        }
        public String LastUpdUserid {
            set { lastUpdUserid = value; }
            get { return lastUpdUserid; }
        }
        public String OfficeId {
            set { officeId = value; }
            get { return officeId; }
        }
        public String ThoughtTxt {
            set { thoughtTxt = value; }
            get { return thoughtTxt; }
        }
        #endregion
        #region "Public methods"

        /*
        *  Gets the delimited string of properties.
        */
        public String getString() {
            String tempString = "";

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try {
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.DayId)) + "##";
                // Unlike the sibling DTOs, the timestamp is formatted with DateTime.ToString(),
                // whose pattern follows the current culture. setObject reads it back with
                // StringUtil.ConvertToDateTime. A MinValue timestamp is written as an empty field.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.LastUpdTs == DateTime.MinValue) ? "" : (this.LastUpdTs.ToString())) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.LastUpdUserid == null) ? "" : this.LastUpdUserid.Trim()) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.OfficeId == null) ? "" : this.OfficeId.Trim()) + "##";
                // Null strings become empty fields and other strings are trimmed, so "  Be kind "
                // is stored as "Be kind".
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((this.ThoughtTxt == null) ? "" : this.ThoughtTxt.Trim()) + "##";
            } catch (Exception ex) {
                throw ex;
            }

            return tempString;
        }


        public void setObject(String tempString) {

            int tempArrayLength = 5;
            String[] tempArray = new String[tempArrayLength];

            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();

            try {

                int arrCnt = 0;
                tempArray = dtoEncryptDecrypt.stringDecryption(tempString, tempArrayLength);
                // Convert.ToInt16 throws OverflowException for a number above 32767 or below
                // -32768, and FormatException for non-numeric text. Either is rethrown from the
                // catch.
                this.DayId = Convert.ToInt16(tempArray[arrCnt++]);
                this.LastUpdTs = StringUtil.ConvertToDateTime(tempArray[arrCnt++]);
                this.LastUpdUserid = tempArray[arrCnt++];
                this.OfficeId = tempArray[arrCnt++];
                this.ThoughtTxt = tempArray[arrCnt++];
            } catch (Exception ex) {
                throw ex;
            }
        }
       #endregion
    }
}
