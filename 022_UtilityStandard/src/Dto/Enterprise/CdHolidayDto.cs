/*
 * Holds one holiday entry (holiday date, observed date, name, an application type and audit
 * fields) and converts it to and from a single string. getString passes the nine fields, in
 * declaration order, through stringEncryption with "##" after each, writing dates with
 * DateTime.ToString(). setObject gives the string to stringDecryption with a count of 9 and
 * assigns the tokens back in the same order, reading dates with StringUtil.ConvertToDateTime. The
 * order and count in both methods must change together.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class CdHolidayDto
    {
        #region PrivateVariables
        private DateTime createTs;
        private string createUserid;
        private DateTime holDt;
        private string holName;
        private DateTime lastUpdTs;
        private string lastUpdUserid;
        private DateTime obsDt;
        private string workstationId;
        private string appType;

        #endregion

        #region constructors
        public CdHolidayDto()
        { 
        }

        /// <summary>
        /// Copies all nine fields from the given holiday. A null argument throws
        /// NullReferenceException on the first property read.
        /// </summary>
        public CdHolidayDto(CdHolidayDto cdHoliday)
        {
            this.createTs = cdHoliday.CreateTs;
            this.createUserid = cdHoliday.CreateUserid;
            this.holDt = cdHoliday.HolDt;
            this.holName = cdHoliday.HolName;
            this.lastUpdTs = cdHoliday.LastUpdTs;
            this.lastUpdUserid = cdHoliday.LastUpdUserid;
            this.obsDt = cdHoliday.ObsDt;
            this.workstationId = cdHoliday.WorkstationId;
            this.appType = cdHoliday.AppType;
        }
 
	    #endregion

        #region public Properties
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }
        }

        public string CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }
        }

        public DateTime HolDt
        {
            get { return holDt; }
            set { holDt = value; }
        }

        public string HolName
        {
            get { return holName; }
            set { holName = value; }
        }

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }
        }

        public DateTime ObsDt
        {
            get { return obsDt; }
            set { obsDt = value; }
        }

        public string WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }
        }
        
        public string AppType
        {
            get { return appType; }
            set { appType = value; }
        }

        #endregion

        #region methods

        /// <summary>
        /// Builds nine segments, each stringEncryption output followed by "##", so the result holds
        /// nine "##" markers and ends with one.
        /// </summary>
        public string getString()
        {
            string encryptString = "";
            DtoEncryptDecrypt edVal = new DtoEncryptDecrypt();
            try
            {
                // DateTime.MinValue, the value of a date never set, is written as string.Empty.
                // Other dates use DateTime.ToString() with the current culture.
                encryptString = encryptString + edVal.stringEncryption((CreateTs == DateTime.MinValue ? string.Empty : CreateTs.ToString())) + "##";
                // Strings are trimmed and null becomes string.Empty, so a null HolName is written
                // exactly like an empty one and setObject cannot tell them apart.
                encryptString = encryptString + edVal.stringEncryption((CreateUserid == null ? string.Empty : CreateUserid.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((HolDt == DateTime.MinValue ? string.Empty : HolDt.ToString())) + "##";
                encryptString = encryptString + edVal.stringEncryption((HolName == null ? string.Empty : HolName.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((LastUpdTs == DateTime.MinValue ? string.Empty : LastUpdTs.ToString())) + "##";
                encryptString = encryptString + edVal.stringEncryption((LastUpdUserid == null ? string.Empty : LastUpdUserid.Trim())) + "##";
                encryptString = encryptString + edVal.stringEncryption((ObsDt == DateTime.MinValue ? string.Empty : ObsDt.ToString())) + "##";
                encryptString = encryptString + edVal.stringEncryption((WorkstationId == null ? string.Empty : WorkstationId.Trim())) + "##";
                // AppType is written last, so setObject must also read it last.
                encryptString = encryptString + edVal.stringEncryption((AppType == null ? string.Empty : AppType.Trim())) + "##";
            }
            catch (Exception exp)
            {
                throw exp;
            }
            return encryptString;
        }


        /// <summary>
        /// Reverses getString. numberParam must equal the nine fields written there.
        /// </summary>
        public void setObject(string tempString)
        {
            int numberParam = 9;
            string[] tokens = new string[numberParam];
            DtoEncryptDecrypt edVal = new DtoEncryptDecrypt();
            try
            {
                int ind = 0;
                tokens = edVal.stringDecryption(tempString, numberParam);
                // All four dates go through StringUtil.ConvertToDateTime, while the string fields
                // take their tokens exactly as stringDecryption returns them.
                CreateTs = StringUtil.ConvertToDateTime(tokens[ind++]);
                CreateUserid = tokens[ind++];
                HolDt = StringUtil.ConvertToDateTime(tokens[ind++]);
                HolName = tokens[ind++];
                LastUpdTs = StringUtil.ConvertToDateTime(tokens[ind++]);
                LastUpdUserid = tokens[ind++];
                ObsDt = StringUtil.ConvertToDateTime(tokens[ind++]);
                WorkstationId = tokens[ind++];
                AppType = tokens[ind++];
            }
            catch (Exception exp)
            {
                throw exp;
            }
        }

        #endregion
    }
}
