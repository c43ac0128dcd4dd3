/*
 * Holds one fee line of a tax return and converts it to and from a delimited string in the same
 * way as the return DTO. getString encodes 17 values with DtoEncryptDecrypt.stringEncryption, each
 * followed by "##". setObject decodes such a string with stringDecryption and assigns indexes 0 to
 * 16 back by position. The two amount setters round to two decimal places, and FEE_CALC_DT_Str
 * gives a short-date text view of the fee date.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTaxReturnFeesDto
    {
        #region class members
        /// <summary>
        /// _CAN through _AMENDMENT_NBR form positions 0 to 5 of the string form, in declaration
        /// order.
        /// </summary>
        private int _CAN;
        private int _FL_NBR;
        private int _RETURN_YEAR;
        private int _RETURN_QTR;
        private string _FUEL_TYPE;
        private int _AMENDMENT_NBR;
        private string _FEE_CD;
        private DateTime _FEE_CALC_DT;
        private decimal _FEE_M;
        private decimal _ORI_FEE_M;
        private string _WAIVED_F;
        /// <summary>
        /// Not written by getString or read by setObject, so it keeps its current value across
        /// setObject.
        /// </summary>
        private int _PRV_NBR_MONTHS_LATE;
        private DateTime _LAST_UPD_TS;
        private string _LAST_UPD_USERID;

        /// <summary>
        /// These four values are written last, at positions 13 to 16.
        /// </summary>
        private string workstationId;
        private string officeId;
        private DateTime createTs;
        private string createUserid;
        #endregion
        #region Properties		
        public int Can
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
        public string FEE_CD
        {
            get { return _FEE_CD; }
            set { _FEE_CD = value; }
        }
        /// <summary>
        /// Read-only; ToShortDateString uses the current culture's short date pattern, and an unset
        /// date yields the text of DateTime.MinValue, e.g. 1/1/0001 under en-US.
        /// </summary>
        public string FEE_CALC_DT_Str
        {
            get { return _FEE_CALC_DT.ToShortDateString(); }
        }
        public DateTime FEE_CALC_DT
        {
            get { return _FEE_CALC_DT; }
            set { _FEE_CALC_DT = value; }
        }
        public decimal FEE_M
        {
            get { return _FEE_M; }
            // decimal.Round(value, 2) rounds half to even: 2.345 is stored as 2.34 and 2.355 as
            // 2.36, so the value read back can differ from the value set.
            set { _FEE_M = decimal.Round(value, 2); }
        }
        public decimal ORI_FEE_M
        {
            get { return _ORI_FEE_M; }
            set { _ORI_FEE_M = decimal.Round(value, 2); }
        }
        public string WAIVED_F
        {
            get { return _WAIVED_F; }
            set { _WAIVED_F = value; }
        }
        public int PRV_NBR_MONTHS_LATE
        {
            get { return _PRV_NBR_MONTHS_LATE; }
            set { _PRV_NBR_MONTHS_LATE = value; }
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
        public string WorkstationId
        {
            get
            {
                return workstationId;
            }

            set
            {
                workstationId = value;
            }
        }

        public string OfficeId
        {
            get
            {
                return officeId;
            }

            set
            {
                officeId = value;
            }
        }

        public DateTime CreateTs
        {
            get
            {
                return createTs;
            }

            set
            {
                createTs = value;
            }
        }

        public string CreateUserid
        {
            get
            {
                return createUserid;
            }

            set
            {
                createUserid = value;
            }
        }
        #endregion

        /// <summary>
        /// Appends stringEncryption output plus "##" for each value in a fixed order that setObject
        /// depends on. Unlike FEE_CALC_DT, LAST_UPD_TS and CreateTs have no MinValue check, so an
        /// unset value is written as the text of DateTime.MinValue rather than as empty text.
        /// </summary>
        public string getString()
        {
            string prdString = "";
            DtoEncryptDecrypt dcrypt = new DtoEncryptDecrypt();
            try
            {

                prdString = prdString + dcrypt.stringEncryption(Convert.ToString(this.Can)) + "##";
                prdString = prdString + dcrypt.stringEncryption(Convert.ToString(this.FL_NBR)) + "##";
                prdString = prdString + dcrypt.stringEncryption(Convert.ToString(this.RETURN_YEAR)) + "##";
                prdString = prdString + dcrypt.stringEncryption(Convert.ToString(this.RETURN_QTR)) + "##";
                prdString = prdString + dcrypt.stringEncryption(this.FUEL_TYPE == null ? "" : this.FUEL_TYPE.Trim()) + "##";
                prdString = prdString + dcrypt.stringEncryption(Convert.ToString(this.AMENDMENT_NBR)) + "##";
                prdString = prdString + dcrypt.stringEncryption(this.FEE_CD == null ? "" : this.FEE_CD.Trim()) + "##";
                // An unset fee date becomes empty text, which setObject maps back to MinValue.
                prdString = prdString + dcrypt.stringEncryption(this.FEE_CALC_DT == DateTime.MinValue ? "" : Convert.ToString(this.FEE_CALC_DT)) + "##";
                // FEE_M and ORI_FEE_M already hold values rounded to two places by their setters.
                prdString = prdString + dcrypt.stringEncryption(Convert.ToString(this.FEE_M)) + "##";
                prdString = prdString + dcrypt.stringEncryption(Convert.ToString(this.ORI_FEE_M)) + "##";
                prdString = prdString + dcrypt.stringEncryption(this.WAIVED_F == null ? "" : this.WAIVED_F.Trim()) + "##";
                // Always written as text, so setObject's empty check at index 11 only catches
                // empty text, not MinValue.
                prdString = prdString + dcrypt.stringEncryption(Convert.ToString(this.LAST_UPD_TS)) + "##";
                prdString = prdString + dcrypt.stringEncryption(this.LAST_UPD_USERID == null ? "" : this.LAST_UPD_USERID.Trim()) + "##";
                prdString = prdString + dcrypt.stringEncryption(this.WorkstationId == null ? "" : this.WorkstationId.Trim()) + "##";
                prdString = prdString + dcrypt.stringEncryption(this.OfficeId == null ? "" : this.OfficeId.Trim()) + "##";
                // ToString() uses the current culture, so the format depends on the machine that
                // writes it.
                prdString = prdString + dcrypt.stringEncryption(this.CreateTs.ToString()) + "##";
                prdString = prdString + dcrypt.stringEncryption(this.CreateUserid == null ? "" : this.CreateUserid.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return prdString;
        }

        /// <summary>
        /// Decrypts into an array via stringDecryption, passing 46 as the count, and reads indexes
        /// 0 to 16 in the order getString writes them. Numeric parses throw on empty or malformed
        /// text, and properties assigned before a failure keep their new values.
        /// </summary>
        public void setObject(string accString)
        {
            int totalCnt = 46;
            String[] str_arr = new String[totalCnt];
            DtoEncryptDecrypt dcrypt = new DtoEncryptDecrypt();
            try
            {
                str_arr = dcrypt.stringDecryption(accString, totalCnt);
                this.Can = int.Parse(str_arr[0]);
                this.FL_NBR = int.Parse(str_arr[1]);
                this.RETURN_YEAR = int.Parse(str_arr[2]);
                this.RETURN_QTR = int.Parse(str_arr[3]);
                this.FUEL_TYPE = str_arr[4];
                this.AMENDMENT_NBR = int.Parse(str_arr[5]);
                this.FEE_CD = str_arr[6];
                this.FEE_CALC_DT = str_arr[7] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[7]);
                // Goes through the FEE_M setter, so the parsed amount is rounded to two places
                // again.
                this.FEE_M = decimal.Parse(str_arr[8]);
                this.ORI_FEE_M = decimal.Parse(str_arr[9]);
                this.WAIVED_F = str_arr[10];
                this.LAST_UPD_TS = str_arr[11] == "" ? DateTime.MinValue : DateTime.Parse(str_arr[11]);
                this.LAST_UPD_USERID = str_arr[12];
                this.WorkstationId = str_arr[13];
                this.OfficeId = str_arr[14];
                // CreateTs is read with StringUtil.ConvertToDateTime instead of DateTime.Parse;
                // only exactly empty text maps to MinValue.
                this.CreateTs = str_arr[15].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(str_arr[15]);
                this.CreateUserid = str_arr[16];
               
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
