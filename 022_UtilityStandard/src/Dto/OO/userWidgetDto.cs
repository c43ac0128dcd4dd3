/*
 * Holds one user's widget placement (create and update stamps, the integers Ht, Wd and LocId, left
 * and top positions, a visibility flag, widget type, user and workstation) and converts it to and
 * from one encoded string. getString encrypts each of the thirteen values with
 * DtoEncryptDecrypt.stringEncryption in a fixed order, appending "##" after each. setObject passes
 * such a string to stringDecryption with a count of thirteen and assigns the slots back in that
 * same order. A copy constructor duplicates all thirteen fields, and every value has a property
 * and a get/set pair sharing one private field.
 */
using System;

namespace Utility.Standard.Dto.OO
{
    public class UserWidgetDto
    {
        ///<summary>
        /// Default class constructor
        ///</summary>
        public UserWidgetDto() { }

        /// <summary>
        /// Copies all thirteen fields from mcsPermitUserWidget through its getters; string fields
        /// end up referring to the same immutable instances. A null argument throws
        /// NullReferenceException.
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
       
        public DateTime CreateTs { get { return createTs; } set { createTs = value; } }
        public DateTime getCreateTs() { return createTs; }
        public void setCreateTs(DateTime value) { createTs = value; }

        public string CreateUserid { get { return createUserid; } set { createUserid = value; } }
        public string getCreateUserid() { return createUserid; }
        public void setCreateUserid(string value) { createUserid = value; }

        public int Ht { get { return ht; } set { ht = value; } }
        public int getHt() { return ht; }
        public void setHt(int value) { ht = value; }

       
        public DateTime LastUpdTs { get { return lastUpdTs; } set { lastUpdTs = value; } }
        public DateTime getLastUpdTs() { return lastUpdTs; }
        public void setLastUpdTs(DateTime value) { lastUpdTs = value; }

        public string LastUpdUserid { get { return lastUpdUserid; } set { lastUpdUserid = value; } }
        public string getLastUpdUserid() { return lastUpdUserid; }
        public void setLastUpdUserid(string value) { lastUpdUserid = value; }

        public int LocId { get { return locId; } set { locId = value; } }
        public int getLocId() { return locId; }
        public void setLocId(int value) { locId = value; }

        public double PosFromLeft { get { return posFromLeft; } set { posFromLeft = value; } }
        public double getPosFromLeft() { return posFromLeft; }
        public void setPosFromLeft(double value) { posFromLeft = value; }

        public double PosFromTop { get { return posFromTop; } set { posFromTop = value; } }
        public double getPosFromTop() { return posFromTop; }
        public void setPosFromTop(double value) { posFromTop = value; }

        public string UserId { get { return userId; } set { userId = value; } }
        public string getUserId() { return userId; }
        public void setUserId(string value) { userId = value; }

        /// <summary>
        /// VisF is a free string; nothing here restricts it to particular flag values.
        /// </summary>
        public string VisF { get { return visF; } set { visF = value; } }
        public string getVisF() { return visF; }
        public void setVisF(string value) { visF = value; }

        public int Wd { get { return wd; } set { wd = value; } }
        public int getWd() { return wd; }
        public void setWd(int value) { wd = value; }

        public string WidgetType { get { return widgetType; } set { widgetType = value; } }
        public string getWidgetType() { return widgetType; }
        public void setWidgetType(string value) { widgetType = value; }

        public string WorkstationId { get { return workstationId; } set { workstationId = value; } }
        public string getWorkstationId() { return workstationId; }
        public void setWorkstationId(string value) { workstationId = value; }

        /// <summary>
        /// Builds the encoded string in the order CreateTs, CreateUserid, Ht, LastUpdTs,
        /// LastUpdUserid, LocId, PosFromLeft, PosFromTop, UserId, VisF, Wd, WidgetType,
        /// WorkstationId; setObject depends on exactly this order.
        /// </summary>
        public string getString()
        {
            string buff = "";

            Utility.Standard.Util.DtoEncryptDecrypt encrptDec = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                // Both timestamps use DateTime.MinValue as the unset marker and encode it as an
                // empty string; any other value uses the current-culture DateTime.ToString before
                // encryption.
                buff = buff + encrptDec.stringEncryption((getCreateTs() == DateTime.MinValue ? "" : getCreateTs().ToString())) + "##";
                // Null strings are encoded as empty and others are trimmed, so " abc " round-trips
                // as "abc" and null round-trips as "".
                buff = buff + encrptDec.stringEncryption((getCreateUserid() == null ? "" : getCreateUserid().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getHt())) + "##";
                buff = buff + encrptDec.stringEncryption((getLastUpdTs() == DateTime.MinValue ? "" : getLastUpdTs().ToString())) + "##";
                buff = buff + encrptDec.stringEncryption((getLastUpdUserid() == null ? "" : getLastUpdUserid().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getLocId())) + "##";
                // A position of 12.5 is written as "12.5" under a point-decimal culture but as
                // "12,5" under a comma-decimal one, so decoding must happen under the same
                // culture.
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getPosFromLeft())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getPosFromTop())) + "##";
                buff = buff + encrptDec.stringEncryption((getUserId() == null ? "" : getUserId().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption((getVisF() == null ? "" : getVisF().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption(System.Convert.ToString(getWd())) + "##";
                buff = buff + encrptDec.stringEncryption((getWidgetType() == null ? "" : getWidgetType().Trim())) + "##";
                buff = buff + encrptDec.stringEncryption((getWorkstationId() == null ? "" : getWorkstationId().Trim())) + "##";
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return buff;
        }

        /// <summary>
        /// Overwrites this object's thirteen values from a string produced by getString; a parse
        /// failure in any slot throws after the earlier setters have already run, leaving the
        /// object partly updated.
        /// </summary>
        public void setObject(string tempString)
        {
            int noOfFields = 13;
            string[] fielValue = new string[noOfFields];

            Utility.Standard.Util.DtoEncryptDecrypt encrptDec = new Utility.Standard.Util.DtoEncryptDecrypt();
            try
            {
                int cnt = 0;

                fielValue = encrptDec.stringDecryption(tempString, noOfFields);

                // The slot index is used twice here, so cnt is advanced after the statement rather
                // than inside it; an empty slot restores DateTime.MinValue.
                setCreateTs(fielValue[cnt] == "" ? DateTime.MinValue : Convert.ToDateTime(fielValue[cnt])); cnt++;
                setCreateUserid(fielValue[cnt++]);
                // Integer slots go through Convert.ToInt32, which throws FormatException on an
                // empty or non-numeric value.
                setHt(System.Convert.ToInt32(fielValue[cnt++]));
                setLastUpdTs(fielValue[cnt] == "" ? DateTime.MinValue : Convert.ToDateTime(fielValue[cnt])); cnt++;
                setLastUpdUserid(fielValue[cnt++]);
                setLocId(System.Convert.ToInt32(fielValue[cnt++]));
                setPosFromLeft(System.Convert.ToDouble(fielValue[cnt++]));
                setPosFromTop(System.Convert.ToDouble(fielValue[cnt++]));
                setUserId(fielValue[cnt++]);
                setVisF(fielValue[cnt++]);
                setWd(System.Convert.ToInt32(fielValue[cnt++]));
                setWidgetType(fielValue[cnt++]);
                // WorkstationId is the thirteenth and last slot, matching the final value appended
                // in getString.
                setWorkstationId(fielValue[cnt++]);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private DateTime createTs;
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
    }
}
