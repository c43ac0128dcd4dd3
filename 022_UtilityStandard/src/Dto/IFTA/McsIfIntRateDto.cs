namespace Utility.Standard.Dto.IFTA
{
    using System;
    using Utility.Standard.Util;
    /// <summary>
    /// Carries one set of interest rates, the IFTA annual and monthly rates and the IRS annual
    /// rate, effective from EffDt. It can be copied or passed through the encrypted "##" string.
    /// </summary>
    public class McsIfIntRateDto
    {
        #region private members
        private System.DateTime effDt;
        private decimal iftaAnnualRate;
        private decimal iftaMonthlyRate;
        private decimal irsAnnualRate;
        private System.DateTime lastUpdTs;
        private string lastUpdUserid;
        #endregion  private members
        #region constructors
        /// <summary>
        /// The default constructor.
        /// </summary>
        public McsIfIntRateDto() { }
        /// <summary>
        /// Copy constructor, based on another object.
        /// </summary>
        /// <param name="mcsIfIntRate">The other object.</param>
        public McsIfIntRateDto(McsIfIntRateDto mcsIfIntRate)
        {
            // Copies every field. A null argument throws NullReferenceException.
            this.effDt = mcsIfIntRate.EffDt;
            this.iftaAnnualRate = mcsIfIntRate.IftaAnnualRate;
            this.iftaMonthlyRate = mcsIfIntRate.IftaMonthlyRate;
            this.irsAnnualRate = mcsIfIntRate.IrsAnnualRate;
            this.lastUpdTs = mcsIfIntRate.LastUpdTs;
            this.lastUpdUserid = mcsIfIntRate.LastUpdUserid;
        }
        #endregion
        #region public methods
        /// <summary>
        ///  for column EFF_DT, type DATE Effective Date for the tax. Refer to account table for tax.
        /// </summary>
        public System.DateTime EffDt
        {
            set { effDt = value; }
            get { return effDt; }

        }
        /// <summary>
        ///  for column IFTA_ANNUAL_RATE, type NUMBER IFTA Annual Rate
        /// </summary>
        public decimal IftaAnnualRate
        {
            set { iftaAnnualRate = value; }
            get { return iftaAnnualRate; }

        }
        /// <summary>
        ///  for column IFTA_MONTHLY_RATE, type NUMBER IFTA Monthly Rate
        /// </summary>
        public decimal IftaMonthlyRate
        {
            set { iftaMonthlyRate = value; }
            get { return iftaMonthlyRate; }

        }
        /// <summary>
        ///  for column IRS_ANNUAL_RATE, type NUMBER IRS Annual Rate
        /// </summary>
        public decimal IrsAnnualRate
        {
            set { irsAnnualRate = value; }
            get { return irsAnnualRate; }

        }
        /// <summary>
        ///  for column LAST_UPD_TS, type TIMESTAMP (11) Timestamp since last update
        /// </summary>
        public System.DateTime LastUpdTs
        {
            set { lastUpdTs = value; }
            get { return lastUpdTs; }

        }
        /// <summary>
        ///  for column LAST_UPD_USERID, type VARCHAR2 (8) Userid of last to update
        /// </summary>
        public string LastUpdUserid
        {
            set { lastUpdUserid = value; }
            get { return lastUpdUserid; }

        }
        /// <summary>
        /// Returns string contains encrypted values of McsIfIntRateDto separated by ##.
        /// This string will be passed to application along with other DTOs for insertion in web database
        /// </summary>
        /// <returns>
        /// String contains ## separated value 
        /// </returns>
        public string getString()
        {
            string completeString = "";
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();

            try
            {
                // EffDt goes first and setObject reads it first. An unset date (DateTime.MinValue)
                // is sent as empty. Any other date goes through StringUtil.DateTimeToString.
                completeString = completeString + dtoED.stringEncryption((EffDt == (DateTime.MinValue)) ? "" : StringUtil.DateTimeToString(EffDt)) + "##";
                // Convert.ToString formats a decimal with the current culture, so 0.0125 becomes
                // "0.0125" or "0,0125" depending on the machine. The trailing zeros a decimal
                // keeps are written too, so 1.50 goes out as "1.50".
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(IftaAnnualRate)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(IftaMonthlyRate)) + "##";
                completeString = completeString + dtoED.stringEncryption(System.Convert.ToString(IrsAnnualRate)) + "##";
                completeString = completeString + dtoED.stringEncryption((LastUpdTs == (DateTime.MinValue)) ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";
                completeString = completeString + dtoED.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return completeString;
        }

        /// <summary>
        /// Sets values of this data transfer object from string.This string will be passed to application along with other
        /// DTOs and this service returns data to web database for resreving
        /// </summary>
        /// <param name="tempString">
        /// String contains encrypted ## separated value 
        /// </param>
        public void setObject(string tempString)
        {
            // Six pieces, one for each field in getString order.
            int length = 6;
            string[] stringList = new string[length];
            DtoEncryptDecrypt dtoED = new DtoEncryptDecrypt();
            try
            {
                int index = 0;
                stringList = dtoED.stringDecryption(tempString, length);
                EffDt = StringUtil.ConvertToDateTime(stringList[index++]);
                // Convert.ToDecimal parses with the current culture, so both ends must agree on
                // the decimal separator. An empty piece throws FormatException.
                IftaAnnualRate = System.Convert.ToDecimal(stringList[index++]);
                IftaMonthlyRate = System.Convert.ToDecimal(stringList[index++]);
                IrsAnnualRate = System.Convert.ToDecimal(stringList[index++]);
                LastUpdTs = StringUtil.ConvertToDateTime(stringList[index++]);
                LastUpdUserid = stringList[index++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
    }
}
