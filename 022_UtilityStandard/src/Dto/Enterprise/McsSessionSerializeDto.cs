/*
 * Carries a session string, a user token and a timestamp. getString packs them into one string,
 * each encrypted on its own and ended by "##". setObject reverses that for exactly three pieces in
 * the same order.
 */
using System;
using Utility.Standard.Util;

namespace Utility.Standard.Dto.Enterprise
{
    public class McsSessionSerializeDto
    {
        private string session;
        private string userToken;
        #region "Constructors"
        public McsSessionSerializeDto()
        { }
        /// <summary>
        /// Copies the two strings only, so LastUpdTs in the new object keeps its default value.
        /// </summary>
        public McsSessionSerializeDto(McsSessionSerializeDto mcsSessionSerialize)
        {
            Session = mcsSessionSerialize.Session;
            UserToken = mcsSessionSerialize.UserToken;
        }
        #endregion

        #region "Properties"
        public string Session
        {
            get { return session; }
            set { session = value; }
        }
        public string UserToken
        {
            get { return userToken; }
            set { userToken = value; }
        }
        public DateTime LastUpdTs { get; set; }
        #endregion

        #region "Public methods"
        public string getString()
        {
            string tempString = "";
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                // Session and UserToken are written untrimmed, unlike the string fields of the
                // sibling DTOs, so leading or trailing spaces are kept. A null value becomes an
                // empty field.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((Session == null) ? "" : Session) + "##";
                tempString = tempString + dtoEncryptDecrypt.stringEncryption((UserToken == null) ? "" : UserToken) + "##";
                // LastUpdTs is always formatted, even when it is DateTime.MinValue. The ?? turns a
                // null result from DateTimeToString into an empty field.
                tempString = tempString + dtoEncryptDecrypt.stringEncryption(StringUtil.DateTimeToString(LastUpdTs) ?? "") + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return tempString;
        }
        public void setObject(string tempString)
        {
            int tempArrayLength = 3;
            string[] tempArray = new string[tempArrayLength];
            DtoEncryptDecrypt dtoEncryptDecrypt = new DtoEncryptDecrypt();
            try
            {
                int arrCnt = 0;
                tempArray = dtoEncryptDecrypt.stringDecryption(tempString, tempArrayLength);
                Session = tempArray[arrCnt++];
                UserToken = tempArray[arrCnt++];
                // Reads the date with StringUtil.stringToDateTime rather than the
                // ConvertToDateTime used by the sibling DTOs. A round trip only works if this
                // helper parses what DateTimeToString produced.
                LastUpdTs = StringUtil.stringToDateTime(tempArray[arrCnt++]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion
    }
}
