/*
 * Holds five session values, UserName, Password, SessionId, Uid and SessionStart, with no
 * validation or logic. Each value is available through a property and a matching get/set method
 * pair on the same field.
 */
using System;

namespace Utility.Standard.Dto.IRP
{
    /// <summary>
    /// Because the class is marked Serializable, runtime serializers that copy fields carry all
    /// five values, including the password.
    /// </summary>
    [Serializable]
    public class WsSessionDto
    {
        private string username;
        private string password;
        private string sessionid;
        private int uid;
        /// <summary>
        /// SessionStart stays DateTime.MinValue until it is set, and nothing here records or checks
        /// how old the session is.
        /// </summary>
        private DateTime sessionstart;

        public string UserName
        {
            get { return username; }
            set { this.username = value; }
        }
        public string getUserName()
        {
            return username;
        }

        public void setUserName(string value)
        {
            this.username = value;
        }

        public string Password
        {
            get { return password; }
            set { this.password = value; }
        }
        public string getPassword()
        {
            return password;
        }

        public void setPassword(string value)
        {
            this.password = value;
        }

        public string SessionId
        {
            get { return sessionid; }
            set { this.sessionid = value; }
        }
        public string getSessionId()
        {
            return sessionid;
        }

        public void setSessionId(string value)
        {
            this.sessionid = value;
        }

        public int Uid
        {
            get { return uid; }
            set { this.uid = value; }
        }
        public int getUid()
        {
            return uid;
        }

        public void setUid(int value)
        {
            this.uid = value;
        }

        public DateTime SessionStart
        {
            get { return sessionstart; }
            set { this.sessionstart = value; }
        }
        public DateTime getSessionStart()
        {
            return sessionstart;
        }

        public void setSessionStart(DateTime value)
        {
            this.sessionstart = value;
        }
    }
}
