/*
 * Carries six values (an integer id, three strings, a timestamp and a last-updater string) plus
 * two extra strings, and turns the six into one encoded string and back. Each of the six fields
 * can be reached both through a get/set method pair and through a property over the same backing
 * field, so either route sees the same value. getString encrypts each field with DtoEncryptDecrypt
 * and appends "##" after it. setObject hands the whole string to stringDecryption with the
 * expected count of six and assigns the returned pieces by position, so the two methods must keep
 * the same field order.
 */
using System;

using Utility.Standard.Util;

namespace Utility.Standard.Dto.OO
{
    public class AdHocDto
    {
        private int id;
        private String userId;
        private String sqlQuery;
        private String nickName;
        private DateTime lastUpdTs;
        private String lastUpdUserId;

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

        /// <summary>
        /// OfficeId and WorkStationId are auto-properties with no get/set method pair, and
        /// getString does not write them, so their values are lost in a getString/setObject round
        /// trip.
        /// </summary>
        public String OfficeId { get; set; }

        public String WorkStationId { get; set; }

        public String getUserId()
        {
            return userId;
        }
        public void setUserId(String userId)
        {
            this.userId = userId;
        }

        public String UserId
        {
            get { return userId; }
            set { userId = value; }
        }

        public String getSqlQuery()
        {
            return sqlQuery;
        }
        public void setSqlQuery(String sqlQuery)
        {
            this.sqlQuery = sqlQuery;
        }

        public String SqlQuery
        {
            get { return sqlQuery; }
            set { sqlQuery = value; }
        }

        public String getNickName()
        {
            return nickName;
        }
        public void setNickName(String nickName)
        {
            this.nickName = nickName;
        }

        public String NickName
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

        public String getLastUpdUserId()
        {
            return lastUpdUserId;
        }
        public void setLastUpdUserId(String lastUpdUserId)
        {
            this.lastUpdUserId = lastUpdUserId;
        }

        public String LastUpdUserId
        {
            get { return lastUpdUserId; }
            set { lastUpdUserId = value; }
        }

        /// <summary>
        /// Null strings become empty strings and other strings are trimmed before encryption, and
        /// every field, the last one included, is followed by "##". The timestamp goes through
        /// DateTime.ToString, which formats with the current culture and without fractional
        /// seconds.
        /// </summary>
        public String getString()
        {
            String sb = "";
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                sb = DtoEncryptDecrypt.stringEncryption(getId().ToString()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getUserId() == null ? "" : userId.Trim()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getSqlQuery() == null ? "" : sqlQuery.Trim()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getNickName() == null ? "" : nickName.Trim()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getLastUpdTs().ToString()) + "##";
                sb = sb + DtoEncryptDecrypt.stringEncryption(getLastUpdUserId() == null ? "" : lastUpdUserId.Trim()) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return sb;
        }

        public void setObject(String addString)
        {
            int STR_ARR_SIZE = 6;
            String[] strArr = new String[STR_ARR_SIZE];
            DtoEncryptDecrypt DtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                strArr = DtoEncryptDecrypt.stringDecryption(addString, STR_ARR_SIZE);
                // Positions 0 to 5 match the order getString writes them. Convert.ToInt32 and
                // Convert.ToDateTime parse with the current culture, so the encoding side and the
                // decoding side need the same culture for the timestamp to read back.
                setId(Convert.ToInt32(strArr[0]));
                setUserId(strArr[1].Trim());
                setSqlQuery(strArr[2].Trim());
                setNickName(strArr[3].Trim());
                setLastUpdTs(Convert.ToDateTime(strArr[4]));
                setLastUpdUserId(strArr[5].Trim());
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
