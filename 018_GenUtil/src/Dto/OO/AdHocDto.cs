/*
 * Holds a SQL query text together with its id, user id, nickname and last-update stamp, and
 * converts that record into one encrypted text token and back. Each field is reachable twice:
 * through a get/set method pair and through a property, and both read and write the same private
 * field. getString encrypts every field separately with DtoEncryptDecrypt and appends "##" after
 * each one. setObject passes such a token to DtoEncryptDecrypt.stringDecryption with a count of
 * six and reads the fields back by position, so the two methods must keep the same field order.
 */
using System;
using System.Linq;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
    public class AdHocDto
    {

        #region Properties

        private int id;

        private String userId;

        private String sqlQuery;

        private String nickName;

        private DateTime lastUpdTs;

        private String lastUpdUserId;
        #endregion Properties

        #region Public Methods ...

        public int getId()
        {
            return id;
        }
        public void setId(int id)
        {
            this.id = id;
        }

        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public string getUserId()
        {
            return userId;
        }
        public void setUserId(String userId)
        {
            this.userId = userId;
        }

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public string getSqlQuery()
        {
            return sqlQuery;
        }
        public void setSqlQuery(String sqlQuery)
        {
            this.sqlQuery = sqlQuery;
        }

        public string SqlQuery
        {
            get { return sqlQuery; }
            set { sqlQuery = value; }
        }

        public string getNickName()
        {
            return nickName;
        }
        public void setNickName(String nickName)
        {
            this.nickName = nickName;
        }

        public string NickName
        {
            get { return nickName; }
            set { nickName = value; }
        }

        public DateTime getLastUpdTs()
        {
            return lastUpdTs;
        }
        public void setLastUpdTs(DateTime lastUpdTs)
        {
            this.lastUpdTs = lastUpdTs;
        }

        public DateTime LastUpdts
        {
            get { return lastUpdTs; }
            set { lastUpdTs = value; }
        }

        public string getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(String lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }

        public string LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        #endregion Public Methods .


        /// <summary>
        /// This method is used to pass AdHocDto object from one page to another
        /// </summary>
        /// <returns></returns>
        public string getString()
        {
            // The token is built by appending, so it always ends with a trailing "##". For
            // example, id 5 starts the token as the encrypted form of "5" followed by "##".
            string reqAccString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                reqAccString = dtoEncryptDecrypt.stringEncryption(this.getId().ToString()) + "##";
                // Null strings are written as empty text and non-null ones are trimmed, so a value
                // read back by setObject never carries leading or trailing spaces.
                reqAccString = reqAccString + dtoEncryptDecrypt.stringEncryption(this.getUserId() == null ? "" : userId.Trim()) + "##";
                reqAccString = reqAccString + dtoEncryptDecrypt.stringEncryption(this.getSqlQuery() == null ? "" : sqlQuery.Trim()) + "##";
                reqAccString = reqAccString + dtoEncryptDecrypt.stringEncryption(this.getNickName() == null ? "" : nickName.Trim()) + "##";
                // The timestamp is written with DateTime.ToString() in the current culture and
                // read back with Convert.ToDateTime, so both ends must run under a culture that
                // formats and parses dates the same way.
                reqAccString = reqAccString + dtoEncryptDecrypt.stringEncryption(this.getLastUpdTs().ToString()) + "##";
                reqAccString = reqAccString + dtoEncryptDecrypt.stringEncryption(this.getLastUpdUserId() == null ? "" : lastUpdUserId.Trim()) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return reqAccString;
        }

        /// <summary>
        /// This method is used to set AdHocDto when this object is passed from one page to another.
        /// </summary>
        /// <param name="addString"></param>
        public void setObject(string addString)
        {
            // Six matches the number of fields getString writes. The array allocated here is
            // replaced by the one stringDecryption returns.
            int totalField = 6;
            string[] split = new string[totalField];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                //decrypts the encrypted string into array			
                split = dtoEncryptDecrypt.stringDecryption(addString, totalField);
                // Indexes 0 to 5 follow the write order in getString. The id must decode to
                // integer text and the timestamp to a parseable date, or Convert throws a
                // FormatException, which the catch rethrows.
                this.setId(System.Convert.ToInt32(split[0]));
                this.setUserId(split[1].Trim());
                this.setSqlQuery(split[2].Trim());
                this.setNickName(split[3].Trim());
                this.setLastUpdTs(System.Convert.ToDateTime(split[4]));
                this.setLastUpdUserId(split[5].Trim());
            }

            catch (Exception ex)
            {
                throw ex;
            }

        }

    }
}
