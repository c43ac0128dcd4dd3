/*
 * Holds one user-widget record and turns it to and from a single string. getString takes the 13
 * fields in a fixed order, passes each through DtoEncryptDecrypt.stringEncryption and appends "##"
 * after every result. setObject hands the whole string and the count 13 to stringDecryption, then
 * assigns the returned tokens back to the fields in that same order. The two methods therefore
 * share a contract: the field order and the count must be changed together in both. An unset
 * timestamp is written as empty text and read back as DateTime.MinValue, and a null string is
 * written as empty text and comes back as an empty string rather than null.
 */
using System;
using GenUtil.Util;

namespace GenUtil.Dto.OO
{
////<summary>
/// This class represents an Entity--> UserWidgetDto that maps to the Table MCSPERMIT.USER_WIDGET .
/// This class has all it's attributes as private. Setter/Getter methods may be used to get/set a value to/from an attribute
///</summary>

    public class UserWidgetDto
    {

        /// <summary>
        /// DateTime.MinValue, the default, is treated as unset: getString writes it as empty text,
        /// and setObject maps empty text back to it.
        /// </summary>
        private DateTime createTs;

        /// <summary>
        /// Like every string field here, this is trimmed by getString, so " abc " is written as
        /// "abc". A null value is written as empty text and returns from setObject as "".
        /// </summary>
        private string createUserid;

        private int ht;

        private DateTime lastUpdTs;

        private string lastUpdUserid;

        private int locId;

        private double posFromLeft;

        private double posFromTop;

        private string userId;

        private string visF;

        private int wd;

        private string widgetType;

        private string workstationId;

        public UserWidgetDto()
        {
        }

        /// <summary>
        /// Copies all 13 fields through the source's getters. DateTime and numeric values are
        /// copied as values, and strings share the same immutable instances, so later changes to
        /// either object do not affect the other. A null argument throws NullReferenceException on
        /// the first getter call.
        /// </summary>
        public UserWidgetDto(UserWidgetDto mcsPermitUserWidget)
        {
            this.createTs = mcsPermitUserWidget.getCreateTs();
            this.createUserid = mcsPermitUserWidget.getCreateUserid();
            this.ht = mcsPermitUserWidget.getHt();
            this.lastUpdTs = mcsPermitUserWidget.getLastUpdTs();
            this.lastUpdUserid = mcsPermitUserWidget.getLastUpdUserid();
            this.locId = mcsPermitUserWidget.getLocId();
            this.posFromLeft = mcsPermitUserWidget.getPosFromLeft();
            this.posFromTop = mcsPermitUserWidget.getPosFromTop();
            this.userId = mcsPermitUserWidget.getUserId();
            this.visF = mcsPermitUserWidget.getVisF();
            this.wd = mcsPermitUserWidget.getWd();
            this.widgetType = mcsPermitUserWidget.getWidgetType();
            this.workstationId = mcsPermitUserWidget.getWorkstationId();
        }
        public DateTime CreateTs
        {
            get
            {
                return this.createTs;
            }
            set
            {
                this.createTs = value;
            }
        }

        public DateTime getCreateTs()
        {
            return this.createTs;
        }

        public void setCreateTs(DateTime value)
        {
            this.createTs = value;
        }

        public string CreateUserid
        {
            get
            {
                return this.createUserid;
            }
            set
            {
                this.createUserid = value;
            }
        }

        public string getCreateUserid()
        {
            return this.createUserid;
        }

        public void setCreateUserid(string value)
        {
            this.createUserid = value;
        }

        public int Ht
        {
            get
            {
                return this.ht;
            }
            set
            {
                this.ht = value;
            }
        }

        public int getHt()
        {
            return this.ht;
        }

        public void setHt(int value)
        {
            this.ht = value;
        }

        public DateTime LastUpdTs
        {
            get
            {
                return this.lastUpdTs;
            }
            set
            {
                this.lastUpdTs = value;
            }
        }

        public DateTime getLastUpdTs()
        {
            return this.lastUpdTs;
        }

        public void setLastUpdTs(DateTime value)
        {
            this.lastUpdTs = value;
        }

        public string LastUpdUserid
        {
            get
            {
                return this.lastUpdUserid;
            }
            set
            {
                this.lastUpdUserid = value;
            }
        }

        public string getLastUpdUserid()
        {
            return this.lastUpdUserid;
        }

        public void setLastUpdUserid(string value)
        {
            this.lastUpdUserid = value;
        }

        public int LocId
        {
            get
            {
                return this.locId;
            }
            set
            {
                this.locId = value;
            }
        }

        public int getLocId()
        {
            return this.locId;
        }

        public void setLocId(int value)
        {
            this.locId = value;
        }

        public double PosFromLeft
        {
            get
            {
                return this.posFromLeft;
            }
            set
            {
                this.posFromLeft = value;
            }
        }

        public double getPosFromLeft()
        {
            return this.posFromLeft;
        }

        public void setPosFromLeft(double value)
        {
            this.posFromLeft = value;
        }

        public double PosFromTop
        {
            get
            {
                return this.posFromTop;
            }
            set
            {
                this.posFromTop = value;
            }
        }

        public double getPosFromTop()
        {
            return this.posFromTop;
        }

        public void setPosFromTop(double value)
        {
            this.posFromTop = value;
        }

        public string UserId
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }

        public string getUserId()
        {
            return this.userId;
        }

        public void setUserId(string value)
        {
            this.userId = value;
        }

