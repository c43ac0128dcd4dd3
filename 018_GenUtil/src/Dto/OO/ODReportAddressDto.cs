/*
 * Holds the report sequence, account, permit and client address numbers of one report address,
 * plus its audit values, and converts them to and from a "##"-separated string of six separately
 * encrypted values. getString writes ReportSeqNbr, AccountNbr, PermitUID, PermitClientAddrUID,
 * LastUpdTs and LastUpdUserId in that order. setObject asks DtoEncryptDecrypt.stringDecryption for
 * six pieces and assigns them in the same order, so any change to the order or count in one method
 * has to be made in the other.
 */
using System;
using System.Globalization;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// ODReportAddressDto Contains the getters and  Setters for ODReport Address
    /// </summary>
    public class ODReportAddressDto
    {
        /// <summary>
        /// Returns the accountNbr.
        /// </summary>
        private int accountNbr;

        /// <summary>
        /// Each value has a property and a get/set method pair over the same field. getString and
        /// setObject go through the method pairs.
        /// </summary>
        public int AccountNbr
        {
            get { return accountNbr; }
            set { accountNbr = value; }
        }
        public int getAccountNbr()
        {
            return accountNbr;
        }
        public void setAccountNbr(int accountNbr)
        {
            this.accountNbr = accountNbr;
        }


        /// <summary>
        /// sets the permitUID.
        /// </summary>
        private int permitUID;

        public int PermitUID
        {
            get { return permitUID; }
            set { permitUID = value; }
        }
        public int getPermitUID()
        {
            return permitUID;
        }
        public void setPermitUID(int permitUID)
        {
            this.permitUID = permitUID;
        }

        /// <summary>
        /// Returns the lastUpdTs.
        /// </summary>
        private DateTime lastUpdTs;

        public DateTime LastUpdTs
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }
        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime lastUpdTs)
        {
            this.lastUpdTs = lastUpdTs;
        }

        /**
         * Returns the lastUpdUserId.
         */
        private string lastUpdUserId;

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }
        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(string lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }

        /// <summary>
        /// Returns the ReportSeqNbr.
        /// </summary>
        private int reportSeqNbr;

        public int ReportSeqNbr
        {
            get { return reportSeqNbr; }
            set { reportSeqNbr = value; }
        }
        public int getReportSeqNbr()
        {
            return reportSeqNbr;
        }
        public void setReportSeqNbr(int reportSeqNbr)
        {
            this.reportSeqNbr = reportSeqNbr;
        }

        /// <summary>
        /// Returns the PermitClientAddrUID.
        /// </summary>
        private int permitClientAddrUID;

        public int PermitClientAddrUID
        {
            get { return permitClientAddrUID; }
            set { permitClientAddrUID = value; }
        }
        public int getPermitClientAddrUID()
        {
            return permitClientAddrUID;
        }
        public void setPermitClientAddrUID(int permitClientAddrUID)
        {
            this.permitClientAddrUID = permitClientAddrUID;
        }

        /// <summary>
        /// This method encapsulates all the dto's of type ODReportAddress into one formatted string.
        /// </summary>
        ///	@return String
        public string getString()
        {

            string retVal = "";
            DtoEncryptDecrypt EncDec = new DtoEncryptDecrypt();
            try
            {

                // The four ints are written as decimal text, so an unset field is written as "0"
                // and is never left empty.
                retVal += EncDec.stringEncryption(Convert.ToString(getReportSeqNbr())) + "##";
                retVal += EncDec.stringEncryption(Convert.ToString(getAccountNbr())) + "##";
                retVal += EncDec.stringEncryption(Convert.ToString(getPermitUID())) + "##";
                retVal += EncDec.stringEncryption(Convert.ToString(getPermitClientAddrUID())) + "##";
                // Unlike the notification class, a MinValue timestamp is written as a formatted
                // date rather than as an empty field. setObject then parses it back through
                // DateTime.Parse.
                retVal += EncDec.stringEncryption(getLastUpdTs().ToString("o", CultureInfo.InvariantCulture)) + "##";
                // A null user id is written as an empty field and any other value is trimmed, so
                // setObject receives the trimmed text.
                retVal += EncDec.stringEncryption(getLastUpdUserId() == null ? "" : getLastUpdUserId().Trim()) + "##";

            }
            catch (Exception e)
            {
                throw e;
            }

            return retVal;
        }

        /// <summary>
        /// 		This method sets(populates) the the dto of ODReportAddress information.
        /// </summary>
        public void setObject(string accString)
        {

            // This count must match the six fields getString writes. It is passed to
            // stringDecryption together with the input.
            int noOfFields = 6;
            string[] parameters = new string[noOfFields];
            DtoEncryptDecrypt EncDec = new DtoEncryptDecrypt();
            try
            {
                parameters = EncDec.stringDecryption(accString, noOfFields);
                // int.Parse throws ArgumentNullException on a null piece, while the
                // Convert.ToInt32 calls below turn null into 0. A missing sequence number
                // therefore fails, where a missing later id becomes 0.
                setReportSeqNbr(int.Parse(parameters[0]));
                setAccountNbr(Convert.ToInt32(parameters[1]));
                setPermitUID(Convert.ToInt32(parameters[2]));
                setPermitClientAddrUID(Convert.ToInt32(parameters[3]));
                // The "o" text records the DateTime kind: a trailing Z for UTC, an offset for
                // Local, and nothing for Unspecified. RoundtripKind restores that kind on parsing.
                // getString always writes a formatted date here, so the MinValue branch applies
                // only to input whose timestamp piece is empty.
                setLastUpdTs(parameters[4].Equals("") ? DateTime.MinValue : DateTime.Parse(parameters[4], null, DateTimeStyles.RoundtripKind));
                setLastUpdUserId(parameters[5]);
            }

            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
