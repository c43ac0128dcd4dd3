/*
 * Holds a reprint record for a return, keyed by CAN, FL_NBR, FL_EXP_CCYY, SUP_NBR,
 * REPRINT_SEQ_NBR, return year, quarter, fuel type and amendment number. It also carries a
 * fee-waiver flag and update and creation audit fields. WaivedOff gives a boolean view of
 * WAIVE_FEE_F, and both read and write the same private field. getString serializes the values in
 * a fixed order as encrypted text, each followed by "##". setObject reads the decrypted parts back
 * by position, so the two methods must keep the same order.
 */
using System;
using Utility.Standard.Util;
namespace Utility.Standard.Dto.IFTA
{
    public class IfTaxReturnReprintStatus 
    {
        #region private variables
        private int _CAN;
        private int _FL_NBR;
        private int _FL_EXP_CCYY;
        private int _SUP_NBR;
        private int _REPRINT_SEQ_NBR;
        private int _RETURN_YEAR;
        private int _RETURN_QTR;
        private string _FUEL_TYPE;
        private int _AMENDMENT_NBR;

        /// <summary>
        /// Shared by WAIVE_FEE_F and WaivedOff, so setting either one changes what the other
        /// returns.
        /// </summary>
        private string _WAIVE_FEE_F;
        private DateTime _LAST_UPD_TS;
        private string _LAST_UPD_USERID;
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
        public int FL_EXP_CCYY
        {
            get { return _FL_EXP_CCYY; }
            set { _FL_EXP_CCYY = value; }
        }
        public int SUP_NBR
        {
            get { return _SUP_NBR; }
            set { _SUP_NBR = value; }
        }
        public int REPRINT_SEQ_NBR
        {
            get { return _REPRINT_SEQ_NBR; }
            set { _REPRINT_SEQ_NBR = value; }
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


        public string WAIVE_FEE_F
        {
            get { return _WAIVE_FEE_F; }
            set { _WAIVE_FEE_F = value; }
        }
        /// <summary>
        /// Returns true only when the flag is exactly "Y"; null, "N", "y" or "Y " all read as
        /// false. Setting true stores "Y" and setting false stores "N", so after any set through
        /// this property the flag is never null.
        /// </summary>
        public bool WaivedOff
        {
            get { bool _waivedOff= (_WAIVE_FEE_F=="Y")? true : false ;
            return _waivedOff;
            }
            set { _WAIVE_FEE_F = (value)? "Y":"N"; }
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
        /// Writes 16 values, each run through stringEncryption and followed by "##". Null strings
        /// become empty text. FUEL_TYPE, WAIVE_FEE_F, WorkstationId, OfficeId and CreateUserid are
        /// trimmed, but LAST_UPD_USERID is not. CreateTs is always written with ToString, so an
        /// unset one goes out as the text of DateTime.MinValue rather than empty.
        /// </summary>
        public string getString()
        {
            string accString = "";
            DtoEncryptDecrypt encObj = new DtoEncryptDecrypt();
            try
            {
                accString += encObj.stringEncryption(Convert.ToString(CAN)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(FL_NBR)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(FL_EXP_CCYY)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(SUP_NBR)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(REPRINT_SEQ_NBR)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(RETURN_YEAR)) + "##";
                accString += encObj.stringEncryption(Convert.ToString(RETURN_QTR)) + "##";
                accString += encObj.stringEncryption(FUEL_TYPE == null ? "" : FUEL_TYPE.Trim()) + "##";
                accString += encObj.stringEncryption(Convert.ToString(AMENDMENT_NBR)) + "##";
                accString += encObj.stringEncryption(WAIVE_FEE_F == null ? "" : WAIVE_FEE_F.Trim()) + "##";
                // LAST_UPD_TS uses the current culture's default date-and-time text, which carries
                // whole seconds only. setObject must parse it under the same culture.
                accString += encObj.stringEncryption(LAST_UPD_TS == DateTime.MinValue ? "" : LAST_UPD_TS.ToString()) + "##";
                accString += encObj.stringEncryption(LAST_UPD_USERID == null ? "" : LAST_UPD_USERID) + "##";

                accString += encObj.stringEncryption(WorkstationId == null ? "" : WorkstationId.Trim()) + "##";
                accString += encObj.stringEncryption(OfficeId == null ? "" : OfficeId.Trim()) + "##";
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
        /// Decrypts accString and assigns the properties from parts 0 to 15, in the order getString
        /// writes them. Int32.Parse throws on an empty or non-numeric part, which leaves the
        /// properties assigned before it already set. WAIVE_FEE_F is assigned directly, so
        /// WaivedOff then reflects whatever flag text was stored, including an empty one.
        /// </summary>
        public void setObject(string accString)
        {
            int NBR_FIELDS_AGENT_DTO = 17;
            String[] dtoParts = new String[NBR_FIELDS_AGENT_DTO];
            DtoEncryptDecrypt encObj = new DtoEncryptDecrypt();
            try
            {
                dtoParts = encObj.stringDecryption(accString, NBR_FIELDS_AGENT_DTO);
                CAN = Int32.Parse(dtoParts[0]);
                FL_NBR = Int32.Parse(dtoParts[1]);
                FL_EXP_CCYY = Int32.Parse(dtoParts[2]);
                SUP_NBR = Int32.Parse(dtoParts[3]);
                REPRINT_SEQ_NBR = Int32.Parse(dtoParts[4]);
                RETURN_YEAR = Int32.Parse(dtoParts[5]);
                RETURN_QTR = Int32.Parse(dtoParts[6]);
                FUEL_TYPE = dtoParts[7];
                AMENDMENT_NBR = Int32.Parse(dtoParts[8]);
                WAIVE_FEE_F = dtoParts[9];
                // An unset LAST_UPD_TS is written as empty and read back as DateTime.MinValue.
                LAST_UPD_TS = (dtoParts[10]).Equals("")
                                    ? DateTime.MinValue
                                    : DateTime.Parse(dtoParts[10]);
                LAST_UPD_USERID = dtoParts[11];

                WorkstationId = dtoParts[12];
                OfficeId = dtoParts[13];
                // CreateTs is parsed with StringUtil.ConvertToDateTime, and an empty part becomes
                // DateTime.MinValue.
                CreateTs = (dtoParts[14]).Equals("")
                                    ? DateTime.MinValue
                                    : StringUtil.ConvertToDateTime(dtoParts[14]);
                CreateUserid = dtoParts[15];


            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion CCS Method


    }
}