        public string VisF
        {
            get
            {
                return this.visF;
            }
            set
            {
                this.visF = value;
            }
        }

        public string getVisF()
        {
            return this.visF;
        }

        public void setVisF(string value)
        {
            this.visF = value;
        }

        public int Wd
        {
            get
            {
                return this.wd;
            }
            set
            {
                this.wd = value;
            }
        }

        public int getWd()
        {
            return this.wd;
        }

        public void setWd(int value)
        {
            this.wd = value;
        }

        public string WidgetType
        {
            get
            {
                return this.widgetType;
            }
            set
            {
                this.widgetType = value;
            }
        }

        public string getWidgetType()
        {
            return this.widgetType;
        }

        public void setWidgetType(string value)
        {
            this.widgetType = value;
        }

        public string WorkstationId
        {
            get
            {
                return this.workstationId;
            }
            set
            {
                this.workstationId = value;
            }
        }

        public string getWorkstationId()
        {
            return this.workstationId;
        }

        public void setWorkstationId(string value)
        {
            this.workstationId = value;
        }

        /// <summary>
        /// Builds the string one field at a time in the fixed order setObject expects. For example,
        /// with CreateTs unset and CreateUserid " abc ", the output begins with
        /// stringEncryption("") + "##" followed by stringEncryption("abc") + "##". Every one of the
        /// 13 segments, the last included, ends in "##".
        /// </summary>
        public string getString()
        {
            string STR = "";
            DtoEncryptDecrypt st = new DtoEncryptDecrypt();
            try
            {
                // DateTime.ToString() uses the current culture's default format, which has no
                // fractional seconds. A time of 10:15:30.250 therefore comes back from setObject
                // as 10:15:30, and reading the text back needs the same culture.
                STR = STR + st.stringEncryption((getCreateTs() == DateTime.MinValue) ? "" : getCreateTs().ToString()) + "##";
                STR = STR + st.stringEncryption((getCreateUserid() == null) ? "" : getCreateUserid().Trim()) + "##";
                // Numeric fields are always written, zero included, so they never produce the
                // empty text that Convert.ToInt32 would reject on the way back.
                STR = STR + st.stringEncryption(Convert.ToString(getHt())) + "##";
                STR = STR + st.stringEncryption((getLastUpdTs() == DateTime.MinValue) ? "" : getLastUpdTs().ToString()) + "##";
                STR = STR + st.stringEncryption((getLastUpdUserid() == null) ? "" : getLastUpdUserid().Trim()) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getLocId())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getPosFromLeft())) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getPosFromTop())) + "##";
                STR = STR + st.stringEncryption((getUserId() == null) ? "" : getUserId().Trim()) + "##";
                STR = STR + st.stringEncryption((getVisF() == null) ? "" : getVisF().Trim()) + "##";
                STR = STR + st.stringEncryption(Convert.ToString(getWd())) + "##";
                STR = STR + st.stringEncryption((getWidgetType() == null) ? "" : getWidgetType().Trim()) + "##";
                STR = STR + st.stringEncryption((getWorkstationId() == null) ? "" : getWorkstationId().Trim()) + "##";
            }
            catch (Exception e)
            {
                
                throw e;
            }
            return STR;
        }

        /// <summary>
        /// Inverse of getString, and it overwrites the fields of this instance rather than building
        /// a new one. If a conversion throws, for example on a non-numeric token where Ht is
        /// expected, the fields set before the failing token keep their new values and the later
        /// ones keep their old values.
        /// </summary>
        public void setObject(string tempString)
        {
            // Must equal the number of segments getString writes, which is 13. Adding a field
            // means changing both methods and this count together.
            int tokenCount = 13;
            string[] tokenArray = new string[tokenCount];
            DtoEncryptDecrypt s = new DtoEncryptDecrypt();
            try
            {
                int j = 0;
                // The reads below assume the returned array has at least 13 entries in getString's
                // order. A shorter array makes a later index throw IndexOutOfRangeException after
                // some fields have already been set.
                tokenArray = s.stringDecryption(tempString, tokenCount);
                // The token is read twice here, once for the empty check and once to convert it,
                // so j is advanced after the statement rather than inside it.
                setCreateTs((tokenArray[j] == "") ? DateTime.MinValue : Convert.ToDateTime(tokenArray[j])); j++;
                // String fields take the token as it is, so an empty token becomes an empty
                // string, not null.
                setCreateUserid(tokenArray[j++]);
                // Convert.ToInt32 throws FormatException on empty or non-numeric text, so an empty
                // token is an error for Ht even though getString never writes one.
                setHt(Convert.ToInt32(tokenArray[j++]));
                setLastUpdTs((tokenArray[j] == "") ? DateTime.MinValue : Convert.ToDateTime(tokenArray[j])); j++;
                setLastUpdUserid(tokenArray[j++]);
                setLocId(Convert.ToInt32(tokenArray[j++]));
                // The parse uses the current culture, so it must match the culture under which
                // getString wrote the value.
                setPosFromLeft(Convert.ToDouble(tokenArray[j++]));
                setPosFromTop(Convert.ToDouble(tokenArray[j++]));
                setUserId(tokenArray[j++]);
                setVisF(tokenArray[j++]);
                // A value outside the int range throws OverflowException instead of being clipped.
                setWd(Convert.ToInt32(tokenArray[j++]));
                setWidgetType(tokenArray[j++]);
                setWorkstationId(tokenArray[j++]);
            }
            catch (Exception E)
            {
                throw E;
            }
        }
    }
}
