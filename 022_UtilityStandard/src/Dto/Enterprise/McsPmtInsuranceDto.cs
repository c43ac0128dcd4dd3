/*
 * Holds one insurance row and converts it to and from a "##"-delimited string of 17 encoded
 * pieces. Values live only behind properties. getString writes them in declaration order, trimming
 * text, turning null text into "" and turning unset dates into "". setObject splits and decodes
 * the string with the count 17 and assigns each piece by position, so both methods must keep the
 * same order and count.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// This class represents the DTO for MCS_PMT_INSURANCE.
    /// </summary>
    public class McsPmtInsuranceDto
    {
        #region properties

        /// <summary>
        /// Slot 0. setObject reads it with Convert.ToInt32, so an empty piece raises
        /// FormatException.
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
        /// Slot 1, an int read with Convert.ToInt32, so text such as "1000000" parses but a decimal
        /// like "1.5" throws FormatException.
        /// </summary>
        private int coverageLiability;
        /// <summary>
        /// holds coverage_liability
        /// </summary>
        public int CoverageLiability
        {
            get { return coverageLiability; }
            set { this.coverageLiability = value; }
        }

        /// <summary>
        /// Slot 2. It is trimmed on the way out, with null written as "", and assigned raw on the
        /// way back.
        /// </summary>
        private string coverageTypeInd;
        /// <summary>
        /// holds coverage_type_ind
        /// </summary>
        public string CoverageTypeInd
        {
            get { return coverageTypeInd; }
            set { this.coverageTypeInd = value; }
        }

        /// <summary>
        /// Slot 3. DateTime.MinValue is written as "" instead of formatted text.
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

        /// <summary>
        /// Int16, slot 5, read with Convert.ToInt16, which throws OverflowException above 32767.
        /// </summary>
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

        private string formTypeInd;
        /// <summary>
        /// holds form_type_ind
        /// </summary>
        public string FormTypeInd
        {
            get { return formTypeInd; }
            set { this.formTypeInd = value; }
        }

        /// <summary>
        /// Slot 8. Like the other three dates here, an unset value travels as "" and is handed to
        /// StringUtil.ConvertToDateTime when read.
        /// </summary>
        private DateTime insuranceCancelDt;
        /// <summary>
        /// holds insurance_cancel_dt
        /// </summary>
        public DateTime InsuranceCancelDt
        {
            get { return insuranceCancelDt; }
            set { this.insuranceCancelDt = value; }
        }

        /// <summary>
        /// Slot 9, trimmed when written; null becomes "".
        /// </summary>
        private string insuranceCompany;
        /// <summary>
        /// holds insurance_company
        /// </summary>
        public string InsuranceCompany
        {
            get { return insuranceCompany; }
            set { this.insuranceCompany = value; }
        }

        /// <summary>
        /// Slot 10, written as "" when unset and otherwise through StringUtil.DateTimeToString.
        /// </summary>
        private DateTime insuranceEffDt;
        /// <summary>
        /// holds insurance_eff_dt
        /// </summary>
        public DateTime InsuranceEffDt
        {
            get { return insuranceEffDt; }
            set { this.insuranceEffDt = value; }
        }

        /// <summary>
        /// Slot 11, the last date before the permit and policy text values.
        /// </summary>
        private DateTime insuranceReceiveDt;
        /// <summary>
        /// holds insurance_receive_dt
        /// </summary>
        public DateTime InsuranceReceiveDt
        {
            get { return insuranceReceiveDt; }
            set { this.insuranceReceiveDt = value; }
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
        /// Slot 14, the last text value before the two Int16 numbers.
        /// </summary>
        private string policyNbr;
        /// <summary>
        /// holds policy_nbr
        /// </summary>
        public string PolicyNbr
        {
            get { return policyNbr; }
            set { this.policyNbr = value; }
        }

        /// <summary>
        /// Int16, slot 15, read with Convert.ToInt16.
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

        /// <summary>
        /// Int16, slot 16, the final piece and therefore the last value read by setObject.
        /// </summary>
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
        /// Leaves numbers at 0, dates at DateTime.MinValue and strings at null, so getString writes
        /// empty pieces for all four dates.
        /// </summary>
        public McsPmtInsuranceDto() { }
        /// <summary>
        /// Copies all 17 values through the source's properties. A null argument throws
        /// NullReferenceException.
        /// </summary>
        public McsPmtInsuranceDto(McsPmtInsuranceDto mcsPmtInsurance)
        {

            this.can = mcsPmtInsurance.Can;
            this.coverageLiability = mcsPmtInsurance.CoverageLiability;
            this.coverageTypeInd = mcsPmtInsurance.CoverageTypeInd;
            this.createTs = mcsPmtInsurance.CreateTs;
            this.createUserid = mcsPmtInsurance.CreateUserid;
            this.flExpCcyy = mcsPmtInsurance.FlExpCcyy;
            this.flNbr = mcsPmtInsurance.FlNbr;
            this.formTypeInd = mcsPmtInsurance.FormTypeInd;
            this.insuranceCancelDt = mcsPmtInsurance.InsuranceCancelDt;
            this.insuranceCompany = mcsPmtInsurance.InsuranceCompany;
            this.insuranceEffDt = mcsPmtInsurance.InsuranceEffDt;
            this.insuranceReceiveDt = mcsPmtInsurance.InsuranceReceiveDt;
            this.permitNbr = mcsPmtInsurance.PermitNbr;
            this.permitType = mcsPmtInsurance.PermitType;
            this.policyNbr = mcsPmtInsurance.PolicyNbr;
            this.seqNbr = mcsPmtInsurance.SeqNbr;
            this.supNbr = mcsPmtInsurance.SupNbr;
        }

        /// <summary>
        /// Convert mcsPmtInsuranceDto to string with delimiter
        /// </summary>
        /// <returns>string</returns>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Each value becomes text, is encoded, and is followed by "##". The separator is
                // added after encoding, which lets setObject split before decoding.
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.CoverageLiability)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.CoverageTypeInd != null ? this.CoverageTypeInd.Trim() : "") + "##";
                // The MinValue check turns an unset date into "" rather than the formatted minimum
                // date.
                tempString += dtoEncryptDecrypt.stringEncryption(this.CreateTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.CreateTs)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.CreateUserid != null ? this.CreateUserid.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.FlExpCcyy)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.FlNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.FormTypeInd != null ? this.FormTypeInd.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.InsuranceCancelDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.InsuranceCancelDt)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.InsuranceCompany != null ? this.InsuranceCompany.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.InsuranceEffDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.InsuranceEffDt)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.InsuranceReceiveDt == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.InsuranceReceiveDt)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.PermitNbr != null ? this.PermitNbr.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.PermitType != null ? this.PermitType.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(this.PolicyNbr != null ? this.PolicyNbr.Trim() : "") + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SeqNbr)) + "##";
                tempString += dtoEncryptDecrypt.stringEncryption(Convert.ToString(this.SupNbr)) + "##";
            }
            catch (Exception ex)
            {
                // Any failure is passed on to the caller, and no partial string is returned.
                throw ex;
            }
            // Seventeen encoded pieces, each followed by "##".
            return tempString;
        }

        /// <summary>
        /// Get mcsPmtInsuranceDto through string
        /// </summary>
        /// <param name="tempString"></param>
        /// <returns></returns>
        public void setObject(String tempString)
        {
            // Must equal both the pieces written by getString and the pos++ reads below; adding a
            // property means updating all three in the same slot order.
            int totalProperties = 17;
            String[] temp = new string[totalProperties];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int pos = 0;
                // Indexes 0 to 16 are read below, so a shorter array fails part way through with
                // properties already changed.
                temp = dtoEncryptDecrypt.stringDecryption(tempString, totalProperties);

                // Post-increment reads the current slot and then advances, so the order of these
                // lines is the wire order.
                this.Can = Convert.ToInt32(temp[pos++]);
                this.CoverageLiability = Convert.ToInt32(temp[pos++]);
                this.CoverageTypeInd = temp[pos++];
                this.CreateTs = StringUtil.ConvertToDateTime(temp[pos++]);
                this.CreateUserid = temp[pos++];
                this.FlExpCcyy = Convert.ToInt16(temp[pos++]);
                this.FlNbr = Convert.ToInt16(temp[pos++]);
                this.FormTypeInd = temp[pos++];
                this.InsuranceCancelDt = StringUtil.ConvertToDateTime(temp[pos++]);
                this.InsuranceCompany = temp[pos++];
                this.InsuranceEffDt = StringUtil.ConvertToDateTime(temp[pos++]);
                this.InsuranceReceiveDt = StringUtil.ConvertToDateTime(temp[pos++]);
                this.PermitNbr = temp[pos++];
                this.PermitType = temp[pos++];
                this.PolicyNbr = temp[pos++];
                this.SeqNbr = Convert.ToInt16(temp[pos++]);
                this.SupNbr = Convert.ToInt16(temp[pos++]);
            }
            catch (Exception ex)
            {
                // Properties assigned before the failing conversion keep their new values.
                throw ex;
            }
        }
        #endregion
    }
}
