/*
 * Holds one account history entry and converts part of it to and from an encrypted "##"-separated
 * string. getString writes ten values at fixed positions 0 to 9, and setObject reads them back
 * from the same indexes, so the two must change together. AcStatusInd, Comment, OfficeId and
 * EntclientDto are not in the string, and setObject leaves them unchanged.
 */
using System;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace Utility.Standard.Dto.OO
{
    public class ODAccountHistDto
    {
        #region "variables"
        /// <summary>
        /// Fields with no access modifier are private; the integers start at zero, and entClientDto
        /// starts as null.
        /// </summary>
        int accountNbr;
        int histUID;
        int permitClientUID;
        int permitBusClientUID;
        int permitClientAddrUID;
        int permitReportUID;
        String acStatusInd;
        String comment;
        DateTime histTS;
        DateTime lastUpdTs;
        String lastUpdUserId;
        private EntClientDto entClientDto = null;
        string officeid;
        string workStationId;
        #endregion

        #region "property"
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public int HistUID
        {
            get { return histUID; }
            set { histUID = value; }
        }
        public int PermitClientUID
        {
            get { return permitClientUID; }
            set { permitClientUID = value; }
        }
        public int PermitBusClientUID
        {
            get { return permitBusClientUID; }
            set { permitBusClientUID = value; }
        }

        public int PermitClientAddrUID
        {
            get { return permitClientAddrUID; }
            set { permitClientAddrUID = value; }
        }
        public int PermitReportUID
        {
            get { return permitReportUID; }
            set { permitReportUID = value; }
        }
        public String AcStatusInd
        {
            get { return acStatusInd; }
            set { acStatusInd = value; }
        }
        public String Comment
        {
            get { return comment; }
            set { comment = value; }
        }
        public DateTime HistTS
        {
            get { return histTS; }
            set { histTS = value; }
        }
        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public String LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        public EntClientDto EntclientDto
        {
            get { return entClientDto; }
            set { entClientDto = value; }
        }
        public String OfficeId
        {
            get { return officeid; }
            set { officeid = value; }
        }
        public String WorkStationId
        {
            get { return workStationId; }
            set { workStationId = value; }
        }
    #endregion 
        #region "class Variables"
        AppLogger logger = new AppLogger(typeof(ODAccountDto));
        #endregion
        #region "methods"
        /// <summary>
        /// Each value is encrypted on its own and followed by "##"; timestamps use
        /// StringUtil.DateTimeToString, not the DateToString form used for most dates in
        /// ODAccountDto, and a MinValue timestamp becomes an empty token.
        /// </summary>
        public string getString()
        {
            String accHistString = "";
            DtoEncryptDecrypt encr = new DtoEncryptDecrypt();
            logger.debug("start - ODAccountHistdto.getString()");
            try
            {
                accHistString += encr.stringEncryption(Convert.ToString(AccountNbr)) + "##";//0
                accHistString += encr.stringEncryption(Convert.ToString(HistUID)) + "##";//1
                accHistString += encr.stringEncryption(HistTS == DateTime.MinValue ? "" : StringUtil.DateTimeToString(HistTS)) + "##";//2
                accHistString += encr.stringEncryption(Convert.ToString(PermitClientUID)) + "##";//3
                accHistString += encr.stringEncryption(Convert.ToString(PermitBusClientUID)) + "##";//4
                accHistString += encr.stringEncryption(Convert.ToString(PermitClientAddrUID)) + "##";//5
                accHistString += encr.stringEncryption(Convert.ToString(PermitReportUID)) + "##";//6
                accHistString += encr.stringEncryption(LastUpdTs == DateTime.MinValue ? "" : StringUtil.DateTimeToString(LastUpdTs)) + "##";//7
                // LastUpdUserId is not trimmed, while WorkStationId is; a null in either is
                // written as an empty token.
                accHistString += encr.stringEncryption(LastUpdUserId == null ? "" : Convert.ToString(LastUpdUserId)) + "##";//8
                accHistString += encr.stringEncryption(WorkStationId == null ? "" : WorkStationId.Trim()) + "##";//9

            }
            catch (Exception e)
            {
                // Logs the base exception and rethrows it, so no string is returned on failure.
                logger.fatal("Exception - ODAccountHistDto.getString() :" + e.GetBaseException(), e);
                throw (e);
            }
            logger.debug("End - ODAccountHistDto.getString()");
            return accHistString;
        }
        public void setObject(String accHistString)
        {
            // Ten tokens are requested, matching the ten values getString writes; the indexes
            // below are fixed numbers, so reordering getString means updating every index here.
            int tokenLen = 10;
            String[] strVal = new String[tokenLen];
            DtoEncryptDecrypt encr = new DtoEncryptDecrypt();
            logger.debug("start - ODHistAccountDto.setObject()");
            try
            {
                strVal = encr.stringDecryption(accHistString, tokenLen);
                // Convert.ToInt32 throws FormatException on an empty or non-numeric token; the
                // catch logs and rethrows it, and properties set before that point keep their new
                // values.
                AccountNbr = Convert.ToInt32(strVal[0]);
                HistUID = Convert.ToInt32(strVal[1]);
                // An empty token gives DateTime.MinValue; otherwise StringUtil.ConvertToDateTime
                // parses the text that getString produced with StringUtil.DateTimeToString.
                HistTS = strVal[2].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strVal[2]);
                PermitClientUID = Convert.ToInt32(strVal[3]);
                PermitBusClientUID = Convert.ToInt32(strVal[4]);
                PermitClientAddrUID = Convert.ToInt32(strVal[5]);
                PermitReportUID = Convert.ToInt32(strVal[6]);
                LastUpdTs = strVal[7].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(strVal[7]);
                // String tokens are assigned as they come back, so a null written by getString
                // returns as an empty string.
                LastUpdUserId = strVal[8];
                WorkStationId = strVal[9];
            }
            catch (Exception e)
            {
                logger.fatal("Exception - ODAccountHistDto.setObject() : " + e.GetBaseException(), e);
                throw (e);
            }
            logger.debug("end - ODHistAccountDto.setObject()");
        }
        #endregion
    }
}
