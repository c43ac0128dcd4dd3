/*
 * Holds the status of one return quarter, keyed by CAN, FL_NBR, return year, quarter and fuel
 * type. Alongside the keys it carries the quarter status and its effective date, appeal and
 * bankruptcy flags, an appeal date and update audit fields. The properties only wrap private
 * fields and do no checking. getString writes 14 values in order, each encrypted and followed by
 * "##". setObject assigns properties from the decrypted parts at indexes 0 to 13, so the write and
 * read orders must stay the same.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.IFTA
{
    public class IfTaxReturnStatusDto 
    {
        #region private variables

        private   int _CAN;
        private int _FL_NBR;       
        private  int _RETURN_YEAR;
        private  int _RETURN_QTR;
        private  string _FUEL_TYPE;
        private  string _QTR_STATUS;
        /// <summary>
        /// Each of the three dates uses DateTime.MinValue as its unset value. getString sends that
        /// value as empty text, and setObject turns empty text back into MinValue.
        /// </summary>
        private  DateTime _STATUS_EFF_DT;        
        private  string _APPEAL_F;
        private  DateTime _APPEAL_DT;
        private  string _BANKRUPTCY_F;
        private  DateTime _LAST_UPD_TS;
        private  string _LAST_UPD_USERID;
     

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
        public string QTR_STATUS
        {
            get { return _QTR_STATUS; }
            set { _QTR_STATUS = value; }
        }
        public DateTime STATUS_EFF_DT
        {
            get { return _STATUS_EFF_DT; }
            set { _STATUS_EFF_DT = value; }
        }
        public string APPEAL_F
        {
            get { return _APPEAL_F; }
            set { _APPEAL_F = value; }
        }
        public DateTime APPEAL_DT
        {
            get { return _APPEAL_DT; }
            set { _APPEAL_DT = value; }
        }
        public string BANKRUPTCY_F
        {
            get { return _BANKRUPTCY_F; }
            set { _BANKRUPTCY_F = value; }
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
        #endregion CCS Variables


        #region CCS Method
        /// <summary>
        /// Null strings become empty text and every string is trimmed. Dates use DateTime.ToString
        /// in the current culture, which keeps whole seconds only, so sub-second parts of the
        /// timestamps are not carried to setObject.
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
                accString += encObj.stringEncryption(FUEL_TYPE == null ? "" : FUEL_TYPE.Trim()) + "##";
                accString += encObj.stringEncryption(QTR_STATUS == null ? "" : QTR_STATUS.Trim()) + "##";
                accString += encObj.stringEncryption(STATUS_EFF_DT == DateTime.MinValue ? "" : STATUS_EFF_DT.ToString()) + "##";

                accString += encObj.stringEncryption(APPEAL_F == null ? "" : APPEAL_F.Trim()) + "##";
                accString += encObj.stringEncryption(APPEAL_DT == DateTime.MinValue ? "" : APPEAL_DT.ToString()) + "##";
                accString += encObj.stringEncryption(BANKRUPTCY_F == null ? "" : BANKRUPTCY_F.Trim()) + "##";
                accString += encObj.stringEncryption(LAST_UPD_TS == DateTime.MinValue ? "" : LAST_UPD_TS.ToString()) + "##";
                // LAST_UPD_USERID is trimmed here, so trailing spaces in a stored user id are
                // dropped on the way out.
                accString += encObj.stringEncryption(LAST_UPD_USERID == null ? "" : LAST_UPD_USERID.Trim()) + "##";
                accString += encObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                accString += encObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return accString;
        }

        /// <summary>
        /// Assigns properties from the decrypted parts by position, 0 through 13. CAN, FL_NBR,
        /// RETURN_YEAR and RETURN_QTR go through Int32.Parse and throw on an empty or non-numeric
        /// part, leaving earlier properties already assigned. Flags and ids are stored as returned,
        /// so a null that getString sent as empty comes back as an empty string.
        /// </summary>
        public void setObject(string accString)
        {
            int NBR_FIELDS_AGENT_DTO = 46;
            String[] dtoParts = new String[NBR_FIELDS_AGENT_DTO];
            DtoEncryptDecrypt encObj = new DtoEncryptDecrypt();
            try
            {
                dtoParts = encObj.stringDecryption(accString, NBR_FIELDS_AGENT_DTO);
                CAN = Int32.Parse(dtoParts[0]);
                FL_NBR = Int32.Parse(dtoParts[1]);
                RETURN_YEAR = Int32.Parse(dtoParts[2]);
                RETURN_QTR = Int32.Parse(dtoParts[3]);
                FUEL_TYPE = dtoParts[4];
                QTR_STATUS = dtoParts[5];
                // Each date part is compared with "" before parsing, because DateTime.Parse throws
                // on empty text.
                STATUS_EFF_DT = dtoParts[6] == "" ? DateTime.MinValue : DateTime.Parse(dtoParts[6]);

                APPEAL_F = dtoParts[7];
                APPEAL_DT = dtoParts[8] == "" ? DateTime.MinValue : DateTime.Parse(dtoParts[8]);
                BANKRUPTCY_F = dtoParts[9];
                LAST_UPD_TS = dtoParts[10] == "" ? DateTime.MinValue : DateTime.Parse(dtoParts[10]);
                LAST_UPD_USERID = dtoParts[11];

                WorkstationId = dtoParts[12];
                OfficeId = dtoParts[13];

            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion CCS Method
    }
}
