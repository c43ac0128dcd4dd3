/*
 * Holds the per-jurisdiction figures of one return, keyed by CAN, FL_NBR, RETURN_YEAR, RETURN_QTR,
 * FUEL_TYPE, AMENDMENT_NBR and JUR. These figures are miles, gallons, the rate, and the
 * calculated, previous and returned tax and interest amounts. Most properties only wrap a private
 * field, but the amount setters round to two decimals on every assignment. getString turns the
 * object into one string: each value's text goes through DtoEncryptDecrypt.stringEncryption and is
 * followed by "##". setObject rebuilds the properties from the array that stringDecryption
 * returns. It reads that array purely by position 0 through 30, so the write order in getString
 * and the read order in setObject must stay the same.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.IFTA {
    public class IfTaxReturnJurisDto 
    {
        #region private variables
        /// <summary>
        /// Unset fields keep the language defaults: 0 for ints and decimals, null for strings and
        /// DateTime.MinValue for dates. getString writes null strings and MinValue dates as empty
        /// text.
        /// </summary>
        private int _CAN;
        private int _FL_NBR;
        private int _RETURN_YEAR;
        private int _RETURN_QTR;
        private string _FUEL_TYPE;
        private int _AMENDMENT_NBR;
        private string _JUR;
        private DateTime _RATE_EFF_DT;
        private string _SURCHARGE_F;
        /// <summary>
        /// Miles and gallons are whole numbers. setObject parses them with Int32.Parse, so a
        /// serialized value with a decimal point or an empty part would throw there.
        /// </summary>
        private int _TOTAL_MILES;
        private int _TOTAL_TAX_MILES;
        private int _TAXABLE_GALLONS;
        private int _TAX_PAID_GALLONS;
        private int _NET_GALLONS;
        private decimal _RATE;
        private decimal _CALC_TAX_AMT_DUE;
        private decimal _CALC_INT_DUE;
        private decimal _PRV_TAX_AMT_DUE;
        private decimal _PRV_INT_AMT_DUE;
        private decimal _RTN_TAX_AMT_DUE;
        private decimal _RTN_INT_AMT_DUE;
        private decimal _ORI_RTN_INT_AMT_DUE;
        private string _WAIVE_INT_F;
        private DateTime _LAST_UPD_TS;
        private string _LAST_UPD_USERID;
        private string _MILE_PERCENTAGE_F;
        private string _FUEL_PERCENTAGE_F;
        #endregion private variables
        #region public variables

        public int CAN
        {
            get { return _CAN; }
            set { _CAN = value; }
        }
        public int FL_NBR
        {
            get { return _FL_NBR; }
            set { _FL_NBR = value; }
        }
        public int RETURN_YEAR
        {
            get { return _RETURN_YEAR; }
            set { _RETURN_YEAR = value; }
        }
        public int RETURN_QTR
        {
            get { return _RETURN_QTR; }
            set { _RETURN_QTR = value; }
        }
        public string FUEL_TYPE
        {
            get { return _FUEL_TYPE; }
            set { _FUEL_TYPE = value; }
        }
        public int AMENDMENT_NBR
        {
            get { return _AMENDMENT_NBR; }
            set { _AMENDMENT_NBR = value; }
        }
        public string JUR
        {
            get { return _JUR; }
            set { _JUR = value; }
        }
        /// <summary>
        /// Read-only text of the rate date in the current culture's short date format. An unset
        /// date gives the short form of DateTime.MinValue, for example 1/1/0001 under en-US, not an
        /// empty string.
        /// </summary>
        public string RATE_EFF_DT_Str
        {
            get { return _RATE_EFF_DT.ToShortDateString(); }
        }

        public DateTime RATE_EFF_DT
        {
            get { return _RATE_EFF_DT; }
            set { _RATE_EFF_DT = value; }
        }
        public string SURCHARGE_F
        {
            get { return _SURCHARGE_F; }
            set { _SURCHARGE_F = value; }
        }
        public int TOTAL_MILES
        {
            get { return _TOTAL_MILES; }
            set { _TOTAL_MILES = value; }
        }
        public int TOTAL_TAX_MILES
        {
            get { return _TOTAL_TAX_MILES; }
            set { _TOTAL_TAX_MILES = value; }
        }
        public int TAXABLE_GALLONS
        {
            get { return _TAXABLE_GALLONS; }
            set { _TAXABLE_GALLONS = value; }
        }
        public int TAX_PAID_GALLONS
        {
            get { return _TAX_PAID_GALLONS; }
            set { _TAX_PAID_GALLONS = value; }
        }
        public int NET_GALLONS
        {
            get { return _NET_GALLONS; }
            set { _NET_GALLONS = value; }
        }
        public decimal RATE
        {
            get { return _RATE; }
            set { _RATE = value; }
        }
        /// <summary>
        /// Every amount setter from here to ORI_RTN_INT_AMT_DUE stores decimal.Round(value, 2),
        /// which rounds a midpoint to the even digit: 10.125 becomes 10.12 and 10.135 becomes
        /// 10.14. RATE above has no rounding and keeps its full precision.
        /// </summary>
        public decimal CALC_TAX_AMT_DUE
        {
            get { return _CALC_TAX_AMT_DUE; }
            set { _CALC_TAX_AMT_DUE = decimal.Round(value, 2); }
        }
        public decimal CALC_INT_DUE
        {
            get { return _CALC_INT_DUE; }
            set { _CALC_INT_DUE = decimal.Round(value, 2); }
        }
        public decimal PRV_TAX_AMT_DUE
        {
            get { return _PRV_TAX_AMT_DUE; }
            set { _PRV_TAX_AMT_DUE = decimal.Round(value, 2); }
        }
        public decimal PRV_INT_AMT_DUE
        {
            get { return _PRV_INT_AMT_DUE; }
            set { _PRV_INT_AMT_DUE = decimal.Round(value, 2); }
        }
        public decimal RTN_TAX_AMT_DUE
        {
            get { return _RTN_TAX_AMT_DUE; }
            set { _RTN_TAX_AMT_DUE = decimal.Round(value, 2); }
        }
        public decimal RTN_INT_AMT_DUE
        {
            get { return _RTN_INT_AMT_DUE; }
            set { _RTN_INT_AMT_DUE = decimal.Round(value, 2); }
        }
        public decimal ORI_RTN_INT_AMT_DUE
        {
            get { return _ORI_RTN_INT_AMT_DUE; }
            set { _ORI_RTN_INT_AMT_DUE = decimal.Round(value, 2); }
        }
        public string WAIVE_INT_F
        {
            get { return _WAIVE_INT_F; }
            set { _WAIVE_INT_F = value; }
        }
        public DateTime LAST_UPD_TS
        {
            get { return _LAST_UPD_TS; }
            set { _LAST_UPD_TS = value; }
        }
        public string LAST_UPD_USERID
        {
            get { return _LAST_UPD_USERID; }
            set { _LAST_UPD_USERID = value; }
        }
        public string MILE_PERCENTAGE_F
        {
            get { return _MILE_PERCENTAGE_F; }
            set { _MILE_PERCENTAGE_F = value; }
        }
        public string FUEL_PERCENTAGE_F
        {
            get { return _FUEL_PERCENTAGE_F; }
            set { _FUEL_PERCENTAGE_F = value; }
        }      
      
        #endregion public variables

        #region CCS Variables
        private string workstationId;
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        private string officeId;
        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        private DateTime createTs;
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        private string createUserid;
        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }
        #endregion CCS Variables

        #region CCS Method
        /// <summary>
        /// Builds the string one field at a time, so 31 values produce 31 "##" separators, the last
        /// one trailing. Each value is converted to text, passed to stringEncryption, then followed
        /// by "##". Null strings go out as empty text and unset dates as empty text. Numbers and
        /// dates are formatted in the current culture, so setObject has to run under the same
        /// culture to parse them back.
        /// </summary>
        public string getString()
        {
            string accString = "";
            DtoEncryptDecrypt encObj = new DtoEncryptDecrypt();
            try
            {
                accString += encObj.stringEncryption(Convert.ToString(CAN)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(FL_NBR)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(RETURN_YEAR)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(RETURN_QTR)) + "##";
                // FUEL_TYPE and JUR are trimmed. SURCHARGE_F and LAST_UPD_USERID below are written
                // untrimmed, so any padding in those two survives the round trip.
                accString += encObj.stringEncryption(FUEL_TYPE == null ? "" : FUEL_TYPE.Trim()) + "##";
                accString += encObj.stringEncryption(Convert.ToString(AMENDMENT_NBR)) + "##";
                accString += encObj.stringEncryption(JUR == null ? "" : JUR.Trim()) + "##";
                // The rate date is written with the culture's default date-and-time text, not the
                // short form that RATE_EFF_DT_Str returns.
                accString += encObj.stringEncryption(RATE_EFF_DT == DateTime.MinValue ? "" : RATE_EFF_DT.ToString()) + "##";
                accString += encObj.stringEncryption(SURCHARGE_F == null ? "" : SURCHARGE_F) + "##";
                accString += encObj.stringEncryption(Convert.ToString(TOTAL_MILES)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(TOTAL_TAX_MILES)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(TAXABLE_GALLONS)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(TAX_PAID_GALLONS)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(NET_GALLONS)) + "##";
                // RATE goes out with whatever precision it holds. The amounts after it already
                // carry at most two decimals because their setters rounded them.
                accString += encObj.stringEncryption(Convert.ToString(RATE)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(CALC_TAX_AMT_DUE)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(CALC_INT_DUE)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(PRV_TAX_AMT_DUE)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(PRV_INT_AMT_DUE)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(RTN_TAX_AMT_DUE)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(RTN_INT_AMT_DUE)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(ORI_RTN_INT_AMT_DUE)) + "##";
                accString += encObj.stringEncryption(WAIVE_INT_F == null ? "" : WAIVE_INT_F.Trim()) + "##";
                accString += encObj.stringEncryption(LAST_UPD_TS == DateTime.MinValue ? "" : LAST_UPD_TS.ToString()) + "##";
                accString += encObj.stringEncryption(LAST_UPD_USERID == null ? "" : LAST_UPD_USERID) + "##";
                accString += encObj.stringEncryption(MILE_PERCENTAGE_F == null ? "" : MILE_PERCENTAGE_F.Trim()) + "##";
                accString += encObj.stringEncryption(FUEL_PERCENTAGE_F == null ? "" : FUEL_PERCENTAGE_F.Trim()) + "##";
                accString += encObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                accString += encObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
                // CreateTs is written with ToString even when unset, unlike the other dates. An
                // unset value therefore goes out as the text of DateTime.MinValue rather than
                // empty.
                accString += encObj.stringEncryption((CreateTs).ToString()) + "##";
                accString += encObj.stringEncryption(CreateUserid == null ? "" : CreateUserid.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return accString;
        }

        /// <summary>
        /// Decrypts accString into parts and assigns each property from its position, in the order
        /// getString writes them. Int32.Parse and decimal.Parse throw on an empty or non-numeric
        /// part, and the catch passes the exception on. Properties assigned before the failing part
        /// keep their new values. String parts are stored as returned, so a null that getString
        /// sent as empty text comes back as an empty string, not null.
        /// </summary>
        public void setObject(string accString)
        {
            int NBR_FIELDS_AGENT_DTO = 31;
            String[] dtoParts = new String[NBR_FIELDS_AGENT_DTO];
            DtoEncryptDecrypt encObj = new DtoEncryptDecrypt();
            try
            {
                // The count of 31 passed here matches the 31 values getString writes, read below
                // as indexes 0 to 30.
                dtoParts = encObj.stringDecryption(accString, NBR_FIELDS_AGENT_DTO);
                CAN = Int32.Parse(dtoParts[0]);
                FL_NBR = Int32.Parse(dtoParts[1]);
                RETURN_YEAR = Int32.Parse(dtoParts[2]);
                RETURN_QTR = Int32.Parse(dtoParts[3]);
                FUEL_TYPE = dtoParts[4];
                AMENDMENT_NBR = Int32.Parse(dtoParts[5]);
                JUR = dtoParts[6];
                // getString writes an empty value for DateTime.MinValue, and an empty value is
                // read back here as DateTime.MinValue.
                RATE_EFF_DT = (dtoParts[7]).Equals("") ? DateTime.MinValue : DateTime.Parse(dtoParts[7]);
                SURCHARGE_F = dtoParts[8];
                TOTAL_MILES = Int32.Parse(dtoParts[9]);
                TOTAL_TAX_MILES = Int32.Parse(dtoParts[10]);
                TAXABLE_GALLONS = Int32.Parse(dtoParts[11]);
                TAX_PAID_GALLONS = Int32.Parse(dtoParts[12]);
                NET_GALLONS = Int32.Parse(dtoParts[13]);
                RATE = decimal.Parse(dtoParts[14]);
                // Parsed amounts pass through the rounding setters again. A value that came from
                // getString already has at most two decimals, so rounding leaves it unchanged.
                CALC_TAX_AMT_DUE = decimal.Parse(dtoParts[15]);
                CALC_INT_DUE = decimal.Parse(dtoParts[16]);
                PRV_TAX_AMT_DUE = decimal.Parse(dtoParts[17]);
                PRV_INT_AMT_DUE = decimal.Parse(dtoParts[18]);
                RTN_TAX_AMT_DUE = decimal.Parse(dtoParts[19]);
                RTN_INT_AMT_DUE = decimal.Parse(dtoParts[20]);
                ORI_RTN_INT_AMT_DUE = decimal.Parse(dtoParts[21]);
                WAIVE_INT_F = dtoParts[22];
                // Same as the rate date: an unset LAST_UPD_TS goes out as empty and is read back
                // here as DateTime.MinValue.
                LAST_UPD_TS = (dtoParts[23]).Equals("") ? DateTime.MinValue : DateTime.Parse(dtoParts[23]);
                LAST_UPD_USERID = dtoParts[24];
                MILE_PERCENTAGE_F = dtoParts[25];
                FUEL_PERCENTAGE_F = dtoParts[26];
                WorkstationId =dtoParts[27];
                OfficeId =dtoParts[28];
                // CreateTs is parsed with StringUtil.ConvertToDateTime instead of DateTime.Parse,
                // and an empty part becomes DateTime.MinValue.
                CreateTs = (dtoParts[29]).Equals("")
                                    ? DateTime.MinValue
                                    : StringUtil.ConvertToDateTime(dtoParts[29]);
                CreateUserid = dtoParts[30];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion CCS Method
    }
}
