/*
 * Holds one account-history record and converts it to and from a delimited string. Properties and
 * get/set method pairs share each backing field. getString writes nine values: account number,
 * history UID, history timestamp, four permit UIDs, and the last-update timestamp and user. Each
 * value is passed through stringEncryption and followed by "##", and setObject reads the same nine
 * back by fixed index 0 to 8. AcStatusInd, Comment, EntclientDto and OfficeId are not part of the
 * string form.
 */
using System;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;


namespace GenUtil.Dto.OO
{
    public class ODAccountHistDto
    {

        //DTO class field initialization
        private int accountNbr;
        private int histUID;
        private int permitClientUID;
        private int permitBusClientUID;
        private int permitClientAddrUID;
        private int permitReportUID;
        private string acStatusInd;
        private string comment;
        /// <summary>
        /// DateTime.MinValue means "no timestamp" and round-trips through the string as empty text.
        /// </summary>
        private DateTime histTS;
        private DateTime lastUpdTs;
        private string lastUpdUserId;
        /// <summary>
        /// Starts null and is carried only on the object, not in the string.
        /// </summary>
        private EntClientDto entClientDto = null;
        

        private string officeid;

        /// <summary>
        /// Each instance creates its own logger for start/end debug lines and fatal errors.
        /// </summary>
        AppLogger logger = new AppLogger(typeof(ODAccountDto));

        // DTO class Initializing getter and setter methodss

        #region Getter-Setter methods

       

        public int AccountNbr { get => accountNbr; set => accountNbr = value; }
        public int getAccountNbr()
        {
            return accountNbr;
        }
        public void setAccountNbr(int value)
        {
            this.accountNbr = value;
        }

        public int HistUID { get => histUID; set => histUID = value; }
        public int getHistUID()
        {
            return histUID;
        }
        public void setHistUID(int value)
        {
            this.histUID = value;
        }

        public int PermitClientUID { get => permitClientUID; set => permitClientUID = value; }
        public int getPermitClientUID()
        {
            return permitClientUID;
        }
        public void setPermitClientUID(int value)
        {
            this.permitClientUID = value;
        }
        public int PermitBusClientUID { get => permitBusClientUID; set => permitBusClientUID = value; }
        public int getPermitBusClientUID()
        {
            return permitBusClientUID;
        }
        public void setPermitBusClientUID(int value)
        {
            this.permitBusClientUID = value;
        }
        public int PermitClientAddrUID { get => permitClientAddrUID; set => permitClientAddrUID = value; }
        public int getPermitClientAddrUID()
        {
            return permitClientAddrUID;
        }
        public void setPermitClientAddrUID(int value)
        {
            this.permitClientAddrUID = value;
        }
        public int PermitReportUID { get => permitReportUID; set => permitReportUID = value; }
        public int getPermitReportUID()
        {
            return permitReportUID;
        }
        public void setPermitReportUID(int value)
        {
            this.permitReportUID = value;
        }

        public string AcStatusInd { get => acStatusInd; set => acStatusInd = value; }
        public string getAcStatusInd()
        {
            return acStatusInd;
        }
        public void setAcStatusInd(string value)
        {
            this.acStatusInd = value;
        }

        public string Comment { get => comment; set => comment = value; }
        public string getComment()
        {
            return comment;
        }
        public void setComment(string value)
        {
            this.comment = value;
        }
        public DateTime HistTS { get => histTS; set => histTS = value; }
        public DateTime getHistTS()
        {
            return histTS;
        }
        public void setHistTS(DateTime value)
        {
            this.histTS = value;
        }

        public DateTime LastUpdTs { get => lastUpdTs; set => lastUpdTs = value; }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public string  LastUpdUserId { get => lastUpdUserId; set => lastUpdUserId = value; }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string value)
        {
            this.lastUpdUserId = value;
        }

        public EntClientDto EntclientDto { get => entClientDto; set => entClientDto = value; }
 
        public EntClientDto getEntClientDto()
        {
            return entClientDto;
        }
        public void setEntClientDto(EntClientDto value)
        {
            this.entClientDto = value;
        }


        public string OfficeId { get => officeid; set => officeid = value; }


        #endregion

