/*
 * Extends the deposit pay-type record with a history timestamp and a row number, and converts just
 * those two values to and from an encrypted string. Its getString and setObject do not override
 * the base methods but hide them. Which pair runs therefore depends on the compile-time type of
 * the reference, and the derived pair writes and reads only HistTs and Uid. Inherited pay-type
 * fields are neither serialized nor copied by this class.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>
    /// MvDepositPayTypeHist object for NCI Area
    /// </summary>
    /// 

    public class MvDepositPayTypeHistDto : MvDepositPayTypeDto
    {
        #region Private Variables

        private DateTime histTs;
        private int uid;

        #endregion

        #region constructors
        public MvDepositPayTypeHistDto()
        {
        }

        /// <summary>
        /// Runs the base parameterless constructor and copies only histTs and uid. Inherited fields
        /// such as DepId and the totals stay at their defaults in the new object.
        /// </summary>
        public MvDepositPayTypeHistDto(MvDepositPayTypeHistDto mvDepositPayTypeHist)
        {
            this.histTs = mvDepositPayTypeHist.HistTs;
            this.uid = mvDepositPayTypeHist.Uid;

        }

        #endregion

        #region properties

        /// <summary>
        /// hist_ts property of data base Table table(MV_DEPOSIT_PAY_TYPE_HIST)
        /// </summary>
        public DateTime HistTs
        {
            get
            {
                return this.histTs;
            }
            set { this.histTs = value; }

        }

        /// <summary>
        /// uid property of data base Table table(MV_DEPOSIT_PAY_TYPE_HIST)
        /// </summary>
        public int Uid
        {
            get
            {
                return this.uid;
            }
            set { this.uid = value; }

        }

        #endregion

        #region public method
        /// <summary>
        /// Returns two encrypted pieces, HistTs then Uid, each followed by "##". A HistTs of
        /// DateTime.MinValue is written as an empty string, and a Uid of 0 is written as "0".
        /// </summary>
        public string getString()
        {
            string tempString = "";

            DtoEncryptDecrypt encobj = new DtoEncryptDecrypt();
            try
            {
                tempString += encobj.stringEncryption((this.HistTs == DateTime.MinValue) ? "" : this.HistTs.ToString()) + "##";
                tempString += encobj.stringEncryption(Convert.ToString(this.Uid)) + "##";

            }
            catch (Exception Exc)
            {
                throw Exc;
            }

            return tempString;

        }

        /// <summary>
        /// Requests two entries from stringDecryption and reads them in the order getString wrote
        /// them.
        /// </summary>
        public void setObject(string tempString)
        {
            int ind = 2;
            string[] fields = new string[ind];
            DtoEncryptDecrypt encobj = new DtoEncryptDecrypt();

            try
            {

                int j = 0;

                fields = encobj.stringDecryption(tempString, ind);
                string histTsText = fields[j++];
                // A null or empty piece maps back to DateTime.MinValue, matching how getString
                // writes that value. Any other text is parsed by Convert.ToDateTime with the
                // current culture, which must match the culture that formatted it.
                this.HistTs = string.IsNullOrEmpty(histTsText) ? DateTime.MinValue : Convert.ToDateTime(histTsText);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric entry, and
                // HistTs has already been set by the time that happens.
                this.Uid = Convert.ToInt32(fields[j++]);

            }
            catch (Exception exc)
            {
                throw exc;
            }

        }

        #endregion

    }
}
