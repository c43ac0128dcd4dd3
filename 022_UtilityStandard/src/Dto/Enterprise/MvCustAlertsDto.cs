/*
 * Holds one alert record as private fields behind plain get/set properties, and converts it to and
 * from one text form. getString writes all twelve values in declaration order, each passed through
 * DtoEncryptDecrypt.stringEncryption and followed by "##". setObject hands the string and a count
 * of 12 to stringDecryption and assigns the tokens back by position in that same order. Because
 * the two methods meet only through that positional order, any change to the field list must be
 * made identically in both.
 */
using Utility.Standard.Util;
using System;

namespace  Utility.Standard.Dto.Enterprise
{
    public class MvCustAlertsDto
    { 
        private String alertAction;
        private DateTime alertEffDt;
        private DateTime alertExpDt;
        private String alertType;
        private int can;
        private DateTime createTs;
        private String createUserid;
        private int docNbr;
        private DateTime lastUpdTs;
        private String lastUpdUserid;
        private int uid;
        private String workstationId;
        /// <summary>
        /// Fields start at null, 0 or DateTime.MinValue, which getString writes as empty text, "0"
        /// and empty text.
        /// </summary>
        public MvCustAlertsDto() { }
        /// <summary>
        /// Copies all twelve fields from the source through its properties; a null argument throws
        /// NullReferenceException.
        /// </summary>
        public MvCustAlertsDto(MvCustAlertsDto mvCustAlerts)
        {
            this.alertAction = mvCustAlerts.AlertAction;
            this.alertEffDt = mvCustAlerts.AlertEffDt;
            this.alertExpDt = mvCustAlerts.AlertExpDt;
            this.alertType = mvCustAlerts.AlertType;
            this.can = mvCustAlerts.Can;
            this.createTs = mvCustAlerts.CreateTs;
            this.createUserid = mvCustAlerts.CreateUserid;
            this.docNbr = mvCustAlerts.DocNbr;
            this.lastUpdTs = mvCustAlerts.LastUpdTs;
            this.lastUpdUserid = mvCustAlerts.LastUpdUserid;
            this.uid = mvCustAlerts.Uid;
            this.workstationId = mvCustAlerts.WorkstationId;
        }
        public String AlertAction
        {
            get { return alertAction; }
            set { alertAction = value; }

        }
        public DateTime AlertEffDt
        {
            get { return alertEffDt; }
            set { alertEffDt = value; }

        }
        public DateTime AlertExpDt
        {
            get { return alertExpDt; }
            set { alertExpDt = value; }

        }
        public String AlertType
        {
            get { return alertType; }
            set { alertType = value; }

        }
        public int Can
        {
            get { return can; }
            set { can = value; }

        }
        public DateTime CreateTs
        {
            get { return createTs; }
            set { createTs = value; }

        }
        public String CreateUserid
        {
            get { return createUserid; }
            set { createUserid = value; }

        }
        public int DocNbr
        {
            get { return docNbr; }
            set { docNbr = value; }

        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }

        }
        public String LastUpdUserid
        {
            get { return lastUpdUserid; }
            set { lastUpdUserid = value; }

        }
        public int Uid
        {
            get { return uid; }
            set { uid = value; }

        }
        public String WorkstationId
        {
            get { return workstationId; }
            set { workstationId = value; }

        }
        /// <summary>
        /// Builds the string value by value with "##" after each encrypted token, the last
        /// included. For example, AlertType " X " is trimmed to "X" before encryption and becomes
        /// the fourth token.
        /// </summary>
        public String getString()
        {
            String tempString = "";
            DtoEncryptDecrypt objEncrDecr = new DtoEncryptDecrypt();
            try
            {
                tempString += objEncrDecr.stringEncryption((AlertAction == null) ? "" : AlertAction.Trim()) + "##";
                // A DateTime.MinValue date is written as empty text; other dates use the
                // culture-dependent DateTime.ToString().
                tempString += objEncrDecr.stringEncryption((AlertEffDt == DateTime.MinValue) ? "" : AlertEffDt.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((AlertExpDt == DateTime.MinValue) ? "" : AlertExpDt.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((AlertType == null) ? "" : AlertType.Trim()) + "##";
                // Int values are always written as digits, so Can and DocNbr appear as "0" when
                // unset.
                tempString += objEncrDecr.stringEncryption(Convert.ToString(Can)) + "##";
                tempString += objEncrDecr.stringEncryption((CreateTs == DateTime.MinValue) ? "" : CreateTs.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((CreateUserid == null) ? "" : CreateUserid.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(DocNbr)) + "##";
                tempString += objEncrDecr.stringEncryption((LastUpdTs == DateTime.MinValue) ? "" : LastUpdTs.ToString()) + "##";
                tempString += objEncrDecr.stringEncryption((LastUpdUserid == null) ? "" : LastUpdUserid.Trim()) + "##";
                tempString += objEncrDecr.stringEncryption(Convert.ToString(Uid)) + "##";
                tempString += objEncrDecr.stringEncryption((WorkstationId == null) ? "" : WorkstationId.Trim()) + "##";
            }
            catch (Exception expt)
            {
                throw expt;
            }

            return tempString;
        }
        /// <summary>
        /// Reads tokens 0 to 11 in getString's order with a running index. A throwing conversion
        /// leaves the earlier properties already changed.
        /// </summary>
        public void setObject(String tempString)
        {
            // Has to match the twelve values getString writes; WorkstationId is read from index
            // 11.
            Int32 tokenCount = 12;
            String[] tempArray = new String[tokenCount];
            DtoEncryptDecrypt objEncrDecr = new DtoEncryptDecrypt();
            try
            {
                Int32 i = 0;
                tempArray = objEncrDecr.stringDecryption(tempString, tokenCount);
                AlertAction = tempArray[i++];
                // StringUtil.ConvertToDateTime gets the token as is, including the empty text
                // written for an unset date.
                AlertEffDt = StringUtil.ConvertToDateTime(tempArray[i++]);
                AlertExpDt = StringUtil.ConvertToDateTime(tempArray[i++]);
                AlertType = tempArray[i++];
                // Convert.ToInt32 throws FormatException on non-numeric text and OverflowException
                // outside the Int32 range.
                Can = Convert.ToInt32(tempArray[i++]);
                CreateTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                CreateUserid = tempArray[i++];
                DocNbr = Convert.ToInt32(tempArray[i++]);
                LastUpdTs = StringUtil.ConvertToDateTime(tempArray[i++]);
                LastUpdUserid = tempArray[i++];
                Uid = Convert.ToInt32(tempArray[i++]);
                WorkstationId = tempArray[i++];
            }
            catch (Exception expt)
            {
                // Sends the exception on to the caller with the object possibly half filled.
                throw expt;
            }
        }
    }
}