        /// <summary>
        /// Appends the nine values in the order setObject expects; moving a line here shifts every
        /// later index there.
        /// </summary>
        public string getString()
        {
            String accountHistString = "";
            DtoEncryptDecrypt encyDecyObj = new DtoEncryptDecrypt();
            logger.debug("start - ODAccountHistdto.getString()");

            try
            {
                accountHistString = accountHistString + encyDecyObj.stringEncryption(Convert.ToString(this.getAccountNbr()))+"##";
                // Ints are written with Convert.ToString, so 0 is written as "0" and never as
                // empty.
                accountHistString = accountHistString + encyDecyObj.stringEncryption(Convert.ToString(this.getHistUID()))+"##";
                // Timestamps use StringUtil.DateTimeToString here and StringUtil.ConvertToDateTime
                // in setObject; the two must stay paired for a round trip to parse.
                accountHistString = accountHistString + encyDecyObj.stringEncryption(this.getHistTS() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(this.getHistTS())) + "##";
                accountHistString = accountHistString + encyDecyObj.stringEncryption(Convert.ToString(this.getPermitClientUID()))+"##";
                accountHistString = accountHistString + encyDecyObj.stringEncryption(Convert.ToString(this.getPermitBusClientUID()))+"##";
                accountHistString = accountHistString + encyDecyObj.stringEncryption(Convert.ToString(this.getPermitClientAddrUID()))+"##";
                accountHistString = accountHistString + encyDecyObj.stringEncryption(Convert.ToString(this.getPermitReportUID()))+"##";
                accountHistString = accountHistString + encyDecyObj.stringEncryption(getLastUpdTs() == DateTime.MinValue ? "" : StringUtil.DateTimeToString(getLastUpdTs())) + "##";
                // A null user id becomes empty text, so after a round trip it comes back as
                // whatever stringDecryption returns for that entry rather than null.
                accountHistString = accountHistString + encyDecyObj.stringEncryption(getLastUpdUserId() == null ? "" : Convert.ToString(getLastUpdUserId()))+"##";
            }
            catch (Exception e)
            {
                // Logs the innermost exception and rethrows, so no partial string reaches the
                // caller.
                logger.fatal("Exception - ODAccountHistDto.getString() :" + e.GetBaseException()?.ToString(), e);
                throw (e);
            }

            logger.debug("End - ODAccountHistDto.getString()");
            return accountHistString;
        }
        /// <summary>
        /// Assigns by fixed index through the set methods. A failure part way leaves earlier fields
        /// overwritten.
        /// </summary>
        public void setObject(string accHistString)
        {
            // Passed to stringDecryption as the expected number of entries, matching the nine
            // values getString writes.
            Int32 listCount = 9;
            String[] accObject = new String[listCount];
            DtoEncryptDecrypt encyDecyObj = new DtoEncryptDecrypt();
            logger.debug("start - ODHistAccountDto.setObject()");
            try
            {
                accObject = encyDecyObj.stringDecryption(accHistString, listCount);
                // Convert.ToInt32 throws FormatException on empty text, so positions 0, 1 and 3 to
                // 6 must hold digits.
                this.setAccountNbr(Convert.ToInt32(accObject[0]));
                this.setHistUID(Convert.ToInt32(accObject[1]));
                // An empty entry maps back to DateTime.MinValue. A null entry would throw on
                // Equals rather than map.
                this.setHistTS(accObject[2].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(accObject[2]));
                this.setPermitClientUID( Convert.ToInt32(accObject[3]));
                this.setPermitBusClientUID( Convert.ToInt32(accObject[4]));
                this.setPermitClientAddrUID( Convert.ToInt32(accObject[5]));
                this.setPermitReportUID( Convert.ToInt32(accObject[6]));
                this.setLastUpdTs(accObject[7].Equals("") ? DateTime.MinValue : StringUtil.ConvertToDateTime(accObject[7]));
                // Taken as is, without trimming or a null check.
                this.setLastUpdUserId(accObject[8]);
            }
            catch (Exception e)
            {
                // Logs the innermost exception and rethrows to the caller.
                logger.fatal("Exception - ODAccountHistDto.setObject() : " + e.GetBaseException()?.ToString(), e);
                throw (e);
            }

            logger.debug("end - ODHistAccountDto.setObject()");
            
            }
    }
}
