/*
 * Holds one hazard-class row and converts it to and from a "##"-delimited string of 12 encoded
 * pieces. Values live only behind properties. getString writes them in a fixed order, and
 * setObject reads them back by position with the count 12. Unset create and update timestamps
 * travel as empty text, and text values are trimmed on the way out.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// This class represents the DTO for MCS_PMT_HAZ_CLASS.
    /// </summary>
    public class McsPmtHazClassDto
    {
        #region properties

        /// <summary>
        /// Slot 0. setObject reads it with Convert.ToInt32, which throws FormatException on "" or
        /// non-numeric text and returns 0 for null.
        /// </summary>
        private int can;
        /// <summary>
        /// holds can
        /// </summary>
        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }

        /// <summary>
        /// Slot 1. DateTime.MinValue, the default for an unset date, is written as "" rather than
        /// formatted.
        /// </summary>
        private DateTime createTs;
        /// <summary>
        /// holds create_ts
        /// </summary>
        public DateTime CreateTs
        {
            get { return createTs; }
            set { this.createTs = value; }
        }

        private string createUserid;
        /// <summary>
        /// holds create_userid
        /// </summary>
        public string CreateUserid
        {
            get { return createUserid; }
            set { this.createUserid = value; }
        }

        private Int16 flExpCcyy;
        /// <summary>
        /// holds fl_exp_ccyy
        /// </summary>
        public Int16 FlExpCcyy
        {
            get { return flExpCcyy; }
            set { this.flExpCcyy = value; }
        }

        private Int16 flNbr;
        /// <summary>
        /// holds fl_nbr
        /// </summary>
        public Int16 FlNbr
        {
            get { return flNbr; }
            set { this.flNbr = value; }
        }

        /// <summary>
        /// Slot 5. getString writes null as "" and trims other values, so surrounding spaces do not
        /// survive a round trip.
        /// </summary>
        private string hazardClassInd;
        /// <summary>
        /// holds hazard_class_ind
        /// </summary>
        public string HazardClassInd
        {
            get { return hazardClassInd; }
            set { this.hazardClassInd = value; }
        }

        private DateTime lastUpdTs;
        /// <summary>
        /// holds last_upd_ts
        /// </summary>
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { this.lastUpdTs = value; }
        }

        private string lastUpdUserid;
        /// <summary>
        /// holds last_upd_userid
        /// </summary>
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { this.lastUpdUserid = value; }
        }

        private string permitNbr;
        /// <summary>
        /// holds permit_nbr
        /// </summary>
        public string PermitNbr
        {
            get { return permitNbr; }
            set { this.permitNbr = value; }
        }

        private string permitType;
        /// <summary>
        /// holds permit_type
        /// </summary>
        public string PermitType
        {
            get { return permitType; }
            set { this.permitType = value; }
        }

        /// <summary>
        /// Int16, slot 10, read back with Convert.ToInt16, which throws OverflowException for text
        /// outside -32768..32767 such as "40000".
        /// </summary>
        private Int16 seqNbr;
        /// <summary>
        /// holds seq_nbr
        /// </summary>
        public Int16 SeqNbr
        {
            get { return seqNbr; }
            set { this.seqNbr = value; }
        }

        private Int16 supNbr;
        /// <summary>
        /// holds sup_nbr
        /// </summary>
        public Int16 SupNbr
        {
            get { return supNbr; }
            set { this.supNbr = value; }
        }

        #endregion

        #region public methods
        /// <summary>
        /// Numbers start at 0, dates at DateTime.MinValue and strings at null.
        /// </summary>
        public McsPmtHazClassDto() { }
        /// <summary>
        /// Copies the 12 values through the source's properties. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public McsPmtHazClassDto(McsPmtHazClassDto mcsPmtHazClass)
        {

            this.can = mcsPmtHazClass.Can;
            this.createTs = mcsPmtHazClass.CreateTs;
            this.createUserid = mcsPmtHazClass.CreateUserid;
            this.flExpCcyy = mcsPmtHazClass.FlExpCcyy;
            this.flNbr = mcsPmtHazClass.FlNbr;
            this.hazardClassInd = mcsPmtHazClass.HazardClassInd;
            this.lastUpdTs = mcsPmtHazClass.LastUpdTs;
            this.lastUpdUserid = mcsPmtHazClass.LastUpdUserid;
            this.permitNbr = mcsPmtHazClass.PermitNbr;
            this.permitType = mcsPmtHazClass.PermitType;
            this.seqNbr = mcsPmtHazClass.SeqNbr;
            this.supNbr = mcsPmtHazClass.SupNbr;
        }

        /// <summary>
        /// Convert mcsPmtHazClassDto to string with delimiter
        /// </summary>
        /// <returns>string</returns>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Each piece is the encoded text followed by "##", so the result for 12 values
                // ends with "##".
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                // Maps an unset timestamp to "", which setObject then passes to
                // StringUtil.ConvertToDateTime.
                tempString += dtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.CreateUserid != null ? this.CreateUserid.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.FlNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.HazardClassInd != null ? this.HazardClassInd.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.LastUpdTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.LastUpdUserid != null ? this.LastUpdUserid.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.PermitNbr != null ? this.PermitNbr.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.PermitType != null ? this.PermitType.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return tempString;
        }

        /// <summary>
        /// Get mcsPmtHazClassDto through string
        /// </summary>
        /// <param name="tempString"></param>
        /// <returns></returns>
        public void setObject(String tempString)
        {
            // Must match the 12 pieces written by getString and the 12 pos++ reads below.
            int totalProperties = 12;
            String[] temp = new string[totalProperties];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int pos = 0;
                // Indexes 0 to 11 are read below, so a shorter array throws
                // IndexOutOfRangeException after earlier properties have been overwritten.
                temp = dtoEncryptDecrypt.stringDecryption(tempString, totalProperties);

                this.Can = Convert.ToInt32(temp[pos++]);
                this.CreateTs = StringUtil.ConvertToDateTime(temp[pos++]);
                this.CreateUserid = temp[pos++];
                // Convert.ToInt16 parses the piece and throws if it is empty or out of the Int16
                // range.
                this.FlExpCcyy = Convert.ToInt16(temp[pos++]);
                this.FlNbr = Convert.ToInt16(temp[pos++]);
                this.HazardClassInd = temp[pos++];
                this.LastUpdTs = StringUtil.ConvertToDateTime(temp[pos++]);
                this.LastUpdUserid = temp[pos++];
                this.PermitNbr = temp[pos++];
                this.PermitType = temp[pos++];
                this.SeqNbr = Convert.ToInt16(temp[pos++]);
                this.SupNbr = Convert.ToInt16(temp[pos++]);
            }
            catch (Exception ex)
            {
                // The failure is passed on to the caller, and properties set before it keep their
                // new values.
                throw ex;
            }
        }
        #endregion
    }
}
