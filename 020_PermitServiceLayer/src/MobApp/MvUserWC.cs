/*
 * Carries a user's authentication flag, id, name, status indicator, type and office id, and turns
 * them into a string and back. getString encrypts each of the six values in a fixed order and puts
 * "##" after each one. setObject passes the string and a count of six to stringDecryption, then
 * assigns the tokens in that same order. Both methods must keep the same field order and count, or
 * the values end up in the wrong properties. The copy constructor gives a new instance with the
 * same six values.
 */
using System;
using GenUtil.Util;

namespace PermitServiceLayer.MobApp
{
    public  class MvUserWC
    {
        public MvUserWC()
        {

        }

        /// <param name="mvUser"></param>
        public MvUserWC(MvUserWC mvUser)
        {
            // The caller's instance must not be null, or the first field read throws a
            // NullReferenceException.
            this.userAuthenticated = mvUser.userAuthenticated;
            this.userId = mvUser.UserId;
            this.userName = mvUser.UserName;
            this.userStatusInd = mvUser.UserStatusInd;
            this.userType = mvUser.UserType;
            this.OfficeId = mvUser.OfficeId;
        }

        private bool userAuthenticated;
        public bool UserAuthenticated
        {
            get { return userAuthenticated; }
            set { userAuthenticated = value; }
        }

        private string userId;

        public string UserId
        {
            get { return userId; }
            set { userId = value; }
        }
        private string userName;

        public string UserName
        {
            get { return userName; }
            set { userName = value; }
        }
        private string userStatusInd;

        public string UserStatusInd
        {
            get { return userStatusInd; }
            set { userStatusInd = value; }
        }

        private string userType;

        public string UserType
        {
            get { return userType; }
            set { userType = value; }
        }
        private string officeId;

        public string OfficeId
        {
            get { return officeId; }
            set { officeId = value; }
        }

        /// <returns></returns>
        public String getString()
        {
            String ret = "";
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            try
            {
                // Convert.ToString turns the bool into "True" or "False", which Convert.ToBoolean
                // in setObject can read back.
                ret = ret + encrypt.stringEncryption(Convert.ToString(UserAuthenticated)) + "##";
                ret = ret + encrypt.stringEncryption(UserId == null ? "" : UserId.Trim()) + "##";
                ret = ret + encrypt.stringEncryption(UserName == null ? "" : UserName.Trim()) + "##";
                ret = ret + encrypt.stringEncryption(UserStatusInd == null ? "" : UserStatusInd.Trim()) + "##";
                ret = ret + encrypt.stringEncryption(UserType == null ? "" : UserType.Trim()) + "##";
                // Unlike the four fields above, OfficeId is passed as it is: it is not trimmed and
                // a null is not replaced with an empty string.
                ret = ret + encrypt.stringEncryption(OfficeId) + "##";
            }
            catch (Exception e)
            {
                throw e;
            }
            return ret;
        }

        /// <param name="tempString"></param>
        public void setObject(string tempString)
        {
            // This count must equal the six values that getString writes.
            int count = 6;
            String[] tokenSplit = new String[count];
            DtoEncryptDecrypt encrypt = new DtoEncryptDecrypt();
            try
            {
                int i = 0;
                tokenSplit = encrypt.stringDecryption(tempString, count);
                // Each token is assigned as returned, with no trim and no conversion of empty to
                // null. If stringDecryption returns fewer than six tokens, the indexing throws and
                // the exception is rethrown.
                UserAuthenticated = Convert.ToBoolean(tokenSplit[i++]);
                UserId = tokenSplit[i++];
                UserName = tokenSplit[i++];
                UserStatusInd = tokenSplit[i++];
                UserType = tokenSplit[i++];
                OfficeId = tokenSplit[i++];
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
