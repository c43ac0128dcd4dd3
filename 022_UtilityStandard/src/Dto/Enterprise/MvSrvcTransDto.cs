/*
 * Represents one service transaction as private fields behind pass-through properties, with a copy
 * constructor and a positional encrypted text form. getString encrypts thirteen values in the same
 * order the fields are declared and appends ## to each one, trimming strings and writing null
 * strings and DateTime.MinValue as empty fields. setObject decrypts with a count of 13 and assigns
 * the entries back in that order. Dates are written with DateTime.ToString(), so the text depends
 * on the current culture and must be readable by StringUtil.ConvertToDateTime.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class MvSrvcTransDto
    {
        #region Constructor

        public MvSrvcTransDto() { }

        /// <summary>
        /// Copies all thirteen fields through the source's properties; a null source throws
        /// NullReferenceException on the first read.
        /// </summary>
        public MvSrvcTransDto(MvSrvcTransDto mvSrvcTrans)
        {
            this.can = mvSrvcTrans.Can;
            this.createTs = mvSrvcTrans.CreateTs;
            this.createUserid = mvSrvcTrans.CreateUserid;
            this.lastUpdTs = mvSrvcTrans.LastUpdTs;
            this.lastUpdUserid = mvSrvcTrans.LastUpdUserid;
            this.sessnId = mvSrvcTrans.SessnId;
            this.srvcTransDt = mvSrvcTrans.SrvcTransDt;
            this.srvcTransFeeType = mvSrvcTrans.SrvcTransFeeType;
            this.srvcTransId = mvSrvcTrans.SrvcTransId;
            this.srvcTransName = mvSrvcTrans.SrvcTransName;
            this.srvcTransStatInd = mvSrvcTrans.SrvcTransStatInd;
            this.srvcTransType = mvSrvcTrans.SrvcTransType;
            this.workstationId = mvSrvcTrans.WorkstationId;
        }

        #endregion

        #region Accessors & Mutators

        private int can;
        public int Can
        {
            get { return can; }
            set { this.can = value; }
        }

        private System.DateTime createTs;
        public System.DateTime CreateTs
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

        private System.DateTime lastUpdTs;
        public System.DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        private string lastUpdUserid;
        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        private int sessnId;
        public int SessnId
        {
            get { return sessnId; }
            set { this.sessnId = value; }
        }

        private System.DateTime srvcTransDt;
        public System.DateTime SrvcTransDt
        {
            get { return srvcTransDt; }
            set { srvcTransDt = value; }
        }

        private string srvcTransFeeType;
        public string SrvcTransFeeType
        {
            get { return srvcTransFeeType; }
            set { srvcTransFeeType = value; }
        }

        private int srvcTransId;
        public int SrvcTransId
        {
            get { return srvcTransId; }
            set { this.srvcTransId = value; }
        }

        private string srvcTransName;
        public string SrvcTransName
        {
            get { return srvcTransName; }
            set { srvcTransName = value; }
        }

        /// <summary>
        /// Kept as free text; getString trims it, and nothing in this class limits its values.
        /// </summary>
        private string srvcTransStatInd;
        public string SrvcTransStatInd
        {
            get { return srvcTransStatInd; }
            set { srvcTransStatInd = value; }
        }

        private string srvcTransType;
        public string SrvcTransType
        {
            get { return srvcTransType; }
            set { srvcTransType = value; }
        }

        private string workstationId;
        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }

        #endregion

        public string getString()
        {
            string tempString = "";
            var enc = new DtoEncryptDecrypt();
            try
            {
                // Can, SessnId and SrvcTransId are always written as digits, so each of those
                // slots holds a number even when its value is 0.
                tempString = tempString + enc.stringEncryption(Convert.ToString(Can)) + "##";
                // DateTime.ToString() uses the current culture's general pattern, so a record
                // written under one culture may not parse under another; MinValue is written as
                // empty instead.
                tempString = tempString + enc.stringEncryption((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
                // This line reads the backing field while the lines around it read properties; the
                // value is the same because the accessors only pass it through.
                tempString = tempString + enc.stringEncryption((createUserid == null) ? "" : createUserid.Trim()) + "##";
                tempString = tempString + enc.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
                tempString = tempString + enc.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(SessnId)) + "##";
                tempString = tempString + enc.stringEncryption((SrvcTransDt == DateTime.MinValue) ? "" : SrvcTransDt.ToString()) + "##";
                // Null becomes empty and other values are trimmed, so null and "" cannot be told
                // apart in the output.
                tempString = tempString + enc.stringEncryption((SrvcTransFeeType == null) ? "" : SrvcTransFeeType.Trim()) + "##";
                tempString = tempString + enc.stringEncryption(Convert.ToString(SrvcTransId)) + "##";
                tempString = tempString + enc.stringEncryption((SrvcTransName == null) ? "" : SrvcTransName.Trim()) + "##";
                tempString = tempString + enc.stringEncryption((SrvcTransStatInd == null)
                        ? "" : SrvcTransStatInd.Trim()) + "##";
                tempString = tempString + enc.stringEncryption((SrvcTransType == null) ? "" : SrvcTransType.Trim()) + "##";
                // The last value also gets a trailing ##, so the text always ends with the
                // delimiter.
                tempString = tempString + enc.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }

            return tempString;
        }

        public void setObject(string tempString)
        {
            // Thirteen, the number of writes in getString; any field added to one method must be
            // added at the same position in the other.
            int strElement = 13;
            string[] strArray = new string[strElement];
            var enc = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                // If the array has fewer than thirteen entries, the read that runs past its end
                // throws IndexOutOfRangeException, and the earlier properties keep their new
                // values.
                strArray = enc.stringDecryption(tempString, strElement);
                // Convert.ToInt32 accepts surrounding whitespace, so " 42" gives 42; it returns 0
                // for null and throws FormatException for "" or any non-numeric text.
                Can = Convert.ToInt32(strArray[i++]);
                // An empty slot, written for DateTime.MinValue, goes to
                // StringUtil.ConvertToDateTime unchanged, so that helper decides what an unset
                // date becomes.
                CreateTs = StringUtil.ConvertToDateTime(strArray[i++]);
                CreateUserid = strArray[i++];
                LastUpdTs = StringUtil.ConvertToDateTime(strArray[i++]);
                LastUpdUserid = strArray[i++];
                SessnId = Convert.ToInt32(strArray[i++]);
                SrvcTransDt = StringUtil.ConvertToDateTime(strArray[i++]);
                SrvcTransFeeType = strArray[i++];
                SrvcTransId = Convert.ToInt32(strArray[i++]);
                SrvcTransName = strArray[i++];
                SrvcTransStatInd = strArray[i++];
                SrvcTransType = strArray[i++];
                WorkstationId = strArray[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
